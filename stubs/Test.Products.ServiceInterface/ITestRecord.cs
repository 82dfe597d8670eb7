// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.ITestRecord: one result of a run in the record heap.
using System;

namespace Agilent.B1500.Test.Products.ServiceInterface
{
	public interface ITestRecord
	{
		Guid Key { get; }
		DateTime RecordTime { get; }
		/// <summary>The repeat count the record was made at (1 = first).</summary>
		int IterationIndex { get; }
		/// <summary>"", "!", "#" or "?".</summary>
		string Flag { get; set; }
		string Remarks { get; set; }
		/// <summary>The device ID.</summary>
		string TestTarget { get; set; }
		/// <summary>The scalar results as text, "name=value" joined by ", ".</summary>
		string Parameters { get; set; }
		/// <summary>False once soft deleted.</summary>
		bool Preserved { get; set; }
		DateTime DeleteTime { get; set; }
		bool IsSelectedManually { get; set; }
		/// <summary>True for the first record of its bundle.</summary>
		bool IsRoot { get; }
		TestRecordLinkStates LinkState { get; }
		/// <summary>The setup name of the root of the bundle.</summary>
		string RootTestSetup { get; }
		/// <summary>The setup name of this record.</summary>
		string LeafTestSetup { get; }
		/// <summary>True when both records belong to the same bundle.</summary>
		bool IsLinkedWith(ITestRecord other);
	}
}
