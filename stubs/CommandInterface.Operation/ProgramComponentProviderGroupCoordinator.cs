// Stand-in for the plain component group coordinator of Agilent.B1500.CommandInterface.Operation: lists a group's components and tracks the selected one.
using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Scripting.Operation;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.CommandInterface.Operation
{
	/// <summary>
	/// Shows every component of a group in a list.
	/// </summary>
	public class ProgramComponentProviderGroupCoordinator : IProgramComponentProviderGroupCoordinator, IObjectGuiMediator
	{
		private readonly IProgramComponentProviderGroup group;
		private readonly GroupUI gui = new GroupUI();
		private readonly ProgramComponentProviderListCoordinator list;

		public ProgramComponentProviderGroupCoordinator(IProgramComponentProviderGroup group)
		{
			if (group == null)
			{
				throw new ArgumentNullException("group");
			}
			this.group = group;
			list = new ProgramComponentProviderListCoordinator(group.Enumerate(), gui.List);
			list.SelectedChanged += (s, e) => SelectedChanged?.Invoke(this, EventArgs.Empty);
			gui.VisibleChanged += (s, e) =>
			{
				if (gui.Visible)
				{
					list.UpdateProgramComponentProviders(group.Enumerate());
				}
			};
		}

		public event EventHandler SelectedChanged;

		public IProgramComponentProviderGroup Target
		{
			get { return group; }
		}

		object IObjectGuiMediator.Target
		{
			get { return group; }
		}

		public IProgramComponentProviderGroupUI Gui
		{
			get { return gui; }
		}

		Control IObjectGuiMediator.Gui
		{
			get { return gui; }
		}

		public IProgramComponentProvider SelectedItem
		{
			get { return list.SelectedItem; }
		}

		/// <summary>
		/// The UI: the component list filling the control.
		/// </summary>
		private class GroupUI : UserControl, IProgramComponentProviderGroupUI
		{
			public readonly ProgramComponentProviderListUI List = new ProgramComponentProviderListUI();

			public GroupUI()
			{
				List.Dock = DockStyle.Fill;
				Controls.Add(List);
			}
		}
	}
}
