// Stand-in for the data display manager dialog: lists the open data displays to show or close them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.Analysis.Operation
{
	/// <summary>
	/// A list of the pool's open displays with Show, Close and Close All.
	/// </summary>
	public class DataDisplayWindowsForm : Form
	{
		private readonly DataDisplayPool pool;
		private readonly ListBox list;
		private readonly List<DataDisplay> shown = new List<DataDisplay>();

		public DataDisplayWindowsForm(DataDisplayPool pool)
		{
			this.pool = pool;
			this.Text = "Manage Data Displays";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ClientSize = new Size(380, 260);
			this.list = new ListBox();
			this.list.Bounds = new Rectangle(10, 10, 270, 240);
			Button show = this.AddButton("&Show", 10, delegate { this.Selected(d => d.Replay()); });
			Button close = this.AddButton("&Close", 44, delegate { this.Selected(d => ((DataDisplayForm)d.Form).CloseWindow()); });
			Button closeAll = this.AddButton("Close &All", 78, delegate
			{
				foreach (DataDisplay display in new List<DataDisplay>(this.shown))
				{
					((DataDisplayForm)display.Form).CloseWindow();
				}
				this.Fill();
			});
			Button done = this.AddButton("OK", 220, delegate { this.Close(); });
			this.Controls.Add(this.list);
			this.CancelButton = done;
			this.Fill();
		}

		private Button AddButton(string text, int top, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.Bounds = new Rectangle(290, top, 80, 26);
			button.Click += click;
			this.Controls.Add(button);
			return button;
		}

		private void Selected(Action<DataDisplay> action)
		{
			int index = this.list.SelectedIndex;
			if (index >= 0 && index < this.shown.Count)
			{
				action(this.shown[index]);
				this.Fill();
			}
		}

		private void Fill()
		{
			this.shown.Clear();
			this.list.Items.Clear();
			foreach (DataDisplay display in this.pool.BaseDisplays)
			{
				this.shown.Add(display);
				this.list.Items.Add("Measurement: " + display.Form.Text);
			}
			foreach (DataDisplay display in this.pool.Displays)
			{
				this.shown.Add(display);
				this.list.Items.Add("Result: " + display.Form.Text);
			}
		}
	}
}
