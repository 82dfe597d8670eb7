// Stand-in for Agilent.B1500.Scripting.Operation.ProgramComponentProviderListUI: a list of components with one selected.
using System;
using System.Windows.Forms;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Scripting.Operation
{
	/// <summary>
	/// Lists components by name; raises <see cref="SelectedChanged"/> when the selection changes.
	/// </summary>
	public class ProgramComponentProviderListUI : UserControl
	{
		private readonly ListBox list = new ListBox();
		private IProgramComponentProvider[] items = new IProgramComponentProvider[0];

		public ProgramComponentProviderListUI()
		{
			list.Dock = DockStyle.Fill;
			list.IntegralHeight = false;
			list.SelectedIndexChanged += (s, e) => SelectedChanged?.Invoke(this, EventArgs.Empty);
			Controls.Add(list);
		}

		public event EventHandler SelectedChanged;

		/// <summary>
		/// Gets or sets the selected component; null clears the selection.
		/// </summary>
		public IProgramComponentProvider SelectedItem
		{
			get { return list.SelectedIndex >= 0 && list.SelectedIndex < items.Length ? items[list.SelectedIndex] : null; }
			set { list.SelectedIndex = value == null ? -1 : Array.IndexOf(items, value); }
		}

		/// <summary>
		/// Shows these components.
		/// </summary>
		public void SetItems(IProgramComponentProvider[] providers)
		{
			items = providers;
			list.BeginUpdate();
			list.Items.Clear();
			foreach (IProgramComponentProvider p in providers)
			{
				list.Items.Add(p.Name ?? string.Empty);
			}
			list.EndUpdate();
		}
	}
}
