// Stand-in for the group of application-test plugins that ApplicationTestPluginProviderGroupCoordinatorProvider shows.
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.CommandInterface.Operation
{
	/// <summary>
	/// A component group whose components are application test definitions (called as sub-tests).
	/// </summary>
	public interface IApplicationTestPluginProviderGroup : IProgramComponentProviderGroup
	{
	}
}
