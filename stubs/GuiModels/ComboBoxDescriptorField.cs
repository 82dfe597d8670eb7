// Stand-in for Agilent.B1500.GuiModels.ComboBoxDescriptorField: a combo box that lists a DescriptorProxy's candidates by name and selects its value.
using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Combo box bound to a DescriptorProxy (Coordinator.Proxy): it lists the candidates by
	/// name, selects the proxy's value and sets the item the user picks.
	/// </summary>
	public class ComboBoxDescriptorField : ComboBox, IEditMenu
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
			#region IEditMenu: the Edit menu acts on the field's text (copy only, when it is a pick list)

		void IEditMenu.Cut()
		{
			((IEditMenu)this).Copy();
			((IEditMenu)this).Delete();
		}

		void IEditMenu.Copy()
		{
			string text = this.SelectionLength > 0 ? this.SelectedText : this.Text;
			if (!string.IsNullOrEmpty(text))
			{
				Clipboard.SetText(text);
			}
		}

		void IEditMenu.Paste()
		{
			if (!this.SelectionOnly && Clipboard.ContainsText())
			{
				this.SelectedText = Clipboard.GetText();
			}
		}

		void IEditMenu.Delete()
		{
			if (!this.SelectionOnly)
			{
				this.SelectedText = string.Empty;
			}
		}

		void IEditMenu.DeleteAll()
		{
			if (!this.SelectionOnly)
			{
				this.Text = string.Empty;
			}
		}

		void IEditMenu.Select() { this.Focus(); }
		void IEditMenu.SelectAll() { this.Focus(); this.SelectAll(); }
		void IEditMenu.UnSelectAll() { this.SelectionLength = 0; }

		/// <summary>A field has no rename, extended command or flag: the menu keeps them disabled for it.</summary>
		void IEditMenu.Rename() { }
		void IEditMenu.Extended() { }
		void IEditMenu.RemarkFlag() { }

		#endregion
	}
}
