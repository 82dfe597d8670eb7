// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.IProgramComponentProviderGroupCoordinator: shows a component group and tells which component is selected.
using System;
using Agilent.B1500.Scripting.Operation;

namespace Agilent.B1500.Test.Products.ServiceInterface
{
	/// <summary>
	/// Shows one component group on its UI and tracks the selected component.
	/// </summary>
	public interface IProgramComponentProviderGroupCoordinator
	{
		IProgramComponentProviderGroup Target { get; }

		IProgramComponentProviderGroupUI Gui { get; }

		/// <summary>
		/// Gets the selected component, or null.
		/// </summary>
		IProgramComponentProvider SelectedItem { get; }

		event EventHandler SelectedChanged;
	}
}
