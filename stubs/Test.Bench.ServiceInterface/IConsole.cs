// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IConsole: the run control of the bench.
using System;
using Agilent.B1500.InterOpModels;
using System.Threading;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface IConsole
	{
		States State { get; }
		/// <summary>Signalled on each State change (wrapped in an AsyncEvent).</summary>
		EventAsserter StateChanged { get; }
		/// <summary>The error of the last run, or null.</summary>
		Exception RuntimeException { get; }
		/// <summary>Throws RuntimeException (and clears it) when there is one.</summary>
		void ThrowRuntimeException();

		void Run();
		void RunOn();
		void Abort();
		void StartIteration();
		void BreakIteration();
		void AssertDebugMode();
		void ClearDebugMode();

		IIteration Iteration { get; }
		IThermoTriggerList ThermoTriggerList { get; }
		IFreeRunControl FreeRunControl { get; }

		/// <summary>Signalled when new data is ready for the display (SyncEvent asserter).</summary>
		EventAsserter DataReadyAsserter { get; }
		/// <summary>Set by the SyncEvent when the display has taken the data.</summary>
		EventSyncer DataReadySyncer { get; }

		ITestRecord LastRecord { get; }
		/// <summary>The record of the last run made without a place in the result list (free run), or null.</summary>
		ITestRecord NoResultsListRecord { get; }

		bool AutoExcelExportEnabled { get; set; }
		bool AutoImageExportEnabled { get; set; }
		bool AutoParametersExportEnabled { get; set; }
		/// <summary>Told by the window when an automatic export file has been written.</summary>
		void ExportFileExecuted();
	}
}
