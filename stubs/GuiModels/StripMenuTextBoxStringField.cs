// Stand-in for Agilent.B1500.GuiModels.StripMenuTextBoxStringField: a tool strip text box that shows and edits a StringProxy (the toolbar's device ID).
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Tool strip text box bound to a StringProxy through TargetIdCoordinator. What the user
	/// types is written through the proxy at once (a tool strip button click does not leave it).
	/// </summary>
	public class StripMenuTextBoxStringField : ToolStripTextBox
	{
		private readonly StringFieldCoordinator coordinator;

		public StripMenuTextBoxStringField()
		{
			this.coordinator = new StringFieldCoordinator(this.TextBox, this);
			this.coordinator.CommitWhileTyping();
		}

		/// <summary>
		/// A box of fixed size (AutoSize off) keeps that size; Mono would measure the empty text and
		/// lay the box out with no width at all.
		/// </summary>
		public override Size GetPreferredSize(Size constrainingSize)
		{
			return this.AutoSize ? base.GetPreferredSize(constrainingSize) : this.Size;
		}

		public IStringTextFieldCoordinator TargetIdCoordinator
		{
			get { return this.coordinator; }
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
