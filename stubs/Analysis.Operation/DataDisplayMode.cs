// Stand-in for Agilent.B1500.Analysis.Operation.DataDisplayMode: whether a display shows one result or layers several.
namespace Agilent.B1500.Analysis.Operation
{
	public enum DataDisplayMode
	{
		/// <summary>A new result replaces what the display shows.</summary>
		Single,

		/// <summary>A new result is layered over what the display shows.</summary>
		Append,
	}
}
