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
		private static T Field<T>(object owner, string name)
		{
			return ProgramFixture.Field<T>(owner, name);
		}

		private static TestExecutionUI Execution(ProgramFixture program)
		{
			return (TestExecutionUI)program.Session.Gui.ExecutionUI;
		}

		private static void WaitStand(ProgramFixture program)
		{
			Pump.Until(() => program.Session.Bench.Console.State == States.Stand);
		}

		/// <summary>Types text into a text field and presses Enter, as a user would.</summary>
		private static void Type(TextBox box, string text)
		{
			box.Text = text;
			object coordinator = box.GetType().GetProperty("Coordinator").GetValue(box, null);
			coordinator.GetType().GetMethod("Commit").Invoke(coordinator, null);
			Pump.Events();
		}

		private static T OpenForm<T>() where T : Form
		{
			Pump.Until(() => Application.OpenForms.OfType<T>().Any(form => form.Visible));
			return Application.OpenForms.OfType<T>().Last(form => form.Visible);
		}

		[Fact]
		public void SingleButtonAddsOneRecordAndLocksTheControlsWhileRunning()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				TimeSpan pointTime = BenchConsole.PointTime;
				BenchConsole.PointTime = TimeSpan.FromMilliseconds(20);
				try
				{
					Button single = Field<Button>(Execution(program), "singleButton");
					single.PerformClick();
					Pump.Until(() => program.Session.Bench.Console.State == States.Running && !single.Enabled);
					Assert.False(program.Window.SingleEnabled);
					Assert.True(Field<Button>(Execution(program), "abortButton").Enabled);
					WaitStand(program);
					Pump.Until(() => single.Enabled);
					Assert.Equal(1, program.Session.Bench.Records.Count);
					Assert.Equal(1, program.Session.Bench.Console.Iteration.Count);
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
				program.RunSingle();
				Field<Button>(Execution(program), "appendButton").PerformClick();
				Pump.Until(() => program.Session.Bench.Records.Count == 2);
				WaitStand(program);
				ITestRecord[] records = program.Session.Bench.Records.GetRange(0, 2);
				TestRecord root = (TestRecord)records.Single(record => record.LinkState == TestRecordLinkStates.Bundled);
				TestRecord leaf = (TestRecord)records.Single(record => record.LinkState == TestRecordLinkStates.AppendLeaf);
				Assert.Equal(root.BundleKey, leaf.BundleKey);
			}
		}

		[Fact]
		public void AbortStopsTheRunWithoutARecord()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				TimeSpan pointTime = BenchConsole.PointTime;
				BenchConsole.PointTime = TimeSpan.FromMilliseconds(200);
				try
				{
					Field<Button>(Execution(program), "singleButton").PerformClick();
					Button abort = Field<Button>(Execution(program), "abortButton");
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
		public void CounterIsEditedInOneFieldShownInTheOtherAndReset()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				TextBox panelCounter = Field<TextBox>(Execution(program), "counterTextBox");
				ToolStripTextBox toolbarCounter = Field<ToolStripTextBox>(program.Session.Toolbar, "counterTextBox");
				Type(panelCounter, "5");
				Assert.Equal(5, program.Session.Bench.Console.Iteration.Count);
				Pump.Until(() => toolbarCounter.Text == "5");

				program.RunSingle();
				Pump.Until(() => panelCounter.Text == "6" && toolbarCounter.Text == "6");

				Field<Button>(Execution(program), "counterResetButton").PerformClick();
				Pump.Until(() => panelCounter.Text == "0" && toolbarCounter.Text == "0");
				Assert.Equal(0, program.Session.Bench.Console.Iteration.Count);

				// A count past the integer range is held at its largest value.
				Type(panelCounter, "1e12");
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
				Remote(bench, UIControlCommands.Unlock);
				Assert.True(single.Enabled);

				Remote(bench, UIControlCommands.Run);
				Pump.Until(() => bench.Records.Count == 1);
				WaitStand(program);
				Remote(bench, UIControlCommands.Append);
				Pump.Until(() => bench.Records.Count == 2);
				WaitStand(program);
				Assert.Contains(bench.Records.GetRange(0, 2), record => record.LinkState == TestRecordLinkStates.AppendLeaf);

				Remote(bench, UIControlCommands.Repeat);
				Assert.True(OpenForm<RepeatMeasurementSetupForm>().Visible);
			}
		}

		/// <summary>A remote client's request, from its own thread; the window handles it on its thread.</summary>
		private static void Remote(TestBench bench, UIControlCommands command)
		{
			Thread client = new Thread(() => bench.RequestUIControl(command));
			client.Start();
			Pump.Until(() => !client.IsAlive);
		}

		[Fact]
		public void PostRunEditorStoresTheFlagAndRemarksOfTheNewRecord()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				program.Coordinator.SetResultEditortVisible(true);
				Field<Button>(Execution(program), "singleButton").PerformClick();
				TestResultEditorForm editor = OpenForm<TestResultEditorForm>();
				Field<RadioButton>(editor.ResultEditor, "questionableRB").PerformClick();
				Field<TextBox>(editor.ResultEditor, "remarksTextBox").Text = "probe slipped";
				Field<Button>(editor.ResultEditor, "closeButton").PerformClick();
				Pump.Events();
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
					Field<CheckBox>(record, "dataRecordCheckBox").Checked = false;
					form.DialogResult = DialogResult.OK;
				});
				Assert.True(bench.FreeRun.FreeRunning);

				program.ClickMenu("Measurement", "Single");
				Pump.Until(() => bench.FreeRun.TestDataSecured());
				WaitStand(program);
				Assert.Equal(0, bench.Records.Count);

				Button save = Field<Button>(Execution(program).RunOption, "saveLastDataButton");
				Pump.Until(() => save.Visible && save.Enabled);
				save.PerformClick();
				Pump.Until(() => bench.Records.Count == 1);
				Pump.Until(() => program.ResultList().Items.Count == 1);
				Assert.False(bench.FreeRun.TestDataSecured());
			}
		}

		[Fact]
		public void RunOptionDialogTurnsTheResultEditorOnForTheHost()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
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
}
}
