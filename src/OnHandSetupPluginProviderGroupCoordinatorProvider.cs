/*
 * Builds a coordinator for a target only when that target is an IOnhandSetupPluginProviderGroup.
 * Both interface Create methods route to the public Create, which returns null for any other
 * object.
 */
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Scripting.Operation;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Summary description for OnHandSetupPluginProviderGroupCoordinatorProvider.
	/// </summary>
	public class OnHandSetupPluginProviderGroupCoordinatorProvider : IProgramComponentProviderGroupCoordinatorProvider, IObjectGuiMediatorProvider
	{
		public OnHandSetupPluginProviderGroupCoordinatorProvider()
		{
		}

		/// <summary>
		/// Check if the target is an instance of IOnhandSetupPluginProviderGroup
		/// </summary>
		/// <param name="target">object to test</param>
		public bool Test(object target)
		{
			return target is IOnhandSetupPluginProviderGroup;
		}

		IObjectGuiMediator IObjectGuiMediatorProvider.Create(object target)
		{
			return this.Create(target);
		}

		IProgramComponentProviderGroupCoordinator IProgramComponentProviderGroupCoordinatorProvider.Create(object target)
		{
			return this.Create(target);
		}

		public OnHandSetupPluginProviderGroupCoordinator Create(object target)
		{
			// Test guards the cast below, so a wrong type gives null instead of an
			// InvalidCastException; a null target also fails the is test.
			if (this.Test(target) == false) return null;
				
			return new OnHandSetupPluginProviderGroupCoordinator((IOnhandSetupPluginProviderGroup)target);
		}
	}
}
