// Stand-in for Agilent.B1500.GuiModels.SoftKeyEventHandler, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels
{
    public delegate void SoftKeyEventHandler(object sender, System.EventArgs e);
}
