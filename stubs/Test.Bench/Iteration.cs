// Stand-in for Agilent.B1500.Test.Bench.Iteration: the test counter, the repeat settings and the thermo-trigger waiter of the console.
using System;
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

		public WaitHandle Counted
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

	/// <summary>An external program run at a point of a repeat, with its arguments.</summary>
	public class IterationProcedure : IIterationProcedure
	{
		public string Path { get; set; } = string.Empty;
		public string Arguments { get; set; } = string.Empty;

		/// <summary>Runs the program (when a path is set) and waits for it; returns its exit code and first output line.</summary>
		public int Run(out string response)
		{
			response = string.Empty;
			if (string.IsNullOrEmpty(this.Path))
			{
				return 0;
			}
			System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(this.Path, this.Arguments ?? string.Empty);
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			start.CreateNoWindow = true;
			using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(start))
			{
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				string[] lines = output.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
				response = lines.Length > 0 ? lines[0].Trim() : string.Empty;
				return process.ExitCode;
			}
		}
	}

	/// <summary>The thermo-trigger wait: which trigger, whether it is reached, and the delay left.</summary>
	public class IterationWaiterState : IIterationWaiter
	{
		private readonly Signal changed = new Signal();

		public IterationWaiter.State State { get; private set; }
		public int WaitIndex { get; private set; }
		public TimeSpan Remain { get; private set; }

		public WaitHandle StateChanged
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

	/// <summary>The thermo triggers of the console.</summary>
	public class ThermoTriggerList : IThermoTriggerList
	{
		private List<IThermoTrigger> triggers = new List<IThermoTrigger>();

		public IList<IThermoTrigger> ThermoTriggers
		{
			get { lock (this) { return new List<IThermoTrigger>(this.triggers); } }
			set { lock (this) { this.triggers = value != null ? new List<IThermoTrigger>(value) : new List<IThermoTrigger>(); } }
		}
	}
}
