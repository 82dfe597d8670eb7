// Stand-in for Agilent.B1500.GuiModels.Applications.FileOp.PreserveCurrentDirectory: after a file dialog succeeded, the next dialog of the same kind opens in the folder chosen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Applications.FileOp
{
	/// <summary>
	/// Creating one with a dialog keeps the folder of its chosen file: the dialog's
	/// InitialDirectory is set to it, and Folder(dialog) returns it for other dialogs of the
	/// same title. The process's current directory is left as it was before the dialog.
	/// </summary>
	public class PreserveCurrentDirectory
	{
		private static readonly Dictionary<string, string> folders = new Dictionary<string, string>();

		public PreserveCurrentDirectory(FileDialog dialog)
		{
			if (dialog == null)
			{
				throw new ArgumentNullException();
			}
			string file = dialog.FileName;
			if (string.IsNullOrEmpty(file))
			{
				return;
			}
			string folder = Path.GetDirectoryName(Path.GetFullPath(file));
			this.Folder = folder;
			dialog.InitialDirectory = folder;
			dialog.RestoreDirectory = true;
			lock (folders)
			{
				folders[dialog.Title ?? string.Empty] = folder;
			}
		}

		/// <summary>The folder kept.</summary>
		public string Folder { get; private set; }

		/// <summary>The folder last kept for a dialog with the same title, or null.</summary>
		public static string FolderOf(FileDialog dialog)
		{
			string folder;
			lock (folders)
			{
				return folders.TryGetValue(dialog.Title ?? string.Empty, out folder) ? folder : null;
			}
		}
	}
}
