// Stand-in for Agilent.B1500.GuiModels.ComboBoxDescriptorField: a combo box that lists a DescriptorProxy's candidates by name and selects its value.
using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Combo box bound to a DescriptorProxy (Coordinator.Proxy): it lists the candidates by
	/// name, selects the proxy's value and sets the item the user picks.
	/// </summary>
	public class ComboBoxDescriptorField : ComboBox
	{
		private readonly DescriptorFieldCoordinator coordinator;

		public ComboBoxDescriptorField()
		{
			this.coordinator = new DescriptorFieldCoordinator(this, this);
		}

		/// <summary>Raised whenever the selected item changes (picked or redrawn).</summary>
		public event EventHandler ComboBoxSelectIndexChanged;

		public IDescriptorFieldCoordinator Coordinator
		{
			get { return this.coordinator; }
		}

		/// <summary>Enter writes the text before the form's accept button, if any, sees the key.</summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if ((keyData & Keys.KeyCode) == Keys.Enter)
			{
				this.coordinator.Commit();
			}
			return base.ProcessDialogKey(keyData);
		}

		/// <summary>The names in the list.</summary>
		public new object[] Items
		{
			get
			{
				object[] items = new object[base.Items.Count];
				base.Items.CopyTo(items, 0);
				return items;
			}
			set
			{
				base.Items.Clear();
				if (value != null)
				{
					base.Items.AddRange(value);
				}
			}
		}

		/// <summary>True: only the listed items can be chosen; false: a name can be typed too.</summary>
		public bool SelectionOnly
		{
			get { return this.DropDownStyle == ComboBoxStyle.DropDownList; }
			set { this.DropDownStyle = value ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			EventHandler handler = this.ComboBoxSelectIndexChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}
	}
}
