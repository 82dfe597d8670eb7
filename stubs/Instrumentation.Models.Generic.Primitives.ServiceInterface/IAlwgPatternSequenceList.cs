// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface.IAlwgPatternSequenceList: the pattern sequences of all channels, column by column.
using System.Collections.Generic;

namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface
{
	/// <summary>
	/// One pattern sequence per channel. All sequences have the same columns; each column has a
	/// repetition count.
	/// </summary>
	public interface IAlwgPatternSequenceList
	{
		/// <summary>
		/// Gets the number of channels.
		/// </summary>
		int Count { get; }

		/// <summary>
		/// Gets the number of columns.
		/// </summary>
		int SequenceLength { get; }

		/// <summary>
		/// Gets the repetition count of each column; an entry may be set.
		/// </summary>
		IList<int> RepetitionList { get; }

		/// <summary>
		/// Gets the pattern a new column starts with.
		/// </summary>
		IAlwgPattern DefaultPattern { get; }

		IAlwgPatternSequence this[int channel] { get; }

		/// <summary>
		/// Gets the sequence of the channel that the descriptor names, or null.
		/// </summary>
		IAlwgPatternSequence this[VoidResourceDescriptor channel] { get; }

		/// <summary>
		/// Adds a column with the default pattern on every channel.
		/// </summary>
		void AddColumn(int repetition);

		void RemoveColumnAt(int column);
	}
}
