// Stand-in for Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.IALWaveformParameter: an application test parameter whose value is ALWG data.
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface
{
	/// <summary>
	/// A parameter of an application test that holds an arbitrary linear waveform.
	/// </summary>
	public interface IALWaveformParameter
	{
		/// <summary>
		/// Gets the parameter name.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets or sets the waveform data.
		/// </summary>
		IAlwgData Value { get; set; }

		/// <summary>
		/// Gets or sets a script that gives the value instead of the data, or null.
		/// </summary>
		string ValueScript { get; set; }
	}
}
