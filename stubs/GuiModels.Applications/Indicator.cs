// Stand-in for Agilent.B1500.GuiModels.Applications.Indicator: the "Measuring" lamp shown on a control while a measurement runs.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Applications
{
	/// <summary>
	/// A small red "Measuring" label at the top right corner of the given control, visible while
	/// AssertingMeasurement is true.
	/// </summary>
	public class Indicator : IDisposable
	{
		private readonly Control owner;
		private readonly Label lamp;
		private bool asserting;

		public Indicator(Control owner)
		{
			if (owner == null)
			{
				throw new ArgumentNullException();
			}
			this.owner = owner;
			this.lamp = new Label();
			this.lamp.Text = "Measuring";
			this.lamp.AutoSize = true;
			this.lamp.BackColor = Color.Red;
			this.lamp.ForeColor = Color.White;
			this.lamp.Font = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold);
			this.lamp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lamp.Visible = false;
			this.owner.Controls.Add(this.lamp);
			this.Place();
		}

		/// <summary>True while a measurement runs; shows the lamp.</summary>
		public bool AssertingMeasurement
		{
			get { return this.asserting; }
			set
			{
				this.asserting = value;
				if (this.lamp.IsHandleCreated && this.lamp.InvokeRequired)
				{
					this.lamp.BeginInvoke(new MethodInvoker(this.Apply));
				}
				else
				{
					this.Apply();
				}
			}
		}

		public void Dispose()
		{
			this.owner.Controls.Remove(this.lamp);
			this.lamp.Dispose();
		}

		private void Apply()
		{
			this.Place();
			this.lamp.Visible = this.asserting;
			if (this.asserting)
			{
				this.lamp.BringToFront();
			}
		}

		private void Place()
		{
			this.lamp.Location = new Point(Math.Max(0, this.owner.ClientSize.Width - this.lamp.PreferredWidth - 4), 2);
		}
	}
}
