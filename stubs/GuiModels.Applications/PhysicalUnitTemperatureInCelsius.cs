// Stand-in for Agilent.B1500.GuiModels.Applications.PhysicalUnitTemperatureInCelsius: the unit symbol of temperatures (degree Celsius).
namespace Agilent.B1500.GuiModels.Applications
{
	/// <summary>
	/// The temperature unit; its text is the symbol shown after a value.
	/// </summary>
	public class PhysicalUnitTemperatureInCelsius
	{
		public string Symbol
		{
			get { return "\u00B0C"; }
		}

		public override string ToString()
		{
			return this.Symbol;
		}
	}
}
