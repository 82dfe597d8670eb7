// Stand-in for Agilent.B1500.Test.Bench.TestBench: the measurement bench (a simulated instrument) behind the test operation window.
using System;
using Agilent.B1500.InterOpModels;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	/// <summary>
	/// The bench: fixtures (working setups), preset groups, test records and recording setup are
	/// kept under the data folder (BenchFiles.Root) and read back by a new bench. Runs measure a
	/// simulated device (see SimulatedDevice) on the console's thread.
	/// </summary>
	public class TestBench : ITestBench, IDisposable
	{
		private readonly Signal targetTagChanged = new Signal();
		private readonly SyncSignal uiControlRequested = new SyncSignal(TimeSpan.FromSeconds(30));
		private readonly Dictionary<Guid, AnalysisSuite> recalled = new Dictionary<Guid, AnalysisSuite>();
		private string targetTag = string.Empty;

		/// <summary>A bench on the data folder of UserDataDirectory.</summary>
		public TestBench()
		{
			this.Preferences = new GraphPreferenceSetup();
			this.Heap = new TestRecordHeap(BenchFiles.RecordFolder);
			this.Recording = new TestRecordingSetup(BenchFiles.RecordingSetupFile);
			this.Heap.TextSettings = this.Recording.CSVSettings;
			this.Heap.ExcelSettings = this.Recording.ExcelSettings;
			this.Depository = new TestResultDepository(this.Recording, this.Heap);
			this.Groups = new OnhandSetupListSet(BenchFiles.PresetGroupFolder);
			this.FixtureSet = new TestSetupFixtureSet(this.Groups, this.Preferences);
			this.FreeRun = new FreeRunControl(this.Heap, this.Recording);
			this.Console = new BenchConsole(this, this.FreeRun);
			this.ThermometerDevice = new Thermometer(TimeSpan.FromSeconds(2));
			this.Options = new BenchOptions(new string[] { "Matrix", "Thermometer", "Tracer" });
			this.AnalysisSuiteControl = new AnalysisSuiteControl();
			this.AlwgPatternLibrary = new AlwgPatternList();
			this.Load();
		}

		public GraphPreferenceSetup Preferences { get; }
		public TestRecordHeap Heap { get; }
		public TestRecordingSetup Recording { get; }
		public TestResultDepository Depository { get; }
		public OnhandSetupListSet Groups { get; }
		public TestSetupFixtureSet FixtureSet { get; }
		public FreeRunControl FreeRun { get; }
		public BenchConsole Console { get; }
		public Thermometer ThermometerDevice { get; }
		public BenchOptions Options { get; }
		public AnalysisSuiteControl AnalysisSuiteControl { get; }
		public IAlwgPatternList AlwgPatternLibrary { get; set; }

		public ITestSetupFixtureSet Fixtures { get { return this.FixtureSet; } }
		IOptions ITestBench.Options { get { return this.Options; } }
		public IOnhandSetupListSet OnhandSetups { get { return this.Groups; } }
		public ITestRecordingSetup RecordingSetup { get { return this.Recording; } }
		public ITestRecordHeap Records { get { return this.Heap; } }
		ITestResultDepository ITestBench.Depository { get { return this.Depository; } }
		IConsole ITestBench.Console { get { return this.Console; } }
		public IThermometer Thermometer { get { return this.ThermometerDevice; } }
		public IAnalysisPreferenceSuite AnalysisPreferenceSuite { get { return this.Preferences; } }
		IAnalysisSuiteControl ITestBench.AnalysisSuiteControl { get { return this.AnalysisSuiteControl; } }

		public string TargetTag
		{
			get { return this.targetTag; }
			set
			{
				string tag = value ?? string.Empty;
				if (tag == this.targetTag)
				{
					return;
				}
				this.targetTag = tag;
				this.Save();
				this.targetTagChanged.Raise();
			}
		}

		public EventAsserter TargetTagChanged
		{
			get { return this.targetTagChanged.Handle; }
		}

		public UIControlCommands UIControlCommand { get; private set; }

		public EventAsserter UIControlRequestedAsserter
		{
			get { return this.uiControlRequested.Asserter; }
		}

		public EventSyncer UIControlRequestedSyncer
		{
			get { return this.uiControlRequested.Syncer; }
		}

		/// <summary>A remote request to the window (Lock, Unlock, Run, Append, Repeat, Abort); waits until the window has handled it.</summary>
		public void RequestUIControl(UIControlCommands command)
		{
			this.UIControlCommand = command;
			this.uiControlRequested.Raise();
		}

		public void Recall(ITestSetupSequenceItem item)
		{
			TestSetupSequenceItem mine = item as TestSetupSequenceItem;
			if (mine == null)
			{
				throw new BenchException("The setup cannot be recalled.");
			}
			this.FixtureSet.Replace(mine.Setup);
			this.Save();
		}

		public void Recall(ITestRecord record)
		{
			TestRecord mine = this.Heap.Find(record.Key) ?? record as TestRecord;
			TestSetup setup = mine != null ? TestSetup.FromXmlText(mine.SetupXml) : null;
			if (setup == null)
			{
				throw new BenchException("The test record holds no setup to recall.");
			}
			TestSetupFixture fixture = this.FixtureSet.Replace(setup);
			fixture.SetAnalysis(this.AnalysisOf(mine));
			this.Save();
		}

		public IAnalysisSuite[] RecallAnalysis(ITestRecord record)
		{
			return this.RecallAnalysis(new ITestRecord[] { record });
		}

		public IAnalysisSuite[] RecallAnalysis(ITestRecord[] records)
		{
			List<IAnalysisSuite> suites = new List<IAnalysisSuite>();
			foreach (ITestRecord record in records)
			{
				TestRecord mine = this.Heap.Find(record.Key) ?? record as TestRecord;
				if (mine != null)
				{
					suites.Add(this.AnalysisOf(mine));
				}
			}
			return suites.ToArray();
		}

		public IAnalysisSuite[] RecallAnalysis(ITestRecord[] records, out ITestSetup[] setups)
		{
			List<IAnalysisSuite> suites = new List<IAnalysisSuite>();
			List<ITestSetup> found = new List<ITestSetup>();
			foreach (ITestRecord record in records)
			{
				TestRecord mine = this.Heap.Find(record.Key) ?? record as TestRecord;
				if (mine != null)
				{
					suites.Add(this.AnalysisOf(mine));
					found.Add(TestSetup.FromXmlText(mine.SetupXml));
				}
			}
			setups = found.ToArray();
			return suites.ToArray();
		}

		public void StoreAsOnhandSetup()
		{
			TestSetup setup = this.FixtureSet.WorkingFixture.TestSetup;
			if (setup == null)
			{
				throw new BenchException("There is no working test setup to store.");
			}
			this.Groups.Effective.Store(setup);
		}

		/// <summary>Saves the pointers and annotations of the suite with its record.</summary>
		public void StoreAnalysis(IAnalysisSuite suite)
		{
			AnalysisSuite mine = suite as AnalysisSuite;
			TestRecord record = suite != null ? this.Heap.Find(suite.StoreKey) : null;
			if (mine == null || record == null)
			{
				return;
			}
			XmlDocument document = new XmlDocument();
			XmlElement analysis = document.CreateElement("Analysis");
			XmlElement annotations = document.CreateElement("Annotations");
			XmlElement pointers = document.CreateElement("Pointers");
			mine.Annotations.WriteTo(annotations);
			mine.Pointers.WriteTo(pointers);
			analysis.AppendChild(annotations);
			analysis.AppendChild(pointers);
			document.AppendChild(analysis);
			record.AnalysisXml = document.OuterXml;
			this.Heap.Update(record);
		}

		public ITestRecord FindTestRecord(IAnalysisSuite suite)
		{
			return this.Heap.Find(suite);
		}

		/// <summary>The analysis suite of a record (one per record key, so edits stay with it).</summary>
		public AnalysisSuite AnalysisOf(TestRecord record)
		{
			lock (this.recalled)
			{
				AnalysisSuite suite;
				if (this.recalled.TryGetValue(record.Key, out suite))
				{
					return suite;
				}
				suite = new AnalysisSuite(record.LeafTestSetup, this.Preferences);
				suite.SetData(record.Data);
				suite.StoreKey = record.Key;
				suite.RecordTime = record.RecordTime;
				suite.IterationCount = record.IterationIndex;
				TestSetup setup = TestSetup.FromXmlText(record.SetupXml);
				if (setup != null)
				{
					SetupInfo info = suite.SetupInfo;
					setup.GetSetupInfo(ref info);
					suite.SetupInfo = info;
				}
				if (!string.IsNullOrEmpty(record.AnalysisXml))
				{
					XmlDocument document = new XmlDocument();
					document.LoadXml(record.AnalysisXml);
					XmlElement annotations = document.DocumentElement["Annotations"];
					XmlElement pointers = document.DocumentElement["Pointers"];
					if (annotations != null)
					{
						suite.Annotations.ReadFrom(annotations);
					}
					if (pointers != null)
					{
						suite.Pointers.ReadFrom(pointers);
					}
				}
				this.recalled[record.Key] = suite;
				return suite;
			}
		}

		/// <summary>Writes the working setups and the device ID to Bench.xml.</summary>
		public void Save()
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement("Bench");
			root.SetAttribute("TargetTag", this.targetTag);
			root.SetAttribute("Working", this.FixtureSet.WorkingFixture.Kind);
			foreach (TestSetupFixture fixture in this.FixtureSet.All)
			{
				if (fixture.TestSetup != null && !(fixture is PresetTestSetupFixture))
				{
					XmlElement entry = document.CreateElement("Fixture");
					entry.SetAttribute("Kind", fixture.Kind);
					entry.AppendChild(fixture.TestSetup.ToXml(document));
					root.AppendChild(entry);
				}
			}
			document.AppendChild(root);
			try
			{
				BenchFiles.Save(document, BenchFiles.BenchFile);
			}
			catch (System.IO.IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
		}

		public void Dispose()
		{
			this.Console.Abort();
			this.Console.WaitForStand(TimeSpan.FromSeconds(5));
			this.Groups.StopWarmingUpEffectiveList();
			this.ThermometerDevice.Dispose();
		}

		private void Load()
		{
			XmlDocument document = BenchFiles.Load(BenchFiles.BenchFile);
			if (document != null)
			{
				this.targetTag = document.DocumentElement.GetAttribute("TargetTag");
				foreach (XmlNode node in document.DocumentElement.ChildNodes)
				{
					XmlElement entry = node as XmlElement;
					XmlElement setup = entry != null ? entry[TestSetup.ElementName] : null;
					if (setup == null)
					{
						continue;
					}
					foreach (TestSetupFixture fixture in this.FixtureSet.All)
					{
						if (fixture.Kind == entry.GetAttribute("Kind"))
						{
							fixture.Load(TestSetup.FromXml(setup));
						}
					}
				}
				foreach (TestSetupFixture fixture in this.FixtureSet.All)
				{
					if (fixture.Kind == document.DocumentElement.GetAttribute("Working"))
					{
						this.FixtureSet.Working = fixture;
					}
				}
			}
			if (this.FixtureSet.PrimitiveTest.TestSetup == null)
			{
				TestSetup setup = new TestSetup("Diode IV", TestProfile.Classic);
				setup.Description = "Forward I-V of a diode, 0 V to 1 V.";
				this.FixtureSet.PrimitiveTest.Load(setup);
			}
			if (this.FixtureSet.ApplicationTest.TestSetup == null)
			{
				TestSetup setup = new TestSetup("Diode Series Resistance", TestProfile.Application);
				setup.Description = "Forward I-V of a diode for three series resistances.";
				setup.Var2Start = 0;
				setup.Var2Step = 10;
				setup.Var2Points = 3;
				this.FixtureSet.ApplicationTest.Load(setup);
			}
			if (this.FixtureSet.TracerTest.TestSetup == null)
			{
				TestSetup setup = new TestSetup("Resistor Trace", TestProfile.Tracer);
				setup.Description = "I-V trace of a 1 kohm resistor, -1 V to 1 V.";
				setup.Device = TestSetup.DeviceKind.Resistor;
				setup.Start = -1;
				setup.Stop = 1;
				this.FixtureSet.TracerTest.Load(setup);
			}
		}
	}
}
