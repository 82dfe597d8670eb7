// Stand-in for Agilent.B1500.GuiModels.ExportMenuChangeRequestEventHandler, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels
{
    public delegate void ExportMenuChangeRequestEventHandler(object sender, System.EventArgs e);
}
