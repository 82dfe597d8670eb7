// Stand-in for Agilent.B1500.GuiModels.Applications.FileOp.Hints.UserDataDirectory: the user's data folder,
// where favorites, preset groups, test records and preferences are kept.
using System;
using System.IO;

namespace Agilent.B1500.GuiModels.Applications
{
	public static partial class FileOp
	{
		public static partial class Hints
		{
			public static class UserDataDirectory
			{
				/// <summary>
				/// The environment variable that points the data folder elsewhere (tests point it at a temporary folder).
				/// </summary>
				public const string Variable = "TEST_OPERATION_DATA";

				/// <summary>
				/// The data folder: $TEST_OPERATION_DATA, or TestOperationData under the user's home.
				/// </summary>
				public static string FullPath
				{
					get
					{
						string path = Environment.GetEnvironmentVariable(Variable);
						if (string.IsNullOrEmpty(path))
						{
							path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "TestOperationData");
						}
						return path;
					}
				}

				/// <summary>
				/// True when the data folder exists or could be made.
				/// </summary>
				public static bool Available
				{
					get
					{
						try
						{
							Directory.CreateDirectory(FullPath);
							return true;
						}
						catch (IOException)
						{
							return false;
						}
						catch (UnauthorizedAccessException)
						{
							return false;
						}
					}
				}
			}
		}
	}
}
