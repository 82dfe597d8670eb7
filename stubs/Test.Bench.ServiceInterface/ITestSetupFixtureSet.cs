// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.ITestSetupFixtureSet: the fixtures of the bench and which one is working.
using Agilent.B1500.InterOpModels;
using System.Threading;
using Agilent.B1500.Transport.ServiceInterface;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface ITestSetupFixtureSet
	{
		/// <summary>The fixture a run uses; one of the four below.</summary>
		ITestSetupFixture Working { get; set; }
		IApplicationTestSetupFixture ApplicationTest { get; }
		IPrimitiveTestSetupFixture PrimitiveTest { get; }
		ITracerTestSetupFixture TracerTest { get; }
		IPresetTestSetupFixture PresetTest { get; }
		IMatrixManipulationService MatrixManipulationService { get; }

		/// <summary>Loads the setup of a package into its fixture and makes that fixture the working one.</summary>
		void ImportWorkingTestSetup(PackageTransporter transporter);
		/// <summary>A package holding the working setup.</summary>
		PackageTransporter ExportWorkingTestSetup();

		/// <summary>Signalled when the working setup is replaced (SyncEvent asserter).</summary>
		EventAsserter WorkingTestSetupChangeAsserter { get; }
		EventSyncer WorkingTestSetupChangeSyncer { get; }
		/// <summary>Signalled when a parameter of the working setup changes (SyncEvent asserter).</summary>
		EventAsserter ParameterChangeAsserter { get; }
		EventSyncer ParameterChangeSyncer { get; }
	}
}
