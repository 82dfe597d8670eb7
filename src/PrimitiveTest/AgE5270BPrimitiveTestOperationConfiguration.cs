/*
 * Describes the E5270B for the classic test page: its name and its five test kinds, with no CV,
 * SPGU or versatile tests.
 */
namespace Agilent.B1500.Test.Operation.PrimitiveTest
{
	/// <summary>
	/// The classic tests of the E5270B parametric measurement mainframe.
	/// </summary>
	public class AgE5270BPrimitiveTestOperationConfiguration : IPrimitiveTestOperationConfiguration
	{
		private static readonly string[] kinds = { PrimitiveTestKinds.IvSweep, PrimitiveTestKinds.MultiChannelIvSweep, PrimitiveTestKinds.IvListSweep, PrimitiveTestKinds.IvtSampling, PrimitiveTestKinds.Matrix };

		public string InstrumentName
		{
			get { return "E5270B"; }
		}

		public string[] TestKinds
		{
			// Returns a copy, so a caller that changes the array leaves the shared static list
			// untouched.
			get { return (string[])kinds.Clone(); }
		}
	}
}
