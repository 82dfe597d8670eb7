// Stand-in for Agilent.B1500.InterOpModels.AutoRef: holds one reference to a shared object for the length of a scope.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Agilent.B1500.InterOpModels
{
	/// <summary>
	/// Takes a hold on a shared object when made and gives it back when disposed. An object that implements
	/// <see cref="IReferenceCounted"/> is told (AddRef/Release); every hold is counted, so
	/// <see cref="HoldCount"/> tells how many scopes keep an object at a time. A null target holds nothing.
	/// </summary>
	public sealed class AutoRef : IDisposable
	{
		private static readonly Dictionary<object, int> holds = new Dictionary<object, int>(new IdentityComparer());
		private object target;

		public AutoRef(object target)
		{
			this.target = target;
			Hold(target);
		}

		/// <summary>The object held, or null once disposed.</summary>
		public object Target
		{
			get { return this.target; }
		}

		/// <summary>Gives the hold back; a second call does nothing.</summary>
		public void Dispose()
		{
			object held = this.target;
			this.target = null;
			Unhold(held);
		}

		/// <summary>One AutoRef for each object of the array (null array: an empty array).</summary>
		public static AutoRef[] CreateArray(object[] targets)
		{
			if (targets == null)
			{
				return new AutoRef[0];
			}
			AutoRef[] refs = new AutoRef[targets.Length];
			for (int i = 0; i < targets.Length; i++)
			{
				refs[i] = new AutoRef(targets[i]);
			}
			return refs;
		}

		/// <summary>Disposes every AutoRef of the array, last first.</summary>
		public static void DisposeArray(AutoRef[] refs)
		{
			if (refs == null)
			{
				return;
			}
			for (int i = refs.Length - 1; i >= 0; i--)
			{
				if (refs[i] != null)
				{
					refs[i].Dispose();
				}
			}
		}

		/// <summary>How many holds (AutoRef, AutoRefBox, holders) keep the object now.</summary>
		public static int HoldCount(object target)
		{
			if (target == null)
			{
				return 0;
			}
			lock (holds)
			{
				int count;
				return holds.TryGetValue(target, out count) ? count : 0;
			}
		}

		private static void Hold(object target)
		{
			if (target == null)
			{
				return;
			}
			lock (holds)
			{
				int count;
				holds.TryGetValue(target, out count);
				holds[target] = count + 1;
			}
			IReferenceCounted counted = target as IReferenceCounted;
			if (counted != null)
			{
				counted.AddRef();
			}
		}

		private static void Unhold(object target)
		{
			if (target == null)
			{
				return;
			}
			lock (holds)
			{
				int count;
				if (holds.TryGetValue(target, out count))
				{
					if (count <= 1)
					{
						holds.Remove(target);
					}
					else
					{
						holds[target] = count - 1;
					}
				}
			}
			IReferenceCounted counted = target as IReferenceCounted;
			if (counted != null)
			{
				counted.Release();
			}
		}

		private sealed class IdentityComparer : IEqualityComparer<object>
		{
			public new bool Equals(object x, object y)
			{
				return ReferenceEquals(x, y);
			}

			public int GetHashCode(object obj)
			{
				return RuntimeHelpers.GetHashCode(obj);
			}
		}
	}
}
