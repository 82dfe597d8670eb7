// Stand-in for Agilent.B1500.CommandInterface.Operation.DefaultProgramComponentProviderGroupCoordinatorProvider: shows the component groups no other provider is made for.
using Agilent.B1500.GuiModels;
using Agilent.B1500.Scripting.Operation;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.CommandInterface.Operation
{
	/// <summary>
	/// Accepts a plain component group (not a preset or application-test group) and lists its components.
	/// </summary>
	public class DefaultProgramComponentProviderGroupCoordinatorProvider : IProgramComponentProviderGroupCoordinatorProvider, IObjectGuiMediatorProvider
	{
		public bool Test(object target)
		{
			return target is IProgramComponentProviderGroup
				&& !(target is IOnhandSetupPluginProviderGroup)
				&& !(target is IApplicationTestPluginProviderGroup);
		}

		public ProgramComponentProviderGroupCoordinator Create(object target)
		{
			return Test(target) ? new ProgramComponentProviderGroupCoordinator((IProgramComponentProviderGroup)target) : null;
		}

		IProgramComponentProviderGroupCoordinator IProgramComponentProviderGroupCoordinatorProvider.Create(object target)
		{
			return Create(target);
		}

		IObjectGuiMediator IObjectGuiMediatorProvider.Create(object target)
		{
			return Create(target);
		}
	}
}
