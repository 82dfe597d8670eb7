// Stand-in for Agilent.B1500.Analysis.Methods.ServiceInterface.IAnalysisSetup: how a suite's data is shown.
using System;

namespace Agilent.B1500.Analysis.Methods.ServiceInterface
{
	public interface IAnalysisSetup
	{
		/// <summary>The title of the data: the setup name, for a run with its count and record time.</summary>
		string Title { get; }
		/// <summary>When the data was recorded (DateTime.MinValue for live data).</summary>
		DateTime RecordTime { get; }
		/// <summary>The repeat count shown with the data.</summary>
		int IterationCount { get; set; }
		IVectorAnalysisSetup Vector { get; }
		IScalarAnalysisSetup Scalar { get; }
	}
}
