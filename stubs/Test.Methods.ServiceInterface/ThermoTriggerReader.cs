// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.ThermoTriggerReader: base of the readers of thermo trigger files.
using System;
using Agilent.B1500.DataModels;

namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	public abstract class ThermoTriggerReader : IDisposable
	{
		/// <summary>Reads the whole table.</summary>
		public ThermoTriggerSetup Read()
		{
			return this.ReadThermoTrigger();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected abstract ThermoTriggerSetup ReadThermoTrigger();

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
