// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IThermoTriggerList: the thermo triggers of the console.
using System.Collections.Generic;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface IThermoTriggerList
	{
		/// <summary>A copy of the triggers; setting it replaces them.</summary>
		List<ThermoTrigger> ThermoTriggers { get; set; }
	}
}
