// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface.AlwgPatternSequence: the patterns of one channel, kept in memory.
using System.Collections.Generic;

namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface
{
	/// <summary>
	/// The patterns one channel plays, one per column.
	/// </summary>
	public class AlwgPatternSequence : IAlwgPatternSequence
	{
		internal readonly List<IAlwgPattern> Columns = new List<IAlwgPattern>();

		public AlwgPatternSequence(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }

		public IAlwgPattern this[int column]
		{
			get { return Columns[column]; }
			set { Columns[column] = value; }
		}
	}
}
