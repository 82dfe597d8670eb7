// Stand-in for Agilent.B1500.GuiModels.FavoriteMenuChangeRequestEventHandler, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels
{
    public delegate void FavoriteMenuChangeRequestEventHandler(object sender, System.EventArgs e);
}
