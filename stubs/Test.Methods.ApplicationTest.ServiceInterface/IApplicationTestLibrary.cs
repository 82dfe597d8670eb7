// Stand-in for the library side of the application test fixture: choosing, adding, deleting and importing test definitions, and the component groups a definition can use.
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface
{
	/// <summary>
	/// The library of application test definitions behind the application test page.
	/// </summary>
	public interface IApplicationTestLibrary
	{
		/// <summary>
		/// Gets the definition the working setup was made from, or null.
		/// </summary>
		IApplicationTestDescriptor Current { get; }

		/// <summary>
		/// Makes a setup of that definition the working application test setup.
		/// </summary>
		void SetUp(IApplicationTestDescriptor definition);

		/// <summary>
		/// Adds a new definition (a copy of the working setup under a new name) and returns it.
		/// </summary>
		IApplicationTestDescriptor CreateDefinition(string name, string category);

		/// <summary>
		/// Removes a definition from the library.
		/// </summary>
		void DeleteDefinition(IApplicationTestDescriptor definition);

		/// <summary>
		/// Adds the definitions of a package file and returns them.
		/// </summary>
		IApplicationTestDescriptor[] ImportDefinitions(string path);

		/// <summary>
		/// Gets the component groups a definition can take statements from (preset setups,
		/// application-test plugins, ...).
		/// </summary>
		IProgramComponentProviderGroup[] ComponentGroups { get; }
	}
}
