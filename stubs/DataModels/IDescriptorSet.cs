// Stand-in for Agilent.B1500.DataModels.IDescriptorSet: an indexed read-only set of descriptors (the candidates of a descriptor field).
namespace Agilent.B1500.DataModels
{
	/// <summary>
	/// The candidates a descriptor proxy enumerates. Each member is held once.
	/// </summary>
	public interface IDescriptorSet
	{
		int Count { get; }

		IDescriptor this[int index] { get; }
	}
}
