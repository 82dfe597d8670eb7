// Stand-in for Agilent.B1500.Test.Bench.TestRecordFilter: the result list filter (deleted/kept records and field conditions).
using System;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	/// <summary>
	/// A record passes when its kept/deleted state is selected and the rows hold: each row
	/// compares one field (TestRecordFilterOption.ObjectName*), rows are joined by their
	/// AndOrList entry ("And"/"Or", evaluated left to right). A row with an empty field is ignored.
	/// </summary>
	public class TestRecordFilter : ITestRecordFilter
	{
		private static readonly TestRecordFilterOption Names = new TestRecordFilterOption(null);

		public TestRecordFilter()
		{
			this.Preserved = true;
			this.NotPreserved = false;
			this.AndOrList = new string[0];
			this.ObjectTypeList = new string[0];
			this.RecordTimeRangeList = new DateTimeRange[0];
			this.TestSetupList = new StringPattern[0];
			this.TestTargetList = new StringPattern[0];
			this.IterationIndexRangeList = new IntRange[0];
			this.FlagList = new StringPattern[0];
			this.RemarksList = new StringPattern[0];
			this.StrOperatorList = new string[0];
			this.GroupList = new bool[0];
		}

		public bool Preserved { get; set; }
		public bool NotPreserved { get; set; }
		public string[] AndOrList { get; set; }
		public string[] ObjectTypeList { get; set; }
		public DateTimeRange[] RecordTimeRangeList { get; set; }
		public StringPattern[] TestSetupList { get; set; }
		public StringPattern[] TestTargetList { get; set; }
		public IntRange[] IterationIndexRangeList { get; set; }
		public StringPattern[] FlagList { get; set; }
		public StringPattern[] RemarksList { get; set; }
		public string[] StrOperatorList { get; set; }
		public bool[] GroupList { get; set; }

		/// <summary>A copy (the lists are shared).</summary>
		public TestRecordFilter Clone()
		{
			return (TestRecordFilter)this.MemberwiseClone();
		}

		public static TestRecordFilter CopyOf(ITestRecordFilter source)
		{
			TestRecordFilter copy = new TestRecordFilter();
			copy.Preserved = source.Preserved;
			copy.NotPreserved = source.NotPreserved;
			copy.AndOrList = source.AndOrList;
			copy.ObjectTypeList = source.ObjectTypeList;
			copy.RecordTimeRangeList = source.RecordTimeRangeList;
			copy.TestSetupList = source.TestSetupList;
			copy.TestTargetList = source.TestTargetList;
			copy.IterationIndexRangeList = source.IterationIndexRangeList;
			copy.FlagList = source.FlagList;
			copy.RemarksList = source.RemarksList;
			copy.StrOperatorList = source.StrOperatorList;
			copy.GroupList = source.GroupList;
			return copy;
		}

		public ITestRecord[] Filter(ITestRecord[] records)
		{
			System.Collections.Generic.List<ITestRecord> passed = new System.Collections.Generic.List<ITestRecord>();
			foreach (ITestRecord record in records)
			{
				if (record.Preserved ? !this.Preserved : !this.NotPreserved)
				{
					continue;
				}
				if (this.Conditions(record))
				{
					passed.Add(record);
				}
			}
			return passed.ToArray();
		}

		private bool Conditions(ITestRecord record)
		{
			bool? result = null;
			int count = this.ObjectTypeList == null ? 0 : this.ObjectTypeList.Length;
			for (int i = 0; i < count; i++)
			{
				string field = this.ObjectTypeList[i];
				if (string.IsNullOrEmpty(field))
				{
					continue;
				}
				bool row = this.Row(record, i, field);
				string join = At(this.AndOrList, i) ?? string.Empty;
				if (result == null)
				{
					result = row;
				}
				else if (join.Equals("Or", StringComparison.OrdinalIgnoreCase))
				{
					result = result.Value || row;
				}
				else
				{
					result = result.Value && row;
				}
			}
			return result ?? true;
		}

		private bool Row(ITestRecord record, int i, string field)
		{
			string op = At(this.StrOperatorList, i);
			if (field == Names.ObjectNameFlag)
			{
				return Compare(record.Flag, PatternText(At(this.FlagList, i)), op);
			}
			if (field == Names.ObjectNameSetup)
			{
				return Compare(record.LeafTestSetup, PatternText(At(this.TestSetupList, i)), op) || Compare(record.RootTestSetup, PatternText(At(this.TestSetupList, i)), op);
			}
			if (field == Names.ObjectNameDevice)
			{
				return Compare(record.TestTarget, PatternText(At(this.TestTargetList, i)), op);
			}
			if (field == Names.ObjectNameRemarks)
			{
				return Compare(record.Remarks, PatternText(At(this.RemarksList, i)), op);
			}
			if (field == Names.ObjectNameDateFrom || field == Names.ObjectNameDateTo)
			{
				DateTimeRange range = At(this.RecordTimeRangeList, i);
				return range == null || range.Contains(record.RecordTime);
			}
			if (field == Names.ObjectNameCount)
			{
				IntRange range = At(this.IterationIndexRangeList, i);
				return range == null || range.Contains(record.IterationIndex);
			}
			return true;
		}

		private static bool Compare(string value, string pattern, string op)
		{
			value = value ?? string.Empty;
			pattern = pattern ?? string.Empty;
			switch (op)
			{
				case "Equal":
					return value == pattern;
				case "Inequality":
					return value != pattern;
				case "NotContains":
					return pattern.Length > 0 && value.IndexOf(pattern, StringComparison.OrdinalIgnoreCase) < 0;
				default:
					return value.IndexOf(pattern, StringComparison.OrdinalIgnoreCase) >= 0;
			}
		}

		private static T At<T>(T[] list, int index) where T : class
		{
			return list != null && index < list.Length ? list[index] : null;
		}

		/// <summary>The text of a pattern (its Value).</summary>
		private static string PatternText(StringPattern pattern)
		{
			return pattern != null && pattern.Value != null ? pattern.Value : string.Empty;
		}
	}
}
