// Stand-in for the list part of a data display: shows the values in a table and hands them to spreadsheet exports.
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Agilent.B1500.Analysis.Operation;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	/// <summary>
	/// Fills the display's list with one column per data variable and one row per point.
	/// </summary>
	public class ListAnalysisCoordinator
	{
		private readonly AnalysisDisplayUI ui;

		public ListAnalysisCoordinator(AnalysisDisplayUI ui)
		{
			this.ui = ui;
		}

		/// <summary>
		/// Puts the data of the parameters' suite into parameters.ListValues and returns them.
		/// listSetup (the suite's list setup) is accepted as the caller passes it; all variables are listed.
		/// </summary>
		public ExcelExportManager.ExcelExportParameters GetListValues(ExcelExportManager.ExcelExportParameters parameters, object listSetup)
		{
			if (parameters.Suite != null)
			{
				parameters.ListValues = AnalysisCoordinator.Query(parameters.Suite);
			}
			return parameters;
		}

		/// <summary>
		/// Shows data in the list (null clears it).
		/// </summary>
		public void Show(IList<KeyValuePair<string, double[]>> data)
		{
			ListView list = this.ui.DataList;
			if (list.IsHandleCreated && list.InvokeRequired)
			{
				list.BeginInvoke(new MethodInvoker(delegate { this.Show(data); }));
				return;
			}
			list.BeginUpdate();
			try
			{
				list.Items.Clear();
				list.Columns.Clear();
				if (data == null || data.Count == 0)
				{
					return;
				}
				list.Columns.Add("No.", 40);
				int length = 0;
				foreach (KeyValuePair<string, double[]> column in data)
				{
					list.Columns.Add(column.Key, 90);
					length = System.Math.Max(length, column.Value == null ? 0 : column.Value.Length);
				}
				for (int k = 0; k < length; k++)
				{
					ListViewItem item = new ListViewItem((k + 1).ToString(CultureInfo.InvariantCulture));
					foreach (KeyValuePair<string, double[]> column in data)
					{
						double[] values = column.Value;
						item.SubItems.Add(values != null && k < values.Length ? values[k].ToString("G6", CultureInfo.InvariantCulture) : string.Empty);
					}
					list.Items.Add(item);
				}
			}
			finally
			{
				list.EndUpdate();
			}
		}
	}
}
