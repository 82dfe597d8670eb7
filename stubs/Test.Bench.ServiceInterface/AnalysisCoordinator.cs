// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.AnalysisCoordinator: the contents of one data display (graph, list) and its automatic exports after a measurement.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Analysis.Operation;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	/// <summary>
	/// Holds the display's UI, its graph and list coordinators, the setup information per suite
	/// and the export callbacks that run after each measurement has been read.
	/// </summary>
	public class AnalysisCoordinator : IDisposable
	{
		public delegate void AutoExcelExportMethod(ExcelExportManager manager, ExcelExportManager.ExcelExportParameters parameters, IAnalysisSuite suite, GraphAnalysisCoordinator graph);

		public delegate void AutoSaveImageMethod(GraphAnalysisCoordinator graph, IAnalysisSuite suite, out Action fileNameChanger, bool delayedExcelExport);

		public delegate void AutoSaveTestRecordParametersMethod(IAnalysisSuite suite, GraphAnalysisCoordinator graph, bool delayedExcelExport);

		private readonly Dictionary<IAnalysisSuite, SetupInfo> setupInfos = new Dictionary<IAnalysisSuite, SetupInfo>();
		private AutoExcelExportMethod classicExcel;
		private AutoSaveImageMethod classicImage;
		private AutoSaveTestRecordParametersMethod classicParameters;
		private AutoExcelExportMethod applicationExcel;
		private AutoSaveImageMethod applicationImage;
		private AutoSaveTestRecordParametersMethod applicationParameters;

		public AnalysisCoordinator()
		{
			this.UI = new AnalysisDisplayUI();
			this.Vector = new VectorAnalysisCoordinator(this);
		}

		/// <summary>The display's content control (graph canvas and data list).</summary>
		public AnalysisDisplayUI UI { get; private set; }

		public VectorAnalysisCoordinator Vector { get; private set; }

		/// <summary>Automatic exports run only while this returns true (null: always).</summary>
		public Func<bool> GetAutoRecordingValidity { get; set; }

		public void SetAutoExportDelegatesForClassicTest(AutoExcelExportMethod excel, AutoSaveImageMethod image, AutoSaveTestRecordParametersMethod parameters)
		{
			this.classicExcel = excel;
			this.classicImage = image;
			this.classicParameters = parameters;
		}

		public void SetAutoExportDelegatesForApplicationTest(AutoExcelExportMethod excel, AutoSaveImageMethod image, AutoSaveTestRecordParametersMethod parameters)
		{
			this.applicationExcel = excel;
			this.applicationImage = image;
			this.applicationParameters = parameters;
		}

		/// <summary>
		/// Keeps the setup information shown for suite.
		/// </summary>
		public void SetSetupInfo(IAnalysisSuite suite, ref SetupInfo setupInfo)
		{
			if (suite == null)
			{
				return;
			}
			lock (this.setupInfos)
			{
				this.setupInfos[suite] = setupInfo;
			}
		}

		/// <summary>
		/// The secondary-sweep values of suite as text ("Var2: a, b, c"), or empty.
		/// </summary>
		public string GetVar2Text(IAnalysisSuite suite)
		{
			SetupInfo info;
			lock (this.setupInfos)
			{
				if (suite == null || !this.setupInfos.TryGetValue(suite, out info) || info == null)
				{
					return string.Empty;
				}
			}
			object values = info.Var2Values;
			if (values == null)
			{
				return string.Empty;
			}
			IEnumerable list = values as IEnumerable;
			if (list == null || values is string)
			{
				return "Var2: " + Convert.ToString(values, CultureInfo.InvariantCulture);
			}
			StringBuilder text = new StringBuilder("Var2:");
			foreach (object value in list)
			{
				text.Append(' ').Append(Convert.ToString(value, CultureInfo.InvariantCulture));
			}
			return text.ToString();
		}

		/// <summary>
		/// Shows suites (the last one in the list) and plots all of them as layers.
		/// </summary>
		public void Show(IList<IAnalysisSuite> suites)
		{
			List<IList<KeyValuePair<string, double[]>>> layers = new List<IList<KeyValuePair<string, double[]>>>();
			List<KeyValuePair<string, double[]>> marks = new List<KeyValuePair<string, double[]>>();
			foreach (IAnalysisSuite suite in suites)
			{
				layers.Add(Query(suite));
				IGraphAnalysisSetup graph = suite == null || suite.Setup == null || suite.Setup.Vector == null ? null : suite.Setup.Vector.Graph;
				if (graph != null && graph.Annotations != null)
				{
					marks.AddRange(graph.Annotations.Items);
				}
			}
			this.UI.GraphCanvas.Marks = marks;
			this.UI.GraphCanvas.SetLayers(layers);
			this.Vector.List.Show(layers.Count > 0 ? layers[layers.Count - 1] : null);
		}

		/// <summary>
		/// Runs the automatic exports for suite in the order parameters, spreadsheet, image. Meant
		/// for a worker thread: the export callbacks may wait for the test record.
		/// </summary>
		public void RunAutoExports(IAnalysisSuite suite)
		{
			Func<bool> validity = this.GetAutoRecordingValidity;
			if (suite == null || validity != null && !validity())
			{
				return;
			}
			AutoExcelExportMethod excel = this.classicExcel ?? this.applicationExcel;
			AutoSaveImageMethod image = this.classicImage ?? this.applicationImage;
			AutoSaveTestRecordParametersMethod parameters = this.classicParameters ?? this.applicationParameters;
			GraphAnalysisCoordinator graph = this.Vector.Graph;
			bool delayedExcelExport = excel != null;
			if (parameters != null)
			{
				parameters(suite, graph, delayedExcelExport);
			}
			if (excel != null)
			{
				ExcelExportManager manager = new ExcelExportManager();
				manager.Automatic = true;
				Action<ExportManager> settings = graph.SetRecordingSetupToExportManager;
				if (settings != null)
				{
					settings(manager);
				}
				excel(manager, graph.GetExcelExportParameter(suite), suite, graph);
			}
			if (image != null)
			{
				Action fileNameChanger;
				image(graph, suite, out fileNameChanger, delayedExcelExport);
				if (fileNameChanger != null)
				{
					fileNameChanger();
				}
			}
		}

		public void Dispose()
		{
			this.UI.Dispose();
		}

		internal static IList<KeyValuePair<string, double[]>> Query(IAnalysisSuite suite)
		{
			IList<KeyValuePair<string, double[]>> data = suite == null ? null : suite.QueryData();
			return data ?? new List<KeyValuePair<string, double[]>>();
		}
	}
}
