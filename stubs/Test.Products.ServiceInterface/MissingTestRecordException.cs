// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.MissingTestRecordException: a record is no longer in the result list.
using Agilent.B1500.Nls;

namespace Agilent.B1500.Test.Products.ServiceInterface
{
	public class MissingTestRecordException : NlsException
	{
		public MissingTestRecordException(TestRecord record)
		{
			this.Record = record;
		}

		public TestRecord Record { get; }

		public override string Message
		{
			get
			{
				string name = this.Record != null ? this.Record.LeafTestSetup + " (" + this.Record.RecordTime + ")" : string.Empty;
				return "The test record " + name + " is no longer in the result list.";
			}
		}
	}
}
