// Stand-in for Agilent.B1500.Analysis.Methods.ServiceInterface.IScalarAnalysisSetup: the scalar results of a suite.
using System.Collections.Generic;

namespace Agilent.B1500.Analysis.Methods.ServiceInterface
{
	public interface IScalarAnalysisSetup
	{
		/// <summary>The scalar results: name and value.</summary>
		IList<KeyValuePair<string, double>> QueryValues();
	}
}
