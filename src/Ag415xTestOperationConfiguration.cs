/*
 * Reports that matrix operation is supported. Every call returns the same
 * Ag415xPrimitiveTestOperationConfiguration, which is created once in the constructor.
 */
namespace Agilent.B1500.Test.Operation
{
	using PrimitiveTest;

	public class Ag415xTestOperationConfiguration : ITestOperationConfiguration
	{
		public Ag415xTestOperationConfiguration()
		{
			primitive = new Ag415xPrimitiveTestOperationConfiguration();
		}

		public bool MatrixSupported
		{
			get { return true; }
		}

		public IPrimitiveTestOperationConfiguration PrimitiveTestOperationConfiguration
		{
			get { return primitive; }
		}
		private Ag415xPrimitiveTestOperationConfiguration primitive;
	}
}
