// Stand-in for Agilent.B1500.Profile.UserConfigurationDirectory: the folder of configuration shared by all users (ALWG pattern library, ...), inside the data folder.
using System.IO;
using static Agilent.B1500.GuiModels.Applications.FileOp.Hints;

namespace Agilent.B1500.Profile
{
	/// <summary>
	/// Where configuration files are kept: the Configuration folder of the data folder
	/// ($TEST_OPERATION_DATA, see UserDataDirectory).
	/// </summary>
	public static class UserConfigurationDirectory
	{
		/// <summary>
		/// Returns the common configuration folder, made if it is missing.
		/// </summary>
		public static string GetCommonConfigDirectory()
		{
			string path = Path.Combine(UserDataDirectory.FullPath, "Configuration");
			Directory.CreateDirectory(path);
			return path;
		}
	}
}
