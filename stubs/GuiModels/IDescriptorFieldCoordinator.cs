// Stand-in for Agilent.B1500.GuiModels.IDescriptorFieldCoordinator: the coordinator of a descriptor combo box and its DescriptorProxy.
using System;

namespace Agilent.B1500.GuiModels
{
	public interface IDescriptorFieldCoordinator : ITextFieldCoordinator
	{
		/// <summary>The proxy the combo box lists and selects; setting it reloads the field.</summary>
		DescriptorProxy Proxy { get; set; }

		/// <summary>Raised after the item the user picked was written through the proxy.</summary>
		event EventHandler ValueChanged;
	}
}
