// Stand-in for Agilent.B1500.Test.Bench.TestSetupFixtureSet: the four fixtures of the bench, the working one, and setup import/export.
using System;
using Agilent.B1500.InterOpModels;
using System.Threading;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Transport.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class TestSetupFixtureSet : ITestSetupFixtureSet
	{
		private readonly SyncSignal workingChanged = new SyncSignal(TimeSpan.FromSeconds(5));
		private readonly SyncSignal parameterChanged = new SyncSignal(TimeSpan.FromSeconds(5));
		private TestSetupFixture working;

		public TestSetupFixtureSet(OnhandSetupListSet groups, IGraphPreferenceSetup preference)
		{
			this.PrimitiveTest = new PrimitiveTestSetupFixture(preference);
			this.ApplicationTest = new ApplicationTestSetupFixture(groups, preference);
			this.TracerTest = new TracerTestSetupFixture(preference);
			this.PresetTest = new PresetTestSetupFixture(groups, preference);
			this.MatrixManipulationService = new MatrixManipulationService();
			foreach (TestSetupFixture fixture in this.All)
			{
				fixture.ParameterChanged += (sender, e) => this.parameterChanged.Raise();
			}
			this.working = this.PrimitiveTest;
		}

		public TestSetupFixture[] All
		{
			get { return new TestSetupFixture[] { this.PrimitiveTest, this.ApplicationTest, this.TracerTest, this.PresetTest }; }
		}

		public ITestSetupFixture Working
		{
			get { return this.working; }
			set
			{
				TestSetupFixture fixture = value as TestSetupFixture;
				if (fixture != null)
				{
					this.working = fixture;
				}
			}
		}

		public TestSetupFixture WorkingFixture
		{
			get { return this.working; }
		}

		public PrimitiveTestSetupFixture PrimitiveTest { get; }
		public ApplicationTestSetupFixture ApplicationTest { get; }
		public TracerTestSetupFixture TracerTest { get; }
		public PresetTestSetupFixture PresetTest { get; }
		public MatrixManipulationService MatrixManipulationService { get; }

		IPrimitiveTestSetupFixture ITestSetupFixtureSet.PrimitiveTest
		{
			get { return this.PrimitiveTest; }
		}

		IApplicationTestSetupFixture ITestSetupFixtureSet.ApplicationTest
		{
			get { return this.ApplicationTest; }
		}

		ITracerTestSetupFixture ITestSetupFixtureSet.TracerTest
		{
			get { return this.TracerTest; }
		}

		IPresetTestSetupFixture ITestSetupFixtureSet.PresetTest
		{
			get { return this.PresetTest; }
		}

		IMatrixManipulationService ITestSetupFixtureSet.MatrixManipulationService
		{
			get { return this.MatrixManipulationService; }
		}

		/// <summary>The fixture that holds setups of that kind of test.</summary>
		public TestSetupFixture FixtureFor(TestProfile profile)
		{
			if (profile == TestProfile.Application)
			{
				return this.ApplicationTest;
			}
			if (profile == TestProfile.Tracer)
			{
				return this.TracerTest;
			}
			return this.PrimitiveTest;
		}

		/// <summary>Loads a copy of the setup into its fixture, makes that fixture the working one and signals the change.</summary>
		public TestSetupFixture Replace(TestSetup setup)
		{
			TestSetupFixture fixture = this.FixtureFor(setup.Profile);
			fixture.Load(setup.Clone(setup.Name));
			this.working = fixture;
			this.workingChanged.Raise();
			return fixture;
		}

		public void ImportWorkingTestSetup(PackageTransporter transporter)
		{
			this.Replace(OnhandSetupListSet.SetupOf(transporter));
		}

		public PackageTransporter ExportWorkingTestSetup()
		{
			TestSetup setup = this.working.TestSetup;
			if (setup == null)
			{
				throw new TransportFunctionException("There is no working test setup to export.");
			}
			PackageTransporter transporter = new PackageTransporter(OnhandSetupListSet.SetupKind, true);
			transporter.Root.AppendChild(setup.ToXml(transporter.Document));
			return transporter;
		}

		public EventAsserter WorkingTestSetupChangeAsserter
		{
			get { return this.workingChanged.Asserter; }
		}

		public EventSyncer WorkingTestSetupChangeSyncer
		{
			get { return this.workingChanged.Syncer; }
		}

		public EventAsserter ParameterChangeAsserter
		{
			get { return this.parameterChanged.Asserter; }
		}

		public EventSyncer ParameterChangeSyncer
		{
			get { return this.parameterChanged.Syncer; }
		}
	}
}
