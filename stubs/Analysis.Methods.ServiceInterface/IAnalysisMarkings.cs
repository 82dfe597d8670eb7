// Stand-in for Agilent.B1500.Analysis.Methods.ServiceInterface.IAnalysisMarkings: the pointers or annotations placed on a graph.
using System.Collections.Generic;

namespace Agilent.B1500.Analysis.Methods.ServiceInterface
{
	public interface IAnalysisMarkings
	{
		/// <summary>The marks: a text and its X, Y place.</summary>
		IList<KeyValuePair<string, double[]>> Items { get; }
		void Add(string text, double x, double y);
		void Clear();
		/// <summary>True when the marks differ from the preserved ones.</summary>
		bool Modified { get; }
		/// <summary>Takes the current marks as the preserved ones.</summary>
		void Preserve();
	}
}
