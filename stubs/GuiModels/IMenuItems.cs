// Stand-in for Agilent.B1500.GuiModels.IMenuItems, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels
{
    public interface IMenuItems
    {
    }
}
