// Stand-in for Agilent.B1500.Scripting.Operation.IProgramComponentProviderGroupCoordinatorProvider: makes the coordinator for the component groups it accepts.
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Scripting.Operation
{
	/// <summary>
	/// Tells whether it can show a component group and makes its coordinator.
	/// </summary>
	public interface IProgramComponentProviderGroupCoordinatorProvider
	{
		bool Test(object target);

		IProgramComponentProviderGroupCoordinator Create(object target);
	}
}
