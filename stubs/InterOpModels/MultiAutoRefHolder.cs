// Stand-in for Agilent.B1500.InterOpModels.MultiAutoRefHolder: base of the coordinators that keep several shared objects held.
using System;
using System.Collections.Generic;

namespace Agilent.B1500.InterOpModels
{
	/// <summary>
	/// Holds the objects given to the constructor and those added with AddAutoRef; RemoveAutoRef lets one
	/// hold go (the latest one taken on that object), Dispose lets all go.
	/// </summary>
	public class MultiAutoRefHolder : IDisposable
	{
		private readonly List<AutoRef> held = new List<AutoRef>();
		private bool disposed;

		public MultiAutoRefHolder(params object[] targets)
		{
			if (targets != null)
			{
				foreach (object target in targets)
				{
					this.AddAutoRef(target);
				}
			}
		}

		/// <summary>How many holds this holder has now.</summary>
		protected int AutoRefCount
		{
			get
			{
				lock (this.held)
				{
					return this.held.Count;
				}
			}
		}

		protected void AddAutoRef(object target)
		{
			if (target == null)
			{
				return;
			}
			lock (this.held)
			{
				this.held.Add(new AutoRef(target));
			}
		}

		protected void RemoveAutoRef(object target)
		{
			if (target == null)
			{
				return;
			}
			AutoRef found = null;
			lock (this.held)
			{
				for (int i = this.held.Count - 1; i >= 0; i--)
				{
					if (ReferenceEquals(this.held[i].Target, target))
					{
						found = this.held[i];
						this.held.RemoveAt(i);
						break;
					}
				}
			}
			if (found != null)
			{
				found.Dispose();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>Lets every held object go when disposing.</summary>
		protected virtual void Dispose(bool disposing)
		{
			if (this.disposed)
			{
				return;
			}
			this.disposed = true;
			if (disposing)
			{
				AutoRef[] all;
				lock (this.held)
				{
					all = this.held.ToArray();
					this.held.Clear();
				}
				AutoRef.DisposeArray(all);
			}
		}
	}
}
