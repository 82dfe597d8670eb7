// Stand-in for Agilent.B1500.GuiModels.TextBoxNumericField: a text box that shows and edits a NumericProxy through its coordinator.
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Text box bound to a NumericProxy (Coordinator.Proxy). It shows the value with its unit;
	/// the number typed (with an optional SI prefix) is set through the proxy on Enter or on
	/// leaving the field. A double click opens the key pad given by Coordinator.SetKeypad.
	/// </summary>
	public class TextBoxNumericField : TextBox
	{
		private readonly NumericFieldCoordinator coordinator;

		public TextBoxNumericField()
		{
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
	}
}
