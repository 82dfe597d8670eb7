// Stand-in for Agilent.B1500.GuiModels.Applications.ThermoTriggerGrid: the thermo trigger table editor window (OK, Cancel, Apply, Import, Export).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.GuiModels.Applications
{
	/// <summary>
	/// A table with the columns Temp, Center, Radius, Delay and Action. The buttons only raise
	/// their events; the owner stores the table (Coordinator.ThermoTriggers) and hides the window.
	/// Import and Export first ask for the file (ImportFileName, ExportFileName).
	/// </summary>
	public class ThermoTriggerGrid : Form
	{
		private readonly DataGridView grid;
		private readonly Button ok;
		private readonly Button apply;
		private readonly Button import;
		private bool locked;
		private IItemizer itemizer;
		private IMessenger messenger;

		public ThermoTriggerGrid()
		{
			this.Text = "Thermo Trigger";
			this.ClientSize = new Size(560, 320);
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.grid = new DataGridView();
			this.grid.Bounds = new Rectangle(10, 10, 540, 260);
			this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.grid.AllowUserToAddRows = true;
			this.grid.AllowUserToDeleteRows = true;
			this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			foreach (string name in new string[] { "Temp", "Center", "Radius", "Delay", "Action" })
			{
				this.grid.Columns.Add(name, name);
			}
			this.grid.CellValidating += this.CellValidating;
			this.grid.CellValueChanged += this.Edited;
			this.grid.UserDeletedRow += this.Edited;
			this.Controls.Add(this.grid);
			this.ok = this.AddButton("OK", 10, delegate { this.Raise(this.OkRequested); });
			this.AddButton("Cancel", 100, delegate { this.Raise(this.CancelRequested); });
			this.apply = this.AddButton("Apply", 190, delegate { this.Raise(this.ApplyRequested); });
			this.import = this.AddButton("Import...", 300, this.ImportClicked);
			this.AddButton("Export...", 390, this.ExportClicked);
			this.apply.Enabled = false;
			this.Coordinator = new ThermoTriggerGridCoordinator(this.grid);
		}

		public event EventHandler OkRequested;

		public event EventHandler CancelRequested;

		public event EventHandler ApplyRequested;

		public event EventHandler ImportRequested;

		public event EventHandler ExportRequested;

		/// <summary>The table shown.</summary>
		public ThermoTriggerGridCoordinator Coordinator { get; private set; }

		/// <summary>The file chosen for the last import.</summary>
		public string ImportFileName { get; private set; }

		/// <summary>The file chosen for the last export.</summary>
		public string ExportFileName { get; private set; }

		public bool ApplyButtonEnabled
		{
			get { return this.apply.Enabled; }
			set { this.apply.Enabled = value && !this.locked; }
		}

		/// <summary>True while a measurement runs: the table is read only.</summary>
		public bool Lock
		{
			get { return this.locked; }
			set
			{
				this.locked = value;
				this.grid.ReadOnly = value;
				this.grid.AllowUserToAddRows = !value;
				this.grid.AllowUserToDeleteRows = !value;
				this.ok.Enabled = !value;
				this.import.Enabled = !value;
				if (value)
				{
					this.apply.Enabled = false;
				}
			}
		}

		public IItemizer Itemizer
		{
			get { return this.itemizer; }
		}

		public IMessenger Messenger
		{
			get { return this.messenger; }
		}

		public void SetItemizer(IItemizer itemizer)
		{
			this.itemizer = itemizer;
		}

		public void SetMessenger(IMessenger messenger)
		{
			this.messenger = messenger;
		}

		/// <summary>Selects the row of the trigger now waited for.</summary>
		public void SelectRow(int index)
		{
			this.grid.ClearSelection();
			if (index >= 0 && index < this.grid.Rows.Count && !this.grid.Rows[index].IsNewRow)
			{
				this.grid.Rows[index].Selected = true;
				this.grid.FirstDisplayedScrollingRowIndex = index;
			}
		}

		/// <summary>Closing the window counts as Cancel.</summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Raise(this.CancelRequested);
			}
		}

		private Button AddButton(string text, int left, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.Bounds = new Rectangle(left, 282, 80, 28);
			button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			button.Click += click;
			this.Controls.Add(button);
			return button;
		}

		private void Raise(EventHandler handler)
		{
			this.grid.EndEdit();
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		private void Edited(object sender, EventArgs e)
		{
			if (!this.Coordinator.Loading)
			{
				this.ApplyButtonEnabled = true;
			}
		}

		private void CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			this.grid.Rows[e.RowIndex].ErrorText = string.Empty;
			string text = Convert.ToString(e.FormattedValue, CultureInfo.CurrentCulture);
			double value;
			if (e.ColumnIndex >= 1 && e.ColumnIndex <= 3 && text.Length > 0 && !double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
			{
				this.grid.Rows[e.RowIndex].ErrorText = this.grid.Columns[e.ColumnIndex].HeaderText + " must be a number.";
				e.Cancel = true;
			}
		}

		private void ImportClicked(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "CSV (*.csv)|*.csv|XML Spreadsheet (*.xml)|*.xml";
				dialog.InitialDirectory = FileOp.Hints.UserDataDirectory.FullPath;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.ImportFileName = dialog.FileName;
					this.Raise(this.ImportRequested);
				}
			}
		}

		private void ExportClicked(object sender, EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "CSV (*.csv)|*.csv|XML Spreadsheet (*.xml)|*.xml";
				dialog.InitialDirectory = FileOp.Hints.UserDataDirectory.FullPath;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.ExportFileName = dialog.FileName;
					this.Raise(this.ExportRequested);
				}
			}
		}
	}

	/// <summary>
	/// Moves thermo triggers into and out of the grid; what is read is a new list of new
	/// triggers, so edits never touch the list that was loaded.
	/// </summary>
	public class ThermoTriggerGridCoordinator
	{
		private readonly DataGridView grid;

		public ThermoTriggerGridCoordinator(DataGridView grid)
		{
			this.grid = grid;
		}

		internal bool Loading { get; private set; }

		public List<ThermoTrigger> ThermoTriggers
		{
			get
			{
				List<ThermoTrigger> triggers = new List<ThermoTrigger>();
				foreach (DataGridViewRow row in this.grid.Rows)
				{
					if (row.IsNewRow)
					{
						continue;
					}
					triggers.Add(new ThermoTrigger(Text(row, 0), Number(row, 1), Number(row, 2), Number(row, 3), Text(row, 4)));
				}
				return triggers;
			}
			set
			{
				this.Loading = true;
				try
				{
					this.grid.Rows.Clear();
					if (value == null)
					{
						return;
					}
					foreach (ThermoTrigger trigger in value)
					{
						if (trigger != null)
						{
							this.grid.Rows.Add(trigger.Temp, Format(trigger.CenterValue), Format(trigger.RadiusValue), Format(trigger.DelayValue), trigger.Action);
						}
					}
				}
				finally
				{
					this.Loading = false;
				}
			}
		}

		private static string Format(double value)
		{
			return value.ToString(CultureInfo.CurrentCulture);
		}

		private static string Text(DataGridViewRow row, int column)
		{
			return Convert.ToString(row.Cells[column].Value, CultureInfo.CurrentCulture) ?? string.Empty;
		}

		private static double Number(DataGridViewRow row, int column)
		{
			double value;
			return double.TryParse(Text(row, column), NumberStyles.Float, CultureInfo.CurrentCulture, out value) ? value : 0.0;
		}
	}
}
