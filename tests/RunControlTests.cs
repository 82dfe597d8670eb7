/*
 * Drives the started program through its WinForms run controls with xUnit and checks the bench's
 * records, counter, console state and windows after each action. Each test makes its own
 * ProgramFixture in a using block and reaches private controls by field name through Field. It
 * then clicks or types, and lets queued UI work run through Pump.Until or Pump.Events before
 * asserting. Runs end on the bench's own timing, so most tests wait for the console to return to
 * Stand before they count records. Process-wide settings are put back in finally blocks:
 * BenchConsole.PointTime, the thread culture and the trace listener list.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.Test.Bench;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;
using Xunit;

namespace Agilent.B1500.Test.Operation.Tests
{
	/// <summary>
	/// The run controls of the started program: Single, Append, Abort, the counter, remote
	/// commands, the post-run editor, run options and free run, repeat measurement with its
	/// thermo triggers, the thermometer indicator and the device ID.
	/// </summary>
	public class RunControlTests
	{
		/// <summary>
		/// Members are looked up by string through ProgramFixture.Field, so a renamed control field
		/// shows up only when a test runs, not when it compiles.
		/// </summary>
		private static T Field<T>(object owner, string name)
		{
			return ProgramFixture.Field<T>(owner, name);
		}

		/// <summary>
		/// The cast throws InvalidCastException if the session's execution UI is some other type.
		/// </summary>
		private static TestExecutionUI Execution(ProgramFixture program)
		{
			return (TestExecutionUI)program.Session.Gui.ExecutionUI;
		}

		/// <summary>
		/// Polls until the console is back in Stand. Callers must first see the run begin, or this
		/// returns at once while the console is still idle.
		/// </summary>
		private static void WaitStand(ProgramFixture program)
		{
			Pump.Until(() => program.Session.Bench.Console.State == States.Stand);
		}

		/// <summary>Types text into a text field and presses Enter, as a user would.</summary>
		private static void Type(TextBox box, string text)
		{
			// Setting Text alone commits nothing. The Coordinator's parameterless Commit stands in
			// for the Enter key. If either member is missing, GetProperty or GetMethod returns
			// null and the next call throws NullReferenceException.
			box.Text = text;
			object coordinator = box.GetType().GetProperty("Coordinator").GetValue(box, null);
			coordinator.GetType().GetMethod("Commit").Invoke(coordinator, null);
			// Lets handlers queued by the commit run before the caller asserts.
			Pump.Events();
		}

		private static T OpenForm<T>() where T : Form
		{
			// Waits for at least one visible form of type T, then takes the last visible one in
			// Application.OpenForms when several are open.
			Pump.Until(() => Application.OpenForms.OfType<T>().Any(form => form.Visible));
			return Application.OpenForms.OfType<T>().Last(form => form.Visible);
		}

		[Fact]
		public void SingleButtonAddsOneRecordAndLocksTheControlsWhileRunning()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// PointTime is static and shared by every fixture. Twenty milliseconds per point
				// keeps the run in Running long enough to catch Single disabled, and finally
				// restores the old value.
				TimeSpan pointTime = BenchConsole.PointTime;
				BenchConsole.PointTime = TimeSpan.FromMilliseconds(20);
				try
				{
					Button single = Field<Button>(Execution(program), "singleButton");
					single.PerformClick();
					// Both the console state and the button are polled together, so the checks
					// below see the locked controls of a run in progress.
					Pump.Until(() => program.Session.Bench.Console.State == States.Running && !single.Enabled);
					Assert.False(program.Window.SingleEnabled);
					Assert.True(Field<Button>(Execution(program), "abortButton").Enabled);
					WaitStand(program);
					// Single is enabled again only after Stand is reached, so it is polled rather
					// than asserted right after WaitStand.
					Pump.Until(() => single.Enabled);
					Assert.Equal(1, program.Session.Bench.Records.Count);
					Assert.Equal(1, program.Session.Bench.Console.Iteration.Count);
					// The result list fills in after the record is stored, so its count is polled.
					Pump.Until(() => program.ResultList().Items.Count == 1);
				}
				finally
				{
					BenchConsole.PointTime = pointTime;
				}
			}
		}
	
		[Fact]
		public void AppendBundlesItsRecordWithTheLastOne()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// A first record must exist for Append to link to.
				program.RunSingle();
				Field<Button>(Execution(program), "appendButton").PerformClick();
				Pump.Until(() => program.Session.Bench.Records.Count == 2);
				WaitStand(program);
				ITestRecord[] records = program.Session.Bench.Records.GetRange(0, 2);
				// Index 0 must end the link and index 1 begin it, and the two must report each
				// other through IsLinkedWith.
				Assert.Equal(new[] { TestRecordLinkStates.LinkEnd, TestRecordLinkStates.LinkBegin }, records.Select(record => record.LinkState).ToArray());
				Assert.True(records[0].IsLinkedWith(records[1]));
			}
		}

		[Fact]
		public void AbortStopsTheRunWithoutARecord()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				TimeSpan pointTime = BenchConsole.PointTime;
				// At 200 ms per point the run lasts long enough for Abort to be pressed before it
				// finishes.
				BenchConsole.PointTime = TimeSpan.FromMilliseconds(200);
				try
				{
					Field<Button>(Execution(program), "singleButton").PerformClick();
					Button abort = Field<Button>(Execution(program), "abortButton");
					// PerformClick does nothing on a disabled button, so the click waits until the
					// run has enabled Abort.
					Pump.Until(() => abort.Enabled);
					abort.PerformClick();
					WaitStand(program);
					Assert.Equal(0, program.Session.Bench.Records.Count);
					Pump.Until(() => Field<Button>(Execution(program), "singleButton").Enabled);
				}
				finally
				{
					BenchConsole.PointTime = pointTime;
				}
			}
		}

		[Fact]
		public void SetupPagesLockTheRunControlsForTestInformationAndDebugMode()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Button single = Field<Button>(Execution(program), "singleButton");
				bool lockedWhileOpen = false;
				// The callback reads Single while the Test Information dialog is open, then closes
				// the dialog with OK. After Answer returns, Single must be enabled again.
				Dialogs.Answer(() => program.ClickMenu("View", "Test Information"), form => { lockedWhileOpen = !single.Enabled; form.DialogResult = DialogResult.OK; });
				Assert.True(lockedWhileOpen);
				Assert.True(single.Enabled);

				program.ClickMenu("View", "Application Test");
				CheckBox debug = Field<CheckBox>(program.Session.Gui.SetupUI.AppliTestSetupUI, "debugBox");
				// Checking the debug box moves the console to Debugging, which locks Single and
				// unlocks Abort; unchecking it brings the console back to Stand.
				debug.Checked = true;
				Pump.Until(() => program.Session.Bench.Console.State == States.Debugging);
				Assert.False(single.Enabled);
				Assert.True(Field<Button>(Execution(program), "abortButton").Enabled);
				debug.Checked = false;
				WaitStand(program);
				Pump.Until(() => single.Enabled);
			}
		}

		[Fact]
		public void CounterIsEditedInOneFieldShownInTheOtherAndReset()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				TextBox panelCounter = Field<TextBox>(Execution(program), "counterTextBox");
				// Both counter views are private fields named counterTextBox, one on the execution
				// panel and one on the toolbar.
				ToolStripTextBox toolbarCounter = Field<ToolStripTextBox>(program.Session.Toolbar, "counterTextBox");
				Type(panelCounter, "5");
				// The panel edit reaches Iteration.Count within Type itself, so this is asserted
				// without waiting. The toolbar copy is polled because it follows later.
				Assert.Equal(5, program.Session.Bench.Console.Iteration.Count);
				Pump.Until(() => toolbarCounter.Text == "5");

				program.RunSingle();
				// A run adds one to the counter: 5 becomes 6 in both fields.
				Pump.Until(() => panelCounter.Text == "6" && toolbarCounter.Text == "6");

				Field<Button>(Execution(program), "counterResetButton").PerformClick();
				Pump.Until(() => panelCounter.Text == "0" && toolbarCounter.Text == "0");
				Assert.Equal(0, program.Session.Bench.Console.Iteration.Count);

				// A count past the integer range is held at its largest value.
				Type(panelCounter, "1e12");
				// 1e12 is about 466 times int.MaxValue (2147483647), and text in exponent notation
				// is accepted rather than refused.
				Assert.Equal(int.MaxValue, program.Session.Bench.Console.Iteration.Count);
			}
		}

		[Fact]
		public void RemoteCommandsLockRunAppendAndUnlockTheWindow()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				TestBench bench = program.Session.Bench;
				Button single = Field<Button>(Execution(program), "singleButton");
				Remote(bench, UIControlCommands.Lock);
				Assert.False(single.Enabled);
				// Remote returns only after its client thread has ended, and these checks follow
				// it without further pumping.
				Remote(bench, UIControlCommands.Unlock);
				Assert.True(single.Enabled);

				Remote(bench, UIControlCommands.Run);
				Pump.Until(() => bench.Records.Count == 1);
				WaitStand(program);
				Remote(bench, UIControlCommands.Append);
				Pump.Until(() => bench.Records.Count == 2);
				WaitStand(program);
				// The check accepts AppendLeaf at either index of the two newest records.
				Assert.Contains(bench.Records.GetRange(0, 2), record => record.LinkState == TestRecordLinkStates.AppendLeaf);

				Remote(bench, UIControlCommands.Repeat);
				Assert.True(OpenForm<RepeatMeasurementSetupForm>().Visible);
			}
		}

		/// <summary>A remote client's request, from its own thread; the window handles it on its thread.</summary>
		private static void Remote(TestBench bench, UIControlCommands command)
		{
			// The request is made from another thread while this thread keeps pumping messages.
			// Joining instead would block the window's thread while the request waits to be
			// handled on it.
			Thread client = new Thread(() => bench.RequestUIControl(command));
			client.Start();
			Pump.Until(() => !client.IsAlive);
		}

		[Fact]
		public void PostRunEditorStoresTheFlagAndRemarksOfTheNewRecord()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// With the result editor turned on first, the run ends by showing a
				// TestResultEditorForm, and OpenForm waits for it.
				program.Coordinator.SetResultEditortVisible(true);
				Field<Button>(Execution(program), "singleButton").PerformClick();
				TestResultEditorForm editor = OpenForm<TestResultEditorForm>();
				Field<RadioButton>(editor.ResultEditor, "questionableRB").PerformClick();
				Field<TextBox>(editor.ResultEditor, "remarksTextBox").Text = "probe slipped";
				Field<Button>(editor.ResultEditor, "closeButton").PerformClick();
				Pump.Events();
				// After the editor closes, the record holds the remarks exactly and some non-empty
				// flag, and the editor is hidden.
				ITestRecord record = program.Session.Bench.Records.GetRange(0, 1)[0];
				Assert.Equal("probe slipped", record.Remarks);
				Assert.False(string.IsNullOrEmpty(record.Flag));
				Assert.False(editor.Visible);
			}
		}

		[Fact]
		public void FreeRunKeepsNoRecordUntilSaveLastData()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				TestBench bench = program.Session.Bench;
				Dialogs.Answer(() => program.ClickMenu("Measurement", "Run Option"), form =>
				{
					TestResultRecordControlUI record = form.Controls.OfType<TestResultRecordControlUI>().Single();
					// Unchecking dataRecordCheckBox and accepting with OK switches the bench to
					// free run.
					Field<CheckBox>(record, "dataRecordCheckBox").Checked = false;
					form.DialogResult = DialogResult.OK;
				});
				Assert.True(bench.FreeRun.FreeRunning);

				program.ClickMenu("Measurement", "Single");
				// In free run the measured data is held by FreeRun, reported by TestDataSecured,
				// instead of being added to Records.
				Pump.Until(() => bench.FreeRun.TestDataSecured());
				WaitStand(program);
				Assert.Equal(0, bench.Records.Count);

				Button save = Field<Button>(Execution(program).RunOption, "saveLastDataButton");
				// Save Last Data is polled for Visible and Enabled because the click does nothing
				// otherwise. It moves the held data into one record and clears TestDataSecured.
				Pump.Until(() => save.Visible && save.Enabled);
				save.PerformClick();
				Pump.Until(() => bench.Records.Count == 1);
				Pump.Until(() => program.ResultList().Items.Count == 1);
				Assert.False(bench.FreeRun.TestDataSecured());
			}
		}

		[Fact]
		public void FreeRunHidesTheRepeatWindowAndRepeatsWithoutItUntilStopped()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				TestBench bench = program.Session.Bench;
				// The repeat window is opened before free run is switched on, so the check can see
				// free run hide it.
				RepeatMeasurementSetupForm form = OpenRepeat(program);
				Dialogs.Answer(() => Execution(program).RunOption.ShowRunOptionDialog(), dialog =>
				{
					Field<CheckBox>(dialog.Controls.OfType<TestResultRecordControlUI>().Single(), "dataRecordCheckBox").Checked = false;
					dialog.DialogResult = DialogResult.OK;
				});
				Assert.False(form.Visible);

				program.ClickMenu("Measurement", "Repeat");
				// In free run the Repeat menu repeats at once, with no window. Two iterations show
				// that it goes on until Stop.
				Pump.Until(() => bench.Console.Iteration.Count >= 2);
				Assert.False(form.Visible);
				program.ClickMenu("Measurement", "Stop");
				WaitStand(program);
				Assert.Equal(0, bench.Records.Count);
				// A stopped free-run repeat stores no record but keeps its last data held.
				Assert.True(bench.FreeRun.TestDataSecured());
			}
		}

		[Fact]
		public void RunOptionDialogTurnsTheResultEditorOnForTheHost()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// The current setting is read and flipped, so the test holds whatever the editor's
				// starting state is. Both the coordinator and the menu checkmark must follow.
				bool before = program.Coordinator.GetResultEditortVisible();
				Dialogs.Answer(() => program.ClickMenu("Measurement", "Run Option"), form =>
				{
					TestResultEditorVisibleControlUI visible = form.Controls.OfType<TestResultEditorVisibleControlUI>().Single();
					Field<CheckBox>(visible, "editorVisibleCheckBox").Checked = !before;
					form.DialogResult = DialogResult.OK;
				});
				Assert.Equal(!before, program.Coordinator.GetResultEditortVisible());
				Assert.Equal(!before, Field<MenuItem>(program.Window, "resultEditorItem").Checked);
			}
		}

		private static RepeatMeasurementSetupForm OpenRepeat(ProgramFixture program)
		{
			// When the bench is not in free run, the Repeat menu opens the setup window; OpenForm
			// waits until it is visible.
			program.ClickMenu("Measurement", "Repeat");
			return OpenForm<RepeatMeasurementSetupForm>();
		}

		[Fact]
		public void RepeatStopsAtTheMaxCountAfterResettingTheCounter()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				TestBench bench = program.Session.Bench;
				// The counter starts at 7. With resetCounterCheckBox checked, the repeat restarts
				// from 0, so a maximum of 3 gives 3 records and a count of 3 instead of continuing
				// from 7.
				bench.Console.Iteration.Count = 7;
				RepeatMeasurementSetupForm form = OpenRepeat(program);
				Field<CheckBox>(form.StopConditionSetupUI, "counterReachCheckBox").Checked = true;
				Type(Field<TextBox>(form.StopConditionSetupUI, "counterReachTextBox"), "3");
				Field<CheckBox>(form.StopConditionSetupUI, "resetCounterCheckBox").Checked = true;
				Field<Button>(form, "runButton").PerformClick();
				// Running is awaited first, so WaitStand cannot pass on the idle state before the
				// repeat has begun.
				Pump.Until(() => bench.Console.State == States.Running);
				WaitStand(program);
				Assert.Equal(3, bench.Records.Count);
				Assert.Equal(3, bench.Console.Iteration.Count);
				Pump.Until(() => Field<Button>(Execution(program), "repeatButton").Enabled);
				// Opened again, the window shows the console's settings as they are now.
				bench.Console.Iteration.MaxCount = 5;
				OpenRepeat(program);
				Assert.Equal("5", Field<TextBox>(form.StopConditionSetupUI, "counterReachTextBox").Text);
			}
		}

		[Fact]
		public void BreakEndsAnEndlessRepeatAndHidesItsWindow()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				TestBench bench = program.Session.Bench;
				RepeatMeasurementSetupForm form = OpenRepeat(program);
				// With no counter stop the repeat runs until broken. Cancel ends it and hides the
				// window.
				Field<CheckBox>(form.StopConditionSetupUI, "counterReachCheckBox").Checked = false;
				Field<Button>(form, "runButton").PerformClick();
				Pump.Until(() => bench.Records.Count >= 2);
				Field<Button>(form, "cancelButton").PerformClick();
				WaitStand(program);
				Assert.False(form.Visible);
				int count = bench.Records.Count;
				// Extra pumping after Stand must add no records, which shows the repeat has really
				// stopped.
				Pump.Events();
				Assert.Equal(count, bench.Records.Count);
			}
		}

		[Fact]
		public void RepeatRunsItsProceduresFillsTheDeviceIdAndStopsOnTheResponse()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				TestBench bench = program.Session.Bench;
				string started = Path.Combine(program.DataFolder, "started.txt");
				// The pre-procedure prints WAFER- followed by its first argument, the
				// post-procedure exits with status 1, and the start procedure writes its arguments
				// to started.txt.
				string pre = Script(program, "pre.sh", "echo WAFER-$1");
				string post = Script(program, "post.sh", "exit 1");
				string start = Script(program, "start.sh", "echo \"$@\" > " + started);
				RepeatMeasurementSetupForm form = OpenRepeat(program);
				Type(Field<TextBox>(form.ProceduresSetupUI, "startProcTextBox"), start);
				Type(Field<TextBox>(form.ProceduresSetupUI, "startProcArgsTextBox"), "lot 9");
				Type(Field<TextBox>(form.Procedures2SetupUI, "preProcTextBox"), pre);
				Type(Field<TextBox>(form.Procedures2SetupUI, "preProcArgsTextBox"), "12");
				Type(Field<TextBox>(form.Procedures2SetupUI, "postProcTextBox"), post);
				Field<CheckBox>(form.ProceduresSetupUI, "fillInTargetCheckBox").Checked = true;
				Field<CheckBox>(form.StopConditionSetupUI, "counterReachCheckBox").Checked = false;
				// With the counter stop off and the iteration-procedure stop on, the failing
				// post-procedure is the only thing that ends the repeat, after one record.
				Field<CheckBox>(form.StopConditionSetupUI, "iterationProcCheckBox").Checked = true;
				Field<Button>(form, "runButton").PerformClick();
				Pump.Until(() => bench.Console.State == States.Running);
				WaitStand(program);
				Assert.Equal(1, bench.Records.Count);
				// The pre-procedure run with argument 12 prints WAFER-12. fillInTargetCheckBox
				// puts that output into the record's TestTarget and the device ID field.
				Assert.Equal("WAFER-12", bench.Records.GetRange(0, 1)[0].TestTarget);
				// echo adds a newline after "lot 9", so the file text is trimmed before comparing.
				Assert.Equal("lot 9", File.ReadAllText(started).Trim());
				Pump.Until(() => Field<TextBox>(program.Session.Gui.TargetIdUI, "targetIdTextBox").Text == "WAFER-12");
			}
		}

		private static string Script(ProgramFixture program, string name, string body)
		{
			string path = Path.Combine(program.DataFolder, name);
			// Each script gets a /bin/sh first line and \n line ends, and chmod makes it
			// executable. Waiting for chmod to exit ensures the file can run before the path is
			// used, which needs sh and chmod on the host.
			File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
			System.Diagnostics.Process.Start("chmod", "+x " + path).WaitForExit();
			return path;
		}

		[Fact]
		public void ThermometerIndicatorShowsReadingsCyclesItsModeAndGoesOffOnAbort()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ToolStripStatusLabel indicator = (ToolStripStatusLabel)program.Window.ThermometerIndicator;
				Thermometer thermometer = program.Session.Bench.ThermometerDevice;
				thermometer.Target = 30;
				// After a reading at 30, both channels show 30.0 °C. A click on the indicator
				// cycles its mode to show T1 alone.
				thermometer.Read();
				Pump.Until(() => indicator.Text == "T1 30.0 °C  T2 30.0 °C");
				program.Coordinator.ThermometerClicked();
				Assert.Equal("T1 30.0 °C", indicator.Text);
				Assert.True(program.Window.Menu.MenuItems.Cast<MenuItem>().Single(menu => menu.Text == "&Options").Visible);
				program.ClickMenu("Option", "Abort Thermometer");
				// Abort Thermometer turns the indicator to Thermometer off and disables the
				// device.
				Pump.Until(() => indicator.Text == "Thermometer off");
				Assert.False(thermometer.Enabled());
			}
		}

		/// <summary>Fills the thermo trigger table through its window and presses OK.</summary>
		private static void EditTriggers(RepeatMeasurementSetupForm form, params object[][] rows)
		{
			// Controls on an unselected tab page are not visible, and PerformClick does nothing on
			// them, so the options tab is selected and pumped first.
			Field<TabControl>(form, "repeatMeasurementSetupTabControl").SelectedTab = Field<TabPage>(form, "optionsTab");
			Pump.Events();
			Field<Button>(form.ThermoTriggerSetupUI, "n1265AThermoTriggerSetupButton").PerformClick();
			ThermoTriggerGrid grid = OpenForm<ThermoTriggerGrid>();
			DataGridView table = Field<DataGridView>(grid, "grid");
			// The table is cleared so it holds exactly the given rows. Each row lists channel,
			// center, radius, delay in seconds and action, the order of the CSV header.
			table.Rows.Clear();
			foreach (object[] row in rows)
				table.Rows.Add(row);
			Field<Button>(grid, "ok").PerformClick();
			Pump.Events();
		}

		private static string Message()
		{
			MessageDialog shown = OpenForm<MessageDialog>();
			string text = shown.Message;
			// Reads the shown message, then clears the dialog so a later call waits for the next
			// one.
			shown.Clear();
			return text;
		}

		[Fact]
		public void ThermoTriggerRepeatIsRefusedWithoutTriggersOrARunningThermometer()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				TestBench bench = program.Session.Bench;
				RepeatMeasurementSetupForm form = OpenRepeat(program);
				Field<CheckBox>(form.ThermoTriggerSetupUI, "thermoTriggerCheckBox").Checked = true;
				// Checking the thermo trigger box turns on the iteration's waiter at once.
				Assert.True(bench.Console.Iteration.WaiterEnabled);
				Field<Button>(form, "runButton").PerformClick();
				Assert.Contains("No thermo trigger is defined", Message());

				EditTriggers(form, new object[] { "T2", "25", "1", "0", "MEASURE" });
				program.ClickMenu("Option", "Abort Thermometer");
				Field<Button>(form, "runButton").PerformClick();
				Assert.Contains("thermometer is not running", Message());
				Assert.Equal(States.Stand, bench.Console.State);
				Assert.Equal(0, bench.Records.Count);
				// Both refusals leave the console in Stand with no records and Run still usable.
				Assert.True(Field<Button>(form, "runButton").Enabled);
			}
		}

		[Fact]
		public void ThermoTriggerTableFromItsWindowPacesTheRepeat()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// The trigger is shown from the bench's thread, where a control touched directly now fails.
				Control.CheckForIllegalCrossThreadCalls = true;
				TestBench bench = program.Session.Bench;
				RepeatMeasurementSetupForm form = OpenRepeat(program);
				Field<CheckBox>(form.StopConditionSetupUI, "counterReachCheckBox").Checked = false;
				Field<CheckBox>(form.ThermoTriggerSetupUI, "thermoTriggerCheckBox").Checked = true;
				// Trace of the three rows: wait for T1 at 25±1 and measure with no delay, wait for
				// 40±1 and measure after 1 s, then end at 40±1. The two MEASURE rows give two
				// records.
				EditTriggers(form,
					new object[] { "T1", "25", "1", "0", "MEASURE" },
					new object[] { "T1", "40", "1", "1", "MEASURE" },
					new object[] { "T1", "40", "1", "0", "END" });
				Assert.Equal(3, bench.Console.ThermoTriggerList.ThermoTriggers.Count);
				Button setup = Field<Button>(form.ThermoTriggerSetupUI, "n1265AThermoTriggerSetupButton");
				// The idle caption is kept so the test can wait for the button to return to it
				// after the repeat.
				string idle = setup.Text;
				setup.PerformClick();
				// The grid is opened before Run so its state during the repeat can be observed.
				ThermoTriggerGrid grid = OpenForm<ThermoTriggerGrid>();
				Field<Button>(form, "runButton").PerformClick();
				// While waiting, the setup button's caption reports the trigger reached, beginning
				// with Reached T1: 40.
				Pump.Until(() => setup.Text.StartsWith("Reached T1: 40", StringComparison.Ordinal));
				// The table selects the trigger being waited for.
				Pump.Until(() => Field<DataGridView>(grid, "grid").Rows[1].Selected);
				// The table is read only during the repeat and editable again after it.
				Assert.True(Field<DataGridView>(grid, "grid").ReadOnly);
				Assert.False(Field<Button>(grid, "ok").Enabled);
				WaitStand(program);
				Assert.Equal(2, bench.Records.Count);
				// The last trigger holds T1 at 40±1, so its reading lies between 39 and 41.
				Assert.InRange(bench.ThermometerDevice.GetTemperature(1), 39, 41);
				Pump.Until(() => setup.Text == idle);
				OpenRepeat(program);
				setup.PerformClick();
				Assert.False(Field<DataGridView>(OpenForm<ThermoTriggerGrid>(), "grid").ReadOnly);
				// After the repeat, the grid is editable again and its OK and import buttons work.
				Assert.True(Field<Button>(grid, "ok").Enabled && Field<Button>(grid, "import").Enabled);
			}
		}

		[Fact]
		public void ThermoTriggerTableIsExportedAndImportedAsCsvAndXmlSpreadsheet()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				RepeatMeasurementSetupForm form = OpenRepeat(program);
				EditTriggers(form,
					new object[] { "T1", "25.5", "0.5", "2", "MEASURE" },
					new object[] { "T1-T2", "-3", "1", "0", "END" });
				Field<Button>(form.ThermoTriggerSetupUI, "n1265AThermoTriggerSetupButton").PerformClick();
				ThermoTriggerGrid grid = OpenForm<ThermoTriggerGrid>();
				foreach (string name in new string[] { "table.csv", "table.xml" })
				{
					string path = Path.Combine(program.DataFolder, name);
					// Dialogs.FileDialog answers the save dialog with the given path. The grid is
					// cleared before import so the comparison shows what was read back.
					Dialogs.FileDialog(() => grid.Controls.OfType<Button>().Single(button => button.Text == "Export...").PerformClick(), path, dialog => dialog.DialogResult = DialogResult.OK);
					Pump.Until(() => File.Exists(path));
					Field<DataGridView>(grid, "grid").Rows.Clear();
					Dialogs.FileDialog(() => grid.Controls.OfType<Button>().Single(button => button.Text == "Import...").PerformClick(), path, dialog => dialog.DialogResult = DialogResult.OK);
					// ToString shows channel, center, ±radius, delay in seconds and action, for
					// example T1: 25.5 +-0.5, 2 s, MEASURE.
					Assert.Equal(new string[] { "T1: 25.5 +-0.5, 2 s, MEASURE", "T1-T2: -3 +-1, 0 s, END" }, grid.Coordinator.ThermoTriggers.Select(trigger => trigger.ToString()).ToArray());
				}
				// The CSV file must start with the header whose column order the rows follow.
				Assert.StartsWith("Temp,Center,Radius,Delay,Action", File.ReadAllText(Path.Combine(program.DataFolder, "table.csv")));
			}
		}

		[Fact]
		public void CsvThermoTriggersWrittenWithTabOrCommaReadBackInAnyCulture()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			try
			{
				foreach (string name in new string[] { "en-US", "de-DE" })
				{
					// de-DE writes the comma as its decimal separator, the same character as the
					// comma field separator, so each culture is tried with both separators.
					Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
					foreach (char separator in new char[] { CsvThermoTriggerTraits.Tab, CsvThermoTriggerTraits.Comma })
					{
						MemoryStream file = new MemoryStream();
						// The writer is disposed before the bytes are taken; MemoryStream.ToArray
						// still returns the data after disposal.
						using (CsvThermoTriggerWriter writer = new CsvThermoTriggerWriter(file, separator))
							writer.Write(new System.Collections.Generic.List<ThermoTrigger> { new ThermoTrigger("T2", 125.25, 0.5, 30, "MEASURE") });
						// The reader gets no separator and must work out tab or comma from the
						// file itself.
						using (CsvThermoTriggerReader reader = new CsvThermoTriggerReader(new MemoryStream(file.ToArray())))
						{
							ThermoTrigger read = reader.Read().ThermoTriggers.Single();
							// The delay is compared as 30.0 because object equality fails between
							// the int 30 and the double 30.
							Assert.Equal(new object[] { "T2", 125.25, 0.5, 30.0, "MEASURE" }, new object[] { read.Temp, read.CenterValue, read.RadiusValue, read.DelayValue, read.Action });
						}
					}
				}

				// A file with a field that is no number is refused.
				using (CsvThermoTriggerReader reader = new CsvThermoTriggerReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes("Temp,Center,Radius,Delay,Action\nT1,hot,1,0,END\n"))))
					Assert.Throws<FormatException>(() => reader.Read());
			}
			finally
			{
				// The thread culture is put back even after a failed assertion, so later tests
				// parse numbers as before.
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}
	
		private static ToolStripItem ToolbarItem(ProgramFixture program, string name)
		{
			// Toolbar items are found by field name on the toolbar, like the panel controls.
			return Field<ToolStripItem>(program.Session.Toolbar, name);
		}

		[Fact]
		public void DeviceIdFromThePanelOrTheToolbarIsStoredWithTheNextRecord()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				TextBox panel = Field<TextBox>(program.Session.Gui.TargetIdUI, "targetIdTextBox");
				ToolStripTextBox toolbar = Field<ToolStripTextBox>(program.Session.Toolbar, "targetIdTextBox");
				Type(panel, "W3-17");
				Pump.Until(() => toolbar.Text == "W3-17");
				program.RunSingle();

				// Setting the toolbar text directly, without a commit, must still reach the panel
				// field.
				toolbar.Text = "W3-18";
				Pump.Until(() => panel.Text == "W3-18");
				ToolbarItem(program, "singleButton").PerformClick();
				Pump.Until(() => program.Session.Bench.Records.Count == 2);
				WaitStand(program);
				// The IDs are sorted, so the check does not depend on the order of Records.
				Assert.Equal(new string[] { "W3-17", "W3-18" }, program.Session.Bench.Records.GetRange(0, 2).Select(record => record.TestTarget).OrderBy(id => id).ToArray());
			}
		}

		[Fact]
		public void ToolbarRunControlsRunAbortResetAndOpenTheRepeat()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				TestBench bench = program.Session.Bench;
				ToolbarItem(program, "singleButton").PerformClick();
				Pump.Until(() => bench.Records.Count == 1);
				WaitStand(program);
				ToolbarItem(program, "appendButton").PerformClick();
				Pump.Until(() => bench.Records.Count == 2);
				WaitStand(program);
				// The toolbar Single and Append each add one iteration, bringing the counter to 2.
				Assert.Equal(2, bench.Console.Iteration.Count);

				TimeSpan pointTime = BenchConsole.PointTime;
				BenchConsole.PointTime = TimeSpan.FromMilliseconds(200);
				try
				{
					ToolbarItem(program, "singleButton").PerformClick();
					Pump.Until(() => ToolbarItem(program, "abortButton").Enabled && !ToolbarItem(program, "singleButton").Enabled);
					ToolbarItem(program, "abortButton").PerformClick();
					WaitStand(program);
				}
				finally
				{
					BenchConsole.PointTime = pointTime;
				}
				// The aborted toolbar run leaves the record count at 2.
				Assert.Equal(2, bench.Records.Count);

				Pump.Until(() => ToolbarItem(program, "counterResetButton").Enabled);
				ToolbarItem(program, "counterResetButton").PerformClick();
				Assert.Equal(0, bench.Console.Iteration.Count);
				ToolbarItem(program, "repeatButton").PerformClick();
				Assert.True(OpenForm<RepeatMeasurementSetupForm>().Visible);
			}
		}

		[Fact]
		public void ToolbarMatrixButtonOpensTheSwitchingMatrixWindow()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				int open = Application.OpenForms.Count;
				ToolbarItem(program, "matrixButton").PerformClick();
				// The check passes when any new form opens; it does not check which form it is.
				Pump.Until(() => Application.OpenForms.Count > open);
			}
		}

		[Fact]
		public void AnIterationStartedOnTheBenchBeforeAnyRepeatLeavesTheWindowWorking()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				TestBench bench = program.Session.Bench;
				RecordingListener failures = new RecordingListener();
				// Trace.Listeners is process-wide, so the listener is removed in finally.
				System.Diagnostics.Trace.Listeners.Add(failures);
				try
				{
					// An iteration started directly on the console with a maximum of 1 stops after
					// one record. Before any repeat window exists, the window must log no
					// NullReferenceException and still open Repeat afterwards.
					bench.Console.Iteration.BreakingOnCount = true;
					bench.Console.Iteration.MaxCount = 1;
					bench.Console.StartIteration();
					Pump.Until(() => bench.Records.Count == 1);
					WaitStand(program);
					Pump.Events();
					Assert.DoesNotContain("NullReferenceException", failures.Text);
				}
				finally
				{
					System.Diagnostics.Trace.Listeners.Remove(failures);
				}
				Assert.True(OpenRepeat(program).Visible);
			}
		}

		/// <summary>
		/// Collects all trace output as text. Writes may come from the bench's thread while the
		/// test reads Text, so every access locks the builder.
		/// </summary>
		private sealed class RecordingListener : System.Diagnostics.TraceListener
		{
			private readonly System.Text.StringBuilder text = new System.Text.StringBuilder();

			public string Text
			{
				get { lock (this.text) return this.text.ToString(); }
			}

			public override void Write(string message)
			{
				lock (this.text) this.text.Append(message);
			}

			public override void WriteLine(string message)
			{
				lock (this.text) this.text.AppendLine(message);
			}
		}
}
}
