// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.ITestBench: the measurement bench, its fixtures, favorites, records and console.
using Agilent.B1500.InterOpModels;
using System.Threading;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface ITestBench
	{
		ITestSetupFixtureSet Fixtures { get; }
		IOptions Options { get; }
		IOnhandSetupListSet OnhandSetups { get; }
		ITestRecordingSetup RecordingSetup { get; }
		ITestRecordHeap Records { get; }
		ITestResultDepository Depository { get; }
		IConsole Console { get; }
		IThermometer Thermometer { get; }
		IAlwgPatternList AlwgPatternLibrary { get; }
		IAnalysisPreferenceSuite AnalysisPreferenceSuite { get; }
		IAnalysisSuiteControl AnalysisSuiteControl { get; }

		/// <summary>The device ID stored with the next record.</summary>
		string TargetTag { get; set; }
		/// <summary>Signalled when TargetTag changes (wrapped in an AsyncEvent).</summary>
		EventAsserter TargetTagChanged { get; }

		/// <summary>The remote command that the last UI-control request carries.</summary>
		UIControlCommands UIControlCommand { get; }
		/// <summary>Signalled when a remote UI command is requested (SyncEvent asserter).</summary>
		EventAsserter UIControlRequestedAsserter { get; }
		/// <summary>Set by the SyncEvent when the request has been handled.</summary>
		EventSyncer UIControlRequestedSyncer { get; }

		/// <summary>Loads a favorite or preset item into its fixture and makes it the working one.</summary>
		void Recall(ITestSetupSequenceItem item);
		/// <summary>Loads the setup a record was made with into its fixture and makes it the working one.</summary>
		void Recall(ITestRecord record);
		IAnalysisSuite[] RecallAnalysis(ITestRecord record);
		IAnalysisSuite[] RecallAnalysis(ITestRecord[] records);
		IAnalysisSuite[] RecallAnalysis(ITestRecord[] records, out ITestSetup[] setups);
		/// <summary>Stores the working setup in the effective favorites list (replacing a namesake).</summary>
		void StoreAsOnhandSetup();
		/// <summary>Saves the analysis edits of a suite with its record.</summary>
		void StoreAnalysis(IAnalysisSuite suite);
		ITestRecord FindTestRecord(IAnalysisSuite suite);
	}
}
