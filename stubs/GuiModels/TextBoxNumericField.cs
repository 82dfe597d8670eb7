// Stand-in for Agilent.B1500.GuiModels.TextBoxNumericField: a text box that shows and edits a NumericProxy through its coordinator.
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Text box bound to a NumericProxy (Coordinator.Proxy). It shows the value with its unit;
	/// the number typed (with an optional SI prefix) is set through the proxy on Enter or on
	/// leaving the field. A double click opens the key pad given by Coordinator.SetKeypad.
	/// </summary>
	public class TextBoxNumericField : TextBox, IEditMenu
	{
		private readonly NumericFieldCoordinator coordinator;

		private readonly TextBoxEditMenu editMenu;

		public TextBoxNumericField()
		{
			this.editMenu = new TextBoxEditMenu(this);
			this.coordinator = new NumericFieldCoordinator(this, this, () => this.ToggledNumericKeyPadButton);
		}

		public INumericTextFieldCoordinator Coordinator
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

		/// <summary>When true, the key pad (if any) opens whenever the field is entered.</summary>
		public bool ToggledNumericKeyPadButton { get; set; }

		#region IEditMenu: the Edit menu acts on the field's text

		void IEditMenu.Cut() { this.editMenu.Cut(); }
		void IEditMenu.Copy() { this.editMenu.Copy(); }
		void IEditMenu.Paste() { this.editMenu.Paste(); }
		void IEditMenu.Rename() { this.editMenu.Rename(); }
		void IEditMenu.Delete() { this.editMenu.Delete(); }
		void IEditMenu.DeleteAll() { this.editMenu.DeleteAll(); }
		void IEditMenu.Select() { this.editMenu.Select(); }
		void IEditMenu.SelectAll() { this.editMenu.SelectAll(); }
		void IEditMenu.UnSelectAll() { this.editMenu.UnSelectAll(); }
		void IEditMenu.Extended() { this.editMenu.Extended(); }
		void IEditMenu.RemarkFlag() { this.editMenu.RemarkFlag(); }

		#endregion
	}
}
