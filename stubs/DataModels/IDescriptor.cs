// Stand-in for Agilent.B1500.DataModels.IDescriptor: a named item that a descriptor field offers and selects.
namespace Agilent.B1500.DataModels
{
	/// <summary>
	/// Something a descriptor field can show by name and select (a favorite group, a preset group, a keyword).
	/// </summary>
	public interface IDescriptor
	{
		/// <summary>The name a field shows for this item.</summary>
		string Name { get; }
	}
}
