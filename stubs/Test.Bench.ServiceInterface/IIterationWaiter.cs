// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IIterationWaiter: the thermo-trigger wait between repeats.
using System;
using Agilent.B1500.InterOpModels;
using System.Threading;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface IIterationWaiter
	{
		IterationWaiter.State State { get; }
		/// <summary>The index of the thermo trigger waited for or reached.</summary>
		int WaitIndex { get; }
		/// <summary>The time left of the trigger's delay.</summary>
		TimeSpan Remain { get; }
		/// <summary>Signalled on each State change (wrapped in an AsyncEvent).</summary>
		EventAsserter StateChanged { get; }
	}
}
