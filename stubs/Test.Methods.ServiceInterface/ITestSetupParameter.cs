// Stand-in for a numeric parameter of a test setup (such as a sweep's start, stop or step) as the setup pages edit it.
namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	/// <summary>
	/// A numeric parameter of a test setup.
	/// </summary>
	public interface ITestSetupParameter
	{
		/// <summary>
		/// Gets the parameter name, such as "Start".
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the unit, such as "V" or "A"; empty for none.
		/// </summary>
		string Unit { get; }

		/// <summary>
		/// Gets or sets the value; setting a value the setup cannot take throws ArgumentException.
		/// </summary>
		double Value { get; set; }
	}
}
