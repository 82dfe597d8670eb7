// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.ITestRecordFilter: the filter of the result list.
using Agilent.B1500.Instrumentation.Models.Generic.Primitives;

namespace Agilent.B1500.Test.Products.ServiceInterface
{
	public interface ITestRecordFilter
	{
		/// <summary>Keep records that are not deleted.</summary>
		bool Preserved { get; set; }
		/// <summary>Keep soft-deleted records.</summary>
		bool NotPreserved { get; set; }
		/// <summary>One condition per row; rows are joined by AndOrList ("And"/"Or").</summary>
		string[] AndOrList { get; set; }
		/// <summary>The field of each row (one of the TestRecordFilterOption.ObjectName* values).</summary>
		string[] ObjectTypeList { get; set; }
		DateTimeRange[] RecordTimeRangeList { get; set; }
		StringPattern[] TestSetupList { get; set; }
		StringPattern[] TestTargetList { get; set; }
		IntRange[] IterationIndexRangeList { get; set; }
		StringPattern[] FlagList { get; set; }
		StringPattern[] RemarksList { get; set; }
		/// <summary>The comparison of each text row (one of TestRecordFilterOption.StrOperatorList).</summary>
		string[] StrOperatorList { get; set; }
		/// <summary>True when the row opens a bracketed group with the next one.</summary>
		bool[] GroupList { get; set; }
		/// <summary>The records that pass, in their order.</summary>
		ITestRecord[] Filter(ITestRecord[] records);
	}
}
