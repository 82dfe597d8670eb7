// Stand-in for Agilent.B1500.GuiModels.TextBoxStringField: a text box that shows and edits a StringProxy through its coordinator.
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Text box bound to a StringProxy (Coordinator.Proxy). The text written on Enter or on
	/// leaving the field goes to the proxy; the field then shows the proxy's value again.
	/// </summary>
	public class TextBoxStringField : TextBox
	{
		private readonly StringFieldCoordinator coordinator;

		public TextBoxStringField()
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
	}
}
