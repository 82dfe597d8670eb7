// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.IProgramComponentProvider: one component (a statement to insert) offered to the application test editor.
namespace Agilent.B1500.Test.Products.ServiceInterface
{
	/// <summary>
	/// A component that the application test editor can insert, such as a preset setup.
	/// </summary>
	public interface IProgramComponentProvider
	{
		/// <summary>
		/// Gets the name shown in the component list.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the object the component inserts (for a preset setup, its test setup).
		/// </summary>
		object Component { get; }
	}
}
