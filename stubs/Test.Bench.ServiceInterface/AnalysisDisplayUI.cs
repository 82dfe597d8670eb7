// Stand-in for the content control of a data display: the graph canvas above the data list.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	/// <summary>
	/// A graph canvas and a list of the values, split horizontally.
	/// </summary>
	public class AnalysisDisplayUI : UserControl
	{
		public AnalysisDisplayUI()
		{
			SplitContainer split = new SplitContainer();
			split.Dock = DockStyle.Fill;
			split.Orientation = Orientation.Horizontal;
			this.GraphCanvas = new GraphCanvas();
			this.GraphCanvas.Dock = DockStyle.Fill;
			this.DataList = new ListView();
			this.DataList.Dock = DockStyle.Fill;
			this.DataList.View = View.Details;
			this.DataList.FullRowSelect = true;
			this.DataList.GridLines = true;
			split.Panel1.Controls.Add(this.GraphCanvas);
			split.Panel2.Controls.Add(this.DataList);
			this.Controls.Add(split);
			this.Size = new System.Drawing.Size(560, 480);
			split.SplitterDistance = 300;
		}

		public GraphCanvas GraphCanvas { get; private set; }

		/// <summary>
		/// Paints the whole display (graph and list) on the control's own surface, which its
		/// children cover on screen; DrawToBitmap, which paints only this control, gets the picture.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (Bitmap image = this.CaptureImage())
			{
				e.Graphics.DrawImage(image, 0, 0, this.Width, this.Height);
			}
		}

		public ListView DataList { get; private set; }

		/// <summary>
		/// Draws the display (graph above, the first rows of the list below) into a new bitmap of
		/// the control's size; the caller owns it. Works where window capture is not available.
		/// </summary>
		public Bitmap CaptureImage()
		{
			int width = Math.Max(this.Width, 320);
			int height = Math.Max(this.Height, 320);
			Bitmap image = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(image))
			using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
			{
				g.Clear(Color.White);
				int graphHeight = Math.Max(200, this.GraphCanvas.Height);
				graphHeight = Math.Min(graphHeight, height - 60);
				using (Bitmap graph = this.GraphCanvas.GetCapturedImage())
				{
					g.DrawImage(graph, new Rectangle(0, 0, width, graphHeight));
				}
				int y = graphHeight + 4;
				int columns = this.DataList.Columns.Count;
				if (columns == 0)
				{
					return image;
				}
				int cell = Math.Max(40, width / columns);
				for (int c = 0; c < columns; c++)
				{
					g.DrawString(this.DataList.Columns[c].Text, font, Brushes.Black, c * cell + 2, y);
				}
				g.DrawLine(Pens.Gray, 0, y + 14, width, y + 14);
				y += 16;
				foreach (ListViewItem item in this.DataList.Items)
				{
					if (y + 14 > height)
					{
						break;
					}
					for (int c = 0; c < item.SubItems.Count && c < columns; c++)
					{
						g.DrawString(item.SubItems[c].Text, font, Brushes.Black, c * cell + 2, y);
					}
					y += 14;
				}
			}
			return image;
		}
	}
}
