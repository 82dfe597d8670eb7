// Stand-in for Agilent.B1500.CommandInterface.Operation.MessageIOSetupEditorProvider: makes the editor of a Message I/O statement.
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.CommandInterface.Operation
{
	/// <summary>
	/// Accepts Message I/O statements and edits their settings in a property grid.
	/// </summary>
	public class MessageIOSetupEditorProvider : IObjectGuiMediatorProvider
	{
		public bool Test(object target)
		{
			return target is IMessageIOSetupPlugin;
		}

		public IObjectGuiMediator Create(object target)
		{
			return Test(target) ? new PropertyGridEditor(target) : null;
		}
	}
}
