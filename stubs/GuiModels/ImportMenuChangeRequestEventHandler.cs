// Stand-in for Agilent.B1500.GuiModels.ImportMenuChangeRequestEventHandler, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels
{
    public delegate void ImportMenuChangeRequestEventHandler(object sender, System.EventArgs e);
}
