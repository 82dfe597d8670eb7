// Stand-in for Agilent.B1500.GuiModels.Applications.FileOp.EventHandler, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels.Applications.FileOp
{
    public delegate void EventHandler(object sender, System.EventArgs e);
}
