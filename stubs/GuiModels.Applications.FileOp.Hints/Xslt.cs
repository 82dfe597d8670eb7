// Stand-in for Agilent.B1500.GuiModels.Applications.FileOp.Hints.Xslt, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels.Applications.FileOp.Hints
{
    public static class Xslt
    {
    }
}
