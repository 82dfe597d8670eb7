// Stand-in for the editing side of a test setup: its title, its parameters and (for an application test) its statements, as the setup pages edit them.
namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	/// <summary>
	/// A test setup whose title and parameters can be edited. A run computes from the values
	/// written here.
	/// </summary>
	public interface IEditableTestSetup
	{
		/// <summary>
		/// Gets or sets the setup title (the name it is stored under as a favorite).
		/// </summary>
		string Title { get; set; }

		/// <summary>
		/// Gets the parameters in display order: ITestSetupParameter for a number, or another
		/// object (such as an ALWG parameter) that a value field provider edits.
		/// </summary>
		object[] Parameters { get; }

		/// <summary>
		/// Gets the statements of an application test (test setup, data setup and data control
		/// statements), or null for a classic or tracer setup.
		/// </summary>
		object[] Statements { get; }
	}
}
