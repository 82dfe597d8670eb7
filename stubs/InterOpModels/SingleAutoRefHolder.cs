// Stand-in for Agilent.B1500.InterOpModels.SingleAutoRefHolder: base of the coordinators that keep one shared object held.
using System;

namespace Agilent.B1500.InterOpModels
{
	/// <summary>
	/// Holds one shared object (the one given to the constructor, or the last one given to RenewAutoRef)
	/// until disposed. Subclasses override Dispose(bool) and call the base.
	/// </summary>
	public class SingleAutoRefHolder : IDisposable
	{
		private AutoRef held;
		private bool disposed;

		/// <summary>Holds nothing until RenewAutoRef.</summary>
		public SingleAutoRefHolder()
			: this(null)
		{
		}

		public SingleAutoRefHolder(object target)
		{
			this.held = new AutoRef(target);
		}

		/// <summary>The object held now.</summary>
		protected object AutoRefTarget
		{
			get { return this.held == null ? null : this.held.Target; }
		}

		/// <summary>True once Dispose has run.</summary>
		protected bool IsDisposed
		{
			get { return this.disposed; }
		}

		/// <summary>
		/// Holds the new object, then lets the previous one go (so renewing with the same object never
		/// drops it in between).
		/// </summary>
		protected void RenewAutoRef(object target)
		{
			AutoRef previous = this.held;
			this.held = new AutoRef(target);
			if (previous != null)
			{
				previous.Dispose();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>Lets the held object go when disposing.</summary>
		protected virtual void Dispose(bool disposing)
		{
			if (this.disposed)
			{
				return;
			}
			this.disposed = true;
			if (disposing && this.held != null)
			{
				this.held.Dispose();
				this.held = null;
			}
		}
	}
}
