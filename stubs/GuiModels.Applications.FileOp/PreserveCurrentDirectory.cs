// Stand-in for Agilent.B1500.GuiModels.Applications.FileOp.PreserveCurrentDirectory: after a file dialog succeeded, the dialog opens again in the folder chosen.
using System;
using System.IO;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Applications
{
	public static partial class FileOp
	{
		/// <summary>
		/// Keeps the folder of the dialog's chosen file: the dialog's InitialDirectory is set to it,
		/// so the next time it opens there. The process's current directory is left as it was.
		/// </summary>
		public static void PreserveCurrentDirectory(FileDialog dialog)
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
			dialog.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(file));
			dialog.RestoreDirectory = true;
		}
	}
}
