// Stand-in for Agilent.B1500.GuiModels.SoftKeyEventHandler: handler for a soft-key item request.
namespace Agilent.B1500.GuiModels
{
	public delegate void SoftKeyEventHandler(object sender, SoftKeyEventArgs e);
}
