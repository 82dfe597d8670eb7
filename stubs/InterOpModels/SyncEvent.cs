// Stand-in for Agilent.B1500.InterOpModels.SyncEvent: passes an engine event on to the module on the engine's thread.
using System;

namespace Agilent.B1500.InterOpModels
{
	/// <summary>
	/// Subscribes to an engine event and raises <see cref="Asserted"/> at once on the asserting thread; when
	/// the handlers are done (or have thrown) it reports that to the syncer, which the engine may wait on.
	/// A handler's exception goes back to the asserting caller. Dispose unsubscribes.
	/// </summary>
	public class SyncEvent : SingleAutoRefHolder
	{
		private readonly EventAsserter asserter;
		private readonly EventSyncer syncer;
		private volatile bool stopped;

		public event EventHandler Asserted;

		public SyncEvent(EventAsserter asserter, EventSyncer syncer)
			: base(asserter)
		{
			if (asserter == null)
			{
				throw new ArgumentNullException("asserter");
			}
			this.asserter = asserter;
			this.syncer = syncer;
			this.asserter.Asserted += this.OnAsserted;
		}

		private void OnAsserted(object sender, EventArgs e)
		{
			if (this.stopped)
			{
				return;
			}
			try
			{
				EventHandler handler = this.Asserted;
				if (handler != null)
				{
					handler(this, EventArgs.Empty);
				}
			}
			finally
			{
				if (this.syncer != null)
				{
					this.syncer.Sync();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.stopped = true;
				this.asserter.Asserted -= this.OnAsserted;
			}
			base.Dispose(disposing);
		}
	}
}
