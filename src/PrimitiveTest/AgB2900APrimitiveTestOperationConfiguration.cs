namespace Agilent.B1500.Test.Operation.PrimitiveTest
{
	/// <summary>
	/// The classic tests of the B2900A source/measure units.
	/// </summary>
	public class AgB2900APrimitiveTestOperationConfiguration : IPrimitiveTestOperationConfiguration
	{
		private static readonly string[] kinds = { PrimitiveTestKinds.IvSweep, PrimitiveTestKinds.IvListSweep, PrimitiveTestKinds.IvtSampling };

		public string InstrumentName
		{
			get { return "B2900A"; }
		}

		public string[] TestKinds
		{
			get { return (string[])kinds.Clone(); }
		}
	}
}
