// Stand-in for Agilent.B1500.GuiModels.IEditMenu: the Edit menu commands that a focused part of the window carries out.
namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// The target of the host's Edit menu. A part sends (state list, itself) through an
	/// EditMenuChangeRequest; the host enables its Edit items from the list (indices in
	/// <see cref="MenuStateList.EditItem"/>) and calls the chosen command on the part.
	/// </summary>
	public interface IEditMenu
	{
		void Cut();

		void Copy();

		void Paste();

		void Rename();

		void Delete();

		void DeleteAll();

		void Select();

		void SelectAll();

		void UnSelectAll();

		void Extended();

		void RemarkFlag();
	}
}
