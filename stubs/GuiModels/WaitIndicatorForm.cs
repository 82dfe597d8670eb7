// Stand-in for Agilent.B1500.GuiModels.WaitIndicatorForm: a modal "please wait" window that the worker thread ends.
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Shows "Please wait..." with a running bar while src's work runs on another thread; the
	/// worker's <see cref="IndicatorForm.End"/> closes it.
	/// </summary>
	public class WaitIndicatorForm : IndicatorForm, IWaitIndicator
	{
		private readonly ProgressBar bar;

		public WaitIndicatorForm()
			: base("Please wait...")
		{
			this.bar = new ProgressBar();
			this.bar.Location = new Point(12, 54);
			this.bar.Size = new Size(336, 18);
			this.bar.Style = ProgressBarStyle.Marquee;
			this.bar.MarqueeAnimationSpeed = 50;
			this.Controls.Add(this.bar);
			this.ClientSize = new Size(360, 84);
		}
	}
}
