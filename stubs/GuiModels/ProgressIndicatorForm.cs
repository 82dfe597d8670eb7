// Stand-in for Agilent.B1500.GuiModels.ProgressIndicatorForm: a modal progress window with Cancel, fed and ended by the worker thread.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Shows the worker's text and progress bar. Cancel (or closing the window) sets
	/// <see cref="IsAborting"/>; the worker sees it, stops and calls End, which closes the form.
	/// </summary>
	public class ProgressIndicatorForm : IndicatorForm, IProgressIndicator
	{
		private readonly object sync = new object();
		private readonly ProgressBar bar;
		private readonly Button cancelButton;
		private int minimum;
		private int maximum;
		private int value;
		private volatile bool aborting;

		public ProgressIndicatorForm()
			: base("Processing...")
		{
			this.maximum = 100;
			this.bar = new ProgressBar();
			this.bar.Location = new Point(12, 54);
			this.bar.Size = new Size(336, 18);
			this.bar.Style = ProgressBarStyle.Continuous;

			this.cancelButton = new Button();
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Size = new Size(80, 26);
			this.cancelButton.Location = new Point(268, 82);
			this.cancelButton.Click += new EventHandler(this.cancelButton_Click);

			this.Controls.Add(this.bar);
			this.Controls.Add(this.cancelButton);
			this.ClientSize = new Size(360, 120);
			this.Text = "Progress";
		}

		/// <summary>True once the user has asked to cancel.</summary>
		public bool IsAborting
		{
			get { return this.aborting; }
		}

		/// <summary>The current value of the progress.</summary>
		public int Value
		{
			get { lock (this.sync) { return this.value; } }
		}

		/// <summary>Sets the range and starts at the minimum; clears an earlier cancel.</summary>
		public void Begin(int minimum, int maximum)
		{
			if (maximum < minimum)
			{
				throw new ArgumentOutOfRangeException("maximum", maximum, "The maximum is below the minimum.");
			}
			lock (this.sync)
			{
				this.minimum = minimum;
				this.maximum = maximum;
				this.value = minimum;
			}
			this.aborting = false;
			this.PushState();
		}

		/// <summary>Moves the progress to the value (kept inside the range).</summary>
		public void SetValue(int value)
		{
			lock (this.sync)
			{
				this.value = Math.Max(this.minimum, Math.Min(this.maximum, value));
			}
			this.PushState();
		}

		/// <summary>Moves one step on and shows the step's text.</summary>
		public void PerformStepEvents(string message)
		{
			lock (this.sync)
			{
				this.value = Math.Min(this.maximum, this.value + 1);
			}
			this.SetMessage(message);
		}

		protected override void ApplyState()
		{
			base.ApplyState();
			lock (this.sync)
			{
				this.bar.Minimum = this.minimum;
				this.bar.Maximum = this.maximum;
				this.bar.Value = this.value;
			}
			this.cancelButton.Enabled = !this.aborting;
		}

		protected override void OnCloseRequested()
		{
			this.Abort();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			this.Abort();
		}

		private void Abort()
		{
			this.aborting = true;
			this.cancelButton.Enabled = false;
			this.SetMessage("Cancelling...");
		}
	}
}
