// Stand-in for Agilent.B1500.GuiModels.Applications.FileOp.EventArgs, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels.Applications.FileOp
{
    public class EventArgs
    {
    }
}
