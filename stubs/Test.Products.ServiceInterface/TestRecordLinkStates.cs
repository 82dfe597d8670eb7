// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.TestRecordLinkStates: how a record is linked to its neighbours.
namespace Agilent.B1500.Test.Products.ServiceInterface
{
	public enum TestRecordLinkStates
	{
		/// <summary>A record of its own.</summary>
		None,
		/// <summary>First record of an application test.</summary>
		LinkBegin,
		/// <summary>Middle record of an application test.</summary>
		LinkNext,
		/// <summary>Last record of an application test.</summary>
		LinkEnd,
		/// <summary>Root of a run with appended runs.</summary>
		Bundled,
		/// <summary>An appended run.</summary>
		AppendLeaf,
	}
}
