// Stand-in for Agilent.B1500.GuiModels.Composition.TitledParamEditPane: a pane with a caption bar (label_Caption) above a content panel (basepanel).
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Composition
{
	/// <summary>
	/// The caption bar sits at the top; the content panel fills the rest. Derived panes fill both
	/// in their InitializeComponent.
	/// </summary>
	public class TitledParamEditPane : UserControl
	{
		protected Label label_Caption;
		protected Panel basepanel;

		public TitledParamEditPane()
		{
			this.label_Caption = new Label();
			this.basepanel = new Panel();
			this.SuspendLayout();
			this.label_Caption.Dock = DockStyle.Top;
			this.label_Caption.Height = 22;
			this.label_Caption.TextAlign = ContentAlignment.MiddleLeft;
			this.label_Caption.Name = "label_Caption";
			this.basepanel.Dock = DockStyle.Fill;
			this.basepanel.Name = "basepanel";
			this.Controls.Add(this.basepanel);
			this.Controls.Add(this.label_Caption);
			this.ResumeLayout(false);
		}

		/// <summary>The caption text.</summary>
		public string Caption
		{
			get { return this.label_Caption.Text; }
			set { this.label_Caption.Text = value; }
		}
	}
}
