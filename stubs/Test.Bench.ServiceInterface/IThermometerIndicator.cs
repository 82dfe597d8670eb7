// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IThermometerIndicator: the host's temperature indicator.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface IThermometerIndicator
	{
		bool Applied { get; set; }
		/// <summary>The display mode; the window steps it on each click.</summary>
		int Mode { get; set; }
		double T1 { get; set; }
		double T2 { get; set; }
	}
}
