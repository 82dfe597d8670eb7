// Stand-in for Agilent.B1500.Analysis.Methods.ServiceInterface.IAnalysisSuite: the data of a run with its display setup.
using System;
using System.Collections.Generic;

namespace Agilent.B1500.Analysis.Methods.ServiceInterface
{
	public interface IAnalysisSuite
	{
		/// <summary>
		/// The data of the suite: one entry per data variable, its name and its values in measurement order.
		/// </summary>
		IList<KeyValuePair<string, double[]>> QueryData();

		/// <summary>Names the display the suite goes to (one per setup).</summary>
		string OutputKey { get; }
		/// <summary>The key of the record the suite belongs to (Guid.Empty for live data not yet recorded).</summary>
		Guid StoreKey { get; }
		/// <summary>The display setup: title, graph, list and scalar parts.</summary>
		IAnalysisSetup Setup { get; }
	}
}
