// Stand-in for Agilent.B1500.Test.Bench.BenchConsole: runs the working setup on the simulated device in a background thread and records the results.
using System;
using Agilent.B1500.InterOpModels;
using System.Collections.Generic;
using System.Threading;
using Agilent.B1500.Nls;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	/// <summary>
	/// Run measures the working fixture once (a quick test: every subjected item of the effective
	/// group, each TestRepeatCount times), RunOn does the same and appends the results to the last
	/// record, StartIteration repeats until a stop condition. Each measurement makes a test record
	/// (setup name, device ID, time, data), adds it to the heap (or keeps it for free run), raises
	/// DataReady and counts. State goes Stand -> Running -> Stand, on a background thread.
	/// </summary>
	public class BenchConsole : IConsole
	{
		/// <summary>Simulated measurement time per point.</summary>
		public static TimeSpan PointTime = TimeSpan.FromMilliseconds(2);

		private readonly TestBench bench;
		private readonly object gate = new object();
		private readonly Signal stateChanged = new Signal();
		private readonly SyncSignal dataReady = new SyncSignal(TimeSpan.FromSeconds(10));
		private volatile bool aborting;
		private volatile bool breaking;
		private States state = States.Stand;
		private Exception runtimeException;
		private Thread worker;

		public BenchConsole(TestBench bench, FreeRunControl freeRun)
		{
			this.bench = bench;
			this.FreeRunControl = freeRun;
			this.Iteration = new Iteration(new IterationWaiterState());
			this.ThermoTriggerList = new ThermoTriggerList();
		}

		public States State
		{
			get { return this.state; }
		}

		public EventAsserter StateChanged
		{
			get { return this.stateChanged.Handle; }
		}

		/// <summary>The same change as StateChanged, as a plain event.</summary>
		public Signal StateSignal
		{
			get { return this.stateChanged; }
		}

		public Exception RuntimeException
		{
			get { return this.runtimeException; }
		}

		public void ThrowRuntimeException()
		{
			Exception e = this.runtimeException;
			this.runtimeException = null;
			if (e != null)
			{
				throw e;
			}
		}

		public Iteration Iteration { get; }

		IIteration IConsole.Iteration
		{
			get { return this.Iteration; }
		}

		public ThermoTriggerList ThermoTriggerList { get; }

		IThermoTriggerList IConsole.ThermoTriggerList
		{
			get { return this.ThermoTriggerList; }
		}

		public FreeRunControl FreeRunControl { get; }

		IFreeRunControl IConsole.FreeRunControl
		{
			get { return this.FreeRunControl; }
		}

		public EventAsserter DataReadyAsserter
		{
			get { return this.dataReady.Asserter; }
		}

		public EventSyncer DataReadySyncer
		{
			get { return this.dataReady.Syncer; }
		}

		public ITestRecord LastRecord { get; private set; }

		public ITestRecord NoResultsListRecord { get; private set; }

		public bool AutoExcelExportEnabled { get; set; }
		public bool AutoImageExportEnabled { get; set; }
		public bool AutoParametersExportEnabled { get; set; }

		/// <summary>How many automatic export files the window reported.</summary>
		public int ExportedFileCount { get; private set; }

		public void ExportFileExecuted()
		{
			this.ExportedFileCount++;
		}

		/// <summary>Raised after each record is made (on the run thread).</summary>
		public event EventHandler<RecordEventArgs> Recorded;

		public void Run()
		{
			this.Start(() => this.MeasureWorking(false));
		}

		public void RunOn()
		{
			this.Start(() => this.MeasureWorking(true));
		}

		public void StartIteration()
		{
			this.Start(this.Repeat);
		}

		public void Abort()
		{
			this.aborting = true;
			this.breaking = true;
			if (this.state == States.Debugging)
			{
				this.SetState(States.Stand);
			}
		}

		public void BreakIteration()
		{
			this.breaking = true;
		}

		public void AssertDebugMode()
		{
			lock (this.gate)
			{
				if (this.state != States.Stand)
				{
					return;
				}
			}
			this.SetState(States.Debugging);
		}

		public void ClearDebugMode()
		{
			if (this.state == States.Debugging)
			{
				this.SetState(States.Stand);
			}
		}

		/// <summary>Waits until the console is back at Stand (for callers without a window).</summary>
		public bool WaitForStand(TimeSpan timeout)
		{
			Thread t = this.worker;
			return t == null || t.Join(timeout);
		}

		private void Start(Action work)
		{
			lock (this.gate)
			{
				if (this.state != States.Stand)
				{
					return;
				}
				this.state = States.Running;
				this.aborting = false;
				this.breaking = false;
				this.runtimeException = null;
				this.worker = new Thread(() =>
				{
					try
					{
						work();
					}
					catch (Exception e)
					{
						this.runtimeException = e;
					}
					finally
					{
						this.SetState(States.Stand);
					}
				});
				this.worker.IsBackground = true;
				this.worker.Name = "Bench console";
			}
			this.stateChanged.Raise();
			this.worker.Start();
		}

		private void SetState(States value)
		{
			lock (this.gate)
			{
				this.state = value;
			}
			this.stateChanged.Raise();
		}

		/// <summary>One run of the working fixture; returns false when aborted.</summary>
		private bool MeasureWorking(bool append)
		{
			TestSetupFixture fixture = this.bench.FixtureSet.WorkingFixture;
			PresetTestSetupFixture preset = fixture as PresetTestSetupFixture;
			if (preset == null)
			{
				if (fixture.TestSetup == null)
				{
					throw new BenchException("There is no test setup to run.");
				}
				return this.Measure(fixture, fixture.TestSetup, append, true);
			}
			TestSetupSequenceItem[] items = preset.Items();
			preset.Chosen = null;
			if (items.Length == 0)
			{
				throw new BenchException("No quick test item is selected for the run.");
			}
			foreach (TestSetupSequenceItem item in items)
			{
				for (int i = 0; i < item.TestRepeatCount; i++)
				{
					fixture.Load(item.Setup.Clone(item.Setup.Name));
					if (!this.Measure(fixture, fixture.TestSetup, append, item.Recording))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>Measures the setup, makes its record and shows its data; false when aborted.</summary>
		private bool Measure(TestSetupFixture fixture, TestSetup setup, bool append, bool recording)
		{
			List<KeyValuePair<string, double[]>> data = setup.Measure();
			int points = data.Count > 0 ? data[0].Value.Length : 0;
			for (int i = 0; i < points; i++)
			{
				if (this.aborting)
				{
					return false;
				}
				Thread.Sleep(PointTime);
			}

			TestRecord record = new TestRecord();
			record.RecordTime = DateTime.Now;
			record.IterationIndex = this.Iteration.Count + 1;
			record.LeafTestSetup = record.RootTestSetup = setup.Name;
			record.TestTarget = this.bench.TargetTag ?? string.Empty;
			record.Data = data;
			record.Units = new List<string> { "V", "A", setup.Device == TestSetup.DeviceKind.Diode ? "ohm" : "V" };
			record.SetupXml = setup.ToXmlText();

			AnalysisSuite analysis = new AnalysisSuite(setup.Name, this.bench.Preferences);
			// The title tells the runs apart (an auto-saved image is named after it).
			analysis.Title = string.Format("{0} [({1}) ; {2}]", setup.Name, record.IterationIndex, record.RecordTime);
			// Multiple displays: one display per setup; otherwise every run shares one display.
			analysis.OutputKey = this.bench.AnalysisSuiteControl.Multiple ? setup.Name : "Data Display";
			analysis.SetData(data);
			analysis.RecordTime = record.RecordTime;
			analysis.IterationCount = record.IterationIndex;
			SetupInfo info = analysis.SetupInfo;
			setup.GetSetupInfo(ref info);
			analysis.SetupInfo = info;
			ScalarDataView scalars = new ScalarDataView();
			scalars.DataSetup = analysis.Scalar;
			scalars.CollectData();
			record.Parameters = scalars.GetParameterNote();

			TestRecord previous = append ? this.LastRecord as TestRecord : null;
			if (previous != null)
			{
				Guid bundle = previous.BundleKey != Guid.Empty ? previous.BundleKey : previous.Key;
				previous.LinkState = previous.LinkState == TestRecordLinkStates.None ? TestRecordLinkStates.LinkBegin : TestRecordLinkStates.LinkNext;
				previous.BundleKey = bundle;
				this.bench.Heap.Update(previous);
				record.LinkState = TestRecordLinkStates.LinkEnd;
				record.BundleKey = bundle;
			}

			bool keep = recording && this.bench.Recording.Recording && this.bench.Recording.Heaping && !this.FreeRunControl.FreeRunning;
			if (keep)
			{
				analysis.StoreKey = record.Key;
			}
			fixture.SetAnalysis(analysis);
			if (keep)
			{
				this.bench.Heap.Add(record);
				this.LastRecord = record;
				this.NoResultsListRecord = null;
				if (this.bench.Recording.Exporting)
				{
					this.bench.Depository.Deposit(new ITestRecord[] { record });
				}
			}
			else
			{
				this.NoResultsListRecord = record;
				if (this.FreeRunControl.FreeRunning)
				{
					this.FreeRunControl.Secure(record);
				}
			}

			this.dataReady.Raise();
			this.Iteration.Count = this.Iteration.Count + 1;
			EventHandler<RecordEventArgs> recorded = this.Recorded;
			if (recorded != null)
			{
				recorded(this, new RecordEventArgs(record, keep));
			}
			return true;
		}

		/// <summary>The repeat: procedures around each run, thermo triggers, stop conditions.</summary>
		private void Repeat()
		{
			Iteration iteration = this.Iteration;
			string response;
			if (iteration.ResetCountOnStart)
			{
				iteration.Count = 0;
			}
			iteration.Initializer.Run(out response);
			try
			{
				int trigger = 0;
				while (!this.breaking && !this.aborting)
				{
					if (iteration.BreakingOnCount && iteration.Count >= iteration.MaxCount)
					{
						break;
					}
					if (iteration.WaiterEnabled)
					{
						if (!this.WaitForTrigger(trigger++))
						{
							break;
						}
					}
					iteration.Preprocessor.Run(out response);
					if (iteration.TargetingOnResponse && response.Length > 0)
					{
						this.bench.TargetTag = response;
					}
					if (!this.MeasureWorking(false))
					{
						break;
					}
					int exit = iteration.Postprocessor.Run(out response);
					if (iteration.BreakingOnResponse && exit != 0)
					{
						break;
					}
				}
			}
			finally
			{
				iteration.Waiter.Set(IterationWaiter.State.Waiting, 0, TimeSpan.Zero);
				if (this.aborting)
				{
					iteration.Abortprocessor.Run(out response);
				}
				iteration.Finalizer.Run(out response);
			}
		}

		/// <summary>Waits for thermo trigger index (stage heads for it, then its delay); false at the END row, past the last row, or on abort.</summary>
		private bool WaitForTrigger(int index)
		{
			List<ThermoTrigger> triggers = this.ThermoTriggerList.ThermoTriggers;
			if (index >= triggers.Count)
			{
				return false;
			}
			ThermoTrigger trigger = triggers[index];
			if (string.Equals((trigger.Action ?? string.Empty).Trim(), "END", StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
			string channel = (trigger.Temp ?? string.Empty).Trim();
			double center = trigger.CenterValue;
			double radius = Math.Abs(trigger.RadiusValue);
			double delay = Math.Max(0, trigger.DelayValue);
			Thermometer thermometer = this.bench.ThermometerDevice;
			thermometer.Target = center;
			IterationWaiterState waiter = this.Iteration.Waiter;
			waiter.Set(IterationWaiter.State.Break, index, TimeSpan.FromSeconds(delay));
			while (!(Math.Abs(thermometer.GetTemperature(channel) - center) <= radius))
			{
				if (this.aborting || this.breaking || !thermometer.Enabled())
				{
					return false;
				}
				thermometer.Read();
				Thread.Sleep(50);
			}
			DateTime end = DateTime.Now.AddSeconds(delay);
			do
			{
				TimeSpan remain = end - DateTime.Now;
				waiter.Set(IterationWaiter.State.Reached, index, remain < TimeSpan.Zero ? TimeSpan.Zero : remain);
				if (this.aborting || this.breaking)
				{
					return false;
				}
				Thread.Sleep(Math.Min(500, Math.Max(0, (int)remain.TotalMilliseconds)));
			}
			while (DateTime.Now < end);
			return true;
		}
	}
}
