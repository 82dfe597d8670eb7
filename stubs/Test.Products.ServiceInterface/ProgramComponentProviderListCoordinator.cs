// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.ProgramComponentProviderListCoordinator: shows components on a list UI and tracks the selected one.
using System;
using Agilent.B1500.Scripting.Operation;

namespace Agilent.B1500.Test.Products.ServiceInterface
{
	/// <summary>
	/// Fills a component list UI and relays its selection.
	/// </summary>
	public class ProgramComponentProviderListCoordinator
	{
		private readonly ProgramComponentProviderListUI ui;

		public ProgramComponentProviderListCoordinator(IProgramComponentProvider[] providers, ProgramComponentProviderListUI ui)
		{
			if (ui == null)
			{
				throw new ArgumentNullException("ui");
			}
			this.ui = ui;
			ui.SelectedChanged += (s, e) => SelectedChanged?.Invoke(this, EventArgs.Empty);
			SetProgramComponentProviders(providers);
		}

		public event EventHandler SelectedChanged;

		/// <summary>
		/// Gets the selected component, or null.
		/// </summary>
		public IProgramComponentProvider SelectedItem
		{
			get { return ui.SelectedItem; }
		}

		/// <summary>
		/// Shows other components; nothing is selected afterwards.
		/// </summary>
		public void SetProgramComponentProviders(IProgramComponentProvider[] providers)
		{
			ui.SetItems(providers ?? new IProgramComponentProvider[0]);
			ui.SelectedItem = null;
		}

		/// <summary>
		/// Shows the components again; the selection stays on a component of the same name.
		/// </summary>
		public void UpdateProgramComponentProviders(IProgramComponentProvider[] providers)
		{
			IProgramComponentProvider selected = ui.SelectedItem;
			ui.SetItems(providers ?? new IProgramComponentProvider[0]);
			ui.SelectedItem = selected == null ? null : Array.Find(providers ?? new IProgramComponentProvider[0], p => p.Name == selected.Name);
		}
	}
}
