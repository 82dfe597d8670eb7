// Stand-in for Agilent.B1500.Scripting.Operation.IProgramComponentProviderGroupUI: the UI of a component group (a control).
namespace Agilent.B1500.Scripting.Operation
{
	/// <summary>
	/// The UI that shows one component group.
	/// </summary>
	public interface IProgramComponentProviderGroupUI
	{
	}
}
