/*
 * Reports that matrix operation is supported. Every call returns the same
 * AgB1500APrimitiveTestOperationConfiguration, which is created once in the constructor.
 */
namespace Agilent.B1500.Test.Operation
{
	using PrimitiveTest;

	public class AgB1500ATestOperationConfiguration : ITestOperationConfiguration
	{
		public AgB1500ATestOperationConfiguration()
		{
			primitive = new AgB1500APrimitiveTestOperationConfiguration();
		}

		public bool MatrixSupported
		{
			get { return true; }
		}

		public IPrimitiveTestOperationConfiguration PrimitiveTestOperationConfiguration
		{
			get { return primitive; }
		}
		private AgB1500APrimitiveTestOperationConfiguration primitive;
	}
}
