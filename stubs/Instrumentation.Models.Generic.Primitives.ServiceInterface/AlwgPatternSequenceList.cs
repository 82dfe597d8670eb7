// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface.AlwgPatternSequenceList: the pattern sequences of all channels, kept in memory.
using System.Collections.Generic;

namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface
{
	/// <summary>
	/// One sequence per channel, all with the same columns.
	/// </summary>
	public class AlwgPatternSequenceList : IAlwgPatternSequenceList
	{
		private readonly List<AlwgPatternSequence> sequences = new List<AlwgPatternSequence>();
		private readonly List<int> repetitions = new List<int>();

		/// <summary>
		/// Makes one empty sequence per channel name.
		/// </summary>
		public AlwgPatternSequenceList(IAlwgPattern defaultPattern, params string[] channels)
		{
			DefaultPattern = defaultPattern;
			foreach (string channel in channels)
			{
				sequences.Add(new AlwgPatternSequence(channel));
			}
		}

		public int Count
		{
			get { return sequences.Count; }
		}

		public int SequenceLength
		{
			get { return repetitions.Count; }
		}

		public IList<int> RepetitionList
		{
			get { return repetitions; }
		}

		public IAlwgPattern DefaultPattern { get; private set; }

		public IAlwgPatternSequence this[int channel]
		{
			get { return sequences[channel]; }
		}

		public IAlwgPatternSequence this[VoidResourceDescriptor channel]
		{
			get { return sequences.Find(s => s.Name == channel.Name); }
		}

		public void AddColumn(int repetition)
		{
			repetitions.Add(repetition);
			foreach (AlwgPatternSequence s in sequences)
			{
				s.Columns.Add(DefaultPattern);
			}
		}

		public void RemoveColumnAt(int column)
		{
			repetitions.RemoveAt(column);
			foreach (AlwgPatternSequence s in sequences)
			{
				s.Columns.RemoveAt(column);
			}
		}
	}
}
