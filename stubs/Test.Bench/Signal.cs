// Stand-in for Agilent.B1500.Test.Bench.Signal: an event the bench raises (AsyncEvent wraps it).
using System;
using Agilent.B1500.InterOpModels;

namespace Agilent.B1500.Test.Bench
{
	public class Signal
	{
		private readonly EventAsserter handle = new EventAsserter();

		public EventAsserter Handle
		{
			get { return this.handle; }
		}

		public event EventHandler Changed;

		public void Raise()
		{
			this.handle.Assert();
			EventHandler changed = this.Changed;
			if (changed != null)
			{
				changed(this, EventArgs.Empty);
			}
		}
	}
}
