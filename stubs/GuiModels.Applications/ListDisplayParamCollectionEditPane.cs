// Stand-in for Agilent.B1500.GuiModels.Applications.ListDisplayParamCollectionEditPane: the List Display entries of a Data Setup statement.
namespace Agilent.B1500.GuiModels.Applications
{
	/// <summary>
	/// Lists the List Display entries with an edit box and Add/Delete/Up/Down buttons.
	/// </summary>
	public class ListDisplayParamCollectionEditPane : ParamCollectionEditPane
	{
		public ListDisplayParamCollectionEditPane()
			: base("List Display")
		{
		}
	}
}
