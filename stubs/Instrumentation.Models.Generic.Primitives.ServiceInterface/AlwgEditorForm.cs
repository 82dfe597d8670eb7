// Stand-in for the ALWG editor window that AlwgEditorFormCoordinator opens: patterns, per-channel sequences and their import/export.
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface
{
	/// <summary>
	/// Edits ALWG data: the patterns (name and levels) on the left, and on the right a grid with one
	/// row per channel and one column per sequence step (first row: repetition count).
	/// </summary>
	public class AlwgEditorForm : Form
	{
		private const string FileFilter = "ALWG pattern (*.xap)|*.xap|All files (*.*)|*.*";
		private const string DataFilter = "ALWG data (*.xad)|*.xad|All files (*.*)|*.*";
		private readonly AlwgEditorFormCoordinator owner;
		private readonly ListBox patternList = new ListBox();
		private readonly TextBox nameBox = new TextBox();
		private readonly TextBox shapeBox = new TextBox();
		private readonly DataGridView grid = new DataGridView();
		private bool filling;

		public AlwgEditorForm(AlwgEditorFormCoordinator owner, IAlwgData data)
		{
			this.owner = owner;
			Data = data;
			Text = "ALWG Editor";
			ClientSize = new System.Drawing.Size(760, 420);
			StartPosition = FormStartPosition.CenterParent;

			Panel left = new Panel { Dock = DockStyle.Left, Width = 250 };
			patternList.Dock = DockStyle.Fill;
			patternList.IntegralHeight = false;
			patternList.SelectedIndexChanged += (s, e) => ShowSelectedPattern();
			FlowLayoutPanel patternButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 130 };
			patternButtons.Controls.Add(new Label { Text = "Name", Width = 45 });
			nameBox.Width = 180;
			patternButtons.Controls.Add(nameBox);
			patternButtons.Controls.Add(new Label { Text = "Levels (V)", Width = 70 });
			shapeBox.Width = 155;
			patternButtons.Controls.Add(shapeBox);
			AddButton(patternButtons, "Set Pattern", SetPattern);
			AddButton(patternButtons, "Import Pattern...", ImportPatterns);
			AddButton(patternButtons, "Export Pattern...", ExportPattern);
			left.Controls.Add(patternList);
			left.Controls.Add(patternButtons);

			grid.Dock = DockStyle.Fill;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.RowHeadersWidth = 90;
			grid.CellValueChanged += (s, e) => StoreCell(e.RowIndex, e.ColumnIndex);
			grid.CurrentCellDirtyStateChanged += (s, e) => grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
			grid.DataError += (s, e) => e.ThrowException = false;

			FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
			AddButton(bottom, "Add Column", () => { Data.PatternSequenceList.AddColumn(1); Fill(); });
			AddButton(bottom, "Remove Column", RemoveColumn);
			AddButton(bottom, "Import Data...", ImportData);
			AddButton(bottom, "Export Data...", ExportData);
			Button ok = AddButton(bottom, "OK", () => { });
			ok.DialogResult = DialogResult.OK;
			Button cancel = AddButton(bottom, "Cancel", () => { });
			cancel.DialogResult = DialogResult.Cancel;
			AcceptButton = ok;
			CancelButton = cancel;

			Controls.Add(grid);
			Controls.Add(left);
			Controls.Add(bottom);
			Fill();
		}

		/// <summary>
		/// Gets the data being edited.
		/// </summary>
		public IAlwgData Data { get; private set; }

		/// <summary>
		/// Gets the pattern selected in the pattern list, or null.
		/// </summary>
		public IAlwgPattern SelectedPattern
		{
			get
			{
				int i = patternList.SelectedIndex;
				return i >= 0 && i < Data.PatternList.Count ? Data.PatternList[i] : null;
			}
		}

		private static Button AddButton(Control parent, string text, Action click)
		{
			Button b = new Button { Text = text, AutoSize = true };
			b.Click += (s, e) => click();
			parent.Controls.Add(b);
			return b;
		}

		/// <summary>
		/// Shows the data again after it changed.
		/// </summary>
		public void Fill()
		{
			filling = true;
			IAlwgPatternList patterns = Data.PatternList;
			IAlwgPatternSequenceList sequences = Data.PatternSequenceList;
			int selected = patternList.SelectedIndex;
			patternList.Items.Clear();
			string[] names = Enumerable.Range(0, patterns.Count).Select(i => patterns[i].Name).ToArray();
			patternList.Items.AddRange(names);
			patternList.SelectedIndex = Math.Min(Math.Max(selected, 0), patterns.Count - 1);
			grid.Rows.Clear();
			grid.Columns.Clear();
			for (int col = 0; col < sequences.SequenceLength; col++)
			{
				grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Step " + (col + 1), Width = 110 });
			}
			if (sequences.SequenceLength > 0)
			{
				int r = grid.Rows.Add();
				grid.Rows[r].HeaderCell.Value = "Repeat";
				for (int col = 0; col < sequences.SequenceLength; col++)
				{
					grid[col, r].Value = sequences.RepetitionList[col].ToString(CultureInfo.InvariantCulture);
				}
				for (int ch = 0; ch < sequences.Count; ch++)
				{
					r = grid.Rows.Add();
					grid.Rows[r].HeaderCell.Value = sequences[ch].Name;
					for (int col = 0; col < sequences.SequenceLength; col++)
					{
						DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
						cell.Items.AddRange(names);
						IAlwgPattern p = sequences[ch][col];
						string name = p != null ? p.Name : null;
						if (name != null && !cell.Items.Contains(name))
						{
							cell.Items.Add(name);
						}
						grid[col, r] = cell;
						cell.Value = name;
					}
				}
			}
			filling = false;
			ShowSelectedPattern();
		}

		private void ShowSelectedPattern()
		{
			IAlwgPattern p = SelectedPattern;
			nameBox.Text = p != null ? p.Name : string.Empty;
			shapeBox.Text = p != null && p.Shape != null
				? string.Join(" ", p.Shape.Select(v => v.ToString(CultureInfo.InvariantCulture)))
				: string.Empty;
		}

		private void StoreCell(int row, int col)
		{
			if (filling || row < 0 || col < 0)
			{
				return;
			}
			IAlwgPatternSequenceList sequences = Data.PatternSequenceList;
			object value = grid[col, row].Value;
			if (row == 0)
			{
				int repetition;
				if (int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out repetition) && repetition > 0)
				{
					sequences.RepetitionList[col] = repetition;
				}
				else
				{
					grid[col, row].Value = sequences.RepetitionList[col].ToString(CultureInfo.InvariantCulture);
				}
				return;
			}
			IAlwgPattern pattern = Data.PatternList[(string)value];
			if (pattern != null)
			{
				sequences[row - 1][col] = pattern;
			}
		}

		private void SetPattern()
		{
			string name = nameBox.Text.Trim();
			if (name.Length == 0)
			{
				MessageBox.Show(this, "Enter a pattern name.", Text);
				return;
			}
			double[] shape;
			try
			{
				shape = shapeBox.Text.Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
					.Select(t => double.Parse(t, CultureInfo.InvariantCulture)).ToArray();
			}
			catch (FormatException)
			{
				MessageBox.Show(this, "Levels must be numbers separated by spaces.", Text);
				return;
			}
			IAlwgPattern existing = Data.PatternList[name];
			if (existing != null)
			{
				existing.Shape = shape;
			}
			else
			{
				Data.PatternList.Add(new AlwgPattern(name, shape));
			}
			Fill();
			patternList.SelectedItem = name;
		}

		private void RemoveColumn()
		{
			IAlwgPatternSequenceList sequences = Data.PatternSequenceList;
			int col = grid.CurrentCell != null ? grid.CurrentCell.ColumnIndex : sequences.SequenceLength - 1;
			if (sequences.SequenceLength > 1 && col >= 0)
			{
				sequences.RemoveColumnAt(col);
				Fill();
			}
		}

		private void ImportPatterns()
		{
			using (OpenFileDialog dialog = new OpenFileDialog { Filter = FileFilter, Multiselect = true, InitialDirectory = owner.InitialDirectory })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					owner.RequestImportPatterns(dialog.FileNames);
					Fill();
				}
			}
		}

		private void ExportPattern()
		{
			IAlwgPattern p = SelectedPattern;
			if (p == null)
			{
				return;
			}
			using (SaveFileDialog dialog = new SaveFileDialog { Filter = FileFilter, FileName = p.Name, InitialDirectory = owner.InitialDirectory })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					owner.RequestExportPattern(dialog.FileName);
				}
			}
		}

		private void ImportData()
		{
			using (OpenFileDialog dialog = new OpenFileDialog { Filter = DataFilter, InitialDirectory = owner.InitialDirectory })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					owner.RequestImportData(dialog.FileName);
					Fill();
				}
			}
		}

		private void ExportData()
		{
			using (SaveFileDialog dialog = new SaveFileDialog { Filter = DataFilter, InitialDirectory = owner.InitialDirectory })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					owner.RequestExportData(dialog.FileName);
				}
			}
		}
	}
}
