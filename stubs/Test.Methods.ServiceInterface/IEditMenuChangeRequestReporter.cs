// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.IEditMenuChangeRequestReporter: an editor that asks the host to change its Edit menu.
namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	/// <summary>
	/// Raised by an editor when the Edit menu must change for the control that has the focus.
	/// </summary>
	public interface IEditMenuChangeRequestReporter
	{
		event Agilent.B1500.GuiModels.EditMenuChangeRequestEventHandler EditMenuChangeRequest;
	}
}
