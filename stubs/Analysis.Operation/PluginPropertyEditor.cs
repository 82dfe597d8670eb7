// Stand-in for the editor of a data analysis or operation control statement: a property grid over the statement.
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Analysis.Operation
{
	/// <summary>
	/// Shows and edits the public properties of the target.
	/// </summary>
	public class PluginPropertyEditor : IObjectGuiMediator
	{
		private readonly PropertyGrid grid;

		public PluginPropertyEditor(object target, string caption)
		{
			this.Target = target;
			this.grid = new PropertyGrid();
			this.grid.Text = caption;
			this.grid.ToolbarVisible = false;
			this.grid.SelectedObject = target;
		}

		public object Target { get; private set; }

		public Control Gui
		{
			get { return this.grid; }
		}
	}
}
