// Stand-in for Agilent.B1500.GuiModels.Applications.FileOp.EventArgs: the file path(s) of a file operation, with a Cancel that reaches the file dialog.
using System.Collections.Specialized;
using System.ComponentModel;

namespace Agilent.B1500.GuiModels.Applications
{
	public static partial class FileOp
	{
		/// <summary>
		/// Path is the first path (a handler may replace it); Paths holds all of them. Setting Cancel
		/// cancels the dialog event given to the constructor (which keeps the dialog open).
		/// </summary>
		public class EventArgs : System.EventArgs
		{
			private readonly CancelEventArgs cancel;
			private readonly StringCollection paths = new StringCollection();
			private bool cancelled;

			public EventArgs(string path)
				: this(path, null)
			{
			}

			public EventArgs(string path, CancelEventArgs e)
			{
				this.cancel = e;
				this.paths.Add(path ?? string.Empty);
			}

			public EventArgs(string[] paths, CancelEventArgs e)
			{
				this.cancel = e;
				if (paths != null)
				{
					this.paths.AddRange(paths);
				}
			}

			public string Path
			{
				get { return this.paths.Count > 0 ? this.paths[0] : string.Empty; }
				set
				{
					if (this.paths.Count > 0)
					{
						this.paths[0] = value ?? string.Empty;
					}
					else
					{
						this.paths.Add(value ?? string.Empty);
					}
				}
			}

			public StringCollection Paths
			{
				get { return this.paths; }
			}

			public bool Cancel
			{
				get { return this.cancel != null ? this.cancel.Cancel : this.cancelled; }
				set
				{
					this.cancelled = value;
					if (this.cancel != null)
					{
						this.cancel.Cancel = value;
					}
				}
			}
		}
	}
}
