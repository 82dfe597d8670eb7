// Stand-in for Agilent.B1500.GuiModels.ComboBoxStringField: a combo box that lists a StringProxy's candidates and edits its value.
using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Combo box bound to a StringProxy (Coordinator.Proxy): the list holds the proxy's
	/// candidates, a pick or typed text is set through the proxy.
	/// </summary>
	public class ComboBoxStringField : ComboBox
	{
		private readonly StringFieldCoordinator coordinator;

		public ComboBoxStringField()
		{
			this.coordinator = new StringFieldCoordinator(this, this);
		}

		public IStringTextFieldCoordinator Coordinator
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

		/// <summary>The items of the list (the proxy's candidates once it is set).</summary>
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

		/// <summary>True: only the listed values can be chosen; false: text can be typed too.</summary>
		public bool SelectionOnly
		{
			get { return this.DropDownStyle == ComboBoxStyle.DropDownList; }
			set { this.DropDownStyle = value ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}
	}
}
