/*
 * Tests data displays and exports after measurement runs. Program internals are reached by
 * reflection: Property reads instance properties and ProgramFixture.Field reads fields, giving
 * access to the output coordinator, its display pool and the result list's context menu. Most
 * tests start with RunAndDisplay, which runs once and waits for a visible base display with data
 * rows, and then use display menus, the context menu, Dialogs.Answer callbacks or a simulated
 * double click. Written files go under the fixture's data folder and are judged by name, by text,
 * or by counting strongly blue pixels in images.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.B1500.Analysis.Operation;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Xunit;

namespace Agilent.B1500.Test.Operation.Tests
{
	/// <summary>
	/// Data display and auto export: the displays a run feeds, their menus and windows, the
	/// preview, image and spreadsheet exports, and the auto export setup and its run.
	/// </summary>
	public class OutputTests
	{
		private static T Property<T>(object owner, string name)
		{
			// GetProperty returns null for a missing name, and the GetValue call then throws
			// NullReferenceException. A wrong T throws InvalidCastException.
			return (T)owner.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
		}

		private static TestOutputCoordinator Output(ProgramFixture program)
		{
			return ProgramFixture.Field<TestOutputCoordinator>(program.Coordinator, "outputCoord");
		}

		private static DataDisplayPool Pool(ProgramFixture program)
		{
			// Chains two reflective reads: the coordinator's outputCoord field, then its
			// displayPool property. Both are read again on every call, so callers see the pool's
			// current display arrays.
			return Property<DataDisplayPool>(Output(program), "displayPool");
		}

		private static DataDisplay RunAndDisplay(ProgramFixture program)
		{
			program.RunSingle();
			DataDisplay display = null;
			// The condition assigns display as a side effect. It holds once the pool's first base
			// display exists, its form is visible and its data list has at least one row, and that
			// display is returned. If an earlier run already produced a base display, that first
			// display is returned, and it need not belong to this run.
			Pump.Until(() => (display = Pool(program).BaseDisplays.FirstOrDefault()) != null && display.Form.Visible && display.Coordinator.UI.DataList.Items.Count > 0);
			return display;
		}

		private static MenuItem Menu(Form form, params string[] path)
		{
			MenuItem item = null;
			// Does the same prefix walk as MainMenuTests.Item, but over the menu bar of any form,
			// such as a display window or the preview form.
			Menu.MenuItemCollection items = form.Menu.MenuItems;
			foreach (string text in path)
			{
				item = items.Cast<MenuItem>().First(candidate => candidate.Text.Replace("&", string.Empty).StartsWith(text, StringComparison.Ordinal));
				items = item.MenuItems;
			}
			return item;
		}

		private static void ClickListMenu(ProgramFixture program, string text)
		{
			ContextMenu menu = ProgramFixture.Field<ContextMenu>(program.Session.Gui.ResultListUI, "testResultMenu");
			// All flattens every level of the result list's context menu, so a nested item is
			// found by its own text. The first prefix match in pre-order wins.
			MenuItem item = All(menu.MenuItems).First(candidate => candidate.Text.Replace("&", string.Empty).StartsWith(text, StringComparison.Ordinal));
			item.PerformClick();
			Pump.Events();
		}

		private static IEnumerable<MenuItem> All(Menu.MenuItemCollection items)
		{
			// A recursive iterator that yields each item before its children. Because it is lazy,
			// First stops the walk at the first match.
			foreach (MenuItem item in items)
			{
				yield return item;
				foreach (MenuItem inner in All(item.MenuItems))
					yield return inner;
			}
		}

		/// <summary>Answers message boxes only (a progress window closes by itself).</summary>
		private static Action<Form> Box(DialogResult result)
		{
			return form =>
			{
				// Only the type name is tested. Every other form is left untouched, and its
				// DialogResult is not set.
				if (form.GetType().Name.Contains("MessageBox"))
					form.DialogResult = result;
			};
		}

		private static int ColouredPixels(Bitmap image)
		{
			int count = 0;
			// Samples every second column and row, so it looks at a quarter of the pixels. It
			// counts the strongly blue ones: blue above 150 with red and green below 100. A 400 ×
			// 300 image gives 200 × 150 = 30000 samples. White, black and grey pixels never count,
			// so the tests' threshold of more than 20 hits requires blue drawn into the image.
			for (int x = 0; x < image.Width; x += 2)
				for (int y = 0; y < image.Height; y += 2)
				{
					Color c = image.GetPixel(x, y);
					if (c.B > 150 && c.R < 100 && c.G < 100)
						count++;
				}
			return count;
		}

		[Fact]
		public void ARunShowsItsDataOnADisplayWindow()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				DataDisplay display = RunAndDisplay(program);
				IList<KeyValuePair<string, double[]>> data = display.AnalysisSuite.QueryData();
				ListView list = display.Coordinator.UI.DataList;
				// The first list column is skipped, and the remaining headers must match the
				// query's column keys in order. The row count must equal the length of the first
				// data column, and the window title must include the working setup's name.
				Assert.Equal(data.Select(column => column.Key), list.Columns.Cast<ColumnHeader>().Skip(1).Select(header => header.Text));
				Assert.Equal(data[0].Value.Length, list.Items.Count);
				Assert.Contains(program.Session.Bench.Fixtures.Working.Setup.Profile.Name, display.Form.Text);
			}
		}

		[Fact]
		public void ShowHideBaseDisplayHidesAndShowsTheMeasurementDisplays()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				DataDisplay display = RunAndDisplay(program);
				// The same item hides the base display window and clears the coordinator's
				// DataDisplayVisible. A second click must show the window again.
				program.ClickMenu("Display", "Show/Hide Base Data Display");
				Assert.False(display.Form.Visible);
				Assert.False(program.Coordinator.DataDisplayVisible);
				program.ClickMenu("Display", "Show/Hide Base Data Display");
				Assert.True(display.Form.Visible);
			}
		}

		[Fact]
		public void ManageDataDisplaysListsAndClosesDisplaysAndPropertiesSetTheirNumber()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				DataDisplay display = RunAndDisplay(program);
				string[] listed = null;
				Dialogs.Answer(() => program.ClickMenu("Display", "Manage Data Displays"), form =>
				{
					// The answer reads the dialog's single list box, selects the first entry,
					// presses &Close and then closes the dialog. The list must hold exactly one
					// entry, "Measurement: " plus the display title, and the pool must end with no
					// base displays.
					ListBox list = form.Controls.OfType<ListBox>().Single();
					listed = list.Items.Cast<string>().ToArray();
					list.SelectedIndex = 0;
					form.Controls.OfType<Button>().First(button => button.Text == "&Close").PerformClick();
					form.Close();
				});
				Assert.Equal(new[] { "Measurement: " + display.Form.Text }, listed);
				Assert.False(display.Form.Visible);
				Assert.Empty(Pool(program).BaseDisplays);

				Dialogs.Answer(() => program.ClickMenu("Display", "Data Display Properties"), form =>
				{
					// Properties is answered by setting its only NumericUpDown to 2 and accepting,
					// and the pool's BaseLimit must become 2.
					form.Controls.OfType<NumericUpDown>().Single().Value = 2;
					form.DialogResult = DialogResult.OK;
				});
				Assert.Equal(2, Pool(program).BaseLimit);
			}
		}

		[Fact]
		public void MultipleDisplaysGiveEachSetupItsOwnDisplayAndLightTheIndicator()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// The cast to the bench's TestSetup gives access to Rename. With multiple displays
				// on at the start, a second name gives a second base display. After the mode is
				// switched off, two more runs under two more names leave three displays, and the
				// third shows the graph name "Fourth".
				Agilent.B1500.Test.Bench.TestSetup setup = (Agilent.B1500.Test.Bench.TestSetup)program.Session.Bench.Fixtures.Working.Setup;
				Assert.True(program.Window.MultiDisplayIndicator.Applied);
				RunAndDisplay(program);
				setup.Rename("Second");
				program.RunSingle();
				Pump.Until(() => Pool(program).BaseDisplays.Length == 2);

				program.ClickMenu("Display", "Multiple Data Displays");
				Assert.False(program.Window.MultiDisplayIndicator.Applied);
				setup.Rename("Third");
				program.RunSingle();
				setup.Rename("Fourth");
				program.RunSingle();
				Pump.Events();
				Assert.Equal(3, Pool(program).BaseDisplays.Length);
				Assert.Equal("Fourth", Pool(program).BaseDisplays[2].AnalysisSuite.Setup.Vector.Graph.Name);
			}
		}

		[Fact]
		public void AnAnnotationLeftOnADisplayIsStoredWithItsResultWhenTheUserSaysYes()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				DataDisplay display = RunAndDisplay(program);
				IAnalysisSuite first = display.AnalysisSuite;
				// The annotation is added from the display's Data menu. The dialog's single text
				// box receives "knee", and the graph's annotations must then be marked modified.
				Dialogs.Answer(() => Menu(display.Form, "Data", "Add Annotation").PerformClick(), form =>
				{
					form.Controls.OfType<TextBox>().Single().Text = "knee";
					form.DialogResult = DialogResult.OK;
				});
				Assert.True(first.Setup.Vector.Graph.Annotations.Modified);
				// The next run takes the display: the annotation would be lost, so the user is asked.
				int asked = 0;
				// The answer counts only message boxes and replies Yes. Exactly one question is
				// expected. Afterwards the modified flag must be clear, and the record found by
				// the suite's StoreKey must carry the "knee" annotation.
				Dialogs.Answer(() => program.RunSingle(), form => { if (form.GetType().Name.Contains("MessageBox")) { asked++; form.DialogResult = DialogResult.Yes; } });
				Assert.Equal(1, asked);
				Assert.False(first.Setup.Vector.Graph.Annotations.Modified);
				var record = program.Session.Bench.Heap.Find(first.StoreKey);
				Assert.Contains("knee", program.Session.Bench.AnalysisOf(record).Annotations.Items.Select(item => item.Key));
			}
		}

		[Fact]
		public void DeletingTheResultOfADisplayAsksThenDeletesTheRecord()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				DataDisplay display = RunAndDisplay(program);
				ListView list = program.ResultList();
				Pump.Until(() => list.Items.Count == 1);
				// Cancel on the question must keep both the result row and the display's suite. OK
				// must remove the row, set AnalysisSuite to null and hide the window.
				Dialogs.Answer(() => Menu(display.Form, "Data", "Delete Result").PerformClick(), Box(DialogResult.Cancel));
				Assert.Single(list.Items);
				Assert.NotNull(display.AnalysisSuite);
				Dialogs.Answer(() => Menu(display.Form, "Data", "Delete Result").PerformClick(), Box(DialogResult.OK));
				Pump.Until(() => list.Items.Count == 0);
				Assert.Null(display.AnalysisSuite);
				Assert.False(display.Form.Visible);
			}
		}

		private static void OpenPreview(ProgramFixture program, Guid key)
		{
			ListView list = program.ResultList();
			// Every row's Tag is cast to TestResultItem, so a row with another tag makes the cast
			// throw. The target row becomes the only selected one.
			Pump.Until(() => list.Items.Cast<ListViewItem>().Any(row => ((TestResultItem)row.Tag).Record.Key == key));
			ListViewItem item = list.Items.Cast<ListViewItem>().First(row => ((TestResultItem)row.Tag).Record.Key == key);
			foreach (ListViewItem other in list.Items)
				other.Selected = other == item;
			Rectangle bounds = item.GetBounds(ItemBoundsPortion.Entire);
			// Calls the list's protected OnMouseDoubleClick by reflection, with a two-click
			// left-button event at 200 pixels right of and 4 pixels below the row's top-left
			// corner. This raises the double click without real mouse input, provided the row is
			// wider than 200 pixels.
			typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 2, bounds.X + 200, bounds.Y + 4, 0) });
			Pump.Events();
		}

		[Fact]
		public void ThePreviewOfAResultShowsItsGraphAndOffersDisplayAndRecall()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				RunAndDisplay(program);
				// The preview is opened on the older of two records, so display and recall are
				// checked against a key that is not the current one. View > Data Display must put
				// one display for that key into the pool's Displays. Recall must make that key
				// both the working analysis and the first base display's suite.
				Guid first = program.Session.Bench.Heap.ToArray()[0].Key;
				program.RunSingle();
				OpenPreview(program, first);
				DisplayPreviewForm preview = Application.OpenForms.OfType<DisplayPreviewForm>().Single();
				Assert.True(preview.Visible);
				Assert.True(ColouredPixels((Bitmap)preview.PreviewImage) > 20);

				Menu(preview, "View", "Data Display").PerformClick();
				Pump.Until(() => Pool(program).Displays.Length == 1);
				DataDisplay shown = Pool(program).Displays[0];
				Assert.True(shown.Form.Visible);
				Assert.Equal(first, shown.AnalysisSuite.StoreKey);

				Menu(preview, "Recall").PerformClick();
				Pump.Events();
				Assert.Equal(first, program.Session.Bench.Fixtures.Working.Analysis.StoreKey);
				Assert.Equal(first, Pool(program).BaseDisplays[0].AnalysisSuite.StoreKey);
			}
		}

		private static void ExportToFolder(ProgramFixture program, string folder, bool image, bool excel)
		{
			ListView list = program.ResultList();
			Pump.Until(() => list.Items.Count > 0);
			// Selects the first row and opens Export to Folder from the context menu. The answer
			// skips any other form, turns data saving off, sets PNG image and XLS spreadsheet
			// saving from the flags, and presses the non-public OK button.
			list.Items[0].Selected = true;
			Dialogs.Answer(() => ClickListMenu(program, "Export to Folder"), form =>
			{
				TestResultFolderExportForm export = form as TestResultFolderExportForm;
				if (export == null)
					return;
				export.ExportPathName = folder;
				export.SaveDataChecked = false;
				export.SaveImageChecked = image;
				export.SaveImageExtension = ".png";
				export.SaveExcelChecked = excel;
				export.SaveExcelFormat = ".xls";
				ProgramFixture.Field<Button>(export, "buttonOK").PerformClick();
			});
		}

		[Fact]
		public void SavingADisplaysImageWritesAPictureOfTheGraph()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				RunAndDisplay(program);
				string folder = Path.Combine(program.DataFolder, "images");
				Directory.CreateDirectory(folder);
				ExportToFolder(program, folder, true, false);
				string file = null;
				// The search includes subfolders. The found file must still start with the chosen
				// folder plus a separator, and its picture must hold more than 20 strongly blue
				// samples.
				Pump.Until(() => (file = Directory.GetFiles(folder, "*.png", SearchOption.AllDirectories).FirstOrDefault()) != null);
				Assert.StartsWith(folder + Path.DirectorySeparatorChar, file);
				using (Bitmap image = new Bitmap(file))
					Assert.True(ColouredPixels(image) > 20);
			}
		}

		[Fact]
		public void OneTouchExcelExportWritesTheDataAsASpreadsheet()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				DataDisplay display = RunAndDisplay(program);
				string folder = Path.Combine(program.DataFolder, "books");
				Directory.CreateDirectory(folder);
				ExportToFolder(program, folder, false, true);
				string file = null;
				Pump.Until(() => (file = Directory.GetFiles(folder, "*.xls").FirstOrDefault()) != null && new FileInfo(file).Length > 0);
				// The book is checked as text. It must contain a Workbook element and the second
				// data column's name. It must also contain that column's first value, written with
				// the round-trip "R" format and the invariant culture, so the string match is
				// exact.
				string book = File.ReadAllText(file);
				KeyValuePair<string, double[]> column = display.AnalysisSuite.QueryData()[1];
				Assert.Contains("<Workbook", book);
				Assert.Contains(column.Key, book);
				Assert.Contains(column.Value[0].ToString("R", System.Globalization.CultureInfo.InvariantCulture), book);
			}
		}

		[Fact]
		public void ADisplaysSpreadsheetExportAddsItsRecordsCustomizedListAndCount()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// ManualCustomizedList is turned on and two runs are made, the second under device
				// id DUT-7. The display's own export receives book.xls through Dialogs.FileDialog,
				// and the written book must contain "Customized List (2)" and "DUT-7".
				program.Session.Bench.Recording.ExcelSettings.ManualCustomizedList = true;
				program.RunSingle();
				program.Session.Bench.TargetTag = "DUT-7";
				DataDisplay display = RunAndDisplay(program);
				string file = Path.Combine(program.DataFolder, "book.xls");
				Dialogs.FileDialog(() => Menu(display.Form, "File", "Export to Spreadsheet").PerformClick(), file, form => form.DialogResult = DialogResult.OK);
				Pump.Until(() => File.Exists(file));
				string book = File.ReadAllText(file);
				Assert.Contains("Customized List (2)", book);
				Assert.Contains("DUT-7", book);
			}
		}

		private static void SetUpAutoExport(ProgramFixture program, Action<TestResultAutoExportForm> fill)
		{
			// Opens Auto Export from the context menu. fill sets up the TestResultAutoExportForm,
			// and then the non-public OK button is pressed. Forms of any other type are skipped.
			Dialogs.Answer(() => ClickListMenu(program, "Auto Export"), form =>
			{
				TestResultAutoExportForm export = form as TestResultAutoExportForm;
				if (export == null)
					return;
				fill(export);
				ProgramFixture.Field<Button>(export, "buttonOK").PerformClick();
			});
		}

		[Fact]
		public void AutoExportSetupStoresFolderFormatsImageSavingAndNaming()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				string folder = Directory.CreateDirectory(Path.Combine(program.DataFolder, "auto")).FullName;
				string example = null;
				bool named = false;
				// One callback answers two modal dialogs. On the first visit the export form is
				// filled in and a click on the naming button is posted with BeginInvoke. form.Tag
				// makes sure that click is posted only once. The name form then takes the format
				// and sets named. On the next visit the export form gives up its example file
				// name, and OK is pressed.
				Dialogs.Answer(() => ClickListMenu(program, "Auto Export"), form =>
				{
					if (form is TestResultFileNameForm)
					{
						((TestResultFileNameForm)form).FileNameFormat = "{DeviceID}-{SetupName}";
						ProgramFixture.Field<Button>(form, "buttonOK").PerformClick();
						named = true;
						return;
					}
					TestResultAutoExportForm export = (TestResultAutoExportForm)form;
					if (!named)
					{
						export.AutoExportChecked = true;
						export.SettingsUI.ExportPathName = folder;
						export.SettingsUI.CsvFormatSelected = true;
						export.AutoSaveImagePath = folder;
						export.AutoSaveImageChecked = true;
						export.AutoSaveImageExtension = ".gif";
						export.SettingsUI.CustomNameSelected = true;
						// The name dialog is modal too: it is opened after this answer returns.
						Button name = ProgramFixture.Field<Button>(((TestResultExportSettingsUI)export.SettingsUI).fileNameUI, "nameFormatButton");
						if (!"naming".Equals(form.Tag))
						{
							form.Tag = "naming";
							form.BeginInvoke(new MethodInvoker(name.PerformClick));
						}
						return;
					}
					example = export.SettingsUI.ExampleFileName;
					ProgramFixture.Field<Button>(export, "buttonOK").PerformClick();
				});
				Agilent.B1500.Test.Bench.TestRecordingSetup setup = program.Session.Bench.Recording;
				// Under the format "{DeviceID}-{SetupName}", the example must read "DUT1-IdVg". Of
				// the seven exporter flags, only overall exporting and CSV may be on. The stored
				// paths, image settings and custom name must match what was entered.
				Assert.Equal("DUT1-IdVg", example);
				Assert.Equal(new[] { true, false, false, true, false, false, false }, new[] { setup.Exporting, setup.RawExporter.Enabled, setup.RawZipExporter.Enabled, setup.CsvExporter.Enabled, setup.XmlssExporter.Enabled, setup.TextFileExporter.Enabled, setup.CustomExporter.Enabled });
				Assert.Equal(new object[] { folder, true, folder, ".gif", true, "{DeviceID}-{SetupName}" },
					new object[] { setup.ExportPath, setup.SaveImage, setup.SaveImagePath, setup.SaveImageExtension, setup.FileNaming.Customizing, setup.FileNaming.CustomFormat });
				Assert.True(program.Window.AutoExportIndicator.Applied);
			}
		}

		[Fact]
		public void ARunThenExportsTheChosenFormatAndItsImageIntoTheFolder()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				string folder = Directory.CreateDirectory(Path.Combine(program.DataFolder, "auto")).FullName;
				// Auto export is set to XML with PNG images, both in one folder. The wait is on
				// the console's ExportedFileCount rising above its value from before the run. The
				// folder must then hold exactly two files: an .xml whose name and text contain the
				// device id, and a PNG with blue drawn in it.
				SetUpAutoExport(program, export =>
				{
					export.AutoExportChecked = true;
					export.SettingsUI.ExportPathName = folder;
					export.SettingsUI.XmlFormatSelected = true;
					export.AutoSaveImagePath = folder;
					export.AutoSaveImageChecked = true;
					export.AutoSaveImageExtension = ".png";
				});
				program.Session.Bench.TargetTag = "DUT-9";
				int executed = program.Session.Bench.Console.ExportedFileCount;
				RunAndDisplay(program);
				Pump.Until(() => program.Session.Bench.Console.ExportedFileCount > executed);
				string[] files = Directory.GetFiles(folder).Select(Path.GetFileName).ToArray();
				Assert.Equal(2, files.Length);
				Assert.Contains(files, name => name.EndsWith(".xml", StringComparison.Ordinal) && name.Contains("DUT-9"));
				Assert.Contains("DUT-9", File.ReadAllText(Directory.GetFiles(folder, "*.xml").Single()));
				using (Bitmap image = new Bitmap(Directory.GetFiles(folder, "*.png").Single()))
					Assert.True(ColouredPixels(image) > 20);
				// The next run's image is a file of its own.
				executed = program.Session.Bench.Console.ExportedFileCount;
				program.RunSingle();
				Pump.Until(() => program.Session.Bench.Console.ExportedFileCount > executed);
				Assert.Equal(2, Directory.GetFiles(folder, "*.png").Length);
			}
		}

		[Fact]
		public void DisplayingMoreResultsThanTheDisplaysHoldIsRefusedWithTheModulesMessage()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// The loop runs for i from 0 to MaxCount inclusive, which is MaxCount + 1 runs,
				// one record more than the displays hold. Selecting all rows and choosing Display
				// Data must bring up a visible MessageDialog whose text contains MaxCount.
				for (int i = 0; i <= DataDisplayPool.MaxCount; i++)
					program.RunSingle();
				ListView list = program.ResultList();
				Pump.Until(() => list.Items.Count == DataDisplayPool.MaxCount + 1);
				foreach (ListViewItem item in list.Items)
					item.Selected = true;
				ClickListMenu(program, "Display Data");
				Agilent.B1500.GuiModels.MessageDialog shown = Application.OpenForms.OfType<Agilent.B1500.GuiModels.MessageDialog>().Single(form => form.Visible);
				string message = shown.Message;
				// The ?? turns a null message into a failed Contains rather than an exception.
				Assert.Contains(DataDisplayPool.MaxCount.ToString(), message ?? string.Empty);
			}
		}
	}
}
