// Stand-in for Agilent.B1500.CommandInterface.Operation.ApplicationTestPluginProviderGroupCoordinatorProvider: shows the group of application-test plugins.
using Agilent.B1500.GuiModels;
using Agilent.B1500.Scripting.Operation;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.CommandInterface.Operation
{
	/// <summary>
	/// Accepts the group of application-test plugins and lists them.
	/// </summary>
	public class ApplicationTestPluginProviderGroupCoordinatorProvider : IProgramComponentProviderGroupCoordinatorProvider, IObjectGuiMediatorProvider
	{
		public bool Test(object target)
		{
			return target is IApplicationTestPluginProviderGroup;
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
