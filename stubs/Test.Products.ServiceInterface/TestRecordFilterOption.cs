// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.TestRecordFilterOption: the field and operator names the result filter offers.
using System.Collections.Generic;

namespace Agilent.B1500.Test.Products.ServiceInterface
{
	public class TestRecordFilterOption
	{
		private readonly ITestRecord[] records;

		/// <summary>The options for filtering these records.</summary>
		public TestRecordFilterOption(ITestRecord[] records)
		{
			this.records = records ?? new ITestRecord[0];
		}

		public string ObjectNameFlag { get { return "Flag"; } }
		public string ObjectNameSetup { get { return "Setup Name"; } }
		public string ObjectNameDevice { get { return "Device ID"; } }
		public string ObjectNameDateFrom { get { return "Date From"; } }
		public string ObjectNameDateTo { get { return "Date To"; } }
		public string ObjectNameCount { get { return "Count"; } }
		public string ObjectNameRemarks { get { return "Remarks"; } }

		/// <summary>The field names, in the order the filter editor lists them.</summary>
		public string[] ObjectNameList
		{
			get { return new string[] { this.ObjectNameFlag, this.ObjectNameSetup, this.ObjectNameDevice, this.ObjectNameDateFrom, this.ObjectNameDateTo, this.ObjectNameCount, this.ObjectNameRemarks }; }
		}

		/// <summary>The text comparisons, in the order of their images: Equal, Inequality, Contains, NotContains.</summary>
		public string[] StrOperatorList
		{
			get { return new string[] { "Equal", "Inequality", "Contains", "NotContains" }; }
		}

		/// <summary>The setup names of the records, each once.</summary>
		/// <summary>The flags of the records, each once.</summary>
		public string[] FlagList
		{
			get { return this.Distinct(record => record.Flag); }
		}

		/// <summary>The setup names of the records, each once.</summary>
		public string[] SetupNameList
		{
			get { return this.Distinct(record => record.LeafTestSetup); }
		}

		/// <summary>The device IDs of the records, each once.</summary>
		public string[] DeviceIdList
		{
			get { return this.Distinct(record => record.TestTarget); }
		}

		private string[] Distinct(System.Func<ITestRecord, string> value)
		{
			List<string> values = new List<string>();
			foreach (ITestRecord record in this.records)
			{
				string text = value(record);
				if (!string.IsNullOrEmpty(text) && !values.Contains(text))
				{
					values.Add(text);
				}
			}
			return values.ToArray();
		}
	}
}
