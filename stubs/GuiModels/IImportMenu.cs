// Stand-in for Agilent.B1500.GuiModels.IImportMenu: the File > Import commands of a part of the window.
namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// The target of the host's Import menu (indices in <see cref="MenuStateList.ImportItem"/>).
	/// </summary>
	public interface IImportMenu
	{
		void ImportTestSetup();

		void ImportTestDifinition();

		void Data();
	}
}
