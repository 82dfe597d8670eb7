// Stand-in for Agilent.B1500.Test.Bench.AnalysisSuite: the data of a run (live or recalled) with its display setup.
using System;
using System.Collections.Generic;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class AnalysisSuite : IAnalysisSuite, IAnalysisSetup, IVectorAnalysisSetup, IGraphAnalysisSetup, IListAnalysisSetup, IScalarAnalysisSetup
	{
		private readonly object gate = new object();
		private List<KeyValuePair<string, double[]>> data = new List<KeyValuePair<string, double[]>>();

		public AnalysisSuite(string title, IGraphPreferenceSetup preference)
		{
			this.Title = this.Name = title;
			this.RecordTime = DateTime.MinValue;
			this.IterationCount = 0;
			this.StoreKey = Guid.Empty;
			this.SetupInfo = new SetupInfo();
			this.Annotations = new AnalysisMarkings();
			this.Pointers = new AnalysisMarkings();
			this.GraphPreference = preference != null ? preference.Snapshot() : new GraphPreferenceSetup();
		}

		public IList<KeyValuePair<string, double[]>> QueryData()
		{
			lock (this.gate)
			{
				return new List<KeyValuePair<string, double[]>>(this.data);
			}
		}

		/// <summary>Replaces the data (arrays are kept, not copied).</summary>
		public void SetData(IEnumerable<KeyValuePair<string, double[]>> values)
		{
			lock (this.gate)
			{
				this.data = new List<KeyValuePair<string, double[]>>(values);
			}
		}

		/// <summary>The suite's data belongs to setup title; OutputKey follows it unless set.</summary>
		public string Title { get; set; }

		/// <summary>The setup name (a run's title adds its count and record time).</summary>
		public string Name { get; private set; }

		private string outputKey;

		/// <summary>The data display the suite goes to: one per setup title, or a shared one when set so.</summary>
		public string OutputKey
		{
			get { return this.outputKey ?? this.Title; }
			set { this.outputKey = value; }
		}

		public Guid StoreKey { get; set; }
		public DateTime RecordTime { get; set; }
		public int IterationCount { get; set; }

		public IAnalysisSetup Setup
		{
			get { return this; }
		}

		public IVectorAnalysisSetup Vector
		{
			get { return this; }
		}

		public IScalarAnalysisSetup Scalar
		{
			get { return this; }
		}

		IGraphAnalysisSetup IVectorAnalysisSetup.Graph
		{
			get { return this; }
		}

		IListAnalysisSetup IVectorAnalysisSetup.List
		{
			get { return this; }
		}

		public IGraphPreferenceSetup GraphPreference { get; }

		string IGraphAnalysisSetup.Name
		{
			get { return this.Name; }
		}

		/// <summary>The first data variable.</summary>
		public string XName
		{
			get
			{
				IList<KeyValuePair<string, double[]>> values = this.QueryData();
				return values.Count > 0 ? values[0].Key : string.Empty;
			}
		}

		/// <summary>The second data variable (the measured current).</summary>
		public string[] YNames
		{
			get
			{
				IList<KeyValuePair<string, double[]>> values = this.QueryData();
				return values.Count > 1 ? new string[] { values[1].Key } : new string[0];
			}
		}

		/// <summary>Every data variable, in order.</summary>
		public string[] Names
		{
			get
			{
				List<string> names = new List<string>();
				foreach (KeyValuePair<string, double[]> pair in this.QueryData())
				{
					names.Add(pair.Key);
				}
				return names.ToArray();
			}
		}

		public SetupInfo SetupInfo { get; set; }
		public AnalysisMarkings Annotations { get; }
		public AnalysisMarkings Pointers { get; }

		IAnalysisMarkings IGraphAnalysisSetup.Annotations
		{
			get { return this.Annotations; }
		}

		IAnalysisMarkings IGraphAnalysisSetup.Pointers
		{
			get { return this.Pointers; }
		}

		/// <summary>Scalar results from the data: the largest |I|, and for a sweep the resistance at the last point.</summary>
		public IList<KeyValuePair<string, double>> QueryValues()
		{
			List<KeyValuePair<string, double>> values = new List<KeyValuePair<string, double>>();
			IList<KeyValuePair<string, double[]>> data = this.QueryData();
			if (data.Count < 2 || data[1].Value.Length == 0)
			{
				return values;
			}
			double[] x = data[0].Value;
			double[] y = data[1].Value;
			double max = 0;
			foreach (double value in y)
			{
				max = Math.Max(max, Math.Abs(value));
			}
			values.Add(new KeyValuePair<string, double>("Imax", max));
			int last = Math.Min(x.Length, y.Length) - 1;
			if (last >= 0 && y[last] != 0)
			{
				values.Add(new KeyValuePair<string, double>("R", x[last] / y[last]));
			}
			return values;
		}
	}
}
