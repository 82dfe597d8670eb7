// Stand-in for Agilent.B1500.Profile.UnlockerCore: the shared part of AutoUnlockerHandler and ManualUnlockerHandler.
using System;

namespace Agilent.B1500.Profile
{
	/// <summary>
	/// Raises the temporary-unlock request at once and the lock-again request once, later. Unlocked is true
	/// when no handler refused (set Cancel on the <see cref="UnlockRequestEventArgs"/>); with no handler at all
	/// there is nothing locking the setup, so it is true too. The lock-again request follows a granted unlock,
	/// and a refused one only when relockWhenRefused is set.
	/// </summary>
	public abstract class UnlockerCore
	{
		private readonly EventHandler lockAgain;
		private readonly object sender;
		private readonly EventArgs args;
		private readonly bool relockWhenRefused;
		private readonly bool unlocked;
		private bool relocked;

		protected UnlockerCore(EventHandler temporaryUnlock, EventHandler lockAgain, object sender, EventArgs e, bool relockWhenRefused)
		{
			this.lockAgain = lockAgain;
			this.sender = sender;
			this.args = e ?? EventArgs.Empty;
			this.relockWhenRefused = relockWhenRefused;
			UnlockRequestEventArgs request = new UnlockRequestEventArgs(this.args);
			if (temporaryUnlock != null)
			{
				temporaryUnlock(sender, request);
			}
			this.unlocked = !request.Cancel;
		}

		/// <summary>True when the setup was unlocked for the action.</summary>
		public bool Unlocked
		{
			get { return this.unlocked; }
		}

		/// <summary>True once the lock-again request has been raised (or skipped).</summary>
		public bool Relocked
		{
			get { return this.relocked; }
		}

		/// <summary>Raises the lock-again request; only the first call does anything.</summary>
		protected void Relock()
		{
			if (this.relocked)
			{
				return;
			}
			this.relocked = true;
			if (this.lockAgain != null && (this.unlocked || this.relockWhenRefused))
			{
				this.lockAgain(this.sender, this.args);
			}
		}
	}
}
