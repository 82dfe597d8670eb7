// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.IThermoTrigger: one row of the thermo trigger table (wait until a thermometer reading is within Center +- Radius, hold Delay seconds, then do Action).
using Agilent.B1500.DataModels;

namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	public interface IThermoTrigger
	{
		/// <summary>The thermometer channel: T1, T2 or T1-T2.</summary>
		Descriptor Temp { get; set; }

		/// <summary>The target temperature.</summary>
		QualifiedDouble Center { get; set; }

		/// <summary>The half width of the accepted band around Center.</summary>
		QualifiedDouble Radius { get; set; }

		/// <summary>Seconds to hold within the band before the trigger fires.</summary>
		QualifiedDouble Delay { get; set; }

		/// <summary>What follows: e.g. MEASURE, or END to stop the table.</summary>
		Descriptor Action { get; set; }
	}
}
