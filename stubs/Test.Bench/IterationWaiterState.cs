// Stand-in for Agilent.B1500.Test.Bench.IterationWaiterState: the thermo-trigger wait state of a repeat.
using System;
using Agilent.B1500.InterOpModels;
using System.Collections.Generic;
using System.Threading;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	/// <summary>The thermo-trigger wait: which trigger, whether it is reached, and the delay left.</summary>
	public class IterationWaiterState : IIterationWaiter
	{
		private readonly Signal changed = new Signal();

		public IterationWaiter.State State { get; private set; }
		public int WaitIndex { get; private set; }
		public TimeSpan Remain { get; private set; }

		public EventAsserter StateChanged
		{
			get { return this.changed.Handle; }
		}

		public void Set(IterationWaiter.State state, int index, TimeSpan remain)
		{
			this.State = state;
			this.WaitIndex = index;
			this.Remain = remain;
			this.changed.Raise();
		}
	}
}
