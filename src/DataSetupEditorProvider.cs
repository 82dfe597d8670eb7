/*
 * Creates a DataSetupEditor for any target that is an IDataSetupPlugin; Test checks the type, and
 * Create returns null for other targets.
 */
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
	public class DataSetupEditorProvider : IObjectGuiMediatorProvider
	{
		private DataSetupEditor CreateEditor(Agilent.B1500.Test.Methods.ServiceInterface.IDataSetupPlugin plugin)
		{
			return new DataSetupEditor(plugin);
		}

		public IObjectGuiMediator Create(object target)
		{
			//Target type test
			if (!this.Test(target)){return null;}
			//Find correct type
			return this.CreateEditor(target as Agilent.B1500.Test.Methods.ServiceInterface.IDataSetupPlugin);
		}
		public bool Test(object target)
		{
			// An as cast yields null for a null target too, so Test returns false for null.
			return (target as Agilent.B1500.Test.Methods.ServiceInterface.IDataSetupPlugin) != null;
		}
	}
}
