// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.ThermoTriggerWriter: base of the writers of thermo trigger files.
using System;
using System.Collections.Generic;

namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	public abstract class ThermoTriggerWriter : IDisposable
	{
		/// <summary>Writes the whole table.</summary>
		public void Write(List<ThermoTrigger> thermoTriggers)
		{
			this.WriteThermoTrigger(thermoTriggers);
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected abstract void WriteThermoTrigger(List<ThermoTrigger> thermoTriggers);

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
