/*
 * Checks the module's .resx data in three tests. The first scans every .cs file under the
 * repository's src folder with regular expressions. For each GetString call with a literal key, it
 * looks up that key in every ResourceManager base name the same file constructs. The second
 * creates each NLS exception and checks its message. The third constructs each listed screen and
 * checks that its image lists were filled from its component resources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Agilent.B1500.Test.Operation.Tests
{
	/// <summary>
	/// The module's .resx: every string the code reads by key has its text, the NLS exceptions
	/// give theirs, and every screen that reads its images through ComponentResourceManager opens.
	/// </summary>
	public class ResourcesTests
	{
		/// <summary>
		/// Every resource lookup and type search in these tests runs against this one assembly.
		/// </summary>
		private static readonly Assembly Module = typeof(TestOperationCoordinator).Assembly;

		/// <summary>src/ of the repository, found upwards from the test assembly.</summary>
		private static string SourceFolder()
		{
			// Walks from the test assembly's folder up to the file system root, stopping at the
			// first level whose src folder holds the module's project file.
			for (DirectoryInfo folder = new DirectoryInfo(Path.GetDirectoryName(typeof(ResourcesTests).Assembly.Location)); folder != null; folder = folder.Parent)
			{
				string src = Path.Combine(folder.FullName, "src");
				if (File.Exists(Path.Combine(src, "Agilent.B1500.Test.Operation.csproj")))
					return src;
			}
			throw new DirectoryNotFoundException("src/ of the repository");
		}

		[Fact]
		public void EveryKeyTheCodeReadsFromItsResourceManagerHasAText()
		{
			// byType captures the type name in new ResourceManager(typeof(X)), byName captures a
			// literal base name, and key captures a literal key; keys built at run time are not
			// seen.
			Regex byType = new Regex(@"new\s+(?:System\.Resources\.)?ResourceManager\s*\(\s*typeof\s*\(\s*(\w+)\s*\)\s*\)");
			Regex byName = new Regex(@"new\s+(?:System\.Resources\.)?ResourceManager\s*\(\s*""([^""]+)""");
			Regex key = new Regex(@"GetString\s*\(\s*""([^""]+)""");
			List<string> missing = new List<string>();
			int keys = 0;
			foreach (string file in Directory.GetFiles(SourceFolder(), "*.cs", SearchOption.AllDirectories))
			{
				string code = File.ReadAllText(file);
				// A typeof name is resolved to its full name with Single, so the test throws if no
				// module type, or more than one, has that short name.
				List<string> baseNames = byType.Matches(code).Cast<Match>().Select(m => Module.GetTypes().Single(t => t.Name == m.Groups[1].Value).FullName)
					.Concat(byName.Matches(code).Cast<Match>().Select(m => m.Groups[1].Value)).Distinct().ToList();
				foreach (Match read in key.Matches(code))
				{
					keys++;
					// A file that calls GetString with a literal key must also construct its own
					// ResourceManager.
					Assert.NotEmpty(baseNames);
					// The key is checked against each base name in the file, so a file with two
					// managers needs the key in both .resx files.
					foreach (string baseName in baseNames)
					{
						string text = null;
						try
						{
							text = new ResourceManager(baseName, Module).GetString(read.Groups[1].Value);
						}
						catch (MissingManifestResourceException)
						{
						}
						// A missing resource or an empty text is recorded rather than asserted at
						// once, so one run lists every gap.
						if (string.IsNullOrWhiteSpace(text))
							missing.Add(Path.GetFileName(file) + ": " + baseName + " / " + read.Groups[1].Value);
					}
				}
			}
			// Fails if fewer than 40 keys were counted, so a scan that matches nothing cannot pass
			// with an empty missing list.
			Assert.True(keys >= 40, "only " + keys + " keys found");
			Assert.Empty(missing);
		}

		[Fact]
		public void TheModulesNlsExceptionsGiveTheirText()
		{
			Exception[] thrown = {
				new NotChangeTestSetupException(), new ThermoTriggerIsNotDefinedException(), new ThermometerIsNotRunningException(),
				new RepeatMeasurementSetupNotAvailableException(), new TooManyResultsDataDisplayException(17), new TooManyAppendDataDisplayException(23) };
			foreach (Exception e in thrown)
			{
				Assert.False(string.IsNullOrWhiteSpace(e.Message));
				// A message that equals the type name, or is a single word without a space, is
				// refused.
				Assert.NotEqual(e.GetType().Name, e.Message);
				Assert.Contains(" ", e.Message);
			}
			// The counts 17 and 23 given to the constructors must appear in the messages.
			Assert.Contains("17", thrown[4].Message);
			Assert.Contains("23", thrown[5].Message);
		}

		[Fact]
		public void EveryScreenWithComponentResourcesOpensWithItsImages()
		{
			string[] screens = { "AdministrationUI", "TestExecutionToolbarUI", "TestExecutionUI", "TestResultCheckBoxListUI", "OnHandSetupListSetUI",
				"OnHandSetupRegisterUI", "OnHandSetupMoveCopyUI", "QuickTestSetupUI", "TestResultEditor", "QuickTestSetupGroupNameUI", "RunOptionUI", "TestResultFileNameForm" };
			foreach (string name in screens)
			{
				// Single throws if the name matches no type or several.
				Type type = Module.GetTypes().Single(t => t.Name == name);
				// The designer applies the resources while the screen is built; a form is then shown
				// (the user controls are shown on the main window when the program starts).
				Control screen = (Control)Activator.CreateInstance(type);
				try
				{
					// Only forms are shown and pumped; user controls are only constructed.
					if (screen is Form)
					{
						((Form)screen).Show();
						Pump.Events();
					}
					// Each non-public instance ImageList field is checked: a null field passes,
					// but a created list must hold at least one image.
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(ImageList)))
					{
						ImageList images = (ImageList)field.GetValue(screen);
						Assert.True(images == null || images.Images.Count > 0, name + "." + field.Name + " has no images");
					}
				}
				finally
				{
					// Disposed in finally so a failed assertion does not leave the screen open
					// while the loop moves on.
					screen.Dispose();
				}
			}
		}
	}
}
