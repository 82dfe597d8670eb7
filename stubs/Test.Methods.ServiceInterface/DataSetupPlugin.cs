// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.DataSetupPlugin: a Data Setup statement kept in memory.
using System.Collections.Generic;

namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	/// <summary>
	/// A Data Setup statement: a name, an output definition and the variables of its test.
	/// </summary>
	public class DataSetupPlugin : IDataSetupPlugin
	{
		private readonly OutputDefinition output = new OutputDefinition();
		private readonly List<string> variables = new List<string>();
		private static readonly string[] functions = { "abs", "sqrt", "log", "exp", "diff", "max", "min" };

		/// <summary>
		/// Makes a statement whose expressions may use the given variables.
		/// </summary>
		public DataSetupPlugin(string name, params string[] variables)
		{
			Name = name;
			if (variables != null)
			{
				this.variables.AddRange(variables);
			}
		}

		public string Name { get; set; }

		public IOutputDefinition Output
		{
			get { return output; }
		}

		public string[] QueryFunctions()
		{
			return (string[])functions.Clone();
		}

		public string[] QueryVariables()
		{
			return variables.ToArray();
		}
	}
}
