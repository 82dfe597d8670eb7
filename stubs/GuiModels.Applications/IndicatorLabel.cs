// Stand-in for a status-bar indicator of the main window: a label that is lit (bold, coloured) while Applied.
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Applications
{
	/// <summary>
	/// A status strip label that serves as the auto-export, auto-record or multi-display indicator.
	/// </summary>
	public class IndicatorLabel : ToolStripStatusLabel, IAutoExportIndicator, IAutoRecordIndicator, IMultiDisplayIndicator
	{
		private bool applied;

		public IndicatorLabel(string text)
			: base(text)
		{
			this.Apply();
		}

		public bool Applied
		{
			get { return this.applied; }
			set
			{
				this.applied = value;
				Control parent = this.Parent;
				if (parent != null && parent.IsHandleCreated && parent.InvokeRequired)
				{
					parent.BeginInvoke(new MethodInvoker(this.Apply));
				}
				else
				{
					this.Apply();
				}
			}
		}

		private void Apply()
		{
			this.ForeColor = this.applied ? Color.White : SystemColors.GrayText;
			this.BackColor = this.applied ? Color.SeaGreen : SystemColors.Control;
		}
	}
}
