// Stand-in for Agilent.B1500.GuiModels.IFavoritesMenu: the Favorites menu commands (setups and preset groups).
namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// The target of the host's Favorites menu (indices in <see cref="MenuStateList.FavoriteItem"/>). Save and
	/// Recall of the menu also reach the coordinator through IMenuItems.SaveSelected/RecallSelected.
	/// </summary>
	public interface IFavoritesMenu
	{
		void Save();

		void Recall();

		void Duplicate();

		void Import();

		void Export();

		void GroupNew();

		void GroupRename();

		void GroupDuplicate();

		void GroupDelete();

		void GroupImport();

		void GroupExport();

		void GroupOrganize();
	}
}
