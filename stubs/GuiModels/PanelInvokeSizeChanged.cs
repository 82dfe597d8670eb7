// Stand-in for Agilent.B1500.GuiModels.PanelInvokeSizeChanged: a panel that lays its children out again once its size has settled.
using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// A Panel that, after its size changes, asks its children (through the message queue, once
	/// the resize is over) to lay themselves out again, so split containers and docked pages
	/// inside follow the final size.
	/// </summary>
	public class PanelInvokeSizeChanged : Panel
	{
		private bool layoutPending;

		/// <summary>The scaling mode of the panel's contents (kept for the designer code).</summary>
		public AutoScaleMode AutoScaleMode { get; set; }

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (this.layoutPending || !this.IsHandleCreated || this.IsDisposed)
			{
				return;
			}
			this.layoutPending = true;
			this.BeginInvoke(new MethodInvoker(this.LayoutChildren));
		}

		private void LayoutChildren()
		{
			this.layoutPending = false;
			if (this.IsDisposed)
			{
				return;
			}
			foreach (Control child in this.Controls)
			{
				child.PerformLayout();
			}
		}
	}
}
