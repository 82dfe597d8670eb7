// Stand-in for Agilent.B1500.Test.Bench.AnalysisSuiteControl: how runs are given data displays.
using System;
using System.Collections.Generic;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class AnalysisSuiteControl : IAnalysisSuiteControl
	{
		private int maxDisplays = 8;

		public bool Multiple { get; set; } = true;

		public int MaxDisplays
		{
			get { return this.maxDisplays; }
			set { this.maxDisplays = Math.Max(1, value); }
		}
	}
}
