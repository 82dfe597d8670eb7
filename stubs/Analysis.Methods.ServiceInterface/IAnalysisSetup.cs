// Stand-in for Agilent.B1500.Analysis.Methods.ServiceInterface.IAnalysisSetup: how a suite's data is shown.
using System;

namespace Agilent.B1500.Analysis.Methods.ServiceInterface
{
	public interface IAnalysisSetup
	{
		/// <summary>The setup name of the data.</summary>
		string Title { get; }
		/// <summary>When the data was recorded (DateTime.MinValue for live data).</summary>
		DateTime RecordTime { get; }
		/// <summary>The repeat count shown with the data.</summary>
		int IterationCount { get; set; }
		IVectorAnalysisSetup Vector { get; }
		IScalarAnalysisSetup Scalar { get; }
	}
}
