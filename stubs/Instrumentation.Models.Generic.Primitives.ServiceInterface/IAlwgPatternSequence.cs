// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface.IAlwgPatternSequence: the patterns one channel plays in turn.
namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface
{
	/// <summary>
	/// The sequence of patterns of one output channel; one pattern per column.
	/// </summary>
	public interface IAlwgPatternSequence
	{
		/// <summary>
		/// Gets the channel name.
		/// </summary>
		string Name { get; }

		IAlwgPattern this[int column] { get; set; }
	}
}
