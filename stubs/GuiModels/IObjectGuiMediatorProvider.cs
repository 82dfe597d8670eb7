// Stand-in for Agilent.B1500.GuiModels.IObjectGuiMediatorProvider: makes an editor for the objects it accepts.
namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Tells whether it can edit an object and makes the editor for it.
	/// </summary>
	public interface IObjectGuiMediatorProvider
	{
		/// <summary>
		/// Returns true when this provider can make an editor for the target.
		/// </summary>
		bool Test(object target);

		/// <summary>
		/// Makes an editor for the target, or returns null when the target is not accepted.
		/// </summary>
		IObjectGuiMediator Create(object target);
	}
}
