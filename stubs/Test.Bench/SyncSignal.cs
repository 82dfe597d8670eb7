// Stand-in for Agilent.B1500.Test.Bench.SyncSignal: a handshaking wait-handle event (SyncEvent wraps it).
using System;
using System.Threading;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Bench
{
	/// <summary>
	/// A handshaking event source: Raise sets Asserter and waits until the SyncEvent that wraps it
	/// sets Syncer (the handler has run). On a thread that runs a message loop it does not wait;
	/// until somebody has answered once it waits only briefly (nobody may be listening).
	/// </summary>
	public class SyncSignal
	{
		private readonly AutoResetEvent asserter = new AutoResetEvent(false);
		private readonly AutoResetEvent syncer = new AutoResetEvent(false);
		private bool answered;

		public SyncSignal(TimeSpan timeout)
		{
			this.Timeout = timeout;
		}

		public TimeSpan Timeout { get; set; }

		public WaitHandle Asserter
		{
			get { return this.asserter; }
		}

		public EventWaitHandle Syncer
		{
			get { return this.syncer; }
		}

		/// <summary>Raised on each Raise(), on the raising thread.</summary>
		public event EventHandler Changed;

		public void Raise()
		{
			this.syncer.Reset();
			this.asserter.Set();
			EventHandler changed = this.Changed;
			if (changed != null)
			{
				changed(this, EventArgs.Empty);
			}
			if (Application.MessageLoop)
			{
				return;
			}
			TimeSpan wait = this.answered ? this.Timeout : TimeSpan.FromMilliseconds(250);
			if (this.syncer.WaitOne(wait))
			{
				this.answered = true;
			}
			else
			{
				// Nobody took it: do not leave a stale assertion behind.
				this.asserter.Reset();
			}
		}
	}
}
