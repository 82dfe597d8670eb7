// Stand-in for the statement editors of Agilent.B1500.CommandInterface.Operation: edits a statement's public properties in a property grid.
using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.CommandInterface.Operation
{
	/// <summary>
	/// Shows the public properties of a statement in a PropertyGrid and writes edits to it.
	/// </summary>
	public class PropertyGridEditor : IObjectGuiMediator
	{
		private readonly PropertyGrid grid = new PropertyGrid();

		public PropertyGridEditor(object target)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			Target = target;
			grid.SelectedObject = target;
			grid.ToolbarVisible = false;
		}

		public object Target { get; private set; }

		public Control Gui
		{
			get { return grid; }
		}
	}
}
