// Stand-in for Agilent.B1500.DataModels.UnitPrefix: the SI prefixes a numeric field accepts after a number.
namespace Agilent.B1500.DataModels
{
	/// <summary>
	/// SI unit prefix; the value is the power of ten it stands for.
	/// </summary>
	public enum UnitPrefix
	{
		None = 0,
		Atto = -18,
		Femto = -15,
		Pico = -12,
		Nano = -9,
		Micro = -6,
		Milli = -3,
		Kilo = 3,
		Mega = 6,
		Giga = 9,
		Tera = 12,
	}
}
