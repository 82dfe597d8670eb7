// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IIteration: the counter and the repeat settings of the console.
using Agilent.B1500.InterOpModels;
using System.Threading;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface IIteration
	{
		int Count { get; set; }
		/// <summary>Signalled when Count changes (wrapped in an AsyncEvent).</summary>
		EventAsserter Counted { get; }
		int MaxCount { get; set; }
		bool BreakingOnCount { get; set; }
		bool BreakingOnResponse { get; set; }
		bool ResetCountOnStart { get; set; }
		bool TargetingOnResponse { get; set; }
		bool WaiterAvailable { get; }
		bool WaiterEnabled { get; set; }
		IIterationWaiter Waiter { get; }
		IIterationProcedure Initializer { get; }
		IIterationProcedure Abortprocessor { get; }
		IIterationProcedure Finalizer { get; }
		IIterationProcedure Preprocessor { get; }
		IIterationProcedure Postprocessor { get; }
	}
}
