// Stand-in for Agilent.B1500.GuiModels.IEditMenu, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels
{
    public interface IEditMenu
    {
    }
}
