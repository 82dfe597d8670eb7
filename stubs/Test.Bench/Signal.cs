// Stand-in for Agilent.B1500.Test.Bench.Signal: the wait-handle events the bench raises (AsyncEvent and SyncEvent wrap them).
using System;
using System.Threading;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Bench
{
	/// <summary>
	/// An event source as the window sees it: Handle is set on each change and an AsyncEvent
	/// waits on it. Changed is the same event for code that wants a plain .NET event.
	/// </summary>
	public class Signal
	{
		private readonly AutoResetEvent handle = new AutoResetEvent(false);

		public WaitHandle Handle
		{
			get { return this.handle; }
		}

		/// <summary>Raised on each Raise(), on the raising thread.</summary>
		public event EventHandler Changed;

		public void Raise()
		{
			this.handle.Set();
			EventHandler changed = this.Changed;
			if (changed != null)
			{
				changed(this, EventArgs.Empty);
			}
		}
	}
}
