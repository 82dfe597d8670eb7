// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.GraphAnalysisCoordinator: the graph of a data display, its suites and its spreadsheet export settings.
using System;
using System.Collections.Generic;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Analysis.Operation;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	/// <summary>
	/// The graph part of a display: its canvas, the suites and test setups it shows, and the
	/// callbacks that fill spreadsheet exports.
	/// </summary>
	public class GraphAnalysisCoordinator
	{
		private readonly AnalysisCoordinator owner;
		private readonly List<KeyValuePair<IAnalysisSuite, ITestSetup>> pairs = new List<KeyValuePair<IAnalysisSuite, ITestSetup>>();

		public GraphAnalysisCoordinator(AnalysisCoordinator owner)
		{
			this.owner = owner;
		}

		public GraphCanvas Canvas
		{
			get { return this.owner.UI.GraphCanvas; }
		}

		/// <summary>The Y axes the graph draws now.</summary>
		public GraphAnalysisSetup AnalysisSetup
		{
			get { return new GraphAnalysisSetup(this.Canvas.YNames); }
		}

		/// <summary>Adjusts the parameters of a spreadsheet export for a suite (fills the customized list).</summary>
		public Func<IAnalysisSuite, ExcelExportManager.ExcelExportParameters, ExcelExportManager.ExcelExportParameters> Export { get; set; }

		/// <summary>Copies the recording settings into an export manager before an export.</summary>
		public Action<ExportManager> SetRecordingSetupToExportManager { get; set; }

		/// <summary>Raised (sender: the analysis setup form) when the user changes the auto analysis setup.</summary>
		public EventHandler OnAutoAnalysisSetupChanged { get; set; }

		public IAnalysisSuite CurrentAnalysisSuite { get; set; }

		public ITestSetup CurrentTestSetup { get; set; }

		/// <summary>The suites and test setups added, in order.</summary>
		public IList<KeyValuePair<IAnalysisSuite, ITestSetup>> SuitesAndSetups
		{
			get { return this.pairs.AsReadOnly(); }
		}

		public void AddAnalysisSuiteAndTestSetup(IAnalysisSuite suite, ITestSetup setup)
		{
			for (int i = 0; i < this.pairs.Count; i++)
			{
				if (this.pairs[i].Key == suite)
				{
					this.pairs[i] = new KeyValuePair<IAnalysisSuite, ITestSetup>(suite, setup);
					return;
				}
			}
			this.pairs.Add(new KeyValuePair<IAnalysisSuite, ITestSetup>(suite, setup));
		}

		/// <summary>suites and setups are parallel arrays; they replace what was added before.</summary>
		public void AddAnalysisSuiteAndTestSetup(IAnalysisSuite[] suites, ITestSetup[] setups)
		{
			this.pairs.Clear();
			for (int i = 0; i < suites.Length; i++)
			{
				this.AddAnalysisSuiteAndTestSetup(suites[i], i < setups.Length ? setups[i] : null);
			}
		}

		/// <summary>Redraws the graph with the applied preferences.</summary>
		public void ApplyPreferences()
		{
			this.Canvas.ApplyPreferences(this.Canvas.Preferences);
		}

		/// <summary>
		/// The export parameters of suite: its data, the graph's Y axes and the setup name, then
		/// adjusted by Export when set.
		/// </summary>
		public ExcelExportManager.ExcelExportParameters GetExcelExportParameter(IAnalysisSuite suite)
		{
			ExcelExportManager.ExcelExportParameters parameters = new ExcelExportManager.ExcelExportParameters(suite);
			parameters.ListValues = AnalysisCoordinator.Query(suite);
			parameters.YNames = this.Canvas.YNames;
			parameters.GraphImage = this.Canvas.GetCapturedImage();
			parameters.SetupName = this.Canvas.Renders.Texts.SetupNameText;
			parameters.RecordTime = DateTime.Now;
			Func<IAnalysisSuite, ExcelExportManager.ExcelExportParameters, ExcelExportManager.ExcelExportParameters> export = this.Export;
			if (export != null)
			{
				parameters = export(suite, parameters) ?? parameters;
			}
			return parameters;
		}

		/// <summary>Shows the secondary-sweep values of suite above the graph.</summary>
		public void UpdateVar2Text(IAnalysisSuite suite)
		{
			this.Canvas.Renders.Texts.Var2Text = this.owner.GetVar2Text(suite);
		}
	}
}
