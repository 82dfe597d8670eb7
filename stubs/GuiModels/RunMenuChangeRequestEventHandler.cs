// Stand-in for Agilent.B1500.GuiModels.RunMenuChangeRequestEventHandler, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels
{
    public delegate void RunMenuChangeRequestEventHandler(object sender, System.EventArgs e);
}
