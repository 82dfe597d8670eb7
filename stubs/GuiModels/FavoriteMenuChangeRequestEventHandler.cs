// Stand-in for Agilent.B1500.GuiModels.FavoriteMenuChangeRequestEventHandler: a part of the window asks the host to set its menu.
namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Sets the host's menu from <paramref name="list"/> (one MenuStateList value per item) and makes
	/// <paramref name="menu"/> the target of its commands.
	/// </summary>
	public delegate void FavoriteMenuChangeRequestEventHandler(int[] list, IFavoritesMenu menu);
}
