// Stand-in for Agilent.B1500.GuiModels.ViewMenuChangeRequestEventHandler: the test setup asks the host to set its View menu.
namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Sets the host's test page items (indices in MenuStateList.ViewItem) from <paramref name="list"/>;
	/// their commands reach the module through IMenuItems.
	/// </summary>
	public delegate void ViewMenuChangeRequestEventHandler(int[] list);
}
