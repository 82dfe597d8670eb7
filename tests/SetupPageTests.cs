/*
 * Drives the started program through a ProgramFixture, as a user would. Tests click menus, type
 * into boxes found by control name and answer modal dialogs through Dialogs.Answer callbacks, then
 * check the session's bench: its fixture set, records, groups and matrix service. Find searches
 * the control tree, and Type commits text by raising Leave. EditAlwg steps through the ALWG editor
 * and its file dialogs, with ChooseFile filling each file dialog. After each UI action,
 * Pump.Events or Pump.Until lets queued handlers run before anything is asserted. Each test owns
 * its fixture in a using block, and two tests change shared state (write access, the pattern
 * folder) and restore or clean it in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;
using Agilent.B1500.Profile;
using Agilent.B1500.Test.Bench;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.Test.Operation.PrimitiveTest;
using Agilent.B1500.Transport.ServiceInterface;
using Xunit;

namespace Agilent.B1500.Test.Operation.Tests
{
	/// <summary>
	/// The setup pages, their editors, ALWG patterns and the switching matrix, driven through the
	/// started program.
	/// </summary>
	public class SetupPageTests
	{
		private static TestSetupUI SetupUI(ProgramFixture program)
		{
			// The cast throws if the Gui's setup UI is not a TestSetupUI.
			return (TestSetupUI)program.Session.Gui.SetupUI;
		}

		/// <summary>The first control of that type (and name, when given) under root.</summary>
		private static T Find<T>(Control root, string name = null) where T : Control
		{
			// Depth-first: a child is tested before its own descendants, and a whole subtree is
			// searched before the next sibling; null when nothing matches.
			foreach (Control child in root.Controls)
			{
				T found = child as T;
				if (found != null && (name == null || found.Name == name))
					return found;
				found = Find<T>(child, name);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Types text into a box and leaves it, as the user does.</summary>
		private static void Type(TextBox box, string text)
		{
			box.Text = text;
			// OnLeave is protected, so it is called by reflection; this raises Leave without
			// moving the focus.
			typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
			// Lets any work queued by the Leave handlers run before the caller asserts.
			Pump.Events();
		}


		/// <summary>What a dialog says: its controls' texts and, for a drawn message box, its text fields.</summary>
		private static string TextOf(Form form)
		{
			// Takes every public and non-public instance string field declared on the form's type;
			// a null field joins as empty text.
			string fields = string.Join(" ", form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				.Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form)));
			return form.Text + " " + fields + " " + string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text));
		}


		/// <summary>
		/// Opens the ALWG editor of a field and goes through the steps ("select:pattern",
		/// "click:button", "file:path" for a file dialog, "accept" for another dialog), then
		/// confirms the editor and returns the data it edited.
		/// </summary>
		private static IAlwgData EditAlwg(TextBoxAlwgDataField field, params string[] steps)
		{
			// Both locals are captured by the callback: step is the cursor into steps and moves
			// only when a step has been acted on, so a step that cannot be done yet is tried again
			// on a later call.
			IAlwgData edited = null;
			int step = 0;
			Dialogs.Answer(() => field.EditValue(), form =>
			{
				AlwgEditorForm editor = form as AlwgEditorForm;
				string next = step < steps.Length ? steps[step] : null;
				// A select step does not end the call: the cursor moves on and the following click
				// step is handled in the same call.
				if (editor != null && next != null && next.StartsWith("select:"))
				{
					Find<ListBox>(editor).SelectedItem = next.Substring(7);
					next = ++step < steps.Length ? steps[step] : null;
				}
				if (editor != null && next != null && next.StartsWith("click:"))
				{
					Button button = ProgramFixture.Descendants(editor).OfType<Button>().Single(b => b.Text == next.Substring(6));
					step++;
					// The click is queued with BeginInvoke, so a file dialog it opens runs after
					// this callback returns rather than inside it.
					editor.BeginInvoke((MethodInvoker)button.PerformClick);
				}
				else if (editor != null && next == null)
				{
					// With no steps left, the editor's Data is read before the editor is closed
					// with OK; it is what the method returns.
					edited = editor.Data;
					form.DialogResult = DialogResult.OK;
				}
				else if (editor == null && next != null && next.StartsWith("file:"))
				{
					// The cursor moves only once ChooseFile has really answered the dialog.
					if (ChooseFile(form, next.Substring(5)))
						step++;
				}
				else if (editor == null && next == "accept")
				{
					step++;
					form.DialogResult = DialogResult.OK;
				}
			});
			return edited;
		}

		/// <summary>
		/// Answers a file dialog with a path, as the user types it and confirms (once it shows its
		/// controls); false while it is not answered yet.
		/// </summary>
		private static bool ChooseFile(Form dialog, string path)
		{
			// The file name box is the visible, enabled drop-down combo box outside any tool strip
			// that is not the folder combo.
			Control name = ProgramFixture.Descendants(dialog).FirstOrDefault(c => c is ComboBox && c.Visible && c.Enabled && c.Name != "dirComboBox" && !(c.Parent is ToolStrip) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown);
			// Mnemonic ampersands are stripped, so "&Save" and "&Open" also match.
			Button confirm = ProgramFixture.Descendants(dialog).OfType<Button>().FirstOrDefault(b => b.Visible && (b.Text.Replace("&", string.Empty) == "Save" || b.Text.Replace("&", string.Empty) == "Open"));
			// Mono's file dialog may first tell that its start folder (the desktop) is missing.
			Form notice = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
			// The notice is closed and false is returned, so the caller retries the same file step
			// when the dialog comes back.
			if (notice != null)
			{
				notice.DialogResult = DialogResult.OK;
				return false;
			}
			// The dialog has not built its controls yet; the caller tries again later.
			if (name == null || confirm == null)
				return false;
			name.Text = path;
			confirm.PerformClick();
			return true;
		}

		[Fact]
		public void ViewMenuAndTabsSwitchThePageAndTheWorkingFixture()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				TestSetupFixtureSet fixtures = program.Session.Bench.FixtureSet;
				TestSetupUI ui = SetupUI(program);
				program.ClickMenu("View", "Application Test");
				Assert.Same(fixtures.ApplicationTest, fixtures.Working);
				Assert.Same(ui.ApplicationTestPage, ui.CurrentPage);
				Assert.True(program.Window.AppTestChecked);
				// Switching the tab rather than the menu also moves the working fixture: the quick
				// test page maps to the PresetTest fixture.
				ui.CurrentPage = ui.QuickTestPage;
				Pump.Events();
				Assert.Same(fixtures.PresetTest, fixtures.Working);
				Assert.True(program.Window.QuickTestChecked);
				program.ClickMenu("View", "Tracer Test");
				Assert.Same(fixtures.TracerTest, fixtures.Working);
				// Single is disabled on the tracer page and enabled again on the classic page.
				Assert.False(program.Window.SingleEnabled);
				program.ClickMenu("View", "Classic Test");
				Assert.Same(fixtures.PrimitiveTest, fixtures.Working);
				Assert.Same(ui.PrimitiveTestPage, ui.CurrentPage);
				Assert.True(program.Window.SingleEnabled);
			}
		}

		[Fact]
		public void ThePageCannotBeSwitchedWhileATestRuns()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				TestSetupFixtureSet fixtures = program.Session.Bench.FixtureSet;
				// A 400-point sweep is started, and the test waits for the Running state before
				// trying the switches.
				program.Session.Bench.FixtureSet.PrimitiveTest.TestSetup.Points = 400;
				program.ClickMenu("Measurement", "Single");
				Pump.Until(() => program.Session.Bench.Console.State.ToString() == "Running");
				program.ClickMenu("View", "Application Test");
				// Both the menu and the tab change are refused: the working fixture and page stay
				// on the classic test.
				SetupUI(program).CurrentPage = SetupUI(program).QuickTestPage;
				Pump.Events();
				Assert.Same(fixtures.PrimitiveTest, fixtures.Working);
				Assert.Same(SetupUI(program).PrimitiveTestPage, SetupUI(program).CurrentPage);
				Assert.Contains("The test setup cannot be changed while a measurement is running.", ProgramFixture.Messages());
				program.ClickMenu("Measurement", "Stop");
				// Waits for Stand so the fixture is disposed with the console idle.
				Pump.Until(() => program.Session.Bench.Console.State.ToString() == "Stand");
			}
		}

		[Fact]
		public void AClassicEditIsMeasuredByTheNextSingle()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				PrimitiveTestSetupUI page = (PrimitiveTestSetupUI)SetupUI(program).PrimTestSetupUI;
				Find<ListBox>(page, "selector").SelectedItem = "CV Sweep";
				Pump.Events();
				Type(Find<TextBox>(page, "titleBox"), "Gate Leak");
				Type(Find<TextBox>(page, "paramStop"), "0.5");
				// Typed, not confirmed: the run takes it and the window unlocks after the run.
				TextBox points = Find<TextBox>(page, "paramPoints");
				points.Focus();
				points.Text = "6";
				program.RunSingle();
				Pump.Until(() => program.Window.SingleEnabled);
				// GetRange(Count - 1, 1) takes the newest record, the one this run added.
				TestRecord record = (TestRecord)program.Session.Bench.Records.GetRange(program.Session.Bench.Records.Count - 1, 1)[0];
				Assert.Equal("Gate Leak", record.LeafTestSetup);
				Assert.Equal("CV Sweep", TestSetup.FromXmlText(record.SetupXml).Profile.Name);
				// Six points from 0 to the typed stop 0.5 give steps of 0.5 / 5 = 0.1; rounding to
				// six digits absorbs floating-point error in the sweep values.
				Assert.Equal(new[] { 0, 0.1, 0.2, 0.3, 0.4, 0.5 }, record.Data[0].Value.Select(v => Math.Round(v, 6)));
			}
		}

		[Fact]
		public void FileMenuExportsTheWorkingSetupAndImportsItBack()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				PrimitiveTestSetupUI page = (PrimitiveTestSetupUI)SetupUI(program).PrimTestSetupUI;
				Type(Find<TextBox>(page, "titleBox"), "Leak Test");
				Type(Find<TextBox>(page, "paramStart"), "0.2");
				string path = Path.Combine(program.DataFolder, "setup.xml");
				// The save dialog is answered with a path in the fixture's own data folder.
				Dialogs.Answer(() => program.ClickMenu("File", "Export Setup"), dialog => { ChooseFile(dialog, path); });
				Assert.Contains("Leak Test", File.ReadAllText(path));
				Type(Find<TextBox>(page, "titleBox"), "Other");
				Type(Find<TextBox>(page, "paramStart"), "0.7");
				// The title and start are changed first, so the import is seen to bring back "Leak
				// Test" and 0.2.
				Dialogs.Answer(() => program.ClickMenu("File", "Import Setup"), dialog => { ChooseFile(dialog, path); });
				Pump.Until(() => program.Session.Bench.FixtureSet.PrimitiveTest.TestSetup.Name == "Leak Test");
				Assert.Equal(0.2, program.Session.Bench.FixtureSet.PrimitiveTest.TestSetup.Start);
				// Waits for the page, not only the setup, to show the imported title.
				Pump.Until(() => Find<TextBox>(page, "titleBox").Text == "Leak Test");
				Assert.Equal("0.2", Find<TextBox>(page, "paramStart").Text);
				// A file that holds no setup: the module's message tells so and the setup stays.
				File.WriteAllText(path, "plain text");
				Dialogs.Answer(() => program.ClickMenu("File", "Import Setup"), dialog => { ChooseFile(dialog, path); });
				Assert.NotEmpty(ProgramFixture.Messages());
				Assert.Equal("Leak Test", program.Session.Bench.FixtureSet.PrimitiveTest.TestSetup.Name);
			}
		}

		[Fact]
		public void AnInvalidTitleOrNumberIsRefused()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				PrimitiveTestSetupUI page = (PrimitiveTestSetupUI)SetupUI(program).PrimTestSetupUI;
				TestSetup setup = program.Session.Bench.FixtureSet.PrimitiveTest.TestSetup;
				// The text is set without Leave, so only Save Setup meets the invalid title: the
				// setup keeps "Diode IV" and no group entry is added.
				Find<TextBox>(page, "titleBox").Text = "bad/title";
				program.ClickMenu("File", "Save Setup");
				Assert.Equal("Diode IV", setup.Name);
				Assert.Equal(0, program.Session.Bench.Groups.Effective.Sequence.Count);
				Assert.Contains(ProgramFixture.Messages(), m => m.Contains("bad/title"));
				// Non-numeric text is dropped on Leave: Stop stays 1.0 and the box is reset to
				// "1".
				Type(Find<TextBox>(page, "paramStop"), "abc");
				Assert.Equal(1.0, setup.Stop);
				Assert.Equal("1", Find<TextBox>(page, "paramStop").Text);
			}
		}

		[Fact]
		public void TheTracerWorkingDataIsSaved()
		{
			using (ProgramFixture program = new ProgramFixture("B2900A"))
			{
				program.ClickMenu("View", "Tracer Test");
				TextBox points = Find<TextBox>(SetupUI(program).TracerTestPage, "paramPoints");
				Assert.False(points.ReadOnly);
				Type(points, "21");
				program.RunSingle();
				string path = Path.Combine(program.DataFolder, "trace.csv");
				program.Coordinator.SaveWorkingTestData(path);
				string[] lines = File.ReadAllLines(path);
				Assert.StartsWith("V,I", lines[0]);
				// One header line plus one line for each of the 21 points.
				Assert.Equal(21 + 1, lines.Length);
			}
		}

		[Fact]
		public void TestInformationShowsTheWorkingSetup()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				string shown = null;
				// The callback reads the dialog's text before closing it with OK.
				Dialogs.Answer(() => program.ClickMenu("View", "Test Information"), form =>
				{
					shown = TextOf(form);
					form.DialogResult = DialogResult.OK;
				});
				Assert.Contains("Test Information", shown);
				Assert.Contains("Diode IV", shown);
			}
		}

		[Fact]
		public void PickingADefinitionMakesItTheApplicationSetupThatRuns()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				program.ClickMenu("View", "Application Test");
				ListView library = Find<ListView>(SetupUI(program), "library");
				// The library lists its three definitions in this order.
				Assert.Equal(new[] { "Diode Series Resistance", "Diode Forward", "Resistor I-V" }, library.Items.Cast<ListViewItem>().Select(i => i.Text));
				library.Items.Cast<ListViewItem>().Single(i => i.Text == "Resistor I-V").Selected = true;
				Pump.Events();
				Assert.Equal("Resistor I-V", program.Session.Bench.FixtureSet.ApplicationTest.TestSetup.Name);
				// The picked definition brings three statements into the statement list.
				Assert.Equal(3, Find<ListBox>(SetupUI(program), "statementList").Items.Count);
				program.RunSingle();
				TestRecord record = (TestRecord)program.Session.Bench.Records.GetRange(program.Session.Bench.Records.Count - 1, 1)[0];
				Assert.Equal("Resistor I-V", record.LeafTestSetup);
				Assert.Equal(-1, record.Data[0].Value[0]);
			}
		}

		[Fact]
		public void TheStatementEditorsWriteToTheirPlugins()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				program.ClickMenu("View", "Application Test");
				// The casts below rely on this order: a TestSetupPlugin at 0, a DataSetupPlugin at
				// 1 and a DataControlPlugin at 2.
				object[] statements = program.Session.Bench.FixtureSet.ApplicationTest.TestSetup.Statements;
				ListBox list = Find<ListBox>(SetupUI(program), "statementList");
				list.SelectedIndex = 1;
				Pump.Events();
				XYGraphParamCollectionEditPane graph = Find<XYGraphParamCollectionEditPane>(SetupUI(program));
				graph.EntryText = "I";
				// The Add button is found as a sibling of the first button inside the graph pane.
				Find<Button>(graph).Parent.Controls.OfType<Button>().Single(b => b.Text == "Add").PerformClick();
				Pump.Events();
				Assert.Contains("I", ((DataSetupPlugin)statements[1]).Output.Graph);
				list.SelectedIndex = 2;
				Pump.Events();
				CheckBox enable = Find<CheckBox>(Find<DataControlPane>(SetupUI(program)));
				enable.Checked = !enable.Checked;
				// The check box works inverted: Volatilized becomes the opposite of Checked.
				Assert.Equal(!enable.Checked, ((DataControlPlugin)statements[2]).Volatilized);
				list.SelectedIndex = 0;
				Pump.Events();
				// Typing into the application page writes through to the setup held by statement
				// 0.
				Type(Find<TextBox>(SetupUI(program).ApplicationTestPage, "paramStop"), "0.3");
				Assert.Equal(0.3, ((TestSetup)((TestSetupPlugin)statements[0]).TestSetup).Stop);
			}
		}

		[Fact]
		public void TheDefinitionOffersTheSetupsOfThePresetGroups()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// Storing the working setup as an on-hand setup gives the Preset Groups tab one
				// entry, "Diode IV".
				program.Session.Bench.StoreAsOnhandSetup();
				program.ClickMenu("View", "Application Test");
				ListView library = Find<ListView>(SetupUI(program), "library");
				string[] tabs = null;
				string[] offered = null;
				Dialogs.Answer(() => library.ContextMenu.MenuItems.Cast<MenuItem>().Single(i => i.Text.StartsWith("Open Test Definition")).PerformClick(), form =>
				{
					TabControl pages = Find<TabControl>(form);
					tabs = pages.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
					// The second tab fills its list once selected, so events are pumped before
					// reading it.
					pages.SelectedIndex = 1;
					Pump.Events();
					offered = Find<ListBox>(pages.TabPages[1]).Items.Cast<object>().Select(o => o.ToString()).ToArray();
					form.DialogResult = DialogResult.OK;
				});
				Assert.Equal(new[] { "Definition", "Preset Groups" }, tabs);
				Assert.Equal(new[] { "Diode IV" }, offered);
			}
		}

		[Fact]
		public void TheLibraryFollowsTheViewMenuAndItsIconMenu()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				program.ClickMenu("View", "Application Test");
				ListView library = Find<ListView>(SetupUI(program), "library");
				program.ClickMenu("View", "Test Categories");
				Assert.False(Find<ListBox>(SetupUI(program), "categoryList").Visible);
				program.ClickMenu("View", "Test Library");
				Assert.False(library.Visible);
				// Test Library toggles: the first click hides the library and the second shows it
				// again.
				program.ClickMenu("View", "Test Library");
				Assert.True(library.Visible);
				library.ContextMenu.MenuItems.Cast<MenuItem>().Single(i => i.Text == "Small Icons").PerformClick();
				Assert.Equal(View.SmallIcon, library.View);
				library.ContextMenu.MenuItems.Cast<MenuItem>().Single(i => i.Text == "Large Icons").PerformClick();
				Assert.Equal(View.LargeIcon, library.View);
			}
		}

		[Fact]
		public void AnOperatorCannotEditTheSetup()
		{
			// WriteAccess is static, so it is restored in finally for the tests that follow.
			UserAccountControl.WriteAccess = false;
			try
			{
				using (ProgramFixture program = new ProgramFixture())
				{
					PrimitiveTestSetupUI page = (PrimitiveTestSetupUI)SetupUI(program).PrimTestSetupUI;
					Assert.True(Find<TextBox>(page, "titleBox").ReadOnly);
					Assert.False(page.Editable);
					program.ClickMenu("View", "Application Test");
					Assert.False(Find<ListView>(SetupUI(program), "library").Enabled);
				}
			}
			finally
			{
				UserAccountControl.WriteAccess = true;
			}
		}

		[Fact]
		public void TheMatrixWindowConnectsAndIsReadOnlyWhileRunning()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				MatrixManipulationService matrix = program.Session.Bench.FixtureSet.MatrixManipulationService;
				program.ClickMenu("View", "Switching Matrix");
				Form window = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Switching Matrix");
				DataGridView grid = Find<DataGridView>(window);
				Assert.True(window.Visible);
				// Editing cell (column 1, row 2) sets connection 2 at once; the window's first
				// button then resets it to 0.
				grid[1, 2].Value = "7";
				Assert.Equal(7, matrix.Connections[2]);
				Find<Button>(window).PerformClick();
				Assert.Equal(0, matrix.Connections[2]);
				program.Session.Bench.FixtureSet.PrimitiveTest.TestSetup.Points = 400;
				program.ClickMenu("Measurement", "Single");
				// The grid becomes read-only during the run and, together with the button, is
				// unlocked after Stop.
				Pump.Until(() => grid.ReadOnly);
				Assert.False(Find<Button>(window).Enabled);
				program.ClickMenu("Measurement", "Stop");
				Pump.Until(() => !grid.ReadOnly);
			}
		}

		[Fact]
		public void PatternsLoadAtStartAndAPatternExportedIsImportedBack()
		{
			string folder = AlwgEditorCoordinator.PatternLibraryDirectory.FullPath;
			Directory.CreateDirectory(folder);
			string stored = Path.Combine(folder, "Ramp.xap");
			((PackageTransporter)new AlwgPattern("x", new double[] { 0, 1, 2 }).Export()).StoreTo(stored);
			try
			{
				using (ProgramFixture program = new ProgramFixture())
				{
					Assert.Equal(new double[] { 0, 1, 2 }, program.Session.Bench.AlwgPatternLibrary["Ramp"].Shape);
					program.ClickMenu("View", "Application Test");
					TextBoxAlwgDataField field = Find<TextBoxAlwgDataField>(SetupUI(program));
					string exported = Path.Combine(program.DataFolder, "Copy.xap");
					// First editor call selects Ramp and queues Export; the save dialog gets the
					// path; the next call queues Import; the open dialog gets the same path; with
					// no steps left the editor closes and returns its data, holding the imported
					// "Copy".
					IAlwgData edited = EditAlwg(field, "select:Ramp", "click:Export Pattern...", "file:" + exported, "click:Import Pattern...", "file:" + exported);
					Assert.Equal(new double[] { 0, 1, 2 }, edited.PatternList["Copy"].Shape);
				}
			}
			finally
			{
				// The stored pattern file is removed even when the test fails.
				File.Delete(stored);
			}
		}

		[Fact]
		public void AlwgDataExportedIsImportedBackIntoTheParameter()
		{
			// the editor's file dialogs start in the pattern folder, which a test's data folder may have taken along
			Directory.CreateDirectory(AlwgEditorCoordinator.PatternLibraryDirectory.FullPath);
			using (ProgramFixture program = new ProgramFixture())
			{
				program.ClickMenu("View", "Application Test");
				TextBoxAlwgDataField field = Find<TextBoxAlwgDataField>(SetupUI(program));
				IALWaveformParameter parameter = program.Session.Bench.FixtureSet.ApplicationTest.TestSetup.Waveforms[0];
				string path = Path.Combine(program.DataFolder, "gate.xad");
				// The data is exported before the two added columns, so the file holds one column
				// while the parameter, confirmed by the editor, ends with three.
				EditAlwg(field, "click:Export Data...", "file:" + path, "click:Add Column", "click:Add Column");
				Assert.Equal(3, parameter.Value.PatternSequenceList.SequenceLength);
				Assert.True(File.Exists(path));
				// "accept" answers the dialog shown after the import; importing the one-column
				// file brings both the edited data and the parameter back to length 1.
				IAlwgData edited = EditAlwg(field, "click:Import Data...", "file:" + path, "accept");
				Assert.Equal(1, edited.PatternSequenceList.SequenceLength);
				Assert.Equal(1, parameter.Value.PatternSequenceList.SequenceLength);
			}
		}
	}
}
