/*
 * Gives the 415x instrument its five classic test kinds. TestKinds returns a clone on each call,
 * so a caller that edits the array never changes the shared static list.
 */
namespace Agilent.B1500.Test.Operation.PrimitiveTest
{
	/// <summary>
	/// The classic tests of the 4155/4156 parameter analyzers.
	/// </summary>
	public class Ag415xPrimitiveTestOperationConfiguration : IPrimitiveTestOperationConfiguration
	{
		private static readonly string[] kinds = { PrimitiveTestKinds.IvSweep, PrimitiveTestKinds.IvListSweep, PrimitiveTestKinds.IvtSampling, PrimitiveTestKinds.Matrix, PrimitiveTestKinds.Versatile };

		public string InstrumentName
		{
			get { return "415x"; }
		}

		public string[] TestKinds
		{
			get { return (string[])kinds.Clone(); }
		}
	}
}
