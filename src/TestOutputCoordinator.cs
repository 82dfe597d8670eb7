/*
 * Routes each test's analysis output to result windows drawn from a DataDisplayPool, and wires
 * each window's automatic Excel, image and parameter-note exports to the current RecordingSetup.
 * Start fixes the output mode and clears the router and the stored suite/record pairs. Each Output
 * call then routes the analysis, remembers it in the last* fields, and has the display's reader
 * call back SetSetupInfo when reading ends. SetExportInfo fills parallel lists of suites and
 * records, which export callbacks search by reference. DisplayPreview renders results off screen,
 * caches captured bitmaps by store key in first-in-first-out order, and forwards preview-form
 * requests to subscribers with the shown record's key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Analysis.Operation;
using Agilent.B1500.GuiModels;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Profile;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Operation.PrimitiveTest;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.DataModels;

namespace Agilent.B1500.Test.Operation
{
  /// <summary>
  /// Holds the display pool, the router and the preview form for its lifetime; Dispose unhooks
  /// every handler it added to them before disposing them.
  /// </summary>
  public class TestOutputCoordinator : SingleAutoRefHolder
  {
    /// <summary>
    /// Appended to a setup title to caption the preview form, so a setup titled "Setup1" shows as
    /// "Setup1 (Result)".
    /// </summary>
    private const string PreviewWindowTitle = " (Result)";

    /// <summary>
    /// Upper bound on cached preview bitmaps; once reached, each new capture first evicts the key
    /// at the head of guidQueue, which is the oldest one stored.
    /// </summary>
    public static readonly int MaxCount = 5000;

    /// <summary>
    /// Handed to each display's graph in Output and SetSetupInfoForRecall; the graph keeps the
    /// delegate value of that moment, so a later reassignment here reaches only displays wired
    /// afterwards.
    /// </summary>
    public EventHandler OnAutoAnalysisSetupChanged;

    public Action<IAnalysisSuite> StoreAnalysisEventHandler;

    /// <summary>
    /// The four reference arguments are required; desktop is only passed on to the pool. The six
    /// forwarded events start with no-op handlers, so they can be invoked without a null check.
    /// </summary>
    public TestOutputCoordinator(
      IAnalysisPreferenceSuite preferences,
      Profile.Preference user_preference,
      ITestRecordHeap abs,
      Control parentControl,
      bool desktop)
    {
      if (preferences == null || user_preference == null || abs == null || parentControl == null)
        throw new ArgumentNullException();
      // NoResultsListRecordRequested and ExportFileExecuted get no no-op handler;
      // ExportFileExecuted is invoked without a null check, so it needs a subscriber before any
      // automatic export runs.
      this._preferences = preferences;
      this.user_preference = user_preference;
      this.abs = abs;
      this.displayPool = new DataDisplayPool(preferences, parentControl, desktop);
      // Pool events arrive at the private handlers first; OnUpdateRequested inspects them for the
      // preview before passing them on.
      this.displayPool.UpdateRequested += new AnalysisSuiteEventHandler(this.OnUpdateRequested);
      this.displayPool.DisplayLosing += new AnalysisSuiteEventHandler(this.OnDisplayLosing);
      this.displayPool.RemoveRequested += new AnalysisSuiteEventHandler(this.OnRemoveRequested);
      this.outputRouter = new TestOutputRouter(this.displayPool);
      this.mode = TestOutputCoordinator.OutputMode.Overwrite;
      this.onUpdateRequested = new AnalysisSuiteEventHandler(TestOutputCoordinator.Fallback);
      this.onDisplayLosing = new AnalysisSuiteEventHandler(TestOutputCoordinator.Fallback);
      this.onRemoveRequested = new AnalysisSuiteEventHandler(TestOutputCoordinator.Fallback);
      this.onRecallRequested = new DisplayPreviewForm.DisplayPreviewEventHandler(TestOutputCoordinator.Fallback);
      this.onDisplayRequested = new DisplayPreviewForm.DisplayPreviewEventHandler(TestOutputCoordinator.Fallback);
      this.onFindRecordRequested = new DisplayPreviewForm.DisplayPreviewEventHandler(TestOutputCoordinator.Fallback);
      this.previewForm = new DisplayPreviewForm();
      // An owned preview form stays above its owner and closes with it; with no enclosing form it
      // is left without an owner.
      Form form = parentControl.FindForm();
      if (form != null)
        this.previewForm.Owner = form;
      this.previewForm.DisplayRequested += new DisplayPreviewForm.DisplayPreviewEventHandler(this.previewForm_DisplayRequested);
      this.previewForm.RecallRequested += new DisplayPreviewForm.DisplayPreviewEventHandler(this.previewForm_RecallRequested);
      // FormClosing hides the form on a user close, so this single instance is reused for every
      // preview.
      this.previewForm.FormClosing += new FormClosingEventHandler(this.previewForm_FormClosing);
      this.storedSuites = new List<IAnalysisSuite>();
      this.storedRecords = new List<ITestRecord>();
    }

    /// <summary>
    /// Output reads Recording, ExportToExcel, SaveExcel and SaveImage from this without a null
    /// check, so it must be assigned before the first Output.
    /// </summary>
    public ITestRecordingSetup RecordingSetup { get; set; }

    /// <summary>
    /// Called once per Output; its result plus one becomes the run's iteration count and setCount.
    /// </summary>
    public Func<int> TestCountGetter { get; set; }

    /// <summary>
    /// Each custom accessor adds to or removes from the private delegate that began as a no-op
    /// fallback.
    /// </summary>
    public event AnalysisSuiteEventHandler UpdateRequested
    {
      add => this.onUpdateRequested += value;
      remove => this.onUpdateRequested -= value;
    }

    public event AnalysisSuiteEventHandler DisplayLosing
    {
      add => this.onDisplayLosing += value;
      remove => this.onDisplayLosing -= value;
    }

    public event AnalysisSuiteEventHandler RemoveRequested
    {
      add => this.onRemoveRequested += value;
      remove => this.onRemoveRequested -= value;
    }

    public event DisplayPreviewForm.DisplayPreviewEventHandler RecallRequested
    {
      add => this.onRecallRequested += value;
      remove => this.onRecallRequested -= value;
    }

    public event DisplayPreviewForm.DisplayPreviewEventHandler DisplayRequested
    {
      add => this.onDisplayRequested += value;
      remove => this.onDisplayRequested -= value;
    }

    public event DisplayPreviewForm.DisplayPreviewEventHandler FindRecordRequested
    {
      add => this.onFindRecordRequested += value;
      remove => this.onFindRecordRequested -= value;
    }

    /// <summary>
    /// Raised by FindNoResultListRecordGetter when the record heap has no record for a suite; a
    /// subscriber is expected to assign NoResultsListRecordGetter.
    /// </summary>
    public event EventHandler NoResultsListRecordRequested
    {
      add => this.onNoResultsListRecordRequested += value;
      remove => this.onNoResultsListRecordRequested -= value;
    }

    /// <summary>
    /// Raised when an automatic export chain ends: by Excel export, the image file mover or the
    /// parameter saver, whichever the RecordingSetup flags make the last step.
    /// </summary>
    public event EventHandler ExportFileExecuted
    {
      add => this.onExportFileExecuted += value;
      remove => this.onExportFileExecuted -= value;
    }

    public bool BaseDisplaysVisibility => this.displayPool.BaseDisplaysVisibility;

    public string TargetTag { get; set; }

    /// <summary>
    /// Supplies the RecordTime used in Excel file names and fallback image titles;
    /// FindNoResultListRecordGetter resets it to null and fills it again.
    /// </summary>
    public ITestRecord NoResultsListRecordGetter { get; set; }

    public void ToggleBaseDisplaysVisibility() => this.displayPool.ToggleBaseDisplaysVisibility();

    public void SetItemizer(IItemizer itemizer) => this.displayPool.SetItemizer(itemizer);

    public void SetMessenger(IMessenger messenger) => this.displayPool.SetMessenger(messenger);

    /// <summary>
    /// Begins a run: later Output calls use this mode, and the cleared stored pairs mean
    /// SetExportInfo must be called again before exports can match records.
    /// </summary>
    public void Start(TestOutputCoordinator.OutputMode mode)
    {
      this.mode = mode;
      this.outputRouter.Clear();
      this.storedRecords.Clear();
      this.storedSuites.Clear();
    }

    /// <summary>
    /// Order matters here: route the analysis, start the display, stamp the iteration count, and
    /// only then wire the export delegates and graph state on the display the router chose.
    /// </summary>
    public void Output(ITestSetupFixture target)
    {
      if (target == null)
        throw new ArgumentNullException();
      ITestSetup testSetup = target.Setup;
      IAnalysisSuite analysis = target.Analysis;
      using (new AutoRefBox(new object[] { target, testSetup, analysis }))
      {
        // In Append mode the new graph inherits the preferences of the current append display, or
        // of the first base display when none is appending.
        DataDisplay appendDisplay = this.displayPool.GetAppendDisplay();
        IGraphPreferenceSetup setValue = null;
        if (appendDisplay == null && this.displayPool.BaseDisplays.Length > 0)
          appendDisplay = this.displayPool.BaseDisplays[0];
        if (appendDisplay != null && appendDisplay.AnalysisSuite != null)
          setValue = appendDisplay.AnalysisSuite.Setup.Vector.GraphPreference;
        // Update routes without a mode and lets the router choose; Overwrite maps to a
        // single-suite display and Append to an appending one.
        if (this.mode == TestOutputCoordinator.OutputMode.Update)
          this.outputRouter.Route(analysis);
        else
          this.outputRouter.Route(analysis, this.mode == TestOutputCoordinator.OutputMode.Overwrite ? DataDisplayMode.Single : DataDisplayMode.Append);
        // Copies the preference values into the routed display's setup, then re-applies them to
        // the graph and its canvas so the merged graph draws with the same settings.
        if (this.mode == TestOutputCoordinator.OutputMode.Append && setValue != null)
        {
          DataDisplay displayToMergeTo = this.outputRouter.Lookup(analysis);
          displayToMergeTo.AnalysisSuite.Setup.Vector.GraphPreference.SetValues(setValue);
          displayToMergeTo.Coordinator.Vector.Graph.ApplyPreferences();
          displayToMergeTo.Coordinator.Vector.Graph.Canvas.ApplyPreferences(setValue.Snapshot());
        }
        this.outputRouter.Lookup(analysis).Start();
        // Chained assignment: if TestCountGetter returns 4, both IterationCount and setCount
        // become 5; setCount later numbers Excel file names and fallback image titles.
        analysis.Setup.IterationCount = this.setCount = this.TestCountGetter() + 1;
        this.lastSetup = testSetup;
        this.lastAnalysisSuite = analysis;
        this.lastDisplay = this.outputRouter.Lookup(analysis);
        // The parameterless SetSetupInfo reads lastSetup, lastAnalysisSuite and lastDisplay when
        // the read finishes, so it uses whatever the latest Output stored.
        this.lastDisplay.Reader.ReadFinished += new Action(this.SetSetupInfo);
        AnalysisCoordinator coordinator = this.lastDisplay.Coordinator;
        // The lambda reads RecordingSetup.Recording each time the coordinator asks, not once here.
        coordinator.GetAutoRecordingValidity = () => this.RecordingSetup.Recording;
        AnalysisCoordinator.AutoExcelExportMethod exportMethodForPrimitiveTest = null;
        AnalysisCoordinator.AutoSaveImageMethod performanceCheckMethod = null;
        AnalysisCoordinator.AutoExcelExportMethod exportMethodForApplication = null;
        AnalysisCoordinator.AutoSaveImageMethod applicationTestcheckMethod = null;
        AnalysisCoordinator.AutoSaveTestRecordParametersMethod saveMethod;
        // Parameter notes are written to the record only when the results list shows the
        // Parameters column; otherwise ExportToExcel looks up the record itself.
        if (this.user_preference.UserPreferenceData.TestResult.Columns.Parameters.Visible)
          saveMethod = new AnalysisCoordinator.AutoSaveTestRecordParametersMethod(this.SaveTestRecordParameters);
        else
          saveMethod = null;
        // Both Excel options use the same ExportToExcel method; only the slot differs, chosen by
        // whether the target is a primitive test fixture.
        if (this.RecordingSetup.ExportToExcel || this.RecordingSetup.SaveExcel)
        {
          if (target is IPrimitiveTestSetupFixture)
            exportMethodForPrimitiveTest = new AnalysisCoordinator.AutoExcelExportMethod(this.ExportToExcel);
          else
            exportMethodForApplication = new AnalysisCoordinator.AutoExcelExportMethod(this.ExportToExcel);
        }
        // Image saving is split the same way; the slot not chosen stays null.
        if (this.RecordingSetup.SaveImage)
        {
          if (target is IPrimitiveTestSetupFixture)
            performanceCheckMethod = new AnalysisCoordinator.AutoSaveImageMethod(this.SaveImageAutomatically);
          else
            applicationTestcheckMethod = new AnalysisCoordinator.AutoSaveImageMethod(this.SaveImageAutomatically);
        }
        this.lastDisplay.Coordinator.Vector.Graph.SetRecordingSetupToExportManager = new Action<ExportManager>(this.SetRecordingSetupToExportManager);
        // Both setters run on every Output, so the slot for the other test kind is always given
        // null export and image methods, while saveMethod goes to both.
        this.lastDisplay.Coordinator.SetAutoExportDelegatesForClassicTest(exportMethodForPrimitiveTest, performanceCheckMethod, saveMethod);
        this.lastDisplay.Coordinator.SetAutoExportDelegatesForApplicationTest(exportMethodForApplication, applicationTestcheckMethod, saveMethod);
        this.lastDisplay.Coordinator.Vector.Graph.Canvas.Renders.Texts.TargetTag = this.TargetTag;
        this.lastDisplay.Coordinator.Vector.Graph.Canvas.Renders.Texts.SetupNameText = analysis.Setup.Vector.Graph.Name;
        this.lastDisplay.Coordinator.Vector.Graph.AddAnalysisSuiteAndTestSetup(analysis, testSetup);
        this.lastDisplay.Coordinator.Vector.Graph.CurrentTestSetup = testSetup;
        this.lastDisplay.Coordinator.Vector.Graph.CurrentAnalysisSuite = analysis;
        this.lastDisplay.Coordinator.Vector.Graph.OnAutoAnalysisSetupChanged = this.OnAutoAnalysisSetupChanged;
      }
    }

    /// <summary>
    /// Wraps a single fixture into one-element arrays for the array overload.
    /// </summary>
    public void SetSetupInfoForRecall(ITestSetupFixture testSetupFixture)
    {
      IAnalysisSuite suite = testSetupFixture.Analysis;
      ITestSetup setup = testSetupFixture.Setup;
      this.SetSetupInfoForRecall(new IAnalysisSuite[1]
      {
        suite
      }, new ITestSetup[1] { setup });
    }

    /// <summary>
    /// The first suite chooses the display; a null first suite falls back to the first base
    /// display, so at least one base display must exist then. setups needs at least as many entries
    /// as suites.
    /// </summary>
    public void SetSetupInfoForRecall(IAnalysisSuite[] suites, ITestSetup[] setups)
    {
      IAnalysisSuite suite = suites[0];
      ITestSetup setup = setups[0];
      DataDisplay dataDisplay = null;
      if (suite != null)
        dataDisplay = this.outputRouter.Lookup(suite);
      else
        dataDisplay = this.displayPool.BaseDisplays[0];
      if (dataDisplay == null)
        return;
      dataDisplay.Replay();
      dataDisplay.Coordinator.Vector.Graph.AddAnalysisSuiteAndTestSetup(suites, setups);
      dataDisplay.Coordinator.Vector.Graph.CurrentTestSetup = setup;
      dataDisplay.Coordinator.Vector.Graph.CurrentAnalysisSuite = suite;
      dataDisplay.Coordinator.Vector.Graph.OnAutoAnalysisSetupChanged = this.OnAutoAnalysisSetupChanged;
      // Applies setup info for each suite/setup pair by index without redrawing; the single
      // DisplaySetupInfo call afterwards updates the text once for the first suite.
      for (int index = 0; index < suites.Length; ++index)
        this.SetSetupInfo(setups[index], suites[index], dataDisplay, false);
      this.DisplaySetupInfo(dataDisplay, suite);
      dataDisplay.Form.Refresh();
      // Removing before adding leaves exactly one subscription, however often recall runs on the
      // same display.
      dataDisplay.DisplayLosing -= new AnalysisSuiteEventHandler(this.OnDisplayLosing);
      dataDisplay.DisplayLosing += new AnalysisSuiteEventHandler(this.OnDisplayLosing);
    }

    /// <summary>
    /// Copies the ten ExcelSettings flags and file-name options onto the export manager; with no
    /// RecordingSetup the manager keeps its own values.
    /// </summary>
    public void SetRecordingSetupToExportManager(ExportManager manager)
    {
      if (this.RecordingSetup == null)
        return;
      manager.AutoListExportEnabled = this.RecordingSetup.ExcelSettings.AutoList;
      manager.AutoGraphExportEnabled = this.RecordingSetup.ExcelSettings.AutoGraph;
      manager.AutoCustomizedListExportEnabled = this.RecordingSetup.ExcelSettings.AutoCustomizedList;
      manager.ManualListExportEnabled = this.RecordingSetup.ExcelSettings.ManualList;
      manager.ManualGraphExportEnabled = this.RecordingSetup.ExcelSettings.ManualGraph;
      manager.ManualCustomizedListExportEnabled = this.RecordingSetup.ExcelSettings.ManualCustomizedList;
      manager.FileNameDeviceId = this.RecordingSetup.ExcelSettings.FileNameDeviceId;
      manager.FileNameSetupName = this.RecordingSetup.ExcelSettings.FileNameSetupName;
      manager.FileNameDate = this.RecordingSetup.ExcelSettings.FileNameDate;
      manager.FileNameTime = this.RecordingSetup.ExcelSettings.FileNameTime;
    }

    /// <summary>
    /// Wraps one suite and one record into arrays for the array overload.
    /// </summary>
    public void SetExportInfo(
      IAnalysisSuite suite,
      ITestRecord record,
      Func<ITestRecord, IAnalysisSuite, ExcelExportManager.ExcelExportParameters, ExcelExportManager.ExcelExportParameters> method)
    {
      this.SetExportInfo(new IAnalysisSuite[1]
      {
        suite
      }, new ITestRecord[1] { record }, method);
    }

    /// <summary>
    /// Appends suites and records to the stored lists so that equal indexes pair them; a suite
    /// added twice is found at its first index by every later lookup.
    /// </summary>
    public void SetExportInfo(
      IAnalysisSuite[] suites,
      ITestRecord[] records,
      Func<ITestRecord, IAnalysisSuite, ExcelExportManager.ExcelExportParameters, ExcelExportManager.ExcelExportParameters> method)
    {
      IAnalysisSuite suite = suites.Length > 0 ? suites[0] : null;
      ITestRecord testRecord = records.Length > 0 ? records[0] : null;
      this.storedSuites.AddRange(suites);
      this.storedRecords.AddRange(records);
      // With records present, each suite that has a record at its index takes that record's time
      // and iteration index; with 3 suites and 2 records the third suite is left unstamped.
      if (testRecord != null)
      {
        for (int index = 0; index < suites.Length; ++index)
        {
          if (records.Length > index)
          {
            suites[index].Setup.Vector.Graph.RecordTime = records[index].RecordTime;
            suites[index].Setup.IterationCount = records[index].IterationIndex;
          }
        }
      }
      // Export goes through the display routed for the first suite, or the first base display when
      // the router has none.
      DataDisplay displayToExport = null;
      if (suite != null)
        displayToExport = this.outputRouter.Lookup(suite);
      if (displayToExport == null && this.displayPool.BaseDisplays.Length > 0)
        displayToExport = this.displayPool.BaseDisplays[0];
      this.Export = method;
      if (displayToExport != null)
      {
        GraphAnalysisCoordinator graph = displayToExport.Coordinator.Vector.Graph;
        // The lambda searches storedSuites when the graph exports, so pairs added after this call
        // are found too; a suite with no stored pair returns the parameters unchanged.
        Func<IAnalysisSuite, ExcelExportManager.ExcelExportParameters, ExcelExportManager.ExcelExportParameters> func = (x, p) =>
        {
          for (int index = 0; index < this.storedSuites.Count; ++index)
          {
            if (this.storedSuites[index] == x)
            {
              return method(this.storedRecords[index], x, p);
            }
          }
          return p;
        };
        graph.Export = func;
      }
      // Rewires every base and result display so manual exports also pick up the current
      // RecordingSetup.
      foreach (DataDisplay baseDisplay in this.displayPool.BaseDisplays)
        baseDisplay.Coordinator.Vector.Graph.SetRecordingSetupToExportManager = new Action<ExportManager>(this.SetRecordingSetupToExportManager);
      foreach (DataDisplay display in this.displayPool.Displays)
        display.Coordinator.Vector.Graph.SetRecordingSetupToExportManager = new Action<ExportManager>(this.SetRecordingSetupToExportManager);
    }

    /// <summary>
    /// Parameterless form subscribed to a display reader's ReadFinished in Output.
    /// </summary>
    public void SetSetupInfo() => this.SetSetupInfo(this.lastSetup, this.lastAnalysisSuite, this.lastDisplay, true);

    /// <summary>
    /// Uses the SetupInfo already on the graph setup and asks the test setup to fill it only while
    /// Var2Values is null, then hands it to the display's coordinator.
    /// </summary>
    public void SetSetupInfo(
      ITestSetup testSetup,
      IAnalysisSuite suite,
      DataDisplay display,
      bool displaySetupInfo)
    {
      SetupInfo setupInfo = suite.Setup.Vector.Graph.SetupInfo;
      if (setupInfo.Var2Values == null)
        testSetup.GetSetupInfo(ref setupInfo);
      display.Coordinator.SetSetupInfo(suite, ref setupInfo);
      this.DisplaySetupInfo(display, suite);
    }

    /// <summary>
    /// Removes the suite and the record at the same index together, keeping the two lists aligned;
    /// a suite not stored is ignored.
    /// </summary>
    private void OnDisplayLosing(IAnalysisSuite suite)
    {
      int index = this.storedSuites.IndexOf(suite);
      if (index < 0)
        return;
      this.storedSuites.RemoveAt(index);
      this.storedRecords.RemoveAt(index);
    }

    public void DisplaySetupInfo(DataDisplay display, IAnalysisSuite suite) => display.Coordinator.Vector.Graph.UpdateVar2Text(suite);

    /// <summary>
    /// Called by the analysis coordinator after a measurement, with the Excel manager and the
    /// export parameters to fill.
    /// </summary>
    private void ExportToExcel(
      ExcelExportManager manager,
      ExcelExportManager.ExcelExportParameters parameters,
      IAnalysisSuite suite,
      GraphAnalysisCoordinator graph)
    {
      // After an earlier failure the export is skipped; the completion event still fires unless an
      // image save is pending, because the image mover raises it itself.
      if (manager.HasErrorOccurred)
      {
        if (!this.RecordingSetup.SaveImage || graph.AnalysisSetup.YAxes.Count <= 0)
          this.onExportFileExecuted.Invoke(this, EventArgs.Empty);
        return;
      }
      // With the Parameters column hidden no parameter saver runs, so the record for this suite is
      // looked up here.
      if (!this.user_preference.UserPreferenceData.TestResult.Columns.Parameters.Visible)
        this.FindNoResultListRecordGetter(suite);
      // Read without a null check, so a record must have been found before this point when the
      // column is visible.
      parameters.RecordTime = this.NoResultsListRecordGetter.RecordTime;
      parameters.SetupName = this.lastSetup.Profile.Name;
      parameters.Count = this.setCount;
      if (this.RecordingSetup == null || !RecordingSetup.ExportToExcel && !RecordingSetup.SaveExcel)
        return;
      // The host's Export callback completes the parameters with the first stored record for this
      // suite; with no stored pair they pass through unchanged.
      for (int index = 0; index < this.storedSuites.Count; ++index)
      {
        if (this.storedSuites[index] == suite)
        {
          parameters = this.Export(this.storedRecords[index], suite, parameters);
          break;
        }
      }
      // Without TSV text there is nothing for the customized list sheet, so that part of the
      // export is switched off.
      if (parameters.TsvTexts == null)
        ((ExportManager) manager).AutoCustomizedListExportEnabled = false;
      string fileName = this.excelFileNameCreate(parameters);
      manager.SaveAsEnabled = this.RecordingSetup.SaveExcel;
      // The full path is the configured folder plus the built file name; SaveFormat is set
      // separately and is appended by GetFiles patterns elsewhere as the extension text.
      manager.SaveFullPath = this.RecordingSetup.SaveExcelPath + "\\" + fileName;
      manager.SaveFormat = this.RecordingSetup.SaveExcelFormat;
      ((ExportManager) manager).SameBookEnabled = this.RecordingSetup.ExportToExcel;
      // Any exception while gathering list values or exporting is recorded as HasErrorOccurred
      // instead of being thrown; the finally block raises completion on the same condition as the
      // early exit.
      try
      {
        parameters = this.lastDisplay.Coordinator.Vector.List.GetListValues(parameters, suite.Setup.Vector.List);
        manager.ExportToExcelPerMeasuring((object) parameters);
      }
      catch
      {
        manager.HasErrorOccurred = true;
      }
      finally
      {
        if (!this.RecordingSetup.SaveImage || graph.AnalysisSetup.YAxes.Count <= 0)
          this.onExportFileExecuted.Invoke(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Polls for the record of this analysis, blocking the calling thread with 100 ms sleeps
    /// between tries.
    /// </summary>
    private void FindNoResultListRecordGetter(IAnalysisSuite analysis)
    {
      this.NoResultsListRecordGetter = null;
      int attempts = 0;
      while (this.NoResultsListRecordGetter == null)
      {
        ++attempts;
        // A MinValue RecordTime means the suite has not been stamped yet, so the loop waits
        // instead of searching.
        if (analysis.Setup.RecordTime == DateTime.MinValue)
        {
          Thread.Sleep(100);
        }
        else
        {
          this.NoResultsListRecordGetter = this.abs.Find(analysis);
          // A record kept out of the results list (recording off) is asked of the host.
          if (this.NoResultsListRecordGetter == null)
            this.onNoResultsListRecordRequested?.Invoke(this, EventArgs.Empty);
          if (this.NoResultsListRecordGetter == null)
            Thread.Sleep(100);
        }
        // attempts is counted before each try, so the loop gives up after the 51st pass, roughly
        // five seconds of sleeping.
        if (attempts > 50)
          break;
      }
      if (this.NoResultsListRecordGetter != null)
        return;
      // When nothing was found, a new record stamped with the current time stands in, so callers
      // can always read RecordTime.
      this.NoResultsListRecordGetter = new TestRecord()
      {
        RecordTime = DateTime.Now
      };
    }

    /// <summary>
    /// Exports only the first suite and first record, through a hidden DataDisplay built with
    /// default preferences.
    /// </summary>
    public void OneTouchExportToExcel(
      IAnalysisSuite[] suites,
      ITestRecord[] recods,
      string directory)
    {
      ExcelExportManager exportManager = new ExcelExportManager();
      DataDisplay display = new DataDisplay();
      try
      {
        display.Form.ShowInTaskbar = false;
        display.SetDefaultPreference(this._preferences);
        display.UpdatePreview(suites);
        display.Coordinator.Vector.Graph.SetRecordingSetupToExportManager = new Action<ExportManager>(this.SetRecordingSetupToExportManager);
        display.Coordinator.Vector.Graph.SetRecordingSetupToExportManager(exportManager);
        // Parameters are taken from the first suite, then time and count come from the first
        // record, so the file name matches that record.
        ExcelExportManager.ExcelExportParameters excelExportParameter = display.Coordinator.Vector.Graph.GetExcelExportParameter(suites[0]);
        excelExportParameter.RecordTime = recods[0].RecordTime;
        excelExportParameter.Count = recods[0].IterationIndex;
        string fileName = this.excelFileNameCreate(excelExportParameter);
        DirectoryInfo directoryInfo = new DirectoryInfo(directory);
        // Searches subfolders too; numbering starts only when the plain name is already present.
        FileInfo[] sameNameFiles = directoryInfo.GetFiles(fileName + this.RecordingSetup.SaveExcelFormat, SearchOption.AllDirectories);
        if (sameNameFiles.Length != 0)
        {
          FileInfo[] numberedFiles = directoryInfo.GetFiles(fileName + "-*" + this.RecordingSetup.SaveExcelFormat, SearchOption.AllDirectories);
          int suffix = 1;
          string numberedName = fileName + "-" + suffix;
          // Setting index to -1 restarts the scan after each hit, so the lowest free suffix wins:
          // with A, A-1 and A-2 present the name becomes A-3, and with A and A-2 present it
          // becomes A-1.
          for (int index = 0; index < numberedFiles.Length; ++index)
          {
            if (numberedFiles[index].Name.Equals(numberedName + this.RecordingSetup.SaveExcelFormat))
            {
              ++suffix;
              numberedName = fileName + "-" + suffix;
              index = -1;
            }
          }
          fileName = numberedName;
        }
        exportManager.SaveAsEnabled = true;
        exportManager.SaveFullPath = directory + "\\" + fileName;
        exportManager.SaveFormat = this.RecordingSetup.SaveExcelFormat;
        ((ExportManager) exportManager).SameBookEnabled = false;
        // List values are gathered into the state before the display is disposed in finally, so
        // the queued export works only from that state.
        ExcelExportManager.ExcelExportParameters state = display.Coordinator.Vector.List.GetListValues(excelExportParameter, suites[0].Setup.Vector.List);
        // Runs ExportToExcelPerMeasuring on a thread-pool thread, so this method returns before
        // the file is written.
        ThreadPool.QueueUserWorkItem(new WaitCallback(exportManager.ExportToExcelPerMeasuring), state);
      }
      finally
      {
        display.Dispose();
        display = null;
      }
    }

    /// <summary>
    /// Builds "SetupName (Count) ; RecordTime", replaces every invalid file-name character with
    /// '_', then square brackets with braces; a setup named Run[2] at count 3 yields a name
    /// beginning "Run{2} (3) ; ", with the ':' of the time turned into '_'.
    /// </summary>
    private string excelFileNameCreate(
      ExcelExportManager.ExcelExportParameters parameters)
    {
      string fileName = this.fileNameReplace(string.Format("{0} ({1}) ; {2}", parameters.SetupName, parameters.Count, parameters.RecordTime));
      return fileName.Replace('[', '{').Replace(']', '}');
    }

    /// <summary>
    /// Replaces each character that Path.GetInvalidFileNameChars reports, one at a time; valid
    /// names pass through unchanged.
    /// </summary>
    private string fileNameReplace(string name)
    {
      string result = name;
      foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
        result = result.Replace(invalidFileNameChar, '_');
      return result;
    }

    /// <summary>
    /// Saves the graph capture to a temporary file now and hands back fileNameChanger, which the
    /// caller runs later to move the file to its final title-based name.
    /// </summary>
    private void SaveImageAutomatically(
      GraphAnalysisCoordinator graph,
      IAnalysisSuite suite,
      out Action fileNameChanger,
      bool delayedExcelExport)
    {
      fileNameChanger = null;
      // Nothing is saved when image saving is off or the graph has no Y axes; fileNameChanger then
      // stays null.
      if (this.RecordingSetup == null || !RecordingSetup.SaveImage || graph.AnalysisSetup.YAxes.Count <= 0)
        return;
      Bitmap image = graph.Canvas.GetCapturedImage();
      string tempName = string.Empty;
      string imageFileName = string.Empty;
      try
      {
        string fileExtension = this.RecordingSetup.SaveImageExtension;
        // An empty extension setting falls back to bitmap.
        if (fileExtension.Length <= 0)
          fileExtension = ".bmp";
        // GetTempFileName creates an empty .tmp file; the loop retries until that name plus the
        // extension is unused, and the empty file is then renamed to it.
        do
        {
          tempName = Path.GetTempFileName();
          imageFileName = tempName + fileExtension;
        }
        while (File.Exists(imageFileName));
        File.Move(tempName, imageFileName);
        tempName = imageFileName;
        // Keeps the suite referenced until the deferred move runs; the reference is released in
        // the move's finally.
        AutoRef suiteRef = new AutoRef(suite);
        fileNameChanger = (Action) (() =>
        {
          try
          {
            string imageTitle = string.Empty;
            // Reduces to: the Parameters column is hidden and either no Excel option is on or the
            // Excel export is not delayed; with the column visible the record lookup is left to
            // SaveTestRecordParameters.
            if (!this.RecordingSetup.ExportToExcel && !this.RecordingSetup.SaveExcel && !this.user_preference.UserPreferenceData.TestResult.Columns.Parameters.Visible || (this.RecordingSetup.ExportToExcel && !delayedExcelExport && !this.user_preference.UserPreferenceData.TestResult.Columns.Parameters.Visible || this.RecordingSetup.SaveExcel && !delayedExcelExport && !this.user_preference.UserPreferenceData.TestResult.Columns.Parameters.Visible))
              this.FindNoResultListRecordGetter(suite);
            // A stamped suite supplies its own title; otherwise the title is built from the last
            // setup's name, setCount and the record time, such as "Name [(5) ; time]" before
            // invalid characters are replaced.
            if (suite.Setup.RecordTime != DateTime.MinValue)
              imageTitle = suite.Setup.Title;
            else
              imageTitle = string.Format("{0} [({1}) ; {2}]", this.lastSetup.Profile.Name, this.setCount, this.NoResultsListRecordGetter.RecordTime);
            imageTitle = this.fileNameReplace(imageTitle);
            string saveImagePath = this.RecordingSetup.SaveImagePath;
            // An empty image folder setting saves beside the running executable.
            if (saveImagePath.Length <= 0)
              saveImagePath = Path.GetDirectoryName(Application.ExecutablePath);
            string imgFileNamePath = Path.Combine(saveImagePath, imageTitle + fileExtension);
            try
            {
              FileInfo fileInfo = new FileInfo(tempName);
              if (fileInfo != null && fileInfo.Length == 0L)
                MessageBox.Show("File is empty:" + tempName);
              // An existing file with the final name is replaced.
              if (File.Exists(imgFileNamePath))
                File.Delete(imgFileNamePath);
              File.Move(tempName, imgFileNamePath);
            }
            catch
            {
              MessageBox.Show(string.Format("Failed to save image as '{0}'.\nPlease check the settings of the export destination folder.", tempName), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
              suiteRef.Dispose();
            }
          }
          finally
          {
            // The completion event fires whether or not the move succeeded, and a temp file left
            // by a failed move is deleted.
            this.onExportFileExecuted.Invoke(this, EventArgs.Empty);
            if (File.Exists(tempName))
              File.Delete(tempName);
          }
        });
        // Written only after fileNameChanger is built, so the temp path the changer moves is the
        // one holding the image.
        this.saveImageToFile(image, tempName, fileExtension);
      }
      catch (ExternalException)
      {
        MessageBox.Show(string.Format("Failed to save image as '{0}'.\nPlease check the settings of the export destination folder.", tempName), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        // The captured bitmap is disposed on every path; the file on disk is unaffected.
        image.Dispose();
        image = null;
      }
    }

    /// <summary>
    /// Looks up the record first, which also sets NoResultsListRecordGetter for later file naming,
    /// then writes the suite's scalar parameters into the record's notes.
    /// </summary>
    private void SaveTestRecordParameters(
      IAnalysisSuite suite,
      GraphAnalysisCoordinator graph,
      bool delayedExcelExport)
    {
      try
      {
        this.FindNoResultListRecordGetter(suite);
        if (this.abs == null || suite == null)
          return;
        ITestRecord testRecord = this.abs.Find(suite);
        if (testRecord == null)
          return;
        ScalarDataView scalarDataView = new ScalarDataView();
        scalarDataView.DataSetup = suite.Setup.Scalar;
        scalarDataView.CollectData();
        testRecord.Parameters = scalarDataView.GetParameterNote();
        this.abs.Modify(testRecord);
      }
      finally
      {
        // Raises completion when this is the last step: no Excel option and no image to save, or
        // an Excel option on with the export not delayed. With only SaveExcel on and
        // delayedExcelExport false it fires here.
        if (!this.RecordingSetup.ExportToExcel && !this.RecordingSetup.SaveExcel && (!this.RecordingSetup.SaveImage || graph.AnalysisSetup.YAxes.Count <= 0) || (this.RecordingSetup.ExportToExcel && !delayedExcelExport || this.RecordingSetup.SaveExcel && !delayedExcelExport))
          this.onExportFileExecuted.Invoke(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Only base displays are aborted; result displays in the pool are left alone.
    /// </summary>
    public void Abort()
    {
      foreach (DataDisplay baseDisplay in this.displayPool.BaseDisplays)
        baseDisplay.Abort();
    }

    public void ResetAxesInheritance()
    {
      foreach (DataDisplay baseDisplay in this.displayPool.BaseDisplays)
        baseDisplay.ResetAxesInheritance();
    }

    /// <summary>
    /// Falls back to a lookup by OutputKey when the suite itself is not routed; with neither routed
    /// nothing happens.
    /// </summary>
    public void Attach(IAnalysisSuite suite)
    {
      if (suite == null)
        throw new ArgumentNullException();
      DataDisplay dataDisplay = this.outputRouter.Lookup(suite);
      if (dataDisplay == null)
        dataDisplay = this.outputRouter.Lookup(suite.OutputKey);
      if (dataDisplay == null)
        return;
      dataDisplay.Attach(suite);
    }

    public void Refresh(IAnalysisSuite suite)
    {
      if (suite == null)
        throw new ArgumentNullException();
      DataDisplay dataDisplay = this.outputRouter.Lookup(suite);
      if (dataDisplay == null)
        return;
      dataDisplay.Refresh();
    }

    public void RefreshLayout(bool isDataDisplayDefault) => this.displayPool.RefreshLayout(isDataDisplayDefault);

    public void Show(IAnalysisSuite suite)
    {
      if (suite == null)
        throw new ArgumentNullException();
      DataDisplay dataDisplay = this.outputRouter.Lookup(suite);
      if (dataDisplay == null)
        return;
      dataDisplay.Form.Show();
    }

    public void DisplayBase(IAnalysisSuite suite) => this.DisplayBase(new IAnalysisSuite[1]
    {
      suite
    });

    /// <summary>
    /// Every element is checked before any routing, so bad input changes nothing. For [a, b, c], c
    /// is routed first after clearing the router, then b and a are appended in that order. An empty
    /// array leaves the router untouched.
    /// </summary>
    public void DisplayBase(IAnalysisSuite[] suites)
    {
      if (suites == null)
        throw new ArgumentNullException();
      for (int index = 0; index < suites.Length; ++index)
      {
        if (suites[index] == null)
          throw new ArgumentNullException();
      }
      int length = suites.Length;
      int suiteIndex = length - 1;
      if (suiteIndex >= 0)
      {
        this.outputRouter.Clear();
        this.outputRouter.Route(suites[suiteIndex]);
      }
      for (--suiteIndex; suiteIndex >= 0; --suiteIndex)
        this.outputRouter.Route(suites[suiteIndex], DataDisplayMode.Append);
    }

    /// <summary>
    /// With an append display open, the whole set goes into it as layers; otherwise each parameter
    /// gets new windows from the pool.
    /// </summary>
    public void Display(TestOutputCoordinator.DisplayParameterSet param)
    {
      if (param == null)
        throw new ArgumentNullException();
      DataDisplay appendDisplay = this.displayPool.GetAppendDisplay();
      if (appendDisplay != null)
      {
        if (param.SuitesCount > DataDisplay.MaxLayers)
          throw new TooManyAppendDataDisplayException(DataDisplay.MaxLayers);
        appendDisplay.Update(param.ToArray());
        appendDisplay.Replay();
      }
      else
      {
        // Compares parameter entries with free pool slots, MaxCount minus the windows already
        // open; each Single parameter from AddSingles holds one suite, so entries equal the
        // windows opened.
        if (param.Count > DataDisplayPool.MaxCount - this.displayPool.Displays.Length)
          throw new TooManyResultsDataDisplayException(DataDisplayPool.MaxCount);
        for (int index = 0; index < param.Count; ++index)
        {
          // An Append entry fills one window with all its suites, while a Single entry opens one
          // window per suite through OverWrite.
          if (param[index].Mode == DataDisplayMode.Append)
            this.Append(param[index].ToArray());
          else
            this.OverWrite(param[index].ToArray());
        }
      }
    }

    /// <summary>
    /// Win32 call that copies a window's image into a device context; CaptureControl passes flags
    /// 0.
    /// </summary>
    [DllImport("User32.dll", EntryPoint = "PrintWindow")]
    private static extern bool PrintWindow(IntPtr hwnd, IntPtr hDC, uint nFlags);

    /// <summary>
    /// Renders the control's window into a bitmap of the same size through PrintWindow with flags
    /// 0, or through DrawToBitmap where PrintWindow fails. The caller owns the bitmap and must dispose it.
    /// </summary>
    public Bitmap CaptureControl(Control ctrl)
    {
      Bitmap bitmap = new Bitmap(ctrl.Width, ctrl.Height);
      Graphics graphics = Graphics.FromImage(bitmap);
      // The device context is released and the Graphics disposed before any fallback draw, since
      // DrawToBitmap needs the bitmap free.
      IntPtr hdc = graphics.GetHdc();
      bool printed = TestOutputCoordinator.PrintWindow(ctrl.Handle, hdc, 0U);
      graphics.ReleaseHdc(hdc);
      graphics.Dispose();
      // Where the window cannot be printed, the control draws itself into the bitmap.
      if (!printed)
        ctrl.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
      return bitmap;
    }

    /// <summary>
    /// Shows a cached capture of the result in the preview form, rendering it off screen on a cache
    /// miss; the set is kept as param for later preview-form events.
    /// </summary>
    public void DisplayPreview(
      TestOutputCoordinator.DisplayParameterSet param,
      ITestRecord record)
    {
      if (param == null || record == null)
        throw new ArgumentNullException();
      this.param = param;
      IAnalysisSuite[] suites = param.ToArray();
      Guid storeKey = suites[0].StoreKey;
      // Each new preview starts without a redirected key, so recall and display requests use this
      // preview's own key until an update changes it.
      this.updataID = Guid.Empty;
      if (!this.previewDict.ContainsKey(storeKey))
      {
        // Only one off-screen preview display exists at a time; the previous one is removed from
        // the pool before a new one is created.
        if (this.display != null)
          this.displayPool.RemovePreviewDisplay();
        this.display = this.displayPool.CreatePreviewDisplay();
        if (param[0].Mode == DataDisplayMode.Append)
          this.display.DisplayMode = DataDisplayMode.Append;
        this.display.Form.ShowInTaskbar = false;
        this.display.SetDefaultPreference(this._preferences);
        this.display.UpdatePreview(param.ToArray());
        this.previewImage = this.CaptureControl(this.display.Coordinator.UI);
        // Evicts the oldest key before adding, keeping previewDict at MaxCount entries or fewer.
        if (this.previewDict.Count >= TestOutputCoordinator.MaxCount)
          this.previewDict.Remove((Guid) this.guidQueue.Dequeue());
        this.guidQueue.Enqueue(storeKey);
        this.previewDict.Add(storeKey, this.previewImage);
      }
      else
      {
        // On a cache hit no live display is kept, so a later DisplayRequested is forwarded to the
        // host instead of adopting a preview display.
        if (this.display != null)
        {
          this.displayPool.RemovePreviewDisplay();
          this.display = null;
        }
        this.previewImage = this.previewDict[storeKey];
      }
      this.previewForm.SetTestRecord(record);
      this.previewForm.PreviewImage = this.previewImage;
      this.previewForm.Text = suites[0].Setup.Title + TestOutputCoordinator.PreviewWindowTitle;
      this.previewForm.Show();
      this.previewForm.Activate();
    }

    /// <summary>
    /// Only exact lower- or upper-case .emf, .gif and .png pick those formats; any other extension,
    /// such as ".jpg" or ".Png", is saved as bitmap data under the given name.
    /// </summary>
    private void saveImageToFile(Bitmap img, string path, string extension)
    {
      ImageFormat format = ImageFormat.Bmp;
      switch (extension)
      {
        case ".EMF":
        case ".emf":
          format = ImageFormat.Emf;
          break;
        case ".GIF":
        case ".gif":
          format = ImageFormat.Gif;
          break;
        case ".PNG":
        case ".png":
          format = ImageFormat.Png;
          break;
      }
      img.Save(path, format);
    }

    /// <summary>
    /// Captures only the graph canvas, not the whole display UI, then saves it under a cleaned,
    /// unique name in the directory.
    /// </summary>
    public void SaveImage(
      TestOutputCoordinator.DisplayParameterSet param,
      string directory,
      string filename,
      string extension)
    {
      if (param == null || directory == null || filename == null || extension == null)
        throw new ArgumentNullException();
      DataDisplay dataDisplay = new DataDisplay();
      dataDisplay.Form.ShowInTaskbar = false;
      dataDisplay.SetDefaultPreference(this._preferences);
      dataDisplay.UpdatePreview(param.ToArray());
      Bitmap image = this.CaptureControl(dataDisplay.Coordinator.UI.GraphCanvas);
      dataDisplay.Dispose();
      dataDisplay = null;
      filename = this.fileNameReplace(filename);
      DirectoryInfo directoryInfo = new DirectoryInfo(directory);
      // Same numbering as the Excel export: subfolders are searched, and the scan restarts after
      // each hit until the lowest free "-n" suffix is found.
      FileInfo[] sameNameFiles = directoryInfo.GetFiles(filename + extension, SearchOption.AllDirectories);
      if (sameNameFiles.Length != 0)
      {
        FileInfo[] numberedFiles = directoryInfo.GetFiles(filename + "-*" + extension, SearchOption.AllDirectories);
        int suffix = 1;
        string numberedName = filename + "-" + suffix;
        for (int index = 0; index < numberedFiles.Length; ++index)
        {
          if (numberedFiles[index].Name.Equals(numberedName + extension))
          {
            ++suffix;
            numberedName = filename + "-" + suffix;
            index = -1;
          }
        }
        filename = numberedName;
      }
      string path = Path.Combine(directory, filename + extension);
      this.saveImageToFile(image, path, extension);
      image.Dispose();
      image = null;
    }

    public void ConfigureWindow() => this.displayPool.ConfigureWindow();

    public void ConfigureDisplay() => this.displayPool.ConfigureDisplay();

    public void LockCurrentSetup() => this.previewForm.LockRecall(false);

    public void UnlockCurrentSetup() => this.previewForm.LockRecall(true);

    /// <summary>
    /// Handlers are removed before each object is disposed, so no event reaches this instance
    /// afterwards.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.displayPool != null)
        {
          this.displayPool.UpdateRequested -= new AnalysisSuiteEventHandler(this.OnUpdateRequested);
          this.displayPool.DisplayLosing -= new AnalysisSuiteEventHandler(this.OnDisplayLosing);
          this.displayPool.RemoveRequested -= new AnalysisSuiteEventHandler(this.OnRemoveRequested);
          ((SingleAutoRefHolder) this.displayPool).Dispose();
          this.displayPool = null;
        }
        if (this.previewForm != null)
        {
          this.previewForm.DisplayRequested -= new DisplayPreviewForm.DisplayPreviewEventHandler(this.previewForm_DisplayRequested);
          this.previewForm.RecallRequested -= new DisplayPreviewForm.DisplayPreviewEventHandler(this.previewForm_RecallRequested);
          this.previewForm.FormClosing -= new FormClosingEventHandler(this.previewForm_FormClosing);
          this.previewForm.Dispose();
          this.previewForm = null;
        }
        // Disposes the preview display only while it is still owned here; AddPreviewDisplay hands
        // it over by clearing this field.
        if (this.display != null)
        {
          this.display.Dispose();
          this.display = null;
        }
        if (this.param != null)
        {
          this.param.Dispose();
          this.param = null;
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Puts all suites as layers of one pool display; DoEvents lets that window paint before the
    /// caller continues.
    /// </summary>
    private void Append(IAnalysisSuite[] suites)
    {
      DataDisplay display = this.displayPool.GetDisplay();
      display.DisplayMode = DataDisplayMode.Append;
      display.Update(suites);
      display.Replay();
      Application.DoEvents();
    }

    /// <summary>
    /// Opens one pool display per suite, pumping messages after each so every window paints in
    /// turn.
    /// </summary>
    private void OverWrite(IAnalysisSuite[] suites)
    {
      int length = suites.Length;
      for (int index = 0; index < length; ++index)
      {
        DataDisplay display = this.displayPool.GetDisplay();
        display.Update(new IAnalysisSuite[1]
        {
          suites[index]
        });
        display.Replay();
        Application.DoEvents();
      }
    }

    /// <summary>
    /// Every update is forwarded; when it concerns the previewed result, or the key an earlier
    /// update moved it to, and the sending display now holds a different suite, the preview follows
    /// that suite's key and shows a capture of it if none was cached.
    /// </summary>
    private void OnUpdateRequested(object sender, AnalysisSuiteEventArgs args)
    {
      if (this.param != null)
      {
        Guid updatedKey = args.Suite.StoreKey;
        IAnalysisSuite[] suites = this.param.ToArray();
        Guid previewKey = suites[0].StoreKey;
        if (previewKey.Equals(updatedKey))
        {
          this.onUpdateRequested(sender, args);
          DataDisplay dataDisplay = sender as DataDisplay;
          if (dataDisplay != null)
          {
            Guid guid = dataDisplay.AnalysisSuite.StoreKey;
            // The display's suite changed, for example after reanalysis; its key becomes updataID
            // so recall and display target the new suite. An already cached key changes updataID
            // without replacing the shown image.
            if (!guid.Equals(previewKey))
            {
              this.updataID = dataDisplay.AnalysisSuite.StoreKey;
              if (!this.previewDict.ContainsKey(this.updataID))
              {
                this.previewImage = this.CaptureControl(dataDisplay.Coordinator.UI);
                if (this.previewDict.Count >= TestOutputCoordinator.MaxCount)
                  this.previewDict.Remove((Guid) this.guidQueue.Dequeue());
                this.guidQueue.Enqueue(this.updataID);
                this.previewDict.Add(this.updataID, this.previewImage);
                this.previewForm.PreviewImage = this.previewImage;
                this.previewForm.Text = dataDisplay.AnalysisSuite.Setup.Title + TestOutputCoordinator.PreviewWindowTitle;
              }
            }
          }
        }
        else
        {
          Guid guid = this.updataID;
          if (guid.Equals(updatedKey))
          {
            this.onUpdateRequested(sender, args);
            DataDisplay dataDisplay = sender as DataDisplay;
            if (dataDisplay != null)
            {
              guid = dataDisplay.AnalysisSuite.StoreKey;
              if (!guid.Equals(this.updataID))
              {
                this.updataID = dataDisplay.AnalysisSuite.StoreKey;
                if (!this.previewDict.ContainsKey(this.updataID))
                {
                  this.previewImage = this.CaptureControl(dataDisplay.Coordinator.UI);
                  if (this.previewDict.Count >= TestOutputCoordinator.MaxCount)
                    this.previewDict.Remove((Guid) this.guidQueue.Dequeue());
                  this.guidQueue.Enqueue(this.updataID);
                  this.previewDict.Add(this.updataID, this.previewImage);
                  this.previewForm.PreviewImage = this.previewImage;
                  this.previewForm.Text = dataDisplay.AnalysisSuite.Setup.Title + TestOutputCoordinator.PreviewWindowTitle;
                }
              }
            }
          }
          else
            this.onUpdateRequested(sender, args);
        }
      }
      else
        this.onUpdateRequested(sender, args);
    }

    private void OnDisplayLosing(object sender, AnalysisSuiteEventArgs args) => this.onDisplayLosing(sender, args);

    private void OnRemoveRequested(object sender, AnalysisSuiteEventArgs args) => this.onRemoveRequested(sender, args);

    /// <summary>
    /// Copies the record so the original is not altered, then keys it to the previewed suite, or to
    /// the updated suite when an update has moved the preview.
    /// </summary>
    private void previewForm_RecallRequested(
      object sender,
      DisplayPreviewForm.DisplayPreviewEventArgs e)
    {
      IAnalysisSuite[] suites = this.param.ToArray();
      Guid storeKey = suites[0].StoreKey;
      TestRecord testRecord = new TestRecord(e.Record);
      testRecord.Key = storeKey;
      Guid guid = this.updataID;
      if (!guid.Equals(storeKey) && this.updataID != Guid.Empty)
        testRecord.Key = this.updataID;
      this.onRecallRequested(sender, new DisplayPreviewForm.DisplayPreviewEventArgs(testRecord));
    }

    /// <summary>
    /// While the preview came from a fresh off-screen display and no update has moved it, the host
    /// is only asked whether the record exists; the display is then reused directly.
    /// </summary>
    private void previewForm_DisplayRequested(
      object sender,
      DisplayPreviewForm.DisplayPreviewEventArgs e)
    {
      IAnalysisSuite[] suites = this.param.ToArray();
      Guid storeKey = suites[0].StoreKey;
      TestRecord testRecord = new TestRecord(e.Record);
      testRecord.Key = storeKey;
      if (this.display != null && this.updataID == Guid.Empty)
      {
        DisplayPreviewForm.DisplayPreviewEventArgs findArgs = new DisplayPreviewForm.DisplayPreviewEventArgs(testRecord);
        this.onFindRecordRequested(sender, findArgs);
        if (!findArgs.MissingTestRecord)
        {
          DataDisplay appendDisplay = this.displayPool.GetAppendDisplay();
          // An open append display takes the suites as layers, limited to MaxLayers suites in
          // total.
          if (appendDisplay != null)
          {
            if (this.param.SuitesCount > DataDisplay.MaxLayers)
              throw new TooManyAppendDataDisplayException(DataDisplay.MaxLayers);
            appendDisplay.Update(this.param.ToArray());
          }
          else
          {
            int freeCount = DataDisplayPool.MaxCount - this.displayPool.Displays.Length;
            if (this.param.Count > freeCount)
              throw new TooManyResultsDataDisplayException(DataDisplayPool.MaxCount);
            // Otherwise the preview display itself joins the pool as a regular window shown in the
            // taskbar; clearing the field hands its ownership to the pool.
            this.display.Form.ShowInTaskbar = true;
            this.displayPool.AddPreviewDisplay();
            this.display = null;
          }
          // The result is shown here already; asking the host to display it again would open it
          // a second time.
        }
      }
      else
      {
        // For cached previews, or after an update moved the key, the host displays the record by
        // the key chosen as in recall.
        Guid guid = this.updataID;
        if (!guid.Equals(storeKey) && this.updataID != Guid.Empty)
          testRecord.Key = this.updataID;
        this.onDisplayRequested(sender, new DisplayPreviewForm.DisplayPreviewEventArgs(testRecord));
      }
    }

    /// <summary>
    /// Only a user close is turned into hiding; closes for other reasons, such as the owner
    /// closing, go ahead.
    /// </summary>
    private void previewForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (e.CloseReason != CloseReason.UserClosing)
        return;
      e.Cancel = true;
      this.previewForm.Visible = false;
    }

    /// <summary>
    /// No-op targets that let the private handlers be invoked with no subscribers.
    /// </summary>
    private static void Fallback(object sender, AnalysisSuiteEventArgs args)
    {
    }

    private static void Fallback(object sender, DisplayPreviewForm.DisplayPreviewEventArgs e)
    {
    }

    /// <summary>
    /// The off-screen display built for the current preview, or null on a cache hit or once handed
    /// to the pool.
    /// </summary>
    private DataDisplay display { get; set; }

    private DataDisplayPool displayPool { get; set; }

    private TestOutputRouter outputRouter { get; set; }

    private TestOutputCoordinator.OutputMode mode { get; set; }

    private AnalysisSuiteEventHandler onUpdateRequested { get; set; }

    private AnalysisSuiteEventHandler onDisplayLosing { get; set; }

    private AnalysisSuiteEventHandler onRemoveRequested { get; set; }

    private DisplayPreviewForm.DisplayPreviewEventHandler onRecallRequested { get; set; }

    private DisplayPreviewForm.DisplayPreviewEventHandler onDisplayRequested { get; set; }

    private DisplayPreviewForm.DisplayPreviewEventHandler onFindRecordRequested { get; set; }

    private EventHandler onNoResultsListRecordRequested { get; set; }

    private EventHandler onExportFileExecuted { get; set; }

    /// <summary>
    /// The display, setup and suite of the most recent Output; the deferred SetSetupInfo, the Excel
    /// export and fallback image titles all read these.
    /// </summary>
    private DataDisplay lastDisplay { get; set; }

    private ITestSetup lastSetup { get; set; }

    private IAnalysisSuite lastAnalysisSuite { get; set; }

    private IAnalysisPreferenceSuite _preferences { get; set; }

    private DisplayPreviewForm previewForm { get; set; }

    private TestOutputCoordinator.DisplayParameterSet param { get; set; }

    /// <summary>
    /// Preview captures keyed by suite store key; every Add is paired with an Enqueue, so guidQueue
    /// lists the same keys in insertion order for eviction.
    /// </summary>
    private Dictionary<Guid, Bitmap> previewDict { get; set; } = new Dictionary<Guid, Bitmap>();

    private Queue guidQueue { get; set; } = new Queue();

    private Bitmap previewImage { get; set; }

    /// <summary>
    /// Iteration count of the most recent Output, used in Excel file names and fallback image
    /// titles.
    /// </summary>
    private int setCount { get; set; }

    private Profile.Preference user_preference { get; set; }

    private ITestRecordHeap abs { get; set; }

    /// <summary>
    /// Guid.Empty means no update has moved the preview away from the first suite's key.
    /// </summary>
    private Guid updataID { get; set; } = Guid.Empty;

    /// <summary>
    /// Parallel to storedRecords: the suite at each index pairs with the record at the same index.
    /// </summary>
    private List<IAnalysisSuite> storedSuites { get; set; }

    private List<ITestRecord> storedRecords { get; set; }

    /// <summary>
    /// Host callback set by SetExportInfo that completes export parameters from a stored record.
    /// </summary>
    private Func<ITestRecord, IAnalysisSuite, ExcelExportManager.ExcelExportParameters, ExcelExportManager.ExcelExportParameters> Export { get; set; }

    /// <summary>
    /// Ordered list of display requests; Count is the number of entries and SuitesCount the suites
    /// across them, so AddSingles([a, b]) then AddAppendant([c, d, e]) gives Count 3, SuitesCount 5
    /// and ToArray [a, b, c, d, e].
    /// </summary>
    public class DisplayParameterSet : IDisposable
    {
      private ArrayList parameters;

      public DisplayParameterSet() => this.parameters = new ArrayList();

      public int Count => this.parameters.Count;

      public int SuitesCount => this.GetSuitesCount();

      public TestOutputCoordinator.DisplayParameter this[int index] => (TestOutputCoordinator.DisplayParameter) this.parameters[index];

      /// <summary>
      /// Disposes every entry and empties the list, leaving the set reusable but empty.
      /// </summary>
      public void Dispose()
      {
        foreach (TestOutputCoordinator.DisplayParameter parameter in this.parameters)
          parameter.Dispose();
        this.parameters.Clear();
      }

      /// <summary>
      /// Adds one Single entry per suite.
      /// </summary>
      public void AddSingles(IAnalysisSuite[] suites)
      {
        using (new AutoRefBox((object[]) suites))
        {
          for (int index = 0; index < suites.Length; ++index)
            this.parameters.Add(new TestOutputCoordinator.DisplayParameter(DataDisplayMode.Single, new IAnalysisSuite[1]
            {
              suites[index]
            }));
        }
      }

      /// <summary>
      /// Adds one Append entry holding all the given suites.
      /// </summary>
      public void AddAppendant(IAnalysisSuite[] suites) => this.parameters.Add(new TestOutputCoordinator.DisplayParameter(DataDisplayMode.Append, suites));

      /// <summary>
      /// Flattens entries in insertion order into an array sized by SuitesCount.
      /// </summary>
      public IAnalysisSuite[] ToArray()
      {
        IAnalysisSuite[] destinationArray = new IAnalysisSuite[this.GetSuitesCount()];
        int destinationIndex = 0;
        foreach (TestOutputCoordinator.DisplayParameter parameter in this.parameters)
        {
          IAnalysisSuite[] sourceArray = parameter.ToArray();
          sourceArray.CopyTo(destinationArray, destinationIndex);
          destinationIndex += sourceArray.Length;
        }
        return destinationArray;
      }

      private int GetSuitesCount()
      {
        int suitesCount = 0;
        foreach (TestOutputCoordinator.DisplayParameter parameter in this.parameters)
          suitesCount += parameter.Count;
        return suitesCount;
      }
    }

    /// <summary>
    /// One display request: a mode and its suites, which are also handed to the MultiAutoRefHolder
    /// base.
    /// </summary>
    public class DisplayParameter : MultiAutoRefHolder
    {
      private DataDisplayMode mode;
      private IAnalysisSuite[] suites;

      public DisplayParameter(DataDisplayMode mode, IAnalysisSuite[] suites)
        : base((object[]) suites)
      {
        this.mode = mode;
        this.suites = suites;
      }

      public DataDisplayMode Mode => this.mode;

      public int Count => this.suites.Length;

      /// <summary>
      /// Returns the stored array itself, so changes by the caller alter this parameter.
      /// </summary>
      public IAnalysisSuite[] ToArray() => this.suites;
    }

    /// <summary>
    /// How Output routes a new result: Update lets the router decide, Overwrite uses a single-suite
    /// display, and Append adds a layer and carries over the graph preferences.
    /// </summary>
    public enum OutputMode
    {
      Update,
      Overwrite,
      Append,
    }
  }
}
