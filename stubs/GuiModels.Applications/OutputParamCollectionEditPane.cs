// Stand-in for Agilent.B1500.GuiModels.Applications.OutputParamCollectionEditPane: the Display Parameters entries of a Data Setup statement.
namespace Agilent.B1500.GuiModels.Applications
{
	/// <summary>
	/// Lists the Display Parameters entries with an edit box and Add/Delete/Up/Down buttons.
	/// </summary>
	public class OutputParamCollectionEditPane : ParamCollectionEditPane
	{
		public OutputParamCollectionEditPane()
			: base("Display Parameters")
		{
		}
	}
}
