// Stand-in for Agilent.B1500.CommandInterface.Operation.GpibIOSetupEditorProvider: makes the editor of a GPIB I/O statement.
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.CommandInterface.Operation
{
	/// <summary>
	/// Accepts GPIB I/O statements and edits their settings in a property grid.
	/// </summary>
	public class GpibIOSetupEditorProvider : IObjectGuiMediatorProvider
	{
		public bool Test(object target)
		{
			return target is IGpibIOSetupPlugin;
		}

		public IObjectGuiMediator Create(object target)
		{
			return Test(target) ? new PropertyGridEditor(target) : null;
		}
	}
}
