// Stand-in for Agilent.B1500.CommandInterface.Operation.CommandIOSetupEditorProvider: makes the editor of a Command I/O statement.
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.CommandInterface.Operation
{
	/// <summary>
	/// Accepts Command I/O statements and edits their settings in a property grid.
	/// </summary>
	public class CommandIOSetupEditorProvider : IObjectGuiMediatorProvider
	{
		public bool Test(object target)
		{
			return target is ICommandIOSetupPlugin;
		}

		public IObjectGuiMediator Create(object target)
		{
			return Test(target) ? new PropertyGridEditor(target) : null;
		}
	}
}
