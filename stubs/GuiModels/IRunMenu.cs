// Stand-in for Agilent.B1500.GuiModels.IRunMenu: the Run menu command that a part of the window carries out.
namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// The target of the host's Run menu item for recalling a result (index in <see cref="MenuStateList.RunItem"/>).
	/// </summary>
	public interface IRunMenu
	{
		void DataRecall();
	}
}
