namespace Agilent.B1500.Test.Operation.PrimitiveTest
{
	/// <summary>
	/// The classic tests of the B1505A power device analyzer (no switching matrix).
	/// </summary>
	public class AgB1505APrimitiveTestOperationConfiguration : IPrimitiveTestOperationConfiguration
	{
		private static readonly string[] kinds = { PrimitiveTestKinds.IvSweep, PrimitiveTestKinds.MultiChannelIvSweep, PrimitiveTestKinds.IvListSweep, PrimitiveTestKinds.IvtSampling, PrimitiveTestKinds.CvSweep, PrimitiveTestKinds.Versatile };

		public string InstrumentName
		{
			get { return "B1505A"; }
		}

		public string[] TestKinds
		{
			get { return (string[])kinds.Clone(); }
		}
	}
}
