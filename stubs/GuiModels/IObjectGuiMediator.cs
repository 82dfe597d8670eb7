// Stand-in for Agilent.B1500.GuiModels.IObjectGuiMediator: an editor that shows one object (its target) on a control.
namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Pairs an edited object with the control that edits it.
	/// </summary>
	public interface IObjectGuiMediator
	{
		/// <summary>
		/// Gets the object being edited.
		/// </summary>
		object Target { get; }

		/// <summary>
		/// Gets the control that shows and edits the target.
		/// </summary>
		System.Windows.Forms.Control Gui { get; }
	}
}
