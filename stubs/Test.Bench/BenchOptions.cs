// Stand-in for Agilent.B1500.Test.Bench.BenchOptions: the installed options of the bench, and how runs are given data displays.
using System;
using System.Collections.Generic;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class BenchOptions : IOptions
	{
		private readonly List<string> installed = new List<string>();

		public BenchOptions(IEnumerable<string> installed)
		{
			this.installed.AddRange(installed);
		}

		public bool IsInstalled(string name)
		{
			return this.installed.Exists(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
		}

		public string[] Installed
		{
			get { return this.installed.ToArray(); }
		}
	}
}
