// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.IProgramComponentProviderGroup: a named group of program components.
namespace Agilent.B1500.Test.Products.ServiceInterface
{
	/// <summary>
	/// A named group of components offered to the application test editor.
	/// </summary>
	public interface IProgramComponentProviderGroup
	{
		string Name { get; }

		/// <summary>
		/// Returns the components of the group.
		/// </summary>
		IProgramComponentProvider[] Enumerate();
	}
}
