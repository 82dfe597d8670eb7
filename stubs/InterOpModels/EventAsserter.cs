// Stand-in for Agilent.B1500.InterOpModels.EventAsserter: an event of the engine (a state change, a count, data ready...).
using System;

namespace Agilent.B1500.InterOpModels
{
	/// <summary>
	/// The engine side of an event: the engine calls Assert when the thing happens; AsyncEvent and SyncEvent
	/// subscribe to <see cref="Asserted"/> and pass it on to the module.
	/// </summary>
	public class EventAsserter
	{
		private int assertCount;

		/// <summary>Raised on the asserting thread each time Assert is called.</summary>
		public event EventHandler Asserted;

		/// <summary>How many times the event has been asserted.</summary>
		public int AssertCount
		{
			get { return this.assertCount; }
		}

		/// <summary>Raises Asserted (synchronously, on the caller's thread).</summary>
		public void Assert()
		{
			System.Threading.Interlocked.Increment(ref this.assertCount);
			EventHandler handler = this.Asserted;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
