/*
 * Reports that matrix operation is not supported. Every call returns the same
 * AgB1505APrimitiveTestOperationConfiguration, which is created once in the constructor.
 */
namespace Agilent.B1500.Test.Operation
{
	using PrimitiveTest;

	public class AgB1505ATestOperationConfiguration : ITestOperationConfiguration
	{
		public AgB1505ATestOperationConfiguration()
		{
			primitive = new AgB1505APrimitiveTestOperationConfiguration();
		}

		public bool MatrixSupported
		{
			get { return false; }
		}

		public IPrimitiveTestOperationConfiguration PrimitiveTestOperationConfiguration
		{
			get { return primitive; }
		}
		private AgB1505APrimitiveTestOperationConfiguration primitive;
	}
}
