// Stand-in for Agilent.B1500.Analysis.Operation.AnalysisSetupForm: chooses which variables of a suite the graph draws as Y curves.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Analysis.Operation
{
	/// <summary>
	/// Lists the suite's variables (the first is the X axis); checked ones are plotted. OK applies
	/// the choice to the canvas.
	/// </summary>
	public class AnalysisSetupForm : Form
	{
		private readonly CheckedListBox variables;
		private readonly GraphCanvas canvas;

		public AnalysisSetupForm(IAnalysisSuite suite, GraphCanvas canvas)
		{
			if (suite == null || canvas == null)
			{
				throw new ArgumentNullException();
			}
			this.AnalysisSuite = suite;
			this.canvas = canvas;
			this.Text = "Analysis Setup";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ClientSize = new Size(280, 260);
			this.variables = new CheckedListBox();
			this.variables.Bounds = new Rectangle(10, 10, 260, 200);
			this.variables.CheckOnClick = true;
			IList<KeyValuePair<string, double[]>> data = suite.QueryData() ?? new List<KeyValuePair<string, double[]>>();
			for (int i = data.Count > 1 ? 1 : 0; i < data.Count; i++)
			{
				this.variables.Items.Add(data[i].Key, !canvas.HiddenNames.Contains(data[i].Key));
			}
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Bounds = new Rectangle(110, 222, 75, 26);
			ok.Click += this.OkClicked;
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Bounds = new Rectangle(195, 222, 75, 26);
			this.Controls.AddRange(new Control[] { this.variables, ok, cancel });
			this.AcceptButton = ok;
			this.CancelButton = cancel;
		}

		/// <summary>The suite whose analysis setup is edited.</summary>
		public IAnalysisSuite AnalysisSuite { get; private set; }

		private void OkClicked(object sender, EventArgs e)
		{
			for (int i = 0; i < this.variables.Items.Count; i++)
			{
				string name = (string)this.variables.Items[i];
				if (this.variables.GetItemChecked(i))
				{
					this.canvas.HiddenNames.Remove(name);
				}
				else
				{
					this.canvas.HiddenNames.Add(name);
				}
			}
			this.canvas.Invalidate();
		}
	}
}
