// Stand-in for Agilent.B1500.Test.Bench.ThermoTriggerList: the thermo triggers of the console.
using System;
using System.Collections.Generic;
using System.Threading;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	/// <summary>The thermo triggers of the console.</summary>
	public class ThermoTriggerList : IThermoTriggerList
	{
		private List<ThermoTrigger> triggers = new List<ThermoTrigger>();

		public List<ThermoTrigger> ThermoTriggers
		{
			get { lock (this) { return new List<ThermoTrigger>(this.triggers); } }
			set { lock (this) { this.triggers = value != null ? new List<ThermoTrigger>(value) : new List<ThermoTrigger>(); } }
		}
	}
}
