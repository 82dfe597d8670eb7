// Stand-in for Agilent.B1500.Profile.ManualUnlockerHandler: unlocks the setup until the caller asks to lock it again.
using System;

namespace Agilent.B1500.Profile
{
	/// <summary>
	/// For unlocks that span events (a label edit from BeforeLabelEdit to AfterLabelEdit): asks the host to
	/// unlock when made, and to lock again when LockAgainHandler is called. See <see cref="UnlockerCore"/>.
	/// </summary>
	public class ManualUnlockerHandler : UnlockerCore
	{
		/// <param name="relockWhenRefused">Also ask to lock again after a refused unlock.</param>
		public ManualUnlockerHandler(EventHandler temporaryUnlock, EventHandler lockAgain, object sender, EventArgs e, bool relockWhenRefused)
			: base(temporaryUnlock, lockAgain, sender, e, relockWhenRefused)
		{
		}

		/// <summary>Asks the host to lock the setup again (once).</summary>
		public void LockAgainHandler()
		{
			this.Relock();
		}
	}
}
