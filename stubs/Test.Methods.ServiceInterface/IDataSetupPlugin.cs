// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.IDataSetupPlugin: a Data Setup statement (name and output definition).
namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	/// <summary>
	/// A statement that defines what a test outputs: graph axes, list columns and scalar values.
	/// </summary>
	public interface IDataSetupPlugin
	{
		/// <summary>
		/// Gets or sets the name of the statement.
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// Gets the output definition that the statement edits.
		/// </summary>
		IOutputDefinition Output { get; }

		/// <summary>
		/// Returns the names of the functions an expression may use.
		/// </summary>
		string[] QueryFunctions();

		/// <summary>
		/// Returns the names of the variables an expression may use.
		/// </summary>
		string[] QueryVariables();
	}
}
