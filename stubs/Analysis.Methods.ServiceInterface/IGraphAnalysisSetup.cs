// Stand-in for Agilent.B1500.Analysis.Methods.ServiceInterface.IGraphAnalysisSetup: the X-Y graph of a suite.
using System;
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Analysis.Methods.ServiceInterface
{
	public interface IGraphAnalysisSetup
	{
		/// <summary>The setup name shown on the graph.</summary>
		string Name { get; }
		DateTime RecordTime { get; set; }
		/// <summary>The data variable on the X axis.</summary>
		string XName { get; }
		/// <summary>The data variables on the Y axes.</summary>
		string[] YNames { get; }
		SetupInfo SetupInfo { get; }
		IAnalysisMarkings Annotations { get; }
		IAnalysisMarkings Pointers { get; }
	}
}
