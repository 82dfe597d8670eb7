// Stand-in for Agilent.B1500.GuiModels.EditMenuChangeRequestEventHandler, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels
{
    public delegate void EditMenuChangeRequestEventHandler(object sender, System.EventArgs e);
}
