// Stand-in for Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.IApplicationTestDescriptor: names one application test definition of the library.
namespace Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface
{
	/// <summary>
	/// One application test definition of the library.
	/// </summary>
	public interface IApplicationTestDescriptor
	{
		/// <summary>
		/// Gets the definition name.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the category the definition is filed under.
		/// </summary>
		string Category { get; }

		/// <summary>
		/// Gets the description shown as test information.
		/// </summary>
		string Description { get; }
	}
}
