// Stand-in for Agilent.B1500.GuiModels.TextBoxStringField: a text box that shows and edits a StringProxy through its coordinator.
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Text box bound to a StringProxy (Coordinator.Proxy). The text written on Enter or on
	/// leaving the field goes to the proxy; the field then shows the proxy's value again.
	/// </summary>
	public class TextBoxStringField : TextBox, IEditMenu
	{
		private readonly StringFieldCoordinator coordinator;

		private readonly TextBoxEditMenu editMenu;

		public TextBoxStringField()
		{
			this.editMenu = new TextBoxEditMenu(this);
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
