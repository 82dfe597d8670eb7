// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface.AlwgEditorFormCoordinator: the shared ALWG editor window and its import/export requests.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ServiceInterface;
using FileOp = Agilent.B1500.GuiModels.Applications.FileOp;

namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface
{
	/// <summary>
	/// Opens the ALWG editor on a copy of some ALWG data. Its import and export buttons ask for a
	/// file and raise the matching request, which the host carries out; a handler sets Cancel on
	/// failure.
	/// </summary>
	public class AlwgEditorFormCoordinator
	{
		private static readonly AlwgEditorFormCoordinator instance = new AlwgEditorFormCoordinator();
		private AlwgEditorForm form;

		private AlwgEditorFormCoordinator()
		{
		}

		/// <summary>
		/// Gets the one editor coordinator of the program.
		/// </summary>
		public static AlwgEditorFormCoordinator Instance
		{
			get { return instance; }
		}

		public event FileOp.EventHandler ExportAlwgPatternRequested;

		public event FileOp.EventHandler ImportAlwgPatternRequested;

		public event FileOp.EventHandler ExportAlwgDataRequested;

		public event FileOp.EventHandler ImportAlwgDataRequested;

		/// <summary>
		/// Gets or sets the pattern library whose patterns the editor offers.
		/// </summary>
		public IAlwgPatternList PatternLibrary { get; set; }

		/// <summary>
		/// Gets or sets the folder the file dialogs start in.
		/// </summary>
		public string InitialDirectory { get; set; }

		/// <summary>
		/// Gets or sets the window the editor and its dialogs belong to.
		/// </summary>
		public Form ParentForm { get; set; }

		/// <summary>
		/// Edits the data in the editor window; returns the edited copy, or null when cancelled.
		/// </summary>
		public IAlwgData Edit(IAlwgData data)
		{
			IAlwgData copy = (IAlwgData)data.Clone();
			if (PatternLibrary != null)
			{
				copy.PatternList.Merge(PatternLibrary);
			}
			using (form = new AlwgEditorForm(this, copy))
			{
				DialogResult result = form.ShowDialog(ParentForm);
				IAlwgData edited = form.Data;
				form = null;
				return result == DialogResult.OK ? edited : null;
			}
		}

		/// <summary>
		/// Gets the data being edited, or null when the editor is closed.
		/// </summary>
		public IAlwgData GetData()
		{
			return form == null ? null : form.Data;
		}

		/// <summary>
		/// Gets the pattern list that imported patterns go to: the edited data's list, or the
		/// library when the editor is closed.
		/// </summary>
		public IAlwgPatternList GetPatternList()
		{
			IAlwgData data = GetData();
			return data != null ? data.PatternList : PatternLibrary;
		}

		/// <summary>
		/// Gets the pattern selected in the editor, or null.
		/// </summary>
		public IAlwgPattern GetSelectedPatternForExport()
		{
			return form == null ? null : form.SelectedPattern;
		}

		/// <summary>
		/// Asks whether a pattern of that name may be overwritten.
		/// </summary>
		public bool ConfirmOverwritePattern(string name)
		{
			return MessageBox.Show(form != null ? (IWin32Window)form : ParentForm,
				"A pattern named \"" + name + "\" exists. Overwrite it?", "ALWG Pattern",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		/// <summary>
		/// Asks which imported channel each edited channel takes; returns one imported channel name
		/// per edited channel, or null when cancelled. Channels of the same name are proposed first,
		/// then channels at the same position.
		/// </summary>
		public string[] GetChannelMapping(IAlwgData imported)
		{
			IAlwgData current = GetData();
			IAlwgPatternSequenceList from = imported.PatternSequenceList;
			string[] names = Enumerable.Range(0, from.Count).Select(i => from[i].Name).ToArray();
			if (current == null || names.Length == 0)
			{
				return null;
			}
			IAlwgPatternSequenceList to = current.PatternSequenceList;
			using (Form dialog = new Form())
			{
				dialog.Text = "Channel Mapping";
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.ClientSize = new System.Drawing.Size(300, 40 + 28 * to.Count + 40);
				ComboBox[] combos = new ComboBox[to.Count];
				for (int ch = 0; ch < to.Count; ch++)
				{
					Label label = new Label { Text = to[ch].Name, Left = 12, Top = 20 + 28 * ch, Width = 100 };
					ComboBox combo = new ComboBox { Left = 120, Top = 16 + 28 * ch, Width = 160, DropDownStyle = ComboBoxStyle.DropDownList };
					combo.Items.AddRange(names);
					int same = Array.IndexOf(names, to[ch].Name);
					combo.SelectedIndex = same >= 0 ? same : Math.Min(ch, names.Length - 1);
					combos[ch] = combo;
					dialog.Controls.Add(label);
					dialog.Controls.Add(combo);
				}
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 120, Top = dialog.ClientSize.Height - 34 };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 205, Top = dialog.ClientSize.Height - 34 };
				dialog.Controls.Add(ok);
				dialog.Controls.Add(cancel);
				dialog.AcceptButton = ok;
				dialog.CancelButton = cancel;
				if (dialog.ShowDialog(form) != DialogResult.OK)
				{
					return null;
				}
				return combos.Select(c => (string)c.SelectedItem).ToArray();
			}
		}

		/// <summary>
		/// Raises a request with one path; returns false when a handler cancelled it.
		/// </summary>
		internal bool Request(FileOp.EventHandler handler, string path)
		{
			return Raise(handler, new FileOp.EventArgs(path, new CancelEventArgs()));
		}

		/// <summary>
		/// Raises a request with several paths; returns false when a handler cancelled it.
		/// </summary>
		internal bool Request(FileOp.EventHandler handler, string[] paths)
		{
			return Raise(handler, new FileOp.EventArgs(paths, new CancelEventArgs()));
		}

		private bool Raise(FileOp.EventHandler handler, FileOp.EventArgs args)
		{
			if (handler == null)
			{
				return false;
			}
			handler(this, args);
			return !args.Cancel;
		}

		internal bool RequestImportPatterns(string[] paths)
		{
			return Request(ImportAlwgPatternRequested, paths);
		}

		internal bool RequestExportPattern(string path)
		{
			return Request(ExportAlwgPatternRequested, path);
		}

		internal bool RequestImportData(string path)
		{
			return Request(ImportAlwgDataRequested, path);
		}

		internal bool RequestExportData(string path)
		{
			return Request(ExportAlwgDataRequested, path);
		}
	}
}
