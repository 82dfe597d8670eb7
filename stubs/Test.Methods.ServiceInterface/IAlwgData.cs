// Stand-in for the ALWG data contract (IAlwgData) that an ALWG waveform parameter holds: patterns, per-channel sequences, package import/export.
// It lives here, not in the module, because the outside ALWG parameter and editor stand-ins return it.
using System;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;
using Agilent.B1500.Transport.ServiceInterface;

namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	/// <summary>
	/// The data of an arbitrary linear waveform: the patterns it uses and, per output channel, the
	/// sequence of patterns it plays. A clone is a deep copy.
	/// </summary>
	public interface IAlwgData : ICloneable
	{
		IAlwgPatternList PatternList { get; }

		IAlwgPatternSequenceList PatternSequenceList { get; }

		/// <summary>
		/// Returns a package (a PackageTransporter) that holds this data.
		/// </summary>
		object Export();

		/// <summary>
		/// Replaces this data with the data of a package.
		/// </summary>
		void Import(PackageTransporter package);
	}
}
