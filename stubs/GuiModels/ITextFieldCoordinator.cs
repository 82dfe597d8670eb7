// Stand-in for Agilent.B1500.GuiModels.ITextFieldCoordinator: what every field coordinator is given (itemizer, messenger).
namespace Agilent.B1500.GuiModels
{
	public interface ITextFieldCoordinator
	{
		/// <summary>The soft-key itemizer the field works with (may be null).</summary>
		IItemizer Itemizer { get; set; }

		/// <summary>Where the field reports input errors (a message box when null).</summary>
		IMessenger Messenger { get; set; }
	}
}
