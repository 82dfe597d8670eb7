// Stand-in for Agilent.B1500.Profile.AutoUnlockerHandler: unlocks the setup for the length of a using block.
using System;

namespace Agilent.B1500.Profile
{
	/// <summary>
	/// Asks the host to unlock the setup when made (temporaryUnlock) and to lock it again when disposed
	/// (lockAgain). The action in the block runs only if Unlocked. See <see cref="UnlockerCore"/>.
	/// </summary>
	public class AutoUnlockerHandler : UnlockerCore, IDisposable
	{
		/// <param name="relockWhenRefused">Also ask to lock again after a refused unlock (default true).</param>
		public AutoUnlockerHandler(EventHandler temporaryUnlock, EventHandler lockAgain, object sender, EventArgs e, bool relockWhenRefused)
			: base(temporaryUnlock, lockAgain, sender, e, relockWhenRefused)
		{
		}

		public AutoUnlockerHandler(EventHandler temporaryUnlock, EventHandler lockAgain, object sender, EventArgs e)
			: this(temporaryUnlock, lockAgain, sender, e, true)
		{
		}

		/// <summary>Asks the host to lock the setup again.</summary>
		public void Dispose()
		{
			this.Relock();
		}
	}
}
