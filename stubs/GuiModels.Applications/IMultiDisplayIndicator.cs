// Stand-in for Agilent.B1500.GuiModels.Applications.IMultiDisplayIndicator, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels.Applications
{
    public interface IMultiDisplayIndicator
    {
    }
}
