// Stand-in for Agilent.B1500.Analysis.Methods.ServiceInterface.IAnalysisSuite, part of a library absent from this repository.
using System.Collections.Generic;

namespace Agilent.B1500.Analysis.Methods.ServiceInterface
{
	public interface IAnalysisSuite
	{
		/// <summary>
		/// The data of the suite: one entry per data variable, its name and its values in measurement order.
		/// </summary>
		IList<KeyValuePair<string, double[]>> QueryData();
	}
}
