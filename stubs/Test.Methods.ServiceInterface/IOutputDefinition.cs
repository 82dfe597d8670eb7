// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.IOutputDefinition: the graph, list and scalar outputs of a test.
using System.Collections.Generic;

namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	/// <summary>
	/// The outputs of a test, each a list of expressions (variable names or formulas).
	/// </summary>
	public interface IOutputDefinition
	{
		/// <summary>
		/// Gets the graph axes: the first entry is the X axis, the others are Y axes.
		/// </summary>
		IList<string> Graph { get; }

		/// <summary>
		/// Gets the columns of the list display.
		/// </summary>
		IList<string> List { get; }

		/// <summary>
		/// Gets the scalar outputs.
		/// </summary>
		IList<string> Scalar { get; }
	}
}
