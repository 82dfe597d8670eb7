// Stand-in for Agilent.B1500.InterOpModels.AutoRefBox: holds a set of shared objects until disposed.
using System;

namespace Agilent.B1500.InterOpModels
{
	/// <summary>
	/// An AutoRef for each of the given objects (null entries and a null array hold nothing).
	/// Dispose gives them all back; a second Dispose does nothing.
	/// </summary>
	public sealed class AutoRefBox : IDisposable
	{
		private AutoRef[] refs;
		private readonly object[] targets;

		public AutoRefBox(params object[] targets)
		{
			this.targets = targets == null ? new object[0] : (object[])targets.Clone();
			this.refs = AutoRef.CreateArray(this.targets);
		}

		/// <summary>The objects held (a copy of the array given).</summary>
		public object[] Targets
		{
			get { return (object[])this.targets.Clone(); }
		}

		public void Dispose()
		{
			AutoRef[] held = this.refs;
			this.refs = null;
			AutoRef.DisposeArray(held);
		}
	}
}
