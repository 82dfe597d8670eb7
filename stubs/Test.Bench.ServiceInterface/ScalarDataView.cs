// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.ScalarDataView: turns the scalar results of a suite into the parameter text of a record.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Agilent.B1500.Analysis.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public class ScalarDataView
	{
		private IList<KeyValuePair<string, double>> values = new List<KeyValuePair<string, double>>();

		/// <summary>The scalar setup the values are collected from.</summary>
		public IScalarAnalysisSetup DataSetup { get; set; }

		/// <summary>Reads the current values of DataSetup.</summary>
		public void CollectData()
		{
			this.values = this.DataSetup != null ? this.DataSetup.QueryValues() : new List<KeyValuePair<string, double>>();
		}

		/// <summary>The collected values as "name=value" joined by ", ".</summary>
		public string GetParameterNote()
		{
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, double> pair in this.values)
			{
				if (text.Length > 0)
				{
					text.Append(", ");
				}
				text.Append(pair.Key).Append('=').Append(pair.Value.ToString("G6", CultureInfo.InvariantCulture));
			}
			return text.ToString();
		}
	}
}
