// Stand-in for Agilent.B1500.InterOpModels.EventSyncer: the engine's wait for a synchronous event to be handled.
using System;
using System.Threading;

namespace Agilent.B1500.InterOpModels
{
	/// <summary>
	/// Pairs with an <see cref="EventAsserter"/>: a SyncEvent calls Sync once its handlers have run, and the
	/// engine may wait for that with WaitSynced (e.g. before it overwrites the data a display reads).
	/// </summary>
	public class EventSyncer
	{
		private readonly object gate = new object();
		private int syncCount;

		/// <summary>How many times a handling has been reported done.</summary>
		public int SyncCount
		{
			get
			{
				lock (this.gate)
				{
					return this.syncCount;
				}
			}
		}

		/// <summary>Reports that one asserted event has been handled.</summary>
		public void Sync()
		{
			lock (this.gate)
			{
				this.syncCount++;
				Monitor.PulseAll(this.gate);
			}
		}

		/// <summary>
		/// Waits until the count of handled events reaches <paramref name="count"/>; false on timeout.
		/// </summary>
		public bool WaitSynced(int count, TimeSpan timeout)
		{
			DateTime end = DateTime.UtcNow + timeout;
			lock (this.gate)
			{
				while (this.syncCount < count)
				{
					TimeSpan left = end - DateTime.UtcNow;
					if (left <= TimeSpan.Zero || !Monitor.Wait(this.gate, left))
					{
						return this.syncCount >= count;
					}
				}
				return true;
			}
		}
	}
}
