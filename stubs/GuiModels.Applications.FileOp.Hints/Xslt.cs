// Stand-in for Agilent.B1500.GuiModels.Applications.FileOp.Hints.Xslt: where the user's XSLT style sheets are kept (Xslt under the data folder) and the default one.
using System.IO;

namespace Agilent.B1500.GuiModels.Applications
{
	public static partial class FileOp
	{
		public static partial class Hints
		{
			public static class Xslt
			{
				/// <summary>The folder of style sheets: Xslt under the data folder.</summary>
				public static readonly Hint Directory = new Hint(() => Path.Combine(UserDataDirectory.FullPath, "Xslt"), true);

				/// <summary>The default style sheet: Default.xsl in that folder.</summary>
				public static readonly Hint Default = new Hint(() => Path.Combine(Path.Combine(UserDataDirectory.FullPath, "Xslt"), "Default.xsl"), false);

				/// <summary>
				/// A path hint: FullPath, and Available when the folder exists (or can be made) or the file exists.
				/// </summary>
				public sealed class Hint
				{
					private readonly System.Func<string> path;
					private readonly bool folder;

					internal Hint(System.Func<string> path, bool folder)
					{
						this.path = path;
						this.folder = folder;
					}

					public string FullPath
					{
						get { return this.path(); }
					}

					public bool Available
					{
						get
						{
							if (!this.folder)
							{
								return File.Exists(this.FullPath);
							}
							try
							{
								System.IO.Directory.CreateDirectory(this.FullPath);
								return true;
							}
							catch (IOException)
							{
								return false;
							}
							catch (System.UnauthorizedAccessException)
							{
								return false;
							}
						}
					}
				}
			}
		}
	}
}
