// Stand-in for the data reader of a data display: tells when a measurement's data has been read into the display.
using System;

namespace Agilent.B1500.Analysis.Operation
{
	/// <summary>
	/// Raises ReadFinished once per read; the handlers are dropped after each read, so a caller
	/// subscribes again for the next measurement.
	/// </summary>
	public class DataDisplayReader
	{
		private Action readFinished;

		public event Action ReadFinished
		{
			add { lock (this) { this.readFinished += value; } }
			remove { lock (this) { this.readFinished -= value; } }
		}

		internal void RaiseReadFinished()
		{
			Action handlers;
			lock (this)
			{
				handlers = this.readFinished;
				this.readFinished = null;
			}
			if (handlers != null)
			{
				handlers();
			}
		}
	}
}
