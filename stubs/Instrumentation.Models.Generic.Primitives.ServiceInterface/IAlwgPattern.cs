// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface.IAlwgPattern: a named ALWG waveform pattern.
namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface
{
	/// <summary>
	/// A named arbitrary linear waveform pattern: its shape is the list of output levels (V) at
	/// equal time steps.
	/// </summary>
	public interface IAlwgPattern
	{
		string Name { get; set; }

		/// <summary>
		/// Gets or sets the output levels; null when the pattern has no shape.
		/// </summary>
		double[] Shape { get; set; }

		/// <summary>
		/// Returns a package (a PackageTransporter) that holds this pattern.
		/// </summary>
		object Export();
	}
}
