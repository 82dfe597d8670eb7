// Stand-in for Agilent.B1500.Analysis.Operation.DataDisplayAllocationUI: a check box "one data display per measurement".
using System;
using System.Windows.Forms;

namespace Agilent.B1500.Analysis.Operation
{
	/// <summary>
	/// A check box; checked means each measurement result gets its own data display.
	/// </summary>
	public class DataDisplayAllocationUI : UserControl, IDataDisplayAllocationUI
	{
		private readonly CheckBox multiple;
		private bool setting;

		public DataDisplayAllocationUI()
		{
			this.multiple = new CheckBox();
			this.multiple.Text = "Multiple data displays";
			this.multiple.Dock = DockStyle.Fill;
			this.multiple.CheckedChanged += this.CheckedChanged;
			this.Controls.Add(this.multiple);
			this.Size = new System.Drawing.Size(245, 16);
		}

		public event EventHandler MultipleChanged;

		public bool Multiple
		{
			get { return this.multiple.Checked; }
			set
			{
				this.setting = true;
				try
				{
					this.multiple.Checked = value;
				}
				finally
				{
					this.setting = false;
				}
			}
		}

		private void CheckedChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.MultipleChanged;
			if (!this.setting && handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
