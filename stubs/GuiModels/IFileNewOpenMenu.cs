// Stand-in for Agilent.B1500.GuiModels.IFileNewOpenMenu: the File > New and Open commands of a test page.
namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// The target of the host's File > New / Open items (indices in <see cref="MenuStateList.NewOpenItem"/>).
	/// </summary>
	public interface IFileNewOpenMenu
	{
		void New();

		void Open();
	}
}
