// Stand-in for Agilent.B1500.GuiModels.Applications.ListDisplayParamCollectionEditController: writes the List Display entries edited on its pane into the statement's list.
namespace Agilent.B1500.GuiModels.Applications
{
	/// <summary>
	/// Edits the List Display list of an output definition through a ListDisplayParamCollectionEditPane.
	/// </summary>
	public class ListDisplayParamCollectionEditController : ParamCollectionEditController
	{
		public ListDisplayParamCollectionEditController(ListDisplayParamCollectionEditPane pane)
			: base(pane)
		{
		}
	}
}
