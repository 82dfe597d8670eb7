/*
 * Drives the main window's menu bar through ProgramFixture and checks what each command changes:
 * the working setup's name, the favorites list, the result list, the shown page, dialogs, files in
 * the fixture's data folder, and the Enabled and Checked state of menu items. Private helpers find
 * a menu item by its path, search a control tree, read non-public GUI fields by name, retitle the
 * working setup through its visible text box, answer file dialogs, and run a measurement and then
 * select its row. Every test builds its own ProgramFixture in a using block. Tests that change the
 * static UserAccountControl.WriteAccess or BenchConsole.PointTime set them back in a finally
 * block.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.Profile;
using Xunit;

namespace Agilent.B1500.Test.Operation.Tests
{
	/// <summary>
	/// The main window's menus, as a user picks them in the started program.
	/// </summary>
	public class MainMenuTests
	{
		/// <summary>
		/// Walks the main menu one level per path element. At each level it takes the first item
		/// whose text, with the '&amp;' mnemonic markers removed, starts with that element under
		/// ordinal comparison, and then descends into that item's children. Because this is a
		/// prefix match, an earlier sibling whose text only starts with the element wins over a
		/// later exact match. An element with no match makes First throw InvalidOperationException.
		/// An empty path returns null.
		/// </summary>
		private static MenuItem Item(ProgramFixture program, params string[] path)
		{
			MenuItem item = null;
			Menu.MenuItemCollection items = program.Window.Menu.MenuItems;
			foreach (string text in path)
			{
				item = items.Cast<MenuItem>().First(candidate => candidate.Text.Replace("&", string.Empty).StartsWith(text, StringComparison.Ordinal));
				items = item.MenuItems;
			}
			return item;
		}

		/// <summary>
		/// Searches depth-first in pre-order, and never tests root itself. Each child is checked
		/// against T and match before its own subtree is searched, so the first hit in that order
		/// is returned. Returns null when nothing matches.
		/// </summary>
		private static T Find<T>(Control root, Func<T, bool> match) where T : Control
		{
			foreach (Control child in root.Controls)
			{
				T found = child as T;
				if (found != null && match(found))
					return found;
				found = Find(child, match);
				if (found != null)
					return found;
			}
			return null;
		}

		private static ListView Favorites(ProgramFixture program)
		{
			// Two non-public fields are read by name: first the list UI object held by the
			// session's OHSLSetUI, then the list view inside it. Renaming either field breaks
			// these tests at run time, not at compile time.
			object listUI = ProgramFixture.Field<object>(program.Session.Gui.OHSLSetUI, "onHandSetupListUI");
			return ProgramFixture.Field<ListView>(listUI, "onHandSetupListView");
		}

		private static string WorkingName(ProgramFixture program)
		{
			// Reads the name from the bench's working setup profile, so assertions check the model
			// rather than the text the GUI shows.
			return program.Session.Bench.Fixtures.Working.Setup.Profile.Name;
		}

		/// <summary>Types a new setup title into the Classic page's title field.</summary>
		private static void Retitle(ProgramFixture program, string title)
		{
			// The title box is recognised as the visible text box that currently holds the working
			// setup's name, so the current name must be on screen. When Find returns null, the
			// Focus call on the next line throws NullReferenceException.
			TextBox field = Find<TextBox>(program.Session.Gui, box => box.Visible && box.Text == WorkingName(program));
			field.Focus();
			field.Text = title;
			// Focus moves on to the next control after the text is set, and pending events are
			// pumped. The favorite test checks right after this that WorkingName has taken the new
			// title.
			program.Session.Gui.SetupUI.PrimitiveTestPage.SelectNextControl(field, true, true, true, true);
			Pump.Events();
		}


		/// <summary>Answers a file dialog (as Mono shows it) with path: types it and presses Open/Save.</summary>
		private static Action<Form> FileAnswer(string path)
		{
			return form =>
			{
				// The name box is the first visible combo box with the DropDown style. The button
				// is the one labelled Open or Save once its mnemonic is removed. A form that lacks
				// either one, such as a message box that appears after the click, is closed with
				// OK.
				ComboBox name = Find<ComboBox>(form, box => box.Visible && box.DropDownStyle == ComboBoxStyle.DropDown);
				Button open = Find<Button>(form, button => button.Text.Replace("&", string.Empty) == "Open" || button.Text.Replace("&", string.Empty) == "Save");
				if (name == null || open == null)
				{
					form.DialogResult = DialogResult.OK;
					return;
				}
				// Returning when the box already holds path means a second call on the same dialog
				// does not schedule a second click.
				if (name.Text == path)
					return;
				name.Text = path;
				// Pressed after this answer returns, so that a message box it opens gets answered too.
				form.BeginInvoke((MethodInvoker)delegate { open.PerformClick(); });
			};
		}

		/// <summary>Runs a single measurement and selects its record in the result list.</summary>
		private static ListView RunAndSelect(ProgramFixture program)
		{
			// Waits until the list has as many rows as the bench has records. It then focuses the
			// list and selects the last row, so menu items that act on the focused result list see
			// a selection.
			program.RunSingle();
			ListView list = program.ResultList();
			Pump.Until(() => list.Items.Count == program.Session.Bench.Records.Count);
			list.Focus();
			list.Items[list.Items.Count - 1].Selected = true;
			Pump.Events();
			return list;
		}

		/// <summary>
		/// Saves a favorite under one title and then switches to another. After the favorite row is
		/// selected, Recall Setup must be enabled, and choosing it must bring the working name back
		/// to "Kept IV".
		/// </summary>
		[Fact]
		public void AFavoriteSavedFromTheFileMenuIsRecalledFromIt()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Retitle(program, "Kept IV");
				program.ClickMenu("File", "Save Setup");
				ListView favorites = Favorites(program);
				Pump.Until(() => favorites.Items.Count == 1);
				Assert.Equal("Kept IV", favorites.Items[0].Text);

				Retitle(program, "Other IV");
				Assert.Equal("Other IV", WorkingName(program));
				favorites.Items[0].Selected = true;
				Pump.Events();
				Assert.True(Item(program, "File", "Recall Setup").Enabled);
				program.ClickMenu("File", "Recall Setup");
				Assert.Equal("Kept IV", WorkingName(program));
			}
		}

		[Fact]
		public void TheViewMenuSwitchesTheTestPageAndMovesTheCheckMark()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// Each page choice is checked in two ways: the page must become the setup UI's
				// CurrentPage, and the check mark must move. The mark is read once through the
				// window's QuickTestChecked and ClassicTestChecked properties, and once directly
				// from the menu items found by Item.
				ITestSetupUI setup = program.Session.Gui.SetupUI;
				program.ClickMenu("View", "Quick Test");
				Assert.Same(setup.QuickTestPage, setup.CurrentPage);
				Assert.True(program.Window.QuickTestChecked);
				Assert.False(program.Window.ClassicTestChecked);

				program.ClickMenu("View", "Application Test");
				Assert.Same(setup.ApplicationTestPage, setup.CurrentPage);
				Assert.True(Item(program, "View", "Application Test").Checked);
				Assert.False(Item(program, "View", "Quick Test").Checked);
			}
		}

		[Fact]
		public void TheSaveIsRefusedWhenTheUserMayNotWrite()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// WriteAccess is static, so it is reset in finally even if the click throws;
				// otherwise later tests in the same process would run without write rights. The
				// refused save must leave both the favorites view and the bench's effective
				// on-hand setup list empty.
				UserAccountControl.WriteAccess = false;
				try
				{
					program.ClickMenu("File", "Save Setup");
				}
				finally
				{
					UserAccountControl.WriteAccess = true;
				}
				Assert.Empty(Favorites(program).Items);
				Assert.Equal(0, program.Session.Bench.OnhandSetups.EffectiveList.Sequence.Count);
			}
		}

		[Fact]
		public void TheFileMenuExportsTheWorkingSetupAndImportsItBack()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// The round trip exports the working setup to working.xml, renames it, and imports
				// the file back. The test passes when the working name returns to the exported
				// title.
				string file = Path.Combine(program.DataFolder, "working.xml");
				// No page hands over a New/Open or a test-definition target: those items stay off.
				Assert.False(Item(program, "File", "New").Enabled);
				Assert.False(Item(program, "Export", "Test Setup").Enabled);
				Retitle(program, "Exported IV");
				// FileAnswer types the path into the save dialog and presses its button. The file
				// is then judged only by whether it exists.
				Dialogs.Answer(() => program.ClickMenu("File", "Export Setup"), FileAnswer(file));
				Pump.Until(() => File.Exists(file));
				Retitle(program, "Changed IV");
				Dialogs.Answer(() => program.ClickMenu("File", "Import Setup"), FileAnswer(file));
				Pump.Until(() => WorkingName(program) == "Exported IV");
			}
		}

		[Fact]
		public void TheEditMenuActsOnTheFocusedResultList()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// Two runs give two records. After Select All, both rows must be selected, Delete
				// enabled and Paste disabled, and answering the Delete confirmation with OK must
				// empty the list.
				RunAndSelect(program);
				ListView list = RunAndSelect(program);
				program.ClickMenu("Edit", "Select All");
				Assert.Equal(2, list.SelectedItems.Count);
				Assert.True(Item(program, "Edit", "Delete").Enabled);
				Assert.False(Item(program, "Edit", "Paste").Enabled);
				Dialogs.Answer(() => program.ClickMenu("Edit", "Delete"), DialogResult.OK);
				Pump.Until(() => list.Items.Count == 0);
			}
		}

		[Fact]
		public void TheMeasurementMenuRecallsTheSelectedResultsSetup()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// The record is made while the title is "Measured IV". After renaming to "Later
				// IV", the result list is focused and events are pumped before Data Recall's
				// Enabled state is read. The recall must then restore the recorded name.
				Retitle(program, "Measured IV");
				RunAndSelect(program);
				Retitle(program, "Later IV");
				program.ResultList().Focus();
				Pump.Events();
				Assert.True(Item(program, "Measurement", "Data Recall").Enabled);
				program.ClickMenu("Measurement", "Data Recall");
				Pump.Until(() => WorkingName(program) == "Measured IV");
			}
		}

		[Fact]
		public void TheMeasurementMenuAppendsAndOpensRunOptionAndRepeat()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// Append after a single run must give two records and return the console to the
				// "Stand" state, which is compared through its ToString text.
				program.RunSingle();
				program.ClickMenu("Measurement", "Append");
				Pump.Until(() => program.Session.Bench.Records.Count == 2 && program.Session.Bench.Console.State.ToString() == "Stand");

				Type shown = null;
				// Run Option must open RunOptionDialog, which the answer cancels at once. Repeat
				// must leave a visible RepeatMeasurementSetupForm among the open forms.
				Dialogs.Answer(() => program.ClickMenu("Measurement", "Run Option"), form => { shown = form.GetType(); form.DialogResult = DialogResult.Cancel; });
				Assert.Equal(typeof(RunOptionDialog), shown);
				program.ClickMenu("Measurement", "Repeat");
				Assert.Contains(Application.OpenForms.Cast<Form>(), form => form is RepeatMeasurementSetupForm && form.Visible);
			}
		}

		[Fact]
		public void TheFavoritesMenuSavesAndDuplicatesTheSelectedFavorite()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// Save is enabled before anything is selected. Duplicate is checked after the
				// single favorite row is focused and selected. Its dialog is accepted with OK and
				// must give a second row.
				Assert.True(Item(program, "Favorites", "Save").Enabled);
				program.ClickMenu("Favorites", "Save");
				ListView favorites = Favorites(program);
				Pump.Until(() => favorites.Items.Count == 1);
				favorites.Focus();
				favorites.Items[0].Selected = true;
				Pump.Events();
				Assert.True(Item(program, "Favorites", "Duplicate").Enabled);
				Dialogs.Answer(() => program.ClickMenu("Favorites", "Duplicate"), DialogResult.OK);
				Pump.Until(() => favorites.Items.Count == 2);
			}
		}

		[Fact]
		public void TheExportMenuWritesTheSelectedResultAsCsv()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				string file = Path.Combine(program.DataFolder, "result.csv");
				RunAndSelect(program);
				Assert.True(Item(program, "Export", "As CSV").Enabled);
				Dialogs.Answer(() => program.ClickMenu("Export", "As CSV"), FileAnswer(file));
				// The wait needs a file that exists and has a length above zero before its text is
				// read. The text must then contain "Diode IV".
				Pump.Until(() => File.Exists(file) && new FileInfo(file).Length > 0);
				Assert.Contains("Diode IV", File.ReadAllText(file));
			}
		}

		[Fact]
		public void TheDisplayMenuTogglesMultipleDisplaysAndTheResultEditor()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// Result Editor must flip both the coordinator's visibility flag and the item's
				// check to the opposite of their starting value, whatever that value was. Multiple
				// Data Displays is judged by the window's indicator changing after events are
				// pumped.
				bool editor = program.Coordinator.GetResultEditortVisible();
				program.ClickMenu("Display", "Result Editor");
				Assert.Equal(!editor, program.Coordinator.GetResultEditortVisible());
				Assert.Equal(!editor, Item(program, "Display", "Result Editor").Checked);

				bool multi = program.Window.MultiDisplayIndicator.Applied;
				program.ClickMenu("Display", "Multiple Data Displays");
				Pump.Events();
				Assert.NotEqual(multi, program.Window.MultiDisplayIndicator.Applied);
			}
		}

		[Fact]
		public void TheOptionsMenuOpensTheExportSettings()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// The Tracer submenu is hidden at the start and visible after View > Tracer Test.
				// Each export settings item must open its own form type. The answer records that
				// type and cancels, and shown is overwritten on each call.
				Assert.True(Item(program, "Options").Visible);
				Assert.False(Item(program, "Options", "Tracer").Visible);
				program.ClickMenu("View", "Tracer Test");
				Assert.True(Item(program, "Options", "Tracer").Visible);
				Assert.Contains(Item(program, "Options", "Tracer").MenuItems.Cast<MenuItem>(), item => item.Text == "Tracing Status Indicator");

				Type shown = null;
				Dialogs.Answer(() => program.ClickMenu("Options", "Text Export"), form => { shown = form.GetType(); form.DialogResult = DialogResult.Cancel; });
				Assert.Equal(typeof(CSVSettings), shown);
				Dialogs.Answer(() => program.ClickMenu("Options", "Excel Export"), form => { shown = form.GetType(); form.DialogResult = DialogResult.Cancel; });
				Assert.Equal(typeof(ExcelSettings), shown);
				Dialogs.Answer(() => program.ClickMenu("Options", "Auto Export"), form => { shown = form.GetType(); form.DialogResult = DialogResult.Cancel; });
				Assert.Equal(typeof(TestResultAutoExportForm), shown);
			}
		}

		[Fact]
		public void TheViewMenuHidesAndRestoresTheAreas()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// Hiding is checked on both the menu check and the control's Visible. The second
				// click must show the area again.
				Control results = (Control)program.Session.Gui.ResultListUI;
				program.ClickMenu("View", "Results");
				Assert.False(Item(program, "View", "Results").Checked);
				Assert.False(results.Visible);
				program.ClickMenu("View", "Results");
				Assert.True(results.Visible);
			}
		}

		[Fact]
		public void ARunLocksTheMenusUntilStopFromTheMenuEndsIt()
		{
			// PointTime is a static setting of the bench console. Setting it to 200 ms keeps the
			// single run going while the locked menu states are checked, and finally restores the
			// old value for later tests.
			TimeSpan pointTime = Agilent.B1500.Test.Bench.BenchConsole.PointTime;
			Agilent.B1500.Test.Bench.BenchConsole.PointTime = TimeSpan.FromMilliseconds(200);
			try
			{
				using (ProgramFixture program = new ProgramFixture())
				{
					program.ClickMenu("Measurement", "Single");
					Pump.Until(() => !program.Window.SingleEnabled);
					Assert.True(program.Window.AbortEnabled);
					Assert.False(program.Window.AppendEnabled);
					// The page items are off while the setup is locked, and the shown page keeps its check.
					Assert.False(Item(program, "View", "Quick Test").Enabled);
					Assert.False(Item(program, "View", "Classic Test").Enabled);
					Assert.True(program.Window.ClassicTestChecked);

					// Stop must bring the console back to "Stand" and re-enable Single. The page
					// items must come back on, and Classic must keep its check.
					program.ClickMenu("Measurement", "Stop");
					Pump.Until(() => program.Session.Bench.Console.State.ToString() == "Stand" && program.Window.SingleEnabled);
					Assert.True(Item(program, "View", "Quick Test").Enabled);
					Assert.True(program.Window.ClassicTestChecked);
				}
			}
			finally
			{
				Agilent.B1500.Test.Bench.BenchConsole.PointTime = pointTime;
			}
		}

		[Fact]
		public void TheToolbarRunsAndCountsAndItsDeviceIdGoesToTheBench()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// Toolbar controls are read by field name. Text put into the device id box must
				// reach the bench's TargetTag after events. The single button must produce one
				// record, and the counter box must read "1". One cell of the first result row must
				// contain "DUT-3".
				ProgramFixture.Field<ToolStripItem>(program.Session.Toolbar, "targetIdTextBox").Text = "DUT-3";
				Pump.Events();
				Assert.Equal("DUT-3", program.Session.Bench.TargetTag);
				ToolStripItem single = ProgramFixture.Field<ToolStripItem>(program.Session.Toolbar, "singleButton");
				single.PerformClick();
				Pump.Until(() => program.Session.Bench.Records.Count == 1 && program.Session.Bench.Console.State.ToString() == "Stand");
				ToolStripItem counter = ProgramFixture.Field<ToolStripItem>(program.Session.Toolbar, "counterTextBox");
				Pump.Until(() => counter.Text == "1");
				Assert.Contains("DUT-3", program.ResultList().Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text));
			}
		}

		[Fact]
		public void ClosingTheWindowKeepsTheResultColumnsInThePreference()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ColumnHeader remarks = program.ResultList().Columns.Cast<ColumnHeader>().First(column => column.Text == "Remarks");
				// 321 serves as a recognisable width. Closing the window must write the preference
				// file in the data folder, and a Preference loaded from that file must hold this
				// width for the Remarks column.
				remarks.Width = 321;
				program.Window.Close();
				Pump.Events();
				string file = Path.Combine(program.DataFolder, Preference.FileName);
				Assert.True(File.Exists(file));
				Assert.Equal(321, new Preference(file).UserPreferenceData.TestResult.Columns.Remarks.Width);
			}
		}

		[Fact]
		public void AResultExportedFromTheExportMenuIsImportedFromTheImportMenu()
		{
			// The path is built in the temp folder with a fresh GUID name, independent of both
			// fixtures, so the exporting program and the importing program use the same file. The
			// finally block deletes it whatever the outcome.
			string file = Path.Combine(Path.GetTempPath(), "menus-" + Guid.NewGuid().ToString("N") + ".xtr");
			try
			{
				using (ProgramFixture program = new ProgramFixture())
				{
					program.Session.Bench.TargetTag = "DUT-9";
					RunAndSelect(program);
					Dialogs.Answer(() => program.ClickMenu("Export", "As Test Result"), FileAnswer(file));
					Pump.Until(() => File.Exists(file));
				}
				using (ProgramFixture program = new ProgramFixture())
				{
					// In the second program, Import Data is checked as enabled once the result
					// list has focus. The one imported row must contain the device id that was set
					// before the export.
					ListView list = program.ResultList();
					list.Focus();
					Pump.Events();
					Assert.True(Item(program, "Import", "Data").Enabled);
					Dialogs.Answer(() => program.ClickMenu("Import", "Data"), FileAnswer(file));
					Pump.Until(() => list.Items.Count == 1);
					Assert.Contains("DUT-9", list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text));
				}
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void TheViewMenuShowsTestInformationTheMatrixAndTheLayouts()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				string caption = null;
				// Test Information is answered by recording its caption and closing with OK.
				// Switching Matrix must stay open as a visible form. Fixed Layout toggles the
				// split container's IsSplitterFixed.
				Dialogs.Answer(() => program.ClickMenu("View", "Test Information"), form => { caption = form.Text; form.DialogResult = DialogResult.OK; });
				Assert.Equal("Test Information", caption);
				program.ClickMenu("View", "Switching Matrix");
				Assert.Contains(Application.OpenForms.Cast<Form>(), form => form.Text == "Switching Matrix" && form.Visible);

				SplitContainer split = ProgramFixture.Field<SplitContainer>(program.Session.Gui, "testOperationSplitContainer");
				program.ClickMenu("View", "Fixed Layout");
				Assert.True(Item(program, "View", "Fixed Layout").Checked);
				Assert.True(split.IsSplitterFixed);
				program.ClickMenu("View", "Fixed Layout");
				Assert.False(split.IsSplitterFixed);

				// The splitter is moved 120 pixels below its starting distance. Default Layout
				// must then move it away from that distance.
				int initial = program.Coordinator.GetTestOpSplitterDistance();
				program.Coordinator.SetTestOpSplitterDistance(initial - 120);
				Assert.Equal(initial - 120, program.Coordinator.GetTestOpSplitterDistance());
				program.ClickMenu("View", "Default Layout");
				Assert.NotEqual(initial - 120, program.Coordinator.GetTestOpSplitterDistance());
			}
		}

		[Fact]
		public void TheMenusFollowTheSignedInUsersRights()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// Delete must follow WriteAccess on the next pumped events while Select All stays
				// enabled. Once the switch is restored in finally, Delete must be enabled again.
				RunAndSelect(program);
				ListView list = RunAndSelect(program);
				Assert.True(Item(program, "Edit", "Delete").Enabled);
				UserAccountControl.WriteAccess = false;
				try
				{
					Pump.Events();
					Assert.False(Item(program, "Edit", "Delete").Enabled);
					Assert.True(Item(program, "Edit", "Select All").Enabled);
				}
				finally
				{
					UserAccountControl.WriteAccess = true;
				}
				Pump.Events();
				Assert.True(Item(program, "Edit", "Delete").Enabled);
			}
		}
	}
}
