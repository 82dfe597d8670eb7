// Stand-in for Agilent.B1500.GuiModels.ViewMenuChangeRequestEventHandler, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels
{
    public delegate void ViewMenuChangeRequestEventHandler(object sender, System.EventArgs e);
}
