// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.TestRecordCollection: a list of test records.
using System.Collections.Generic;

namespace Agilent.B1500.Test.Products.ServiceInterface
{
	public class TestRecordCollection : List<ITestRecord>
	{
		public TestRecordCollection()
		{
		}

		public TestRecordCollection(IEnumerable<ITestRecord> records) : base(records)
		{
		}
	}
}
