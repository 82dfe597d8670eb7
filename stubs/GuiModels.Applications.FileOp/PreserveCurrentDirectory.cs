// Stand-in for Agilent.B1500.GuiModels.Applications.FileOp.PreserveCurrentDirectory, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels.Applications.FileOp
{
    public class PreserveCurrentDirectory
    {
    }
}
