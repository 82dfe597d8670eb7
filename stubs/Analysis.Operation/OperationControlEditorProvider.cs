// Stand-in for Agilent.B1500.Analysis.Operation.OperationControlEditorProvider: gives an editor for an operation control statement of an application test.
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Analysis.Operation
{
	public class OperationControlEditorProvider : IObjectGuiMediatorProvider
	{
		/// <summary>An editor for target, or null when target is not an operation control statement.</summary>
		public IObjectGuiMediator Create(object target)
		{
			if (!this.Test(target))
			{
				return null;
			}
			return new PluginPropertyEditor(target, "Operation Control: " + ((IOperationControlPlugin)target).Name);
		}

		public bool Test(object target)
		{
			return target is IOperationControlPlugin;
		}
	}
}
