// Stand-in for Agilent.B1500.Test.Bench.Iteration: the test counter, the repeat settings and the thermo-trigger waiter of the console.
using System;
using Agilent.B1500.InterOpModels;
using System.Collections.Generic;
using System.Threading;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class Iteration : IIteration
	{
		private readonly Signal counted = new Signal();
		private int count;

		public Iteration(IterationWaiterState waiter)
		{
			this.Waiter = waiter;
			this.MaxCount = 1;
			this.Initializer = new IterationProcedure();
			this.Abortprocessor = new IterationProcedure();
			this.Finalizer = new IterationProcedure();
			this.Preprocessor = new IterationProcedure();
			this.Postprocessor = new IterationProcedure();
		}

		public int Count
		{
			get { return this.count; }
			set
			{
				int count = Math.Max(0, value);
				if (count != this.count)
				{
					this.count = count;
					this.counted.Raise();
				}
			}
		}

		public EventAsserter Counted
		{
			get { return this.counted.Handle; }
		}

		public int MaxCount { get; set; }
		public bool BreakingOnCount { get; set; }
		public bool BreakingOnResponse { get; set; }
		public bool ResetCountOnStart { get; set; }
		public bool TargetingOnResponse { get; set; }

		/// <summary>The bench has a thermometer, so thermo triggers can be waited for.</summary>
		public bool WaiterAvailable
		{
			get { return true; }
		}

		public bool WaiterEnabled { get; set; }

		public IterationWaiterState Waiter { get; }

		IIterationWaiter IIteration.Waiter
		{
			get { return this.Waiter; }
		}

		public IterationProcedure Initializer { get; }
		public IterationProcedure Abortprocessor { get; }
		public IterationProcedure Finalizer { get; }
		public IterationProcedure Preprocessor { get; }
		public IterationProcedure Postprocessor { get; }

		IIterationProcedure IIteration.Initializer { get { return this.Initializer; } }
		IIterationProcedure IIteration.Abortprocessor { get { return this.Abortprocessor; } }
		IIterationProcedure IIteration.Finalizer { get { return this.Finalizer; } }
		IIterationProcedure IIteration.Preprocessor { get { return this.Preprocessor; } }
		IIterationProcedure IIteration.Postprocessor { get { return this.Postprocessor; } }
	}
}
