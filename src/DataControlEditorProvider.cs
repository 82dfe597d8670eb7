/*
 * Creates a new DataControlEditor for each target that is an IDataControlPlugin. For any other
 * target, including null, Test fails and Create returns null.
 */
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Documentation.
	/// </summary>
	public class DataControlEditorProvider : IObjectGuiMediatorProvider
	{
		private DataControlEditor CreateEditor(IDataControlPlugin plugin)
		{
			return new DataControlEditor(plugin);
		}

		#region [*** IObjectGuiMediatorProvider ***]
		public IObjectGuiMediator Create(object target)
		{
			if (!Test(target))
			{
				return null;
			}
			return CreateEditor(target as IDataControlPlugin);
		}
		public bool Test(object target)
		{
			return target is IDataControlPlugin;
		}
		#endregion
	}
}
