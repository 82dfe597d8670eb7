// Stand-in for Agilent.B1500.DataModels.ThermoTriggerSetup: an ordered table of thermo triggers.
using System.Collections.Generic;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.DataModels
{
	/// <summary>
	/// The thermo trigger table; Add appends an empty row and returns it for filling.
	/// </summary>
	public class ThermoTriggerSetup
	{
		private List<ThermoTrigger> thermoTriggers = new List<ThermoTrigger>();

		public List<ThermoTrigger> ThermoTriggers
		{
			get { return this.thermoTriggers; }
			set { this.thermoTriggers = value ?? new List<ThermoTrigger>(); }
		}

		public IThermoTrigger Add()
		{
			ThermoTrigger trigger = new ThermoTrigger();
			this.thermoTriggers.Add(trigger);
			return trigger;
		}
	}
}
