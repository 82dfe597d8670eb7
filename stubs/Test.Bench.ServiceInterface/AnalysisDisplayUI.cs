// Stand-in for the content control of a data display: the graph canvas above the data list.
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

		public ListView DataList { get; private set; }
	}
}
