// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.TestRecordFormatException: a file name format or record file that cannot be used.
using Agilent.B1500.Nls;

namespace Agilent.B1500.Test.Products.ServiceInterface
{
	public class TestRecordFormatException : NlsException
	{
		private readonly string text;

		public TestRecordFormatException(string text)
		{
			this.text = text;
		}

		public override string Message
		{
			get { return this.text; }
		}
	}
}
