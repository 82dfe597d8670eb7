// Stand-in for Agilent.B1500.GuiModels.NewOpenMenuChangeRequestEventHandler, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels
{
    public delegate void NewOpenMenuChangeRequestEventHandler(object sender, System.EventArgs e);
}
