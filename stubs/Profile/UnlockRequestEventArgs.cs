// Stand-in for Agilent.B1500.Profile.UnlockRequestEventArgs: what an unlocker hands to the temporary-unlock request, so the host can refuse it.
using System;
using System.ComponentModel;

namespace Agilent.B1500.Profile
{
	/// <summary>
	/// Passed (as the EventArgs) to the handlers of a temporary-unlock request by AutoUnlockerHandler and
	/// ManualUnlockerHandler. A handler that cannot unlock the setup sets Cancel; the unlocker's Unlocked is
	/// then false. <see cref="Original"/> is the EventArgs the caller gave.
	/// </summary>
	public class UnlockRequestEventArgs : CancelEventArgs
	{
		public UnlockRequestEventArgs(EventArgs original)
		{
			this.Original = original ?? EventArgs.Empty;
		}

		public EventArgs Original { get; private set; }
	}
}
