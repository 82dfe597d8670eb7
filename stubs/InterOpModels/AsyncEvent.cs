// Stand-in for Agilent.B1500.InterOpModels.AsyncEvent: passes an engine event on to the module off the engine's thread.
using System;
using System.Diagnostics;
using System.Threading;

namespace Agilent.B1500.InterOpModels
{
	/// <summary>
	/// Subscribes to an engine event and raises <see cref="Asserted"/> on a thread-pool thread, one assertion
	/// after the other in the order they came, so the engine never waits for the module. Dispose unsubscribes;
	/// assertions still queued then are dropped.
	/// </summary>
	public class AsyncEvent : SingleAutoRefHolder
	{
		private readonly EventAsserter asserter;
		private readonly object gate = new object();
		private int pending;
		private bool draining;
		private bool stopped;

		public event EventHandler Asserted;

		public AsyncEvent(EventAsserter asserter)
			: base(asserter)
		{
			if (asserter == null)
			{
				throw new ArgumentNullException("asserter");
			}
			this.asserter = asserter;
			this.asserter.Asserted += this.OnAsserted;
		}

		private void OnAsserted(object sender, EventArgs e)
		{
			lock (this.gate)
			{
				if (this.stopped)
				{
					return;
				}
				this.pending++;
				if (this.draining)
				{
					return;
				}
				this.draining = true;
			}
			ThreadPool.QueueUserWorkItem(this.Drain);
		}

		private void Drain(object state)
		{
			while (true)
			{
				lock (this.gate)
				{
					if (this.stopped || this.pending == 0)
					{
						this.pending = 0;
						this.draining = false;
						return;
					}
					this.pending--;
				}
				EventHandler handler = this.Asserted;
				if (handler != null)
				{
					try
					{
						handler(this, EventArgs.Empty);
					}
					catch (Exception ex)
					{
						// A handler's failure must not end the process from a pool thread.
						Trace.WriteLine("AsyncEvent handler failed: " + ex);
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				lock (this.gate)
				{
					this.stopped = true;
				}
				this.asserter.Asserted -= this.OnAsserted;
			}
			base.Dispose(disposing);
		}
	}
}
