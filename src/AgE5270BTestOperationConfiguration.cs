/*
 * Reports that matrix operation is supported. Every call returns the same
 * AgE5270BPrimitiveTestOperationConfiguration, which is created once in the constructor.
 */
namespace Agilent.B1500.Test.Operation
{
	using PrimitiveTest;

	public class AgE5270BTestOperationConfiguration : ITestOperationConfiguration
	{
		public AgE5270BTestOperationConfiguration()
		{
			primitive = new AgE5270BPrimitiveTestOperationConfiguration();
		}

		public bool MatrixSupported
		{
			get { return true; }
		}

		public IPrimitiveTestOperationConfiguration PrimitiveTestOperationConfiguration
		{
			get { return primitive; }
		}
		private AgE5270BPrimitiveTestOperationConfiguration primitive;
	}
}
