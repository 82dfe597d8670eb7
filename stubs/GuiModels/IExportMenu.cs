// Stand-in for Agilent.B1500.GuiModels.IExportMenu: the File > Export commands of a part of the window.
namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// The target of the host's Export menu (indices in <see cref="MenuStateList.ExportItem"/>).
	/// </summary>
	public interface IExportMenu
	{
		void TestSetup();

		void TestDifinition();

		void TestResult();

		void CompressedTestResult();

		void CSV();

		void XMLSpreadSheet();

		void MyFormat();

		void Text();

		void Folder();

		void Options();
	}
}
