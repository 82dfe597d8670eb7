// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.TestRecord: a test record with its measured data and the setup it was made with.
using System;
using System.Collections.Generic;

namespace Agilent.B1500.Test.Products.ServiceInterface
{
	public class TestRecord : ITestRecord
	{
		public TestRecord()
		{
			this.Key = Guid.NewGuid();
			this.RecordTime = DateTime.Now;
			this.IterationIndex = 1;
			this.Flag = string.Empty;
			this.Remarks = string.Empty;
			this.TestTarget = string.Empty;
			this.Parameters = string.Empty;
			this.Preserved = true;
			this.DeleteTime = DateTime.MinValue;
			this.RootTestSetup = string.Empty;
			this.LeafTestSetup = string.Empty;
			this.Data = new List<KeyValuePair<string, double[]>>();
			this.Units = new List<string>();
			this.SetupXml = string.Empty;
		}

		/// <summary>A copy of another record (the data arrays are shared).</summary>
		public TestRecord(ITestRecord source) : this()
		{
			this.Key = source.Key;
			this.RecordTime = source.RecordTime;
			this.IterationIndex = source.IterationIndex;
			this.Flag = source.Flag;
			this.Remarks = source.Remarks;
			this.TestTarget = source.TestTarget;
			this.Parameters = source.Parameters;
			this.Preserved = source.Preserved;
			this.DeleteTime = source.DeleteTime;
			this.IsSelectedManually = source.IsSelectedManually;
			this.LinkState = source.LinkState;
			this.RootTestSetup = source.RootTestSetup;
			this.LeafTestSetup = source.LeafTestSetup;
			TestRecord record = source as TestRecord;
			if (record != null)
			{
				this.BundleKey = record.BundleKey;
				this.Data = new List<KeyValuePair<string, double[]>>(record.Data);
				this.Units = new List<string>(record.Units);
				this.SetupXml = record.SetupXml;
				this.AnalysisXml = record.AnalysisXml;
			}
		}

		public Guid Key { get; set; }
		public DateTime RecordTime { get; set; }
		public int IterationIndex { get; set; }
		public string Flag { get; set; }
		public string Remarks { get; set; }
		public string TestTarget { get; set; }
		public string Parameters { get; set; }
		public bool Preserved { get; set; }
		public DateTime DeleteTime { get; set; }
		public bool IsSelectedManually { get; set; }
		public TestRecordLinkStates LinkState { get; set; }
		public string RootTestSetup { get; set; }
		public string LeafTestSetup { get; set; }

		/// <summary>The key of the first record of the record's chain of appended runs (Guid.Empty for a record of its own).</summary>
		public Guid BundleKey { get; set; }

		/// <summary>The measured data: one entry per variable, its name and values in measurement order.</summary>
		public List<KeyValuePair<string, double[]>> Data { get; set; }

		/// <summary>The unit of each data variable, in the order of Data.</summary>
		public List<string> Units { get; set; }

		/// <summary>The setup the record was made with, as saved by the bench.</summary>
		public string SetupXml { get; set; }

		/// <summary>The analysis edits stored with the record (pointers, annotations), as saved by the bench.</summary>
		public string AnalysisXml { get; set; }

		public bool IsRoot
		{
			// A leaf test of an application test names its application as the root setup.
			get { return this.RootTestSetup == this.LeafTestSetup; }
		}

		public bool IsLinkedWith(ITestRecord other)
		{
			TestRecord record = other as TestRecord;
			if (record == null)
			{
				return false;
			}
			if (record.Key == this.Key)
			{
				return true;
			}
			return this.BundleKey != Guid.Empty && this.BundleKey == record.BundleKey;
		}

		public override bool Equals(object obj)
		{
			ITestRecord other = obj as ITestRecord;
			return other != null && other.Key == this.Key;
		}

		public override int GetHashCode()
		{
			return this.Key.GetHashCode();
		}

		public override string ToString()
		{
			return this.LeafTestSetup + " " + this.RecordTime;
		}
	}
}
