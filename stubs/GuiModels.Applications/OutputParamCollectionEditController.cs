// Stand-in for Agilent.B1500.GuiModels.Applications.OutputParamCollectionEditController: writes the Display Parameters entries edited on its pane into the statement's list.
namespace Agilent.B1500.GuiModels.Applications
{
	/// <summary>
	/// Edits the Display Parameters list of an output definition through a OutputParamCollectionEditPane.
	/// </summary>
	public class OutputParamCollectionEditController : ParamCollectionEditController
	{
		public OutputParamCollectionEditController(OutputParamCollectionEditPane pane)
			: base(pane)
		{
		}
	}
}
