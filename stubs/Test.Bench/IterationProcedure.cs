// Stand-in for Agilent.B1500.Test.Bench.IterationProcedure: an external program run at a point of a repeat.
using System;
using System.Collections.Generic;
using System.Threading;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	/// <summary>An external program run at a point of a repeat, with its arguments.</summary>
	public class IterationProcedure : IIterationProcedure
	{
		public string Path { get; set; } = string.Empty;
		public string Arguments { get; set; } = string.Empty;

		/// <summary>Runs the program (when a path is set) and waits for it; returns its exit code and first output line.</summary>
		public int Run(out string response)
		{
			response = string.Empty;
			if (string.IsNullOrEmpty(this.Path))
			{
				return 0;
			}
			System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(this.Path, this.Arguments ?? string.Empty);
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			start.CreateNoWindow = true;
			using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(start))
			{
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				string[] lines = output.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
				response = lines.Length > 0 ? lines[0].Trim() : string.Empty;
				return process.ExitCode;
			}
		}
	}
}
