// Stand-in for Agilent.B1500.GuiModels.StripMenuTextBoxNumericField: a tool strip text box that shows and edits a NumericProxy (the toolbar's counter).
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Tool strip text box bound to a NumericProxy through CounterCoordinator. ValueCheck tells
	/// whether the text reads as a number; NumericFieldValidating writes an edited value and
	/// sets ValidatingCancel when the text was refused.
	/// </summary>
	public class StripMenuTextBoxNumericField : ToolStripTextBox
	{
		private readonly NumericFieldCoordinator coordinator;

		public StripMenuTextBoxNumericField()
		{
			this.coordinator = new NumericFieldCoordinator(this.TextBox, this, null);
		}

		public INumericTextFieldCoordinator CounterCoordinator
		{
			get { return this.coordinator; }
		}

		/// <summary>True when the last NumericFieldValidating refused the text.</summary>
		public bool ValidatingCancel { get; private set; }

		/// <summary>True when the text reads as a number (with optional prefix and unit).</summary>
		public bool ValueCheck()
		{
			return this.coordinator.CanParse(this.Text);
		}

		/// <summary>Writes an edited value through the proxy; ValidatingCancel tells if it was refused.</summary>
		public void NumericFieldValidating()
		{
			this.ValidatingCancel = !this.coordinator.Commit() || !this.ValueCheck();
		}

		/// <summary>Applies the font to the item and its text box.</summary>
		public void SetFont(Font font)
		{
			if (font == null)
			{
				return;
			}
			this.Font = font;
			this.TextBox.Font = font;
		}
	}
}
