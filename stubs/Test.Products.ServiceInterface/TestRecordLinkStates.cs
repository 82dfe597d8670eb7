// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.TestRecordLinkStates: how a record is linked to its neighbours.
namespace Agilent.B1500.Test.Products.ServiceInterface
{
	/// <summary>
	/// The place of a record in a chain of appended runs. The list shows the chain's last record
	/// alone while append data is hidden, and that record stands for the whole bundle: the
	/// module reads that one state under three names.
	/// </summary>
	public enum TestRecordLinkStates
	{
		/// <summary>A record of its own.</summary>
		None,
		/// <summary>First run of a chain.</summary>
		LinkBegin,
		/// <summary>An appended run that later runs were appended to.</summary>
		LinkNext,
		/// <summary>The last appended run of a chain.</summary>
		LinkEnd,
		/// <summary>The last appended run, listed while append data is hidden.</summary>
		AppendLeaf = LinkEnd,
		/// <summary>The last appended run, standing for the whole bundle.</summary>
		Bundled = LinkEnd,
	}
}
