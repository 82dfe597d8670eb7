namespace Agilent.B1500.Test.Operation.PrimitiveTest
{
	/// <summary>
	/// The classic tests of the B1500A semiconductor device analyzer (with SPGU and switching matrix).
	/// </summary>
	public class AgB1500APrimitiveTestOperationConfiguration : IPrimitiveTestOperationConfiguration
	{
		private static readonly string[] kinds = { PrimitiveTestKinds.IvSweep, PrimitiveTestKinds.MultiChannelIvSweep, PrimitiveTestKinds.IvListSweep, PrimitiveTestKinds.IvtSampling, PrimitiveTestKinds.CvSweep, PrimitiveTestKinds.SpguControl, PrimitiveTestKinds.Matrix, PrimitiveTestKinds.Versatile };

		public string InstrumentName
		{
			get { return "B1500A"; }
		}

		public string[] TestKinds
		{
			get { return (string[])kinds.Clone(); }
		}
	}
}
