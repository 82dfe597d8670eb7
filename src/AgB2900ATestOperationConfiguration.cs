/*
 * Reports that matrix operation is supported. Every call returns the same
 * AgB2900APrimitiveTestOperationConfiguration, which is created once in the constructor.
 */
namespace Agilent.B1500.Test.Operation
{
	using PrimitiveTest;

	public class AgB2900ATestOperationConfiguration : ITestOperationConfiguration
	{
		public AgB2900ATestOperationConfiguration()
		{
			primitive = new AgB2900APrimitiveTestOperationConfiguration();
		}

		public bool MatrixSupported
		{
			get { return true; }
		}

		public IPrimitiveTestOperationConfiguration PrimitiveTestOperationConfiguration
		{
			get { return primitive; }
		}
		private AgB2900APrimitiveTestOperationConfiguration primitive;
	}
}
