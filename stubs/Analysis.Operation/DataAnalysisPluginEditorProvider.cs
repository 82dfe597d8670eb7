// Stand-in for Agilent.B1500.Analysis.Operation.DataAnalysisPluginEditorProvider: gives an editor for a data analysis statement of an application test.
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Analysis.Operation
{
	public class DataAnalysisPluginEditorProvider : IObjectGuiMediatorProvider
	{
		/// <summary>An editor for target, or null when target is not a data analysis statement.</summary>
		public IObjectGuiMediator Create(object target)
		{
			if (!this.Test(target))
			{
				return null;
			}
			return new PluginPropertyEditor(target, "Data Analysis: " + ((IDataAnalysisPlugin)target).Name);
		}

		public bool Test(object target)
		{
			return target is IDataAnalysisPlugin;
		}
	}
}
