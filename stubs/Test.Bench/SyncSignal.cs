// Stand-in for Agilent.B1500.Test.Bench.SyncSignal: a handshaking event (SyncEvent wraps it).
using System;
using Agilent.B1500.InterOpModels;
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
		private readonly EventAsserter asserter = new EventAsserter();
		private readonly EventSyncer syncer = new EventSyncer();
		private bool answered;

		public SyncSignal(TimeSpan timeout)
		{
			this.Timeout = timeout;
		}

		public TimeSpan Timeout { get; set; }

		public EventAsserter Asserter
		{
			get { return this.asserter; }
		}

		public EventSyncer Syncer
		{
			get { return this.syncer; }
		}

		/// <summary>Raised on each Raise(), on the raising thread.</summary>
		public event EventHandler Changed;

		public void Raise()
		{
			int synced = this.syncer.SyncCount + 1;
			this.asserter.Assert();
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
			if (this.syncer.WaitSynced(synced, wait))
			{
				this.answered = true;
			}
		}
	}
}
