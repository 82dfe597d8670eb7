// Stand-in for Agilent.B1500.GuiModels.Applications.FileOp.Hints.UserDataDirectory, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels.Applications.FileOp.Hints
{
    public static class UserDataDirectory
    {
    }
}
