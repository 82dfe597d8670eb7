// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.IOnhandSetupPluginProviderGroup: the preset setups (favorites) offered as components, per preset group.
using Agilent.B1500.DataModels;

namespace Agilent.B1500.Test.Products.ServiceInterface
{
	/// <summary>
	/// Offers the setups of the preset groups as components; one preset group at a time.
	/// </summary>
	public interface IOnhandSetupPluginProviderGroup : IProgramComponentProviderGroup
	{
		/// <summary>
		/// Gets the preset groups.
		/// </summary>
		IDescriptorSet PresetGroups { get; }

		/// <summary>
		/// Returns the setups of one preset group as components (none for a null group).
		/// </summary>
		IProgramComponentProvider[] Enumerate(IDescriptor presetGroup);
	}
}
