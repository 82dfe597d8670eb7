/*
 * Routes run, append, repeat, abort and counter commands from the execution panel, toolbar and
 * menu to the bench console. It also relays menu-change and unlock requests from child
 * coordinators and panels to outside subscribers through its own events. The constructor builds
 * the child coordinators in a fixed order, gives them one shared messenger, installs counter and
 * target-id proxies and sets initial button states. Starting a run locks the controls through
 * LockCurrentSetup. Console signals that arrive off the UI thread are marshalled to the parent
 * form, where the Stand state unlocks the controls again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using Agilent.B1500.DataModels;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Nls;
using Agilent.B1500.Profile;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.DialogboxInterface.Operation;
using Agilent.B1500.DialogboxInterface.ServiceInterface;
using Agilent.B1500.Test.Methods.PrimitiveTest.ServiceInterface;
using Agilent.B1500.Analysis.Operation;
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.Test.Methods.TracerTest.ServiceInterface;
using Agilent.B1500.Transport.CSVExport.ServiceInterface;
using Agilent.B1500.Transport.ServiceInterface;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;
using Agilent.B1500.Test.Operation.PrimitiveTest;




namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// Passes the bench to the SingleAutoRefHolder base. IItemizing is met by SetItemizer, which
    /// hands one itemizer to the setup, preset, result, output, auto-export and matrix coordinators
    /// and keeps a copy for the repeat coordinator that is built later.
    /// </summary>
    public class TestOperationCoordinator : SingleAutoRefHolder, IItemizing
    {
        // for multi thread support
        public event EventHandler EditorVisibleRequest
        {
            // The handler is stored on onEditorVisibleRequest. RunOption_EditorVisibleRequested
            // raises that event only when it has a subscriber, so with none the run option panel's
            // request is dropped.
            add { this.onEditorVisibleRequest += value; }
            remove { this.onEditorVisibleRequest -= value; }
        }

        /// <summary>
        /// StateChanged is raised after each console state change has been applied to the controls,
        /// on the worker thread that ran HandleStateChange's delegate rather than on the UI thread.
        /// RemoteOpStarted is raised at the start of each command that arrives through the bench's
        /// UI control request.
        /// </summary>
        public event EventHandler StateChanged;
        public event EventHandler RemoteOpStarted;
        private event EventHandler onEditorVisibleRequest;
        /// <summary>
        /// Private backing events for the icon-size requests. They are raised by the preset list
        /// panel (favorites list) and by the setup coordinator (library), each through a relay that
        /// checks for a subscriber first.
        /// </summary>
        private event EventHandler onOHSViewLargeIconsRequest;
        private event EventHandler onOHSViewSmallIconsRequest;
        private event EventHandler onLibraryViewLargeIconsRequest;
        private event EventHandler onLibraryViewSmallIconsRequest;
        /// <summary>
        /// Raised by TemporaryUnlockSetup and LockAgainRequestSetup on behalf of the quick-test
        /// panel, its group name box, and the setup, preset and result coordinators. They are also
        /// handed as delegates to AutoUnlockerHandler before a favorite is stored.
        /// </summary>
        private event EventHandler temporaryUnlockRequest;
        private event EventHandler lockAgainRequest;

        // for multi thread support
        public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
        {
            // EditMenuChangeRequest collects requests from seven sources: the result list,
            // execution panel, target-id box, preset list, primitive and quick-test setup panels,
            // and the setup coordinator. Subscribers receive the same list and menu arguments the
            // source sent.
            add { this.editMenuChangeRequest += value; }
            remove { this.editMenuChangeRequest -= value; }
        }

        public event FavoriteMenuChangeRequestEventHandler FavoriteMenuChangeRequest
        {
            add { this.favoriteMenuChangeRequest += value; }
            remove { this.favoriteMenuChangeRequest -= value; }
        }

        /// <summary>
        /// The two export events share a delegate type but not a source. Definition changes come
        /// from the setup coordinator; data changes come from the result list panel.
        /// </summary>
        public event ExportMenuChangeRequestEventHandler ExportMenuDefinitionChangeRequest
        {
            add { this.exportMenuDefinitionChangeRequest += value; }
            remove { this.exportMenuDefinitionChangeRequest -= value; }
        }

        public event ExportMenuChangeRequestEventHandler ExportMenuDataChangeRequest
        {
            add { this.exportMenuDataChangeRequest += value; }
            remove { this.exportMenuDataChangeRequest -= value; }
        }

        /// <summary>
        /// Import requests from the result list panel and from the setup coordinator are merged
        /// into this one event.
        /// </summary>
        public event ImportMenuChangeRequestEventHandler ImportMenuChangeRequest
        {
            add { this.importMenuChangeRequest += value; }
            remove { this.importMenuChangeRequest -= value; }
        }

        public event NewOpenMenuChangeRequestEventHandler NewOpenMenuChangeRequest
        {
            add { this.newOpenMenuChangeRequest += value; }
            remove { this.newOpenMenuChangeRequest -= value; }
        }

        public event RunMenuChangeRequestEventHandler RunMenuChangeRequest
        {
            add { this.runMenuChangeRequest += value; }
            remove { this.runMenuChangeRequest -= value; }
        }

        public event ViewMenuChangeRequestEventHandler ViewMenuChangeRequest
        {
            add { this.viewMenuChangeRequest += value; }
            remove { this.viewMenuChangeRequest -= value; }
        }

        public event EventHandler OHSViewLargeIconsRequest
        {
            add { this.onOHSViewLargeIconsRequest += value; }
            remove { this.onOHSViewLargeIconsRequest -= value; }
        }

        public event EventHandler OHSViewSmallIconsRequest
        {
            add { this.onOHSViewSmallIconsRequest += value; }
            remove { this.onOHSViewSmallIconsRequest -= value; }
        }

        public event EventHandler LibraryViewLargeIconsRequest
        {
            add { this.onLibraryViewLargeIconsRequest += value; }
            remove { this.onLibraryViewLargeIconsRequest -= value; }
        }

        public event EventHandler LibraryViewSmallIconsRequest
        {
            add { this.onLibraryViewSmallIconsRequest += value; }
            remove { this.onLibraryViewSmallIconsRequest -= value; }
        }

        public event EventHandler TemporaryUnlockRequest
        {
            add { this.temporaryUnlockRequest += value; }
            remove { this.temporaryUnlockRequest -= value; }
        }

        public event EventHandler LockAgainRequest
        {
            add { this.lockAgainRequest += value; }
            remove { this.lockAgainRequest -= value; }
        }

        private event EditMenuChangeRequestEventHandler editMenuChangeRequest;
        private event FavoriteMenuChangeRequestEventHandler favoriteMenuChangeRequest;
        /// <summary>
        /// Backing fields for the menu-change events. Each is raised only after a null check in its
        /// relay method, so an event with no outside subscriber costs nothing.
        /// </summary>
        private event ExportMenuChangeRequestEventHandler exportMenuDataChangeRequest;
        private event ExportMenuChangeRequestEventHandler exportMenuDefinitionChangeRequest;
        private event ImportMenuChangeRequestEventHandler importMenuChangeRequest;
        private event NewOpenMenuChangeRequestEventHandler newOpenMenuChangeRequest;
        private event RunMenuChangeRequestEventHandler runMenuChangeRequest;
        private event ViewMenuChangeRequestEventHandler viewMenuChangeRequest;

        /// <summary>
        /// Looks up localized strings for the dialogs shown here. These are the overwrite
        /// confirmation when storing a favorite, the refusal to recall or start while an export
        /// runs, and the confirmation before display edits are lost.
        /// </summary>
        private static readonly ResourceManager resources = new ResourceManager(typeof(TestOperationCoordinator));


        /// <summary>
        /// Public count of progress steps for the startup indicator; the constructor calls
        /// PerformStepEvents eight times, so adding or removing a loading stage should keep this
        /// value in step.
        /// </summary>
        public const int ProgressStepCount = 8;
        /// <summary>
        /// Page size for reading bench.Records in ShowTestResultEditor. With 600 records, the reads
        /// start at indexes 0, 256 and 512 and return 256, 256 and 88 records. The loop keeps
        /// reading until a read gives null or nothing.
        /// </summary>
        private const int testRecordTransferUnit = 256;

        /// <summary>
        /// Set at the end of the managed branch of Dispose, so a second Dispose(true) does not
        /// detach handlers or dispose children again. The base Dispose is still called each time.
        /// </summary>
        private bool disposed;
        private ITestBench bench;
        private ITestOperationUI gui;
        private ITestExecutionToolbarUI guiToolbar;
        private IMenuItems guiMenu;

        /// <summary>
        /// Built on first use by CoordinateRepeatMeasurement and kept afterwards, so each use
        /// outside its own event handlers checks it for null. Dispose detaches and disposes it only
        /// if it was ever built.
        /// </summary>
        private RepeatMeasurementCoordinator repeatCoord;
        private TestSetupCoordinator setupCoord;
        private OnHandSetupTestCoordinator ohsTestCoord;
        private TestResultListCoordinator resultCoord;
        private TestResultAutoExportCoordinator autoExportCoord;
        private MatrixOperationCoordinator matrixCoord;
        private RunOptionCoordinator runOptionCoord;
        private TestOutputCoordinator outputCoord;
        private AlwgEditorCoordinator alwgCoord;
        private ThermometerCoordinator thermometerCoord;
        /// <summary>
        /// Backing value shared by both counter proxies and by outputCoord.TestCountGetter.
        /// GetTestCount overwrites it from the console before returning this same instance, and
        /// SetTestCount writes a new value through to the console.
        /// </summary>
        private IntegralQualifiedDouble testCount;
        private IItemizer itemizer;
        private DefaultMessenger messenger;
        private StopButton stopButton;
        private Indicator indicator;
        /// <summary>
        /// Wrappers over bench signals. Their Asserted handlers either check
        /// gui.ParentForm.InvokeRequired or push their work through a delegate before touching
        /// controls, because they may run off the UI thread.
        /// </summary>
        private AsyncEvent stateChanged;
        private AsyncEvent countChanged;
        private SyncEvent dispDataReady;
        private AsyncEvent temperatureChanged;
        private AsyncEvent thermoTriggerChanged;
        private AsyncEvent targetIdChanged;
        private SyncEvent uiControlRequested;
        /// <summary>
        /// Null until InitializeBaseMessageBox runs. Each new box releases the previous one, and
        /// Dispose releases the last one.
        /// </summary>
        private GenericMessagebox baseMessageBox;

        private Preference preference;
        /// <summary>
        /// True while the current operation was started from this screen: run, append, repeat,
        /// abort or debug mode. On the Stand transition it decides whether runtime errors are shown
        /// and whether the result editor opens, and is then reset to false. While it is false,
        /// entering Running locks the controls here, because no local handler did.
        /// </summary>
        private bool localOperation;
        /// <summary>
        /// Remembers the user's choice for the favorites area. SyncToTestSetupStatus reapplies it
        /// on every page except quick test, where that area is hidden.
        /// </summary>
        private bool favoriteVisible;

        /// <summary>
        /// Throws ArgumentNullException when bench, gui, indicator, toolbarUI, guiMenuItems or
        /// preference is null; config is passed on unchecked. Order matters here. autoExportCoord
        /// must exist before resultCoord takes it, and every coordinator SetMessenger touches must
        /// exist before SetMessenger runs. PresetProxies and SyncToTestSetupStatus come last
        /// because they read the proxies' targets and the coordinators.
        /// </summary>
        public TestOperationCoordinator(ITestBench bench, ITestOperationUI gui, ITestOperationConfiguration config, IProgressIndicator indicator, bool desktop, ITestExecutionToolbarUI toolbarUI, IMenuItems guiMenuItems, Preference preference)
            : base(bench)
        {
            ITestRecordingSetup recordingSetup;

            // The exception carries no parameter name, so a caller cannot tell from it which
            // argument was null.
            if (bench == null || gui == null || indicator == null || toolbarUI == null || guiMenuItems == null || preference == null)
                throw new ArgumentNullException();

            #region for multi thread support
            // A no-op subscriber keeps these two events non-null. HandleStateChange and
            // ExecuteUICommand raise them without a null check, so without these lines those
            // raises would throw NullReferenceException whenever no outside handler is attached.
            StateChanged += Fallback;
            RemoteOpStarted += Fallback;
            #endregion

            this.disposed = false;
            this.bench = bench;
            this.gui = gui;
            this.guiToolbar = toolbarUI;
            this.guiMenu = guiMenuItems;

            #region ADD USER'S CONTROL EVENTS
            // The execution panel, the toolbar and the menu all feed the same run handlers. The
            // Single, Append, Repeat and CounterReset handlers tell a menu click apart by testing
            // whether sender is IMenuItems.
            this.gui.ExecutionUI.Single += new EventHandler(this.StartSingleMeasurement);
            this.gui.ExecutionUI.Append += new EventHandler(this.StartAppendMeasurement);
            this.gui.ExecutionUI.Abort += new EventHandler(this.AbortMeasurement);
            this.gui.ExecutionUI.Repeat += new EventHandler(this.RepeatMeasurement);
            this.gui.ExecutionUI.CounterReset += new EventHandler(this.ResetCounter);

            this.guiToolbar.Single += new EventHandler(this.StartSingleMeasurement);
            this.guiToolbar.Append += new EventHandler(this.StartAppendMeasurement);
            this.guiToolbar.Abort += new EventHandler(this.AbortMeasurement);
            this.guiToolbar.Repeat += new EventHandler(this.RepeatMeasurement);
            this.guiToolbar.CounterReset += new EventHandler(this.ResetCounter);

            // None of these panel events is acted on here. Each is forwarded to the matching
            // public event of this class through a small relay method, apart from the quick-test
            // favorite relay, which also updates the Recall menu item.
            this.gui.ResultListUI.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(this.ResultListUI_EditMenuChangedResult);
            this.gui.ResultListUI.ExportMenuChangeRequest += new ExportMenuChangeRequestEventHandler(this.ResultListUI_ExportMenuChangeRequest);
            this.gui.ExecutionUI.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(this.ExecutionUI_EditMenuChangeRequest);
            this.gui.TargetIdUI.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(this.TargetIdUI_EditMenuChangeRequest);
            this.gui.OHSLSetUI.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(this.OHSLSetUI_EditMenuChangeRequest);
            this.gui.OHSLSetUI.FavoriteMenuChangeRequest += new FavoriteMenuChangeRequestEventHandler(this.OHSLSetUI_FavoriteMenuChangeRequest);
            this.gui.OHSLSetUI.ViewLargeIconsRequest += new EventHandler(this.OHSLSetUI_ViewLargeIconsRequest);
            this.gui.OHSLSetUI.ViewSmallIconsRequest += new EventHandler(this.OHSLSetUI_ViewSmallIconsRequest);
            this.gui.ResultListUI.ImportMenuChangeRequest += new ImportMenuChangeRequestEventHandler(this.ResultListUI_ImportMenuChangeRequest);
            this.gui.ResultListUI.RunMenuChangeRequest += new RunMenuChangeRequestEventHandler(this.ResultListUI_RunMenuChangeRequest);
            this.gui.SetupUI.ViewMenuChangeRequest += new ViewMenuChangeRequestEventHandler(this.SetupUI_ViewMenuChangeRequest);
            this.gui.SetupUI.PrimTestSetupUI.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(this.PrimTestSetupUI_EditMenuChangeRequest);
            this.gui.SetupUI.QuickTestSetupUI.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(this.QuickTestSetupUI_EditMenuChangeRequest);
            this.gui.SetupUI.QuickTestSetupUI.FavoriteMenuChangeRequest += new FavoriteMenuChangeRequestEventHandler(this.QuickTestSetupUI_FavoriteMenuChangeRequest);
            this.gui.SetupUI.QuickTestSetupUI.TemporaryUnlockRequest += new EventHandler(this.TemporaryUnlockSetup);
            this.gui.SetupUI.QuickTestSetupUI.LockAgainRequest += new EventHandler(this.LockAgainRequestSetup);
            this.gui.SetupUI.QuickTestSetupUI.GroupName.TemporaryUnlockRequest += new EventHandler(this.TemporaryUnlockSetup);
            this.gui.SetupUI.QuickTestSetupUI.GroupName.LockAgainRequest += new EventHandler(this.LockAgainRequestSetup);

            // The menu's Save and Recall items use MenuItemStoreAsOnhandSetup and RecallSelected,
            // not the register panel's handlers. Save validates the setup title first, and Recall
            // chooses the quick-test or favorites list by page.
            this.guiMenu.SaveSelected += new EventHandler(this.MenuItemStoreAsOnhandSetup);
            this.guiMenu.RecallSelected += new EventHandler(this.RecallSelected);
            this.guiMenu.TextExportSettingSelected += new EventHandler(this.guiMenu_TextExportSettingSelected);
            this.guiMenu.ExcelExportSettingSelected += new EventHandler(this.guiMenu_ExcelExportSettingSelected);
            this.guiMenu.SingleSelected += new EventHandler(this.StartSingleMeasurement);
            this.guiMenu.AppendSelected += new EventHandler(this.StartAppendMeasurement);
            this.guiMenu.StopSelected += new EventHandler(this.AbortMeasurement);
            this.guiMenu.RepeatSelected += new EventHandler(this.RepeatMeasurement);
            this.guiMenu.RunOptionSelected += new EventHandler(this.guiMenu_RunOptionSelected);

            this.gui.OHSRegisterUI.StoreRequested += new EventHandler(this.StoreAsOnhandSetup);
            this.gui.OHSRegisterUI.RecallRequested += new EventHandler(this.RecallOnhandSetup);
            this.gui.ExecutionUI.RunOption.EditorVisibleRequested += new EventHandler(this.RunOption_EditorVisibleRequested);
            #endregion

            this.preference = preference;
            // CSVSettingsCoordinator is used only through static calls. It receives the preference
            // here, is synchronised with the bench recording setup once the result list is loaded,
            // and gets the itemizer in SetItemizer.
            CSVSettingsCoordinator.SetPreference(preference);

            // Left null on purpose; the repeat coordinator and its form are created only when a
            // repeat is first requested.
            this.repeatCoord = null;

            indicator.PerformStepEvents("Loading Test Setup environment...");
            this.setupCoord = new TestSetupCoordinator(this.bench.Fixtures, this.gui.SetupUI, config, bench.Options, guiMenuItems);
            // Debug mode on the application test page starts and ends through these two handlers.
            // Assertion locks the controls synchronously, while clearance runs on a thread-pool
            // thread.
            this.setupCoord.ApplicationTestDebugModeAsserted += new EventHandler(this.HandleAppTestDebugModeAssertion);
            this.setupCoord.ApplicationTestDebugModeCleared += new EventHandler(this.HandleAppTestDebugModeClearance);
            // A setup change and a page change both lead to TestSetupChanged, which resyncs button
            // states only while the console stands.
            this.setupCoord.TestSetupChanged += new EventHandler(this.TestSetupChanged);
            this.setupCoord.LockSetupRequested += new EventHandler(this.LockSetupRequested);
            this.setupCoord.AnalysisAttachRequested += new EventHandler(this.AnalysisAttachRequested);
            this.setupCoord.UnlockSetupRequested += new EventHandler(this.UnlockSetupRequested);
            this.setupCoord.FunctionSetupChanged += new EventHandler(FunctionSetupChanged);
            this.setupCoord.AutoAnalysisSetupChanged += new EventHandler(AutoAnalysisSetupChanged);
            this.setupCoord.TestPageChanged += new EventHandler(this.TestSetupChanged);
            this.setupCoord.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(this.setupCoord_EditMenuChangeRequest);
            this.setupCoord.ExportMenuDefinitionChangeRequest += new ExportMenuChangeRequestEventHandler(this.setupCoord_ExportMenuDefinitionChangeRequest);
            this.setupCoord.ImportMenuChangeRequest += new ImportMenuChangeRequestEventHandler(this.setupCoord_ImportMenuChangeRequest);
            this.setupCoord.NewOpenMenuChangeRequest += new NewOpenMenuChangeRequestEventHandler(this.setupCoord_NewOpenMenuChangeRequest);
            this.setupCoord.LibraryViewLargeIconsRequest += new EventHandler(setupCoord_LibraryViewLargeIconsRequest);
            this.setupCoord.LibraryViewSmallIconsRequest += new EventHandler(setupCoord_LibraryViewSmallIconsRequest);
            this.setupCoord.TemporaryUnlockRequest += new EventHandler(this.TemporaryUnlockSetup);
            this.setupCoord.LockAgainRequest += new EventHandler(this.LockAgainRequestSetup);

            // Setup() runs after every setupCoord handler is attached but before the preset and
            // output coordinators exist. SyncToTestSetupStatus null-checks ohsTestCoord and
            // outputCoord, so it does not fail on them if it is reached from here.
            this.setupCoord.Setup();

            indicator.PerformStepEvents("Loading Preset Groups...");
            // Selecting a favorite updates Recall availability, recall and run requests go to the
            // bench, and quick-test setup changes come back into TestSetupChanged.
            this.ohsTestCoord = new OnHandSetupTestCoordinator(this.bench.OnhandSetups, this.gui.OHSLSetUI, this.gui.SetupUI.QuickTestSetupUI);
            this.ohsTestCoord.OhsListItemSelected += new EventHandler(this.PrepareForRecallingPresetSetup);
            this.ohsTestCoord.QuickTestSetupChanged += new EventHandler(this.TestSetupChanged);
            this.ohsTestCoord.OhsRecallRequested += new EventHandler(this.RecallPresetSetup);
            this.ohsTestCoord.OhsListRecallRequested += new EventHandler(this.RecallOnhandSetup);
            this.ohsTestCoord.OhsRunRequested += new SoftKeyEventHandler(this.RunPresetSetup);
            this.ohsTestCoord.OhsTemporaryUnlockRequest += new EventHandler(this.TemporaryUnlockSetup);
            this.ohsTestCoord.OhsLockAgainRequest += new EventHandler(this.LockAgainRequestSetup);


            indicator.PerformStepEvents("Loading Test Result Auto Export settings...");
            // Built before the result list coordinator, which takes it as a constructor argument.
            this.autoExportCoord = new TestResultAutoExportCoordinator(this.bench.RecordingSetup);
            this.autoExportCoord.SetupChanged += new EventHandler(HandleAutoExportChanged);

            // The result list works on the bench's records and depository. Recall, display,
            // preview, save-image and save-Excel requests from it are handled further down in this
            // class.
            indicator.PerformStepEvents("Loading Test Result List...");
            this.resultCoord = new TestResultListCoordinator(this.bench, this.bench.Records, this.bench.Depository, this.gui.ResultListUI, guiMenuItems, this.autoExportCoord, preference);
            this.resultCoord.RecallRequested += new EventHandler(this.RecallResult);
            this.resultCoord.DisplayRequested += new EventHandler(this.DisplayResults);
            this.resultCoord.ExpandRequested += new EventHandler(this.ExpandResultView);
            this.resultCoord.UnexpandRequested += new EventHandler(this.ShrinkResultView);
            this.resultCoord.AutoExportSettingRequested += new EventHandler(this.PromptAutoExportSetting);
            this.resultCoord.DisplayPreviewRequested += new EventHandler(this.DisplayResultsPreview);
            this.resultCoord.SaveImageRequested += new EventHandler<SaveFolderEventArgs>(this.SaveImage);
            this.resultCoord.SaveExcelRequested += new EventHandler<SaveFolderEventArgs>(this.SaveExcel);
            this.resultCoord.TemporaryUnlockRequest += new EventHandler(this.TemporaryUnlockSetup);
            this.resultCoord.LockAgainRequest += new EventHandler(this.LockAgainRequestSetup);

            recordingSetup = bench.RecordingSetup;
            // Aligns the static CSV settings with the bench's recording setup. The recording
            // setup's CSVSettings.TestKind is later set per page by SyncToTestSetupStatus.
            CSVSettingsCoordinator.Synchronize(recordingSetup);

            indicator.PerformStepEvents("Loading Switching Matrix Operation environment...");
            this.matrixCoord = new MatrixOperationCoordinator(this.bench.Fixtures.MatrixManipulationService);

            // Run options wrap the console's free-run control. Free-run on, off and recorded-data
            // events refresh the auto-export indicators and the panel's free-run indication, and
            // can open the result editor.
            this.runOptionCoord = new RunOptionCoordinator(this.bench.Console.FreeRunControl, this.bench.AnalysisSuiteControl, this.gui.ExecutionUI.RunOption, guiToolbar);
            this.runOptionCoord.FreeRun.FreeRunOn += new EventHandler(HandleFreeRunOn);
            this.runOptionCoord.FreeRun.FreeRunOff += new EventHandler(HandleFreeRunOff);
            this.runOptionCoord.FreeRun.DataRecorded += new EventHandler(HandleFreeRunDataRecorded);

            indicator.PerformStepEvents("Loading Alwg Pattern Library...");
            // The Alwg pattern library coordinator is built with the panel control as its host and
            // gets the shared messenger in SetMessenger.
            this.alwgCoord = new AlwgEditorCoordinator(this.bench.AlwgPatternLibrary, gui.Control);

            indicator.PerformStepEvents("Loading Data Display settings...");
            // The data display works on the bench's analysis preferences and records. Its update,
            // display-losing and remove requests come back here to store or delete analysis
            // results, and its recall, display and find requests drive the preview handlers.
            this.outputCoord = new TestOutputCoordinator(bench.AnalysisPreferenceSuite, preference, bench.Records, gui.Control, desktop);
            this.outputCoord.UpdateRequested += StoreAnalysis;
            this.outputCoord.DisplayLosing += StoreAnalysisAfterConfirmation;
            this.outputCoord.RemoveRequested += RemoveAnalysis;
            this.outputCoord.RecallRequested += new DisplayPreviewForm.DisplayPreviewEventHandler(outputCoord_RecallRequested);
            this.outputCoord.DisplayRequested += new DisplayPreviewForm.DisplayPreviewEventHandler(outputCoord_DisplayRequested);
            this.outputCoord.FindRecordRequested += new DisplayPreviewForm.DisplayPreviewEventHandler(outputCoord_FindRecordRequested);
            this.outputCoord.StoreAnalysisEventHandler = this.StoreAnalysis;
            this.outputCoord.RecordingSetup = bench.RecordingSetup;
            // The lambda reads the testCount field when it is called, so it sees the instance
            // created a few lines below. It casts the stored double to int and does not refresh
            // the value from the console.
            this.outputCoord.TestCountGetter = () => (int)this.testCount.Value;
            this.outputCoord.NoResultsListRecordRequested += new EventHandler(outputCoord_NoResultsListRecordRequested);
            this.outputCoord.ExportFileExecuted += new EventHandler(this.outputCoord_ExportFleExecuted);

            indicator.PerformStepEvents("Loading Thermometer settings...");
            // The thermometer coordinator is fed by HandleTemperatureChange and receives its
            // indicator through SetIndicator.
            this.thermometerCoord = new ThermometerCoordinator(this.bench.Thermometer);

            // Created only after the children above; from here on it is the single instance behind
            // both counter proxies.
            this.testCount = new IntegralQualifiedDouble();
            this.itemizer = null;
            this.messenger = new DefaultMessenger();
            this.messenger.Enabled = true;
            // Must follow the construction of every coordinator that SetMessenger reaches. The
            // repeat coordinator is not among them; it receives the messenger when
            // CoordinateRepeatMeasurement builds it.
            this.SetMessenger(this.messenger);
            // The stop button and the indicator are both hosted on the panel control. Pressing
            // stop aborts the console without marking the operation as local.
            this.stopButton = new StopButton(gui.Control);
            this.stopButton.Pressed += new EventHandler(this.stopButton_Pressed);
            this.indicator = new Indicator(gui.Control);
            // Console state, iteration count, temperature, thermometer trigger and target tag
            // changes are wrapped as AsyncEvent. Data-ready and UI-control requests use SyncEvent,
            // built from an asserter and syncer pair. Dispose detaches and disposes each wrapper.
            this.stateChanged = new AsyncEvent(this.bench.Console.StateChanged);
            this.stateChanged.Asserted += new EventHandler(this.HandleStateChange);
            this.countChanged = new AsyncEvent(this.bench.Console.Iteration.Counted);
            this.countChanged.Asserted += new EventHandler(this.HandleCountChange);
            this.dispDataReady = new SyncEvent(this.bench.Console.DataReadyAsserter, this.bench.Console.DataReadySyncer);
            this.dispDataReady.Asserted += new EventHandler(this.TriggerDataSeeking);
            this.temperatureChanged = new AsyncEvent(this.bench.Thermometer.TemperatureChanged);
            this.temperatureChanged.Asserted += new EventHandler(this.HandleTemperatureChange);
            this.thermoTriggerChanged = new AsyncEvent(this.bench.Console.Iteration.Waiter.StateChanged);
            this.thermoTriggerChanged.Asserted += new EventHandler(this.HandleThermoTriggerChanged);
            this.targetIdChanged = new AsyncEvent(this.bench.TargetTagChanged);
            this.targetIdChanged.Asserted += new EventHandler(this.HandleTargetTagChanged);
            this.uiControlRequested = new SyncEvent(this.bench.UIControlRequestedAsserter, this.bench.UIControlRequestedSyncer);
            this.uiControlRequested.Asserted += new EventHandler(this.HandleUIControlRequested);
            this.baseMessageBox = null;

            this.localOperation = false;
            this.favoriteVisible = true;

            // The proxies must be in place before SyncToTestSetupStatus and any later counter or
            // target-id update. SyncToTestSetupStatus then sets the run buttons for whichever page
            // is current.
            this.PresetProxies();
            this.SyncToTestSetupStatus();
        }

        /// <summary>
        /// The menu's single Recall item serves two lists. On the quick-test page it recalls the
        /// selected quick-test item; on any other page it recalls the selected favorite.
        /// </summary>
        private void RecallSelected(object sender, EventArgs e)
        {
            if (this.setupCoord.CurrentPage == this.setupCoord.QuickTestPage)
            {
                this.RecallPresetSetup(sender, e);
            }
            else
            {
                this.RecallOnhandSetup(sender, e);
            }
        }

        private void RunOption_EditorVisibleRequested(object sender, EventArgs e)
        {
            if (this.onEditorVisibleRequest != null)
                this.onEditorVisibleRequest(sender, e);
        }

        #region Result List Control Events

        /// <summary>
        /// This relay and most of those after it forward a panel's request only when something
        /// subscribed to the matching public event. With no subscriber the request is dropped.
        /// </summary>
        private void ResultListUI_EditMenuChangedResult(Int32[] list, IEditMenu menu)
        {
            if (this.editMenuChangeRequest != null)
                this.editMenuChangeRequest(list, menu);
        }


        /// <summary>
        /// Result-list export requests go to ExportMenuDataChangeRequest, not to the definition
        /// event.
        /// </summary>
        private void ResultListUI_ExportMenuChangeRequest(Int32[] list, IExportMenu menu)
        {
            if (this.exportMenuDataChangeRequest != null)
                this.exportMenuDataChangeRequest(list, menu);
        }

        #endregion
        #region User's Control Events

        private void ExecutionUI_EditMenuChangeRequest(Int32[] list, IEditMenu menu)
        {
            if (this.editMenuChangeRequest != null)
                this.editMenuChangeRequest(list, menu);
        }

        private void TargetIdUI_EditMenuChangeRequest(Int32[] list, IEditMenu menu)
        {
            if (this.editMenuChangeRequest != null)
                this.editMenuChangeRequest(list, menu);
        }

        private void OHSLSetUI_EditMenuChangeRequest(Int32[] list, IEditMenu menu)
        {
            if (this.editMenuChangeRequest != null)
                this.editMenuChangeRequest(list, menu);
        }

        private void OHSLSetUI_FavoriteMenuChangeRequest(Int32[] list, IFavoritesMenu menu)
        {
            if (this.favoriteMenuChangeRequest != null)
                this.favoriteMenuChangeRequest(list, menu);
        }

        private void OHSLSetUI_ViewLargeIconsRequest(object sender, EventArgs e)
        {
            if (this.onOHSViewLargeIconsRequest != null)
                this.onOHSViewLargeIconsRequest(sender, e);
        }

        private void OHSLSetUI_ViewSmallIconsRequest(object sender, EventArgs e)
        {
            if (this.onOHSViewSmallIconsRequest != null)
                this.onOHSViewSmallIconsRequest(sender, e);
        }

        private void setupCoord_LibraryViewLargeIconsRequest(object sender, EventArgs e)
        {
            if (this.onLibraryViewLargeIconsRequest != null)
                this.onLibraryViewLargeIconsRequest(sender, e);
        }

        private void setupCoord_LibraryViewSmallIconsRequest(object sender, EventArgs e)
        {
            if (this.onLibraryViewSmallIconsRequest != null)
                this.onLibraryViewSmallIconsRequest(sender, e);
        }

        private void ResultListUI_ImportMenuChangeRequest(Int32[] list, IImportMenu menu)
        {
            if (this.importMenuChangeRequest != null)
                this.importMenuChangeRequest(list, menu);
        }

        private void ResultListUI_RunMenuChangeRequest(Int32[] list, IRunMenu menu)
        {
            if (this.runMenuChangeRequest != null)
                this.runMenuChangeRequest(list, menu);
        }

        /// <summary>
        /// View requests carry only the list, with no menu object, matching
        /// ViewMenuChangeRequestEventHandler.
        /// </summary>
        private void SetupUI_ViewMenuChangeRequest(Int32[] list)
        {
            if (this.viewMenuChangeRequest != null)
                this.viewMenuChangeRequest(list);
        }

        private void PrimTestSetupUI_EditMenuChangeRequest(Int32[] list, IEditMenu menu)
        {
            if (this.editMenuChangeRequest != null)
                this.editMenuChangeRequest(list, menu);
        }

        private void QuickTestSetupUI_EditMenuChangeRequest(Int32[] list, IEditMenu menu)
        {
            if (this.editMenuChangeRequest != null)
                this.editMenuChangeRequest(list, menu);
        }

        /// <summary>
        /// Unlike the other relays, this one also enables the favorite Recall menu item when
        /// exactly one quick-test item is selected: 1 selected enables it, 0 or 2 disable it. That
        /// update happens only when a subscriber exists.
        /// </summary>
        private void QuickTestSetupUI_FavoriteMenuChangeRequest(int[] list, IFavoritesMenu menu)
        {
            if (this.favoriteMenuChangeRequest != null)
            {
                this.guiMenu.FavoriteRecallEnabled = this.gui.SetupUI.QuickTestSetupUI.GetSelectedCount() == 1;
                this.favoriteMenuChangeRequest(list, menu);
            }
        }

        #endregion

        #region Test Setup Coordinator Events

        /// <summary>
        /// Setup coordinator requests share the public events used by the panels, so subscribers
        /// see one stream whichever part of the screen raised the request.
        /// </summary>
        private void setupCoord_EditMenuChangeRequest(Int32[] list, IEditMenu menu)
        {
            if (this.editMenuChangeRequest != null)
                this.editMenuChangeRequest(list, menu);
        }

        private void setupCoord_ExportMenuDefinitionChangeRequest(Int32[] list, IExportMenu menu)
        {
            if (this.exportMenuDefinitionChangeRequest != null)
                this.exportMenuDefinitionChangeRequest(list, menu);
        }

        private void setupCoord_ImportMenuChangeRequest(Int32[] list, IImportMenu menu)
        {
            if (this.importMenuChangeRequest != null)
                this.importMenuChangeRequest(list, menu);
        }

        private void setupCoord_NewOpenMenuChangeRequest(Int32[] list, IFileNewOpenMenu menu)
        {
            if (this.newOpenMenuChangeRequest != null)
                this.newOpenMenuChangeRequest(list, menu);
        }

        #endregion

        #region "Applications and Tools"Menu Events

        /// <summary>
        /// The run option menu item opens the same dialog as the execution panel's run option
        /// control.
        /// </summary>
        private void guiMenu_RunOptionSelected(object sender, EventArgs e)
        {
            this.gui.ExecutionUI.RunOption.ShowRunOptionDialog();
        }

        /// <summary>
        /// Both export setting items open dialogs owned by the static CSVSettingsCoordinator, which
        /// already holds the preference and the synchronised recording setup.
        /// </summary>
        private void guiMenu_TextExportSettingSelected(object sender, EventArgs e)
        {
            CSVSettingsCoordinator.ShowCSVSettingsDialog();
        }

        private void guiMenu_ExcelExportSettingSelected(object sender, EventArgs e)
        {
            CSVSettingsCoordinator.ShowExcelSettingsDialog();
        }

        #endregion

        /// <summary>
        /// Tells whether the current page has something runnable: a loaded setup on the application
        /// and primitive test pages, or exactly one selected item on the quick-test page. The
        /// tracer test page, and any other page, yields false because no branch covers it.
        /// </summary>
        public bool TestSelected
        {
            get
            {
                if (this.setupCoord.CurrentPage == this.setupCoord.ApplicationTestPage)
                {
                    return this.bench.Fixtures.ApplicationTest.Setup != null;
                }
                else if (this.setupCoord.CurrentPage == this.setupCoord.PrimitiveTestPage)
                {
                    return this.bench.Fixtures.PrimitiveTest.Setup != null;
                }
                else if (this.setupCoord.CurrentPage == this.setupCoord.QuickTestPage)
                {
                    return this.ohsTestCoord.GetQuickTestSelectedItems().Count == 1;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Both working-data properties are read straight from the setup coordinator on each
        /// access, with nothing cached here.
        /// </summary>
        public bool WorkingDataApplicable
        {
            get { return this.setupCoord.WorkingDataApplicable; }
        }

        public bool WorkingDataAvailable
        {
            get { return this.setupCoord.WorkingDataAvailable; }
        }

        public bool DataDisplayVisible
        {
            get { return this.outputCoord.BaseDisplaysVisibility; }
        }

        /// <summary>
        /// Keeps the full double in testCount but clamps what the console sees. For example,
        /// 3,000,000,000 stays 3e9 here while Iteration.Count becomes 2,147,483,647. Values up to
        /// Int32.MaxValue are cast directly.
        /// </summary>
        private void SetTestCount(IQualifiedDouble qd)
        {
            this.testCount.Value = qd.Value;
            this.bench.Console.Iteration.Count = this.testCount.Value > Int32.MaxValue ? Int32.MaxValue : (Int32)this.testCount.Value;
        }

        /// <summary>
        /// Refreshes the shared value from the console on every read, so both counter boxes show
        /// the console's count. The returned object is the shared field itself, not a copy.
        /// </summary>
        private IQualifiedDouble GetTestCount()
        {
            this.testCount.Value = this.bench.Console.Iteration.Count;
            return this.testCount;
        }

        /// <summary>
        /// Offers a single candidate value of 0 to the counter boxes.
        /// </summary>
        private IQualifiedDouble[] GetTestCountCandidates()
        {
            Int32[] candidateValues;
            IntegralQualifiedDouble[] candidate;

            candidateValues = new int[] { 0 };

            candidate = new IntegralQualifiedDouble[candidateValues.Length];
            for (int i = 0; i < candidateValues.Length; i++)
            {
                candidate[i] = new IntegralQualifiedDouble();
                candidate[i].Value = candidateValues[i];
            }

            return candidate;
        }

        /// <summary>
        /// Target id is stored on the bench itself, so the panel and toolbar boxes, which share
        /// these two methods, always agree.
        /// </summary>
        private void SetTargetId(string text)
        {
            this.bench.TargetTag = text;
        }

        private string GetTargetId()
        {
            return this.bench.TargetTag;
        }

        /// <summary>
        /// Returning null leaves the target-id boxes without candidate values.
        /// </summary>
        private string[] GetTargetIdCandidates()
        {
            return null;
        }

        /// <summary>
        /// The execution panel and the toolbar each get their own proxy, but both wrap the same
        /// setter and getter, so editing either box changes the same console count or bench target
        /// tag. SyncCounter and HandleTargetTagChanged cast these proxies to their Manip
        /// interfaces.
        /// </summary>
        private void PresetProxies()
        {
            this.gui.ExecutionUI.CounterCoordinator.Proxy = new NumericProxy(SetTestCount, GetTestCount, null, null, GetTestCountCandidates, null);
            this.gui.TargetIdUI.TargetIdCoordinator.Proxy = new StringProxy(SetTargetId, GetTargetId, null, null, GetTargetIdCandidates);
            this.guiToolbar.CounterCoordinator.Proxy = new NumericProxy(SetTestCount, GetTestCount, null, null, GetTestCountCandidates, null);
            this.guiToolbar.TargetIdCoordinator.Proxy = new StringProxy(SetTargetId, GetTargetId, null, null, GetTargetIdCandidates);
        }

        /// <summary>
        /// Runs the managed teardown once. The message box is released, each child has its handlers
        /// detached before it is disposed, then the panel, toolbar and menu handlers are removed
        /// and the panel is disposed. The base Dispose runs whether or not this branch ran.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && !this.disposed)
            {
                // begin : clear baseMessageBox
                if (this.baseMessageBox != null)
                {
                    // The message box is released rather than disposed, the same way
                    // InitializeBaseMessageBox drops an earlier box.
                    this.baseMessageBox.Release();
                    this.baseMessageBox = null;
                }
                // end

                this.thermometerCoord.Dispose();
                this.alwgCoord.Dispose();

                // Handlers are detached with new delegate instances. Delegate removal matches by
                // target and method, so these remove the ones added in the constructor.
                this.runOptionCoord.FreeRun.FreeRunOn -= new EventHandler(this.HandleFreeRunOn);
                this.runOptionCoord.FreeRun.FreeRunOff -= new EventHandler(this.HandleFreeRunOff);
                this.runOptionCoord.FreeRun.DataRecorded -= new EventHandler(this.HandleFreeRunDataRecorded);
                this.runOptionCoord.Dispose();

                this.outputCoord.UpdateRequested -= StoreAnalysis;
                this.outputCoord.DisplayLosing -= StoreAnalysisAfterConfirmation;
                this.outputCoord.RemoveRequested -= RemoveAnalysis;
                this.outputCoord.RecallRequested -= new DisplayPreviewForm.DisplayPreviewEventHandler(outputCoord_RecallRequested);
                this.outputCoord.DisplayRequested -= new DisplayPreviewForm.DisplayPreviewEventHandler(outputCoord_DisplayRequested);
                this.outputCoord.FindRecordRequested -= new DisplayPreviewForm.DisplayPreviewEventHandler(outputCoord_FindRecordRequested);
                this.outputCoord.StoreAnalysisEventHandler -= this.StoreAnalysis;
                // Clearing RecordingSetup and TestCountGetter drops the child's references back
                // into the bench and into this object's testCount.
                this.outputCoord.RecordingSetup = null;
                this.outputCoord.TestCountGetter = null;
                this.outputCoord.NoResultsListRecordRequested -= new EventHandler(outputCoord_NoResultsListRecordRequested);
                this.outputCoord.ExportFileExecuted -= new EventHandler(this.outputCoord_ExportFleExecuted);
                this.outputCoord.Dispose();

                // Each bench signal wrapper is unhooked before it is disposed, so a signal raised
                // during teardown no longer reaches this class.
                this.dispDataReady.Asserted -= new EventHandler(this.TriggerDataSeeking);
                this.dispDataReady.Dispose();
                this.countChanged.Asserted -= new EventHandler(this.HandleCountChange);
                this.countChanged.Dispose();
                this.stateChanged.Asserted -= new EventHandler(this.HandleStateChange);
                this.stateChanged.Dispose();
                this.temperatureChanged.Asserted -= new EventHandler(this.HandleTemperatureChange);
                this.temperatureChanged.Dispose();
                this.thermoTriggerChanged.Asserted -= new EventHandler(this.HandleThermoTriggerChanged);
                this.thermoTriggerChanged.Dispose();
                this.targetIdChanged.Asserted -= new EventHandler(this.HandleTargetTagChanged);
                this.targetIdChanged.Dispose();
                this.uiControlRequested.Asserted -= new EventHandler(this.HandleUIControlRequested);
                this.uiControlRequested.Dispose();
                this.indicator.Dispose();
                this.stopButton.Pressed -= new EventHandler(this.stopButton_Pressed);
                this.stopButton.Dispose();
                this.matrixCoord.Dispose();

                this.autoExportCoord.SetupChanged -= new EventHandler(HandleAutoExportChanged);
                // Indicators are refreshed after SetupChanged is detached and before the
                // coordinator is disposed. Any SetupChanged raised by the refresh therefore no
                // longer reaches HandleAutoExportChanged.
                this.autoExportCoord.RefreshIndicators();
                this.autoExportCoord.Dispose();

                this.resultCoord.AutoExportSettingRequested -= new EventHandler(PromptAutoExportSetting);
                this.resultCoord.UnexpandRequested -= new EventHandler(this.ShrinkResultView);
                this.resultCoord.ExpandRequested -= new EventHandler(this.ExpandResultView);
                this.resultCoord.DisplayRequested -= new EventHandler(this.DisplayResults);
                this.resultCoord.RecallRequested -= new EventHandler(this.RecallResult);
                this.resultCoord.Dispose();

                this.ohsTestCoord.OhsRunRequested -= new SoftKeyEventHandler(this.RunPresetSetup);
                this.ohsTestCoord.OhsRecallRequested -= new EventHandler(this.RecallPresetSetup);
                this.ohsTestCoord.OhsListRecallRequested -= new EventHandler(this.RecallOnhandSetup);
                this.ohsTestCoord.QuickTestSetupChanged -= new EventHandler(this.TestSetupChanged);
                this.ohsTestCoord.OhsListItemSelected -= new EventHandler(this.PrepareForRecallingPresetSetup);
                this.ohsTestCoord.OhsTemporaryUnlockRequest -= new EventHandler(this.TemporaryUnlockSetup);
                this.ohsTestCoord.OhsLockAgainRequest -= new EventHandler(this.LockAgainRequestSetup);
                this.resultCoord.TemporaryUnlockRequest -= new EventHandler(this.TemporaryUnlockSetup);
                this.resultCoord.LockAgainRequest -= new EventHandler(this.LockAgainRequestSetup);

                // The preset coordinator is disposed only after its own handlers, and the result
                // coordinator's unlock handlers, have been detached.
                this.ohsTestCoord.Dispose();

                this.setupCoord.TestPageChanged -= new EventHandler(this.TestSetupChanged);
                this.setupCoord.FunctionSetupChanged -= new EventHandler(this.FunctionSetupChanged);
                this.setupCoord.AutoAnalysisSetupChanged -= new EventHandler(this.AutoAnalysisSetupChanged);
                this.setupCoord.LockSetupRequested -= new EventHandler(this.LockSetupRequested);
                this.setupCoord.AnalysisAttachRequested -= new EventHandler(this.AnalysisAttachRequested);
                this.setupCoord.UnlockSetupRequested -= new EventHandler(this.UnlockSetupRequested);
                this.setupCoord.TestSetupChanged -= new EventHandler(this.TestSetupChanged);
                this.setupCoord.ApplicationTestDebugModeCleared -= new EventHandler(this.HandleAppTestDebugModeClearance);
                this.setupCoord.ApplicationTestDebugModeAsserted -= new EventHandler(this.HandleAppTestDebugModeAssertion);
                this.setupCoord.TemporaryUnlockRequest -= new EventHandler(this.TemporaryUnlockSetup);
                this.setupCoord.LockAgainRequest -= new EventHandler(this.LockAgainRequestSetup);
                // The setup coordinator is disposed after the other children, once all of its
                // handlers are removed.
                this.setupCoord.Dispose();

                // The repeat coordinator exists only if a repeat was ever requested, so it is
                // detached and disposed conditionally and the field is cleared.
                if (this.repeatCoord != null)
                {
                    this.repeatCoord.RepeatStarting -= new EventHandler(this.MonitorRepeatMeasurement);
                    this.repeatCoord.RepeatStartFailed -= new EventHandler(this.UnmonitorRepeatMeasurement);
                    this.repeatCoord.Dispose();
                    this.repeatCoord = null;
                }

                this.gui.OHSRegisterUI.RecallRequested -= new EventHandler(this.RecallOnhandSetup);
                this.gui.OHSRegisterUI.StoreRequested -= new EventHandler(this.StoreAsOnhandSetup);

                #region REMOVE USER'S CONTROL EVENTS
                this.gui.ExecutionUI.CounterReset -= new EventHandler(this.ResetCounter);
                this.gui.ExecutionUI.Repeat -= new EventHandler(this.RepeatMeasurement);
                this.gui.ExecutionUI.Abort -= new EventHandler(this.AbortMeasurement);
                this.gui.ExecutionUI.Append -= new EventHandler(this.StartAppendMeasurement);
                this.gui.ExecutionUI.Single -= new EventHandler(this.StartSingleMeasurement);


                this.guiToolbar.Single -= new EventHandler(this.StartSingleMeasurement);
                this.guiToolbar.Append -= new EventHandler(this.StartAppendMeasurement);
                this.guiToolbar.Abort -= new EventHandler(this.AbortMeasurement);
                this.guiToolbar.Repeat -= new EventHandler(this.RepeatMeasurement);
                this.guiToolbar.CounterReset -= new EventHandler(this.ResetCounter);

                this.gui.ResultListUI.EditMenuChangeRequest -= new EditMenuChangeRequestEventHandler(this.ResultListUI_EditMenuChangedResult);
                this.gui.ResultListUI.ExportMenuChangeRequest -= new ExportMenuChangeRequestEventHandler(this.ResultListUI_ExportMenuChangeRequest);
                this.gui.ExecutionUI.EditMenuChangeRequest -= new EditMenuChangeRequestEventHandler(this.ExecutionUI_EditMenuChangeRequest);
                this.gui.TargetIdUI.EditMenuChangeRequest -= new EditMenuChangeRequestEventHandler(this.TargetIdUI_EditMenuChangeRequest);
                this.gui.OHSLSetUI.EditMenuChangeRequest -= new EditMenuChangeRequestEventHandler(this.OHSLSetUI_EditMenuChangeRequest);
                this.gui.OHSLSetUI.FavoriteMenuChangeRequest -= new FavoriteMenuChangeRequestEventHandler(this.OHSLSetUI_FavoriteMenuChangeRequest);
                this.gui.ResultListUI.ImportMenuChangeRequest -= new ImportMenuChangeRequestEventHandler(this.ResultListUI_ImportMenuChangeRequest);
                this.gui.ResultListUI.RunMenuChangeRequest -= new RunMenuChangeRequestEventHandler(this.ResultListUI_RunMenuChangeRequest);
                this.gui.SetupUI.ViewMenuChangeRequest -= new ViewMenuChangeRequestEventHandler(this.SetupUI_ViewMenuChangeRequest);
                this.gui.SetupUI.PrimTestSetupUI.EditMenuChangeRequest -= new EditMenuChangeRequestEventHandler(this.PrimTestSetupUI_EditMenuChangeRequest);
                this.gui.SetupUI.QuickTestSetupUI.EditMenuChangeRequest -= new EditMenuChangeRequestEventHandler(this.QuickTestSetupUI_EditMenuChangeRequest);
                this.gui.SetupUI.QuickTestSetupUI.FavoriteMenuChangeRequest -= new FavoriteMenuChangeRequestEventHandler(this.QuickTestSetupUI_FavoriteMenuChangeRequest);
                this.gui.SetupUI.QuickTestSetupUI.TemporaryUnlockRequest -= new EventHandler(this.TemporaryUnlockSetup);
                this.gui.SetupUI.QuickTestSetupUI.LockAgainRequest -= new EventHandler(this.LockAgainRequestSetup);
                this.gui.SetupUI.QuickTestSetupUI.GroupName.TemporaryUnlockRequest -= new EventHandler(this.TemporaryUnlockSetup);
                this.gui.SetupUI.QuickTestSetupUI.GroupName.LockAgainRequest -= new EventHandler(this.LockAgainRequestSetup);

                this.guiMenu.SaveSelected -= new EventHandler(this.MenuItemStoreAsOnhandSetup);
                this.guiMenu.RecallSelected -= new EventHandler(this.RecallSelected);
                this.guiMenu.TextExportSettingSelected -= new EventHandler(this.guiMenu_TextExportSettingSelected);
                this.guiMenu.ExcelExportSettingSelected -= new EventHandler(this.guiMenu_ExcelExportSettingSelected);
                this.guiMenu.SingleSelected -= new EventHandler(this.StartSingleMeasurement);
                this.guiMenu.AppendSelected -= new EventHandler(this.StartAppendMeasurement);
                this.guiMenu.StopSelected -= new EventHandler(this.AbortMeasurement);
                this.guiMenu.RepeatSelected -= new EventHandler(this.RepeatMeasurement);
                this.guiMenu.RunOptionSelected -= new EventHandler(this.guiMenu_RunOptionSelected);

                this.gui.ExecutionUI.RunOption.EditorVisibleRequested -= new EventHandler(this.RunOption_EditorVisibleRequested);

                #endregion

                // Free-run indication is switched off and the execution panel's proxies are
                // cleared before the panel itself is disposed.
                this.gui.ExecutionUI.IndicateFreeRunOff();
                this.gui.ExecutionUI.CounterCoordinator.Proxy = null;
                this.gui.TargetIdUI.TargetIdCoordinator.Proxy = null;
                this.gui.Dispose();
                this.disposed = true;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rebuilds the message box on each call, releasing any previous one first. gui is cast
        /// with as, so when it is not a ContainerControl the box is built with a null container.
        /// </summary>
        public void InitializeBaseMessageBox(IDialogboxServiceProvider provider)
        {
            if (provider == null)
                throw new ArgumentNullException();

            // begin : refresh baseMessageBox
            if (this.baseMessageBox != null)
            {
                this.baseMessageBox.Release();
            }
            this.baseMessageBox = new GenericMessagebox(provider, this.gui as ContainerControl);
            // end
        }

        /// <summary>
        /// Rejects null, then hands the itemizer to the setup, preset, result, output, auto-export
        /// and matrix coordinators, to the execution panel's counter and target-id coordinators,
        /// and to the static CSV settings. The stored copy is read when CoordinateRepeatMeasurement
        /// first builds the repeat coordinator.
        /// </summary>
        public void SetItemizer(IItemizer itemizer)
        {
            if (itemizer == null)
                throw new ArgumentNullException();

            this.setupCoord.SetItemizer(itemizer);
            this.ohsTestCoord.SetItemizer(itemizer);
            this.resultCoord.SetItemizer(itemizer);
            this.gui.ExecutionUI.CounterCoordinator.Itemizer = itemizer;
            this.gui.TargetIdUI.TargetIdCoordinator.Itemizer = itemizer;
            this.outputCoord.SetItemizer(itemizer);
            this.autoExportCoord.SetItemizer(itemizer);
            this.matrixCoord.SetItemizer(itemizer);
            this.itemizer = itemizer;
            CSVSettingsCoordinator.SetItemizer(itemizer);
        }

        /// <summary>
        /// The four SetIndicator overloads are chosen by argument type. Multi-display goes to run
        /// options, auto-export and auto-record both go to the auto-export coordinator, and
        /// thermometer goes to the thermometer coordinator.
        /// </summary>
        public void SetIndicator(IMultiDisplayIndicator multiDisplayIndicator)
        {
            this.runOptionCoord.Display.SetIndicator(multiDisplayIndicator);
        }

        public void SetIndicator(IAutoExportIndicator autoExportIndicator)
        {
            this.autoExportCoord.SetIndicator(autoExportIndicator);
        }

        public void SetIndicator(IAutoRecordIndicator autoRecordIndicator)
        {
            this.autoExportCoord.SetIndicator(autoRecordIndicator);
        }

        public void SetIndicator(IThermometerIndicator thermometerIndicator)
        {
            this.thermometerCoord.SetIndicator(thermometerIndicator);
        }

        public void SetOptionMenu(MenuItem option)
        {
            this.setupCoord.SetOptionMenu(option);
        }

        public void ImportWorkingTestSetup(string path)
        {
            this.setupCoord.ImportWorkingTestSetup(path);
        }

        public void ExportWorkingTestSetup(string path)
        {
            this.setupCoord.ExportWorkingTestSetup(path);
        }

        public void SaveWorkingTestData(string path)
        {
            this.setupCoord.SaveWorkingTestData(path);
        }

        /// <summary>
        /// Each call flips the base data displays' visibility, so two calls leave it as it was.
        /// </summary>
        public void ShowBaseDataDisplay()
        {
            this.outputCoord.ToggleBaseDisplaysVisibility();
        }

        /// <summary>
        /// Returns false when committing the focused field produced an error. The messenger's error
        /// flag is cleared, then focus is moved off the focused control, or the current setup page
        /// is focused when nothing has focus. The flag is then read and cleared again before
        /// returning.
        /// </summary>
        public bool ErrorCheck()
        {
            this.messenger.ResetError();

            // Set FocusedControl at Last as inValid parameter
            Control focusControl = TestOperationCoordinator.GetFocusedControl(this.gui.Control);
            if (focusControl != null)
                this.gui.Control.SelectNextControl(focusControl, true, true, true, true);
            else
                this.gui.SetupUI.CurrentPage.Focus();

            // The error flag is cleared again before returning false, so the next check starts
            // clean.
            if (this.messenger.ShowError)
            {
                this.messenger.ResetError();
                return false;
            }
            else
            {
                return true;
            }
        }

        public void SetMatrixOperability(Boolean operable)
        {
            this.matrixCoord.SetOperability(operable);
        }

        /// <summary>
        /// Brings up the matrix window whenever a matrix coordinator exists. With a parent form,
        /// the window is placed at the parent's location and given the requested operability;
        /// without one, operability is left unchanged. A minimized window is restored and then
        /// focused.
        /// </summary>
        public void ShowMatrixOperation(Boolean operable)
        {
            if (this.matrixCoord != null)
            {
                Form parent = this.gui.ParentForm;
                if (parent != null)
                {
                    this.matrixCoord.Form.Location = parent.Location;
                    this.matrixCoord.SetOperability(operable);
                }

                this.matrixCoord.Form.Show();
                if (this.matrixCoord.Form.WindowState == FormWindowState.Minimized)
                {
                    this.matrixCoord.Form.WindowState = FormWindowState.Normal;
                }
                if (!this.matrixCoord.Form.Focused)
                {
                    this.matrixCoord.Form.Focus();
                }
            }
        }

        public void ShowTestInformation()
        {
            if (this.setupCoord.CurrentPage == this.setupCoord.QuickTestPage)
            {
                this.ohsTestCoord.ShowTestInformation();
            }
            else
            {
                this.setupCoord.ShowTestInformation();
            }
        }

        /// <summary>
        /// Drop permission goes to both preset lists, and the Store button follows it plus a page
        /// rule. Application and primitive pages also need a loaded setup, quick test follows
        /// allowed alone, and tracer also needs TracerTest.Executable. For example, allowed true on
        /// the tracer page with Executable false gives StoreEnabled false. Any other page leaves
        /// Store untouched.
        /// </summary>
        public void SetListViewAllowDrop(Boolean allowed)
        {
            this.gui.OHSLSetUI.SetListViewAllowDrop(allowed);
            this.gui.SetupUI.QuickTestSetupUI.SetListViewAllowDrop(allowed);

            if (this.setupCoord.CurrentPage == this.setupCoord.ApplicationTestPage)
            {
                if (this.bench.Fixtures.ApplicationTest.Setup == null || !allowed)
                {
                    this.gui.OHSRegisterUI.StoreEnabled = false;
                }
                else
                {
                    this.gui.OHSRegisterUI.StoreEnabled = true;
                }
            }
            else if (this.setupCoord.CurrentPage == this.setupCoord.PrimitiveTestPage)
            {
                if (this.bench.Fixtures.PrimitiveTest.Setup == null || !allowed)
                {
                    this.gui.OHSRegisterUI.StoreEnabled = false;
                }
                else
                {
                    this.gui.OHSRegisterUI.StoreEnabled = true;
                }
            }
            else if (this.setupCoord.CurrentPage == this.setupCoord.QuickTestPage)
            {
                this.gui.OHSRegisterUI.StoreEnabled = allowed;
            }
            else if (this.setupCoord.CurrentPage == this.setupCoord.TracerTestPage)
            {
                if (bench.Fixtures.TracerTest.Executable == false || this.bench.Fixtures.TracerTest.Setup == null || !allowed)
                {
                    this.gui.OHSRegisterUI.StoreEnabled = false;
                }
                else
                {
                    this.gui.OHSRegisterUI.StoreEnabled = true;
                }
            }
        }

        public void ShowAutoExportSetup()
        {
            this.PromptAutoExportSetup();
        }

        public void CloseTestResultEditor()
        {
            this.resultCoord.CloseTestResultEditor();
        }

        public void ManageDataDisplay()
        {
            this.outputCoord.ConfigureWindow();
        }

        public void ChangeDataDisplayProperties()
        {
            this.outputCoord.ConfigureDisplay();
        }

        /// <summary>
        /// Flips multiple-display mode; calling it twice restores the setting.
        /// </summary>
        public void ToggleMultiDisplayEnabled()
        {
            this.runOptionCoord.Display.Multiple = !this.runOptionCoord.Display.Multiple;
        }

        /// <summary>
        /// The AutoRef scope wraps the click on the thermometer read from the bench. A null
        /// thermometer makes the click a no-op.
        /// </summary>
        public void ThermometerClicked()
        {
            IThermometer therm = this.bench.Thermometer;
            if (therm != null)
            {
                using (new AutoRef(therm))
                {
                    this.thermometerCoord.ThermometerClicked();
                }
            }
        }

        /// <summary>
        /// Aborting calls the thermometer directly rather than going through the thermometer
        /// coordinator.
        /// </summary>
        public void AbortThermometer()
        {
            IThermometer therm = this.bench.Thermometer;
            if (therm != null)
            {
                using (new AutoRef(therm)) { therm.Abort(); }
            }
        }

        public void CategoryVisible(Boolean categoryChecked, Boolean libraryChecked)
        {
            this.gui.SetupUI.AppliTestSetupUI.CategoryVisible(categoryChecked, libraryChecked);
        }

        public void SetLibraryIconSize(Boolean iconSize)
        {
            this.gui.SetLibraryIconViewStyle(iconSize);
        }

        /// <summary>
        /// The library toggle also shows or hides the primitive test page's selector.
        /// </summary>
        public void LibraryVisible(Boolean categoryChecked, Boolean libraryChecked)
        {
            this.gui.SetupUI.AppliTestSetupUI.LibraryVisible(categoryChecked, libraryChecked);
            this.gui.SetupUI.PrimTestSetupUI.SelectorUI.Visible = libraryChecked;
        }

        public void SetFavoriteIconSize(Boolean iconSize)
        {
            this.gui.SetFavoriteIconViewStyle(iconSize);
        }

        /// <summary>
        /// The choice is stored even on the quick-test page, where the favorites area stays hidden.
        /// SyncToTestSetupStatus reapplies the stored value when another page becomes current.
        /// </summary>
        public void FavoriteVisible(Boolean visible)
        {
            this.favoriteVisible = visible;

            if (this.setupCoord.CurrentPage != this.setupCoord.QuickTestPage)
            {
                this.gui.FavoriteAreaVisible(visible);
                this.gui.OhslPanelVisible();
            }
        }

        public void ResultsVisible(Boolean visible)
        {
            this.gui.ResultListAreaVisible(visible);
        }

        public void RunVisible(Boolean visible)
        {
            this.gui.RunAreaVisble(visible);
            this.gui.OhslPanelVisible();
        }

        public void SetSplitterFixedFlag(Boolean splitterFixedFlag)
        {
            this.gui.SplitterFixedFlag = splitterFixedFlag;
        }

        public void FixedLayout(Boolean fixedFlag, Boolean relocatable)
        {
            this.gui.FixedLayout(fixedFlag, relocatable);
        }

        /// <summary>
        /// The first argument is true on every page except quick test.
        /// </summary>
        public void SetDefault(Boolean relocatable)
        {
            this.gui.SetDefault(this.setupCoord.CurrentPage != this.setupCoord.QuickTestPage, relocatable);
        }

        public void SetAccountMenu(MenuStateList.UserAccountState userAccountState)
        {
            this.gui.SetAccountMenu(userAccountState);
        }

        public Int32 GetAppTestSelectPanelWidth()
        {
            return this.gui.SetupUI.AppliTestSetupUI.SelectPanelWidth;
        }

        public Int32 GetAppTestSplitterDistance()
        {
            return this.gui.SetupUI.AppliTestSetupUI.SplitterDistance;
        }

        public Int32 GetTestOpSplitterDistance()
        {
            return this.gui.TestOpSplitterDistance;
        }

        public Int32 GetTestSetupSplitterDistance()
        {
            return this.gui.TestSetupSplitterDistance;
        }

        public Int32 GetResultListHight()
        {
            return this.gui.ResultListUI.Height;
        }

        public Int32 GetMyFavoriteWidth()
        {
            return this.gui.MyFavoriteWidth;
        }

        public void UpdateWindowSize()
        {
            this.gui.ResultListUI.UpdateWindowSize();
        }

        public Int32 GetAllApplicationTestCount()
        {
            // Counts every application test in the catalog by flattening it with Uncategorize.
            IApplicationTestDescriptor[] categoryItems = this.bench.Fixtures.ApplicationTest.Catalog.Uncategorize();
            return categoryItems.Length;
        }

        public Int32 GetAllTestResultCount()
        {
            return this.resultCoord.AllRecords;
        }

        /// <summary>
        /// Adds up the sequence lengths of every favorite list: lists holding 3 and 5 items give 8,
        /// and no lists give 0.
        /// </summary>
        public Int32 GetAllFavoriteCount()
        {
            Int32 count = 0;
            IOnhandSetupList[] allOnHandSetupList = this.bench.OnhandSetups.Enumerate();

            for (Int32 i = 0; i < allOnHandSetupList.Length; i++)
            {
                count += allOnHandSetupList[i].Sequence.Count;
            }
            return count;
        }

        /// <summary>
        /// The result editor setting is the run option's Recordable flag; ShowTestResultEditor also
        /// reads it before opening the editor.
        /// </summary>
        public Boolean GetResultEditortVisible()
        {
            return this.gui.ExecutionUI.RunOption.EditorVisibleControlUI.Recordable;
        }


        public void SetResultEditortVisible(Boolean visible)
        {
            this.gui.ExecutionUI.RunOption.EditorVisibleControlUI.Recordable = visible;
        }

        /// <summary>
        /// Values of 0 or less are ignored, so an unset saved size leaves the current layout. The
        /// other splitter, height and width setters follow the same rule.
        /// </summary>
        public void SetAppTestSelectPanelWidth(Int32 panelWidth)
        {
            if (panelWidth > 0)
            {
                this.gui.SetupUI.AppliTestSetupUI.SelectPanelWidth = panelWidth;
            }
        }

        public void SetAppTestSplitterDistance(Int32 splitterDistance)
        {
            if (splitterDistance > 0)
            {
                this.gui.SetupUI.AppliTestSetupUI.SplitterDistance = splitterDistance;
            }
        }

        /// <summary>
        /// Public entry for resyncing button states. Unlike TestSetupChanged, it does not check
        /// that the console stands.
        /// </summary>
        public void SyncToChanged()
        {
            this.SyncToTestSetupStatus();
        }

        public void SetTestOpSplitterDistance(Int32 splitterDistance)
        {
            if (splitterDistance > 0)
            {
                this.gui.TestOpSplitterDistance = splitterDistance;
            }
        }

        public void SetDefaultTestOpSplitterDistance()
        {
            this.gui.SetDefaultTestOpSplitterDistance();
        }

        public void SetTestSetupSplitterDistance(Int32 splitterDistance)
        {
            if (splitterDistance > 0)
            {
                this.gui.TestSetupSplitterDistance = splitterDistance;
            }
        }

        public void SetResultListHeight(Int32 height)
        {
            if (height > 0)
            {
                this.gui.SetresultListHeight(height);
            }
        }

        public void SetDefaultResultListHeight()
        {
            this.gui.SetDefaultResultListHeight();
        }

        public void SetMyFavoriteWidth(Int32 width)
        {
            if (width > 0)
            {
                this.gui.MyFavoriteWidth = width;
            }
        }

        /// <summary>
        /// Checks exactly one view menu item, the one for the current page. When the page is none
        /// of the four, the check marks stay as they were.
        /// </summary>
        public void SetViewTest()
        {
            if (this.setupCoord.CurrentPage == this.setupCoord.ApplicationTestPage)
            {
                this.guiMenu.AppTestChecked = true;
                this.guiMenu.ClassicTestChecked = false;
                this.guiMenu.TracerTestChecked = false;
                this.guiMenu.QuickTestChecked = false;
            }
            else if (this.setupCoord.CurrentPage == this.setupCoord.PrimitiveTestPage)
            {
                this.guiMenu.AppTestChecked = false;
                this.guiMenu.ClassicTestChecked = true;
                this.guiMenu.TracerTestChecked = false;
                this.guiMenu.QuickTestChecked = false;
            }
            else if (this.setupCoord.CurrentPage == this.setupCoord.QuickTestPage)
            {
                this.guiMenu.AppTestChecked = false;
                this.guiMenu.ClassicTestChecked = false;
                this.guiMenu.TracerTestChecked = false;
                this.guiMenu.QuickTestChecked = true;
            }
            else if (this.setupCoord.CurrentPage == this.setupCoord.TracerTestPage)
            {
                this.guiMenu.AppTestChecked = false;
                this.guiMenu.ClassicTestChecked = false;
                this.guiMenu.TracerTestChecked = true;
                this.guiMenu.QuickTestChecked = false;
            }
        }

        /// <summary>
        /// Turns off the messenger that the children share; nothing in this class sets Enabled back
        /// to true.
        /// </summary>
        public void DisableMessenger()
        {
            this.messenger.Enabled = false;
        }

        /// <summary>
        /// Cancels in-progress edits in both the result list and the quick-test list.
        /// </summary>
        public void CancelEdit()
        {
            gui.ResultListUI.CancelEdit();
            gui.SetupUI.QuickTestSetupUI.CancelEdit();
        }

        public void RefreshLayout(Boolean isDataDisplayDefault)
        {
            this.resultCoord.RefreshLayout();
            this.outputCoord.RefreshLayout(isDataDisplayDefault);
        }

        // Revised for AnalysisResultStorageDB
        private void UpdateBaseDataDisplayForRecalled()
        {
            // Displays the working analysis only when it exists and has data; an empty or missing
            // suite leaves the display as it is. The AutoRef scope covers the DisplayBase call.
            IAnalysisSuite suite = this.bench.Fixtures.Working.Analysis;
            if (suite != null && suite.QueryData().Count > 0)
            {
                using (new AutoRef(suite)) this.outputCoord.DisplayBase(suite);
            }
        }

        /// <summary>
        /// The setup, preset, result, auto-export, run option, matrix, Alwg and output
        /// coordinators, plus the counter and target-id controls on both the panel and the toolbar,
        /// share this one messenger. An error reported by any of them lands in the same error state
        /// that ErrorCheck reads.
        /// </summary>
        private void SetMessenger(IMessenger messenger)
        {
            this.setupCoord.SetMessenger(messenger);
            this.ohsTestCoord.SetMessenger(messenger);
            this.resultCoord.SetMessenger(messenger);
            this.autoExportCoord.SetMessenger(messenger);
            this.runOptionCoord.SetMessenger(messenger);
            this.gui.ExecutionUI.CounterCoordinator.Messenger = messenger;
            this.gui.TargetIdUI.TargetIdCoordinator.Messenger = messenger;
            this.guiToolbar.CounterCoordinator.Messenger = messenger;
            this.guiToolbar.TargetIdCoordinator.Messenger = messenger;
            this.matrixCoord.SetMessenger(messenger);
            this.alwgCoord.SetMessenger(messenger);
            this.outputCoord.SetMessenger(messenger);
        }

        /// <summary>
        /// Three overloads send an NlsException, any other exception, or plain text to the shared
        /// messenger.
        /// </summary>
        private void NotifyMessage(NlsException ex)
        {
            this.messenger.Notify(ex);
        }

        private void NotifyMessage(Exception e)
        {
            this.messenger.Notify(e);
        }

        private void NotifyMessage(string message)
        {
            this.messenger.Notify(message);
        }

        /// <summary>
        /// Used by HandleRuntimeError when the finished run left no runtime exception.
        /// </summary>
        private void ClearMessage()
        {
            this.messenger.Notify(String.Empty);
        }

        private void CloseMessage()
        {
            this.messenger.Close();
        }

        /// <summary>
        /// Depth-first search for the focused control. A focused child is returned, a child that
        /// only contains focus is searched recursively, and null comes back when no descendant has
        /// focus. For a text box inside a panel, the panel's ContainsFocus leads the search into
        /// the panel and the text box is returned.
        /// </summary>
        static Control GetFocusedControl(Control parentControl)
        {
            Control childControl;
            foreach (Control control in parentControl.Controls)
            {
                if (control.Focused)
                {
                    return control;
                }
                else
                {
                    if (control.ContainsFocus)
                    {
                        childControl = GetFocusedControl(control);
                        if (childControl != null)
                        {
                            return childControl;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Choosing a menu item leaves focus where it was, so an edit still sitting in a field has
        /// not been validated. The menu path moves focus first and stops if that reported an error.
        /// Both paths then need the execution panel's values and the toolbar counter box to pass
        /// before the run starts as a local operation.
        /// </summary>
        private void StartSingleMeasurement(object sender, EventArgs e)
        {
            if (sender is IMenuItems)
            {
                this.messenger.ResetError();

                // Set FocusedControl at Last as inValid parameter
                Control focusControl = TestOperationCoordinator.GetFocusedControl(this.gui.Control);
                if (focusControl != null)
                    this.gui.Control.SelectNextControl(focusControl, true, true, true, true);
                else
                    this.gui.SetupUI.CurrentPage.Focus();

                if (this.messenger.ShowError)
                {
                    this.messenger.ResetError();
                    return;
                }
                else
                {
                    // The panel's values are checked before the toolbar counter box; the run
                    // starts only when both checks pass.
                    if (this.gui.ExecutionUI.ValueCheck())
                    {
                        if (this.guiToolbar.ToolbarCounterBoxCheck())
                        {
                            this.localOperation = true;
                            this.StartMeasurement(false);
                        }
                    }
                }
            }
            else
            {
                if (this.gui.ExecutionUI.ValueCheck() && this.guiToolbar.ToolbarCounterBoxCheck())
                {
                    this.localOperation = true;
                    this.StartMeasurement(false);
                }
            }

        }

        /// <summary>
        /// Same validation sequence as a single run, but StartMeasurement(true) selects
        /// OutputMode.Append and Console.RunOn instead of Update and Run.
        /// </summary>
        private void StartAppendMeasurement(object sender, EventArgs e)
        {
            if (sender is IMenuItems)
            {
                this.messenger.ResetError();

                // Set FocusedControl at Last as inValid parameter
                Control focusControl = TestOperationCoordinator.GetFocusedControl(this.gui.Control);
                if (focusControl != null)
                    this.gui.Control.SelectNextControl(focusControl, true, true, true, true);
                else
                    this.gui.SetupUI.CurrentPage.Focus();

                if (this.messenger.ShowError)
                {
                    this.messenger.ResetError();
                    return;
                }
                else
                {
                    if (this.gui.ExecutionUI.ValueCheck())
                    {
                        if (this.guiToolbar.ToolbarCounterBoxCheck())
                        {
                            this.localOperation = true;
                            this.StartMeasurement(true);
                        }
                    }
                }
            }
            else
            {
                if (this.gui.ExecutionUI.ValueCheck() && this.guiToolbar.ToolbarCounterBoxCheck())
                {
                    this.localOperation = true;
                    this.StartMeasurement(true);
                }
            }
        }

        /// <summary>
        /// Marks the abort as local, so the following Stand transition shows runtime errors and may
        /// open the result editor.
        /// </summary>
        private void AbortMeasurement(object sender, EventArgs e)
        {
            this.localOperation = true;
            this.AbortMeasurement();
        }

        /// <summary>
        /// Validated like a run. The choice between a direct repeat, a free-run repeat and showing
        /// the repeat form is made in RepeatMeasurement().
        /// </summary>
        private void RepeatMeasurement(object sender, EventArgs e)
        {
            if (sender is IMenuItems)
            {
                this.messenger.ResetError();

                // Set FocusedControl at Last as inValid parameter
                Control focusControl = TestOperationCoordinator.GetFocusedControl(this.gui.Control);
                if (focusControl != null)
                    this.gui.Control.SelectNextControl(focusControl, true, true, true, true);
                else
                    this.gui.SetupUI.CurrentPage.Focus();

                if (this.messenger.ShowError)
                {
                    this.messenger.ResetError();
                    return;
                }
                else
                {
                    if (this.gui.ExecutionUI.ValueCheck())
                    {
                        if (this.guiToolbar.ToolbarCounterBoxCheck())
                        {
                            this.localOperation = true;
                            this.RepeatMeasurement();
                        }
                    }
                }
            }
            else
            {
                if (this.gui.ExecutionUI.ValueCheck() && guiToolbar.ToolbarCounterBoxCheck())
                {
                    this.localOperation = true;
                    this.RepeatMeasurement();
                }
            }

        }

        /// <summary>
        /// Zero is set through both counter proxies, which wrap SetTestCount, and then SyncCounter
        /// makes both boxes refresh. The menu path first commits the focused field and stops on a
        /// validation error.
        /// </summary>
        private void ResetCounter(object sender, EventArgs e)
        {
            if (sender is IMenuItems)
            {
                this.messenger.ResetError();

                // Set FocusedControl at Last as inValid parameter
                Control focusControl = TestOperationCoordinator.GetFocusedControl(this.gui.Control);
                if (focusControl != null)
                    this.gui.Control.SelectNextControl(focusControl, true, true, true, true);
                else
                    this.gui.SetupUI.CurrentPage.Focus();

                if (this.messenger.ShowError)
                {
                    this.messenger.ResetError();
                    return;
                }
                else
                {
                    IntegralQualifiedDouble qd = new IntegralQualifiedDouble(0);
                    this.gui.ExecutionUI.CounterCoordinator.Proxy.SetValue(qd);
                    this.guiToolbar.CounterCoordinator.Proxy.SetValue(qd);
                    this.SyncCounter();
                }
            }
            else
            {
                IntegralQualifiedDouble qd = new IntegralQualifiedDouble(0);
                this.gui.ExecutionUI.CounterCoordinator.Proxy.SetValue(qd);
                this.guiToolbar.CounterCoordinator.Proxy.SetValue(qd);
                this.SyncCounter();
            }
        }

        /// <summary>
        /// After an auto-export setting change, free run is updated and the panel's indication is
        /// read again from the console's FreeRunning flag.
        /// </summary>
        private void HandleAutoExportChanged(object sender, EventArgs e)
        {
            this.runOptionCoord.FreeRun.Update();

            if (this.bench.Console.FreeRunControl.FreeRunning)
            {
                this.gui.ExecutionUI.IndicateFreeRunOn();
            }
            else
            {
                this.gui.ExecutionUI.IndicateFreeRunOff();
            }
        }

        /// <summary>
        /// An open repeat form is hidden with a notice when free run turns on. The indicators then
        /// refresh and the panel shows free run on.
        /// </summary>
        private void HandleFreeRunOn(object sender, EventArgs e)
        {
            if (this.repeatCoord != null && this.repeatCoord.IsFormShown())
            {
                this.NotifyMessage(new RepeatMeasurementSetupNotAvailableException());
                this.repeatCoord.HideForm();
            }
            this.autoExportCoord.RefreshIndicators();
            this.gui.ExecutionUI.IndicateFreeRunOn();
        }

        private void HandleFreeRunOff(object sender, EventArgs e)
        {
            this.autoExportCoord.RefreshIndicators();
            this.gui.ExecutionUI.IndicateFreeRunOff();
        }

        /// <summary>
        /// Data recorded during free run can open the result editor; the sender overload marshals
        /// to the UI thread when needed.
        /// </summary>
        private void HandleFreeRunDataRecorded(object sender, EventArgs e)
        {
            this.ShowTestResultEditor(sender, e);
        }

        /// <summary>
        /// Recalling a favorite needs exactly one selected item. One selected enables both the
        /// register button and the menu item; 0 or 2 disable both.
        /// </summary>
        private void PrepareForRecallingPresetSetup(object sender, EventArgs e)
        {
            this.gui.OHSRegisterUI.RecallEnabled = this.ohsTestCoord.GetOhsSelectedItems().Count == 1;
            this.guiMenu.FavoriteRecallEnabled = this.ohsTestCoord.GetOhsSelectedItems().Count == 1;
        }

        /// <summary>
        /// Recalls the first selected quick-test item while favorite warm-up is paused. A recall
        /// NlsException is reported but Setup() still runs, so the setup UI follows the bench.
        /// Warm-up restarts with zero delay, and the cursor is restored even when something else
        /// throws. An empty selection does nothing beyond the cursor change.
        /// </summary>
        private void RecallPresetSetup(object sender, EventArgs e)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                OnHandSetupItemCollection items = this.ohsTestCoord.GetQuickTestSelectedItems();

                if (items.Count != 0)
                {
                    this.bench.OnhandSetups.StopWarmingUpEffectiveList();
                    try
                    {
                        // The list item's Tag carries the setup sequence item; the cast assumes
                        // the quick-test list always stores one there.
                        ITestSetupSequenceItem quickTestSetup = (ITestSetupSequenceItem)items[0].Tag;
                        try
                        {
                            this.bench.Recall(quickTestSetup);
                        }
                        catch (NlsException ex)
                        {
                            this.NotifyMessage(ex);
                        }
                        this.setupCoord.Setup();
                    }
                    finally
                    {
                        this.bench.OnhandSetups.StartWarmingUpEffectiveList(TimeSpan.Zero);
                    }
                }
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// Runs a favorite by its soft key. The preset fixture becomes the working fixture, and
        /// only when SetUp accepts the key are the controls locked, output started in update mode
        /// and the console run. On any exception the error is shown, the controls are unlocked and
        /// warm-up restarts at once; after a successful start, warm-up stays paused until the Stand
        /// transition.
        /// </summary>
        private void RunPresetSetup(object sender, SoftKeyEventArgs e)
        {
            this.bench.OnhandSetups.StopWarmingUpEffectiveList();

            try
            {
                ITestSetupFixtureSet fixtures = this.bench.Fixtures;

                using (new AutoRef(fixtures))
                {
                    // Switching the working fixture happens inside the AutoRef scope, before SetUp
                    // is tried with the key.
                    fixtures.Working = fixtures.PresetTest;

                    if (fixtures.PresetTest.SetUp(e.Key))
                    {
                        this.LockCurrentSetup(true);
                        this.outputCoord.Start(TestOutputCoordinator.OutputMode.Update);

                        this.bench.Console.Run();
                    }
                }
            }
            catch (NlsException ex)
            {
                this.NotifyMessage(ex);
                this.UnlockCurrentSetup();
                this.bench.OnhandSetups.StartWarmingUpEffectiveList(TimeSpan.Zero);
            }
            catch (Exception ex2)
            {
                this.NotifyMessage(ex2);
                this.UnlockCurrentSetup();
                this.bench.OnhandSetups.StartWarmingUpEffectiveList(TimeSpan.Zero);
            }
        }

        /// <summary>
        /// Menu version of storing the working setup as a favorite. It matches StoreAsOnhandSetup
        /// but first validates the setup title field; a title NlsException ends the store silently
        /// with the cursor restored.
        /// </summary>
        private void MenuItemStoreAsOnhandSetup(object sender, EventArgs e)
        {
            // A locked favorite list makes the request a no-op.
            if (this.ohsTestCoord.CheckOhsLocked())
            {
                return;
            }

            // The handler receives this class's temporary-unlock and lock-again events. When
            // Unlocked is false the store is abandoned, and leaving the using block disposes the
            // handler.
            using (AutoUnlockerHandler unlocker = new AutoUnlockerHandler(this.temporaryUnlockRequest, this.lockAgainRequest, this, EventArgs.Empty, false))
            {
                if (!unlocker.Unlocked)
                {
                    return;
                }
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    this.setupCoord.SetupTitleValidateField();
                }
                catch (NlsException)
                {
                    Cursor.Current = current;
                    return;
                }

                try
                {
                    try
                    {
                        // When AssertUniqueness rejects the working setup with an NlsException,
                        // its message is joined with the overwrite question. OK continues the
                        // store; Cancel returns with the cursor restored in finally.
                        this.bench.OnhandSetups.EffectiveList.AssertUniqueness(this.bench.Fixtures.Working.Setup);
                    }
                    catch (NlsException uniquenessEx)
                    {
                        string message = uniquenessEx.Message + "\n\n" + resources.GetString("ConfirmationForOverwritingOnhandSetup.NlsMessage");
                        string caption = resources.GetString("InstructionForOverwritingOnhandSetup.NlsMessage");
                        if (MessageBox.Show(message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.OK)
                        {
                            return;
                        }
                    }

                    // Recall is disabled during the store and set back to its earlier value only
                    // on failure. After a successful store it stays disabled until a selection
                    // handler such as PrepareForRecallingPresetSetup recomputes it. The bare catch
                    // rethrows, so an NlsException reaches the outer handler and is shown.
                    Boolean recallEnabled = this.gui.OHSRegisterUI.RecallEnabled;
                    try
                    {
                        this.gui.OHSRegisterUI.RecallEnabled = false;
                        this.guiMenu.FavoriteRecallEnabled = false;
                        this.bench.StoreAsOnhandSetup();
                    }
                    catch
                    {
                        this.gui.OHSRegisterUI.RecallEnabled = recallEnabled;
                        this.guiMenu.FavoriteRecallEnabled = recallEnabled;
                        throw;
                    }
                }
                catch (NlsException ex)
                {
                    this.messenger.Notify(ex);
                    return;
                }
                finally
                {
                    Cursor.Current = current;
                }
            }
        }

        /// <summary>
        /// Register panel version of storing a favorite. It skips the title validation done by the
        /// menu version; the other steps are the same.
        /// </summary>
        private void StoreAsOnhandSetup(object sender, EventArgs e)
        {
            if (this.ohsTestCoord.CheckOhsLocked())
            {
                return;
            }

            using (AutoUnlockerHandler unlocker = new AutoUnlockerHandler(this.temporaryUnlockRequest, this.lockAgainRequest, this, EventArgs.Empty, false))
            {
                if (!unlocker.Unlocked)
                {
                    return;
                }

                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    try
                    {
                        this.bench.OnhandSetups.EffectiveList.AssertUniqueness(this.bench.Fixtures.Working.Setup);
                    }
                    catch (NlsException uniquenessEx)
                    {
                        string message = uniquenessEx.Message + "\n\n" + resources.GetString("ConfirmationForOverwritingOnhandSetup.NlsMessage");
                        string caption = resources.GetString("InstructionForOverwritingOnhandSetup.NlsMessage");
                        if (MessageBox.Show(message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.OK)
                        {
                            return;
                        }
                    }

                    Boolean recallEnabled = this.gui.OHSRegisterUI.RecallEnabled;
                    try
                    {
                        this.gui.OHSRegisterUI.RecallEnabled = false;
                        this.guiMenu.FavoriteRecallEnabled = false;
                        this.bench.StoreAsOnhandSetup();
                    }
                    catch
                    {
                        this.gui.OHSRegisterUI.RecallEnabled = recallEnabled;
                        this.guiMenu.FavoriteRecallEnabled = recallEnabled;
                        throw;
                    }
                }
                catch (NlsException ex)
                {
                    this.messenger.Notify(ex);
                    return;
                }
                finally
                {
                    Cursor.Current = current;
                }
            }
        }

        /// <summary>
        /// Recalls the first selected favorite with warm-up paused and Store disabled. An
        /// NlsException is reported, Store is restored and Setup() still runs. Any other exception
        /// restores Store and propagates without Setup(), though warm-up still restarts in finally.
        /// After a successful recall, Store stays disabled here.
        /// </summary>
        private void RecallOnhandSetup(object sender, EventArgs e)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                OnHandSetupItemCollection items = this.ohsTestCoord.GetOhsSelectedItems();

                if (items.Count != 0)
                {
                    this.bench.OnhandSetups.StopWarmingUpEffectiveList();
                    try
                    {
                        Boolean storeEnabled = this.gui.OHSRegisterUI.StoreEnabled;
                        ITestSetupSequenceItem unitTestSetup = (ITestSetupSequenceItem)items[0].Tag;
                        try
                        {
                            this.gui.OHSRegisterUI.StoreEnabled = false;
                            this.guiMenu.FavoriteSaveEnabled = false;
                            this.bench.Recall(unitTestSetup);
                        }
                        catch (NlsException ex)
                        {
                            this.NotifyMessage(ex);
                            this.gui.OHSRegisterUI.StoreEnabled = storeEnabled;
                            this.guiMenu.FavoriteSaveEnabled = storeEnabled;
                        }
                        catch
                        {
                            this.gui.OHSRegisterUI.StoreEnabled = storeEnabled;
                            this.guiMenu.FavoriteSaveEnabled = storeEnabled;
                            throw;
                        }

                        this.setupCoord.Setup();
                    }
                    finally
                    {
                        this.bench.OnhandSetups.StartWarmingUpEffectiveList(TimeSpan.Zero);
                    }
                }
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// Recalls the first selected result into the bench; this is refused while
        /// ExcelExportManager.ProcessCount is above zero. With append display off and a bundled
        /// root record, the roots of its bundle are recalled together and the working suite
        /// replaces the copy with the same StoreKey. Otherwise only the working analysis is shown.
        /// A failed bench recall is reported, but the setup UI and display still refresh.
        /// </summary>
        private void RecallResult(object sender, EventArgs e)
        {
            if (this.IsExportInProgress())
            {
                MessageBox.Show(resources.GetString("CannotRecallDuringExporting.NlsMessage"), "Recall Result", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                TestResultItemCollection items = this.resultCoord.GetSelectedItems();

                if (items.Count != 0)
                {
                    ITestRecord record = items[0].Record;

                    try
                    {
                        this.bench.Recall(record);
                        // The auto-analysis handler is set only after a successful bench recall,
                        // so later analysis setup changes on the display refresh this recalled
                        // suite.
                        this.outputCoord.OnAutoAnalysisSetupChanged = new EventHandler(AutoAnalysisSetupChanged);
                    }
                    catch (NlsException ex)
                    {
                        this.NotifyMessage(ex);
                    }

                    this.setupCoord.Setup();

                    if (this.resultCoord.AppendDataDisplayed == false
                     && record.LinkState == TestRecordLinkStates.Bundled
                     && record.IsRoot == true)
                    {
                        TestRecordCollection records = new TestRecordCollection();
                        // The bundler works on the filtered list only, so bundle members hidden by
                        // the current filter are left out of the recall.
                        TestRecordBundler bundler = new TestRecordBundler(this.resultCoord.FilteredRecords);
                        ITestRecord[] appendedRecords = bundler.Bundle(record, TestRecordBundler.Scopes.Filtered);

                        for (int i = 0; i < appendedRecords.Length; i++)
                        {
                            if (appendedRecords[i].IsRoot == true)
                            {
                                records.Add(appendedRecords[i]);
                            }
                        }

                        ITestSetup[] appendedSetups = new ITestSetup[0];
                        // append
                        IAnalysisSuite[] suites = this.bench.RecallAnalysis(records.ToArray(), out appendedSetups); // revised for AnalysisResultStorageDB

                        using (new AutoRefBox(suites))
                        {
                            this.ReplaceWithWorkingAnalysis(suites, this.bench.Fixtures.Working.Analysis);
                            // Only suites with data are shown; the full array, including empty
                            // suites, still goes to the setup info and export info calls.
                            this.outputCoord.DisplayBase(GetAvailableSuites(suites));
                        }
                        this.outputCoord.SetSetupInfoForRecall(suites, appendedSetups);
                        // The export callback resolves a missing record from the suite. With r
                        // null it asks bench.FindTestRecord(s) and exports through the result
                        // coordinator when a record turns up; otherwise it returns p unchanged.
                        this.outputCoord.SetExportInfo(suites, records.ToArray(), (r, s, p) => { if (r == null) { r = this.bench.FindTestRecord(s); } return (r != null) ? this.resultCoord.Export(r, p) : p; });
                    }
                    else
                    {
                        this.UpdateBaseDataDisplayForRecalled();
                        this.outputCoord.SetSetupInfoForRecall(this.bench.Fixtures.Working);
                        this.outputCoord.SetExportInfo(this.bench.Fixtures.Working.Analysis, record, (r, s, p) => { if (r == null) { r = this.bench.FindTestRecord(s); } return (r != null) ? this.resultCoord.Export(r, p) : p; });
                    }
                }
            }
            catch (NlsException ex)
            {
                this.NotifyMessage(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// Groups the selection for display. With append display off, plain records collect and are
        /// flushed as singles when a bundled root appears; that root's bundle roots then go in as
        /// one appendant. Selecting A, B (bundled root with roots B and B2) and C gives singles
        /// [A], appendant [B, B2], singles [C]. Export info gets only the trailing singles group,
        /// or the whole selection when append display is on.
        /// </summary>
        private void DisplayResults(object sender, EventArgs e)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                TestResultItemCollection items = this.resultCoord.GetSelectedItems();

                TestOutputCoordinator.DisplayParameterSet set = new TestOutputCoordinator.DisplayParameterSet();
                try
                {
                    if (items.Count != 0)
                    {
                        ITestRecord[] records = new ITestRecord[items.Count];

                        for (int i = 0; i < items.Count; i++)
                        {
                            records[i] = items[i].Record;
                        }
                        try
                        {
                            ITestRecord[] records2 = new ITestRecord[0];
                            IAnalysisSuite[] suites = new IAnalysisSuite[0];

                            if (this.resultCoord.AppendDataDisplayed)
                            {
                                records2 = records;
                                suites = this.bench.RecallAnalysis(records);    // revised for AnalysisResultStorageDB
                                set.AddSingles(suites);
                            }
                            else
                            {
                                TestRecordCollection ct = new TestRecordCollection();
                                TestRecordBundler bundler = new TestRecordBundler(this.resultCoord.FilteredRecords);

                                for (int i = 0; i < records.Length; i++)
                                {
                                    if (records[i].LinkState == TestRecordLinkStates.Bundled && records[i].IsRoot == true)
                                    {
                                        if (ct.Count > 0)
                                        {
                                            set.AddSingles(this.bench.RecallAnalysis(ct.ToArray()));
                                            ct.Clear();
                                        }
                                        ITestRecord[] ctValue = bundler.Bundle(records[i], TestRecordBundler.Scopes.Filtered);
                                        for (int j = 0; j < ctValue.Length; j++)
                                        {
                                            if (ctValue[j].IsRoot == true)
                                            {
                                                ct.Add(ctValue[j]);
                                            }
                                        }
                                        set.AddAppendant(this.bench.RecallAnalysis(ct.ToArray()));
                                        ct.Clear();
                                    }
                                    else
                                    {
                                        ct.Add(records[i]);
                                    }
                                }

                                if (ct.Count > 0)
                                {
                                    records2 = ct.ToArray();
                                    suites = this.bench.RecallAnalysis(records2);   // revised for AnalysisResultStorageDB
                                    set.AddSingles(suites);
                                }
                            }

                            this.outputCoord.Display(set);
                            this.outputCoord.SetExportInfo(suites, records2, (r, s, p) => { if (r == null) { r = this.bench.FindTestRecord(s); } return (r != null) ? this.resultCoord.Export(r, p) : p; });
                        }
                        catch (NlsException ex)
                        {
                            this.NotifyMessage(ex);
                        }
                    }
                }
                finally
                {
                    // The parameter set is disposed even when a display exception is on its way to
                    // the outer catches.
                    if (set != null) { set.Dispose(); }
                }
            }
            catch (TooManyResultsDataDisplayException ex)
            {
                this.NotifyMessage(ex);
            }
            catch (TooManyAppendDataDisplayException ex2)
            {
                this.NotifyMessage(ex2);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// Preview uses the same grouping as DisplayResults but shows the set against the first
        /// selected record and sets no export info.
        /// </summary>
        private void DisplayResultsPreview(object sender, EventArgs e)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                TestResultItemCollection items = this.resultCoord.GetSelectedItems();

                TestOutputCoordinator.DisplayParameterSet set = new TestOutputCoordinator.DisplayParameterSet();
                if (items.Count != 0)
                {
                    ITestRecord[] records = new ITestRecord[items.Count];
                    for (int i = 0; i < items.Count; i++)
                    {
                        records[i] = items[i].Record;
                    }
                    try
                    {
                        if (this.resultCoord.AppendDataDisplayed)
                        {
                            set.AddSingles(this.bench.RecallAnalysis(records));
                        }
                        else
                        {
                            TestRecordCollection ct = new TestRecordCollection();
                            TestRecordBundler bundler = new TestRecordBundler(this.resultCoord.FilteredRecords);
                            for (int i = 0; i < records.Length; i++)
                            {
                                if ((records[i].LinkState == TestRecordLinkStates.Bundled) && (records[i].IsRoot == true))
                                {
                                    if (ct.Count > 0)
                                    {
                                        set.AddSingles(this.bench.RecallAnalysis(ct.ToArray()));
                                        ct.Clear();
                                    }
                                    var bundle = bundler.Bundle(records[i], TestRecordBundler.Scopes.Filtered);
                                    for (int j = 0; j < bundle.Length; j++)
                                    {
                                        if (bundle[j].IsRoot == true)
                                        {
                                            ct.Add(bundle[j]);
                                        }
                                    }
                                    set.AddAppendant(this.bench.RecallAnalysis(ct.ToArray()));
                                    ct.Clear();
                                }
                                else
                                {
                                    ct.Add(records[i]);
                                }
                            }
                            if (ct.Count > 0)
                            {
                                set.AddSingles(this.bench.RecallAnalysis(ct.ToArray()));
                            }
                        }

                        this.outputCoord.DisplayPreview(set, records[0]);
                    }
                    catch (NlsException ex)
                    {
                        this.NotifyMessage(ex);
                    }
                }
            }
            catch (TooManyResultsDataDisplayException ex)
            {
                this.NotifyMessage(ex);
            }
            catch (TooManyAppendDataDisplayException ex2)
            {
                this.NotifyMessage(ex2);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// Recalls the analysis for the event's bundle and saves its images to the given folder.
        /// Every exception is reported rather than thrown, and the parameter set is disposed either
        /// way.
        /// </summary>
        public void SaveImage(object sender, SaveFolderEventArgs e)
        {
            TestOutputCoordinator.DisplayParameterSet set = null;

            try
            {
                set = new TestOutputCoordinator.DisplayParameterSet();

                set.AddSingles(this.bench.RecallAnalysis(e.Bundle.ToArray()));
                this.outputCoord.SaveImage(set, e.FolderPath, e.FileNameBase, e.Extension);
            }
            catch (Exception ex)
            {
                this.NotifyMessage(ex);
            }
            finally
            {
                if (set != null)
                {
                    set.Dispose();
                }
            }
        }

        /// <summary>
        /// One-touch export recalls the bundle's analysis and passes suites and records to the
        /// output coordinator; exceptions are reported.
        /// </summary>
        public void SaveExcel(object sender, SaveFolderEventArgs e)
        {
            IAnalysisSuite[] suites = null;

            try
            {
                suites = this.bench.RecallAnalysis(e.Bundle.ToArray());
                this.outputCoord.OneTouchExportToExcel(suites, e.Bundle.ToArray(), e.FolderPath);
            }
            catch (Exception ex)
            {
                this.NotifyMessage(ex);
            }
        }

        /// <summary>
        /// Recall requested from the preview window. The preview's record is mapped to the result
        /// list's own record when one exists; otherwise the preview record is recalled directly and
        /// bundling is skipped. The rest follows RecallResult, except that Setup() runs only after
        /// a successful recall, because an NlsException jumps to the outer catch.
        /// </summary>
        private void outputCoord_RecallRequested(object sender, DisplayPreviewForm.DisplayPreviewEventArgs e)
        {
            if (this.IsExportInProgress())
            {
                MessageBox.Show(resources.GetString("CannotRecallDuringExporting.NlsMessage"), "Recall Result", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (e.Record != null)
                {
                    ITestRecord record = resultCoord.GetTestRecord(e.Record);
                    if (record != null)
                    {
                        this.bench.Recall(record);
                    }
                    else
                    {
                        this.bench.Recall(e.Record);
                    }
                    this.outputCoord.OnAutoAnalysisSetupChanged = new EventHandler(AutoAnalysisSetupChanged);
                    this.setupCoord.Setup();

                    if (resultCoord.AppendDataDisplayed == false
                     && record != null
                     && record.LinkState == TestRecordLinkStates.Bundled
                     && record.IsRoot == true)
                    {
                        TestRecordCollection records = new TestRecordCollection();
                        TestRecordBundler bundler = new TestRecordBundler(resultCoord.FilteredRecords);
                        ITestRecord[] appendedRecords = bundler.Bundle(record, TestRecordBundler.Scopes.Filtered);

                        for (int i = 0; i < appendedRecords.Length; i++)
                        {
                            if (appendedRecords[i].IsRoot == true)
                            {
                                records.Add(appendedRecords[i]);
                            }
                        }

                        ITestSetup[] appendedSetups = new ITestSetup[0];
                        // append
                        IAnalysisSuite[] suites = bench.RecallAnalysis(records.ToArray(), out appendedSetups); // revised for AnalysisResultStorageDB

                        using (new AutoRefBox(suites))
                        {
                            this.ReplaceWithWorkingAnalysis(suites, this.bench.Fixtures.Working.Analysis);
                            outputCoord.DisplayBase(GetAvailableSuites(suites));
                        }
                        outputCoord.SetSetupInfoForRecall(suites, appendedSetups);
                        outputCoord.SetExportInfo(suites, records.ToArray(), (r, s, p) => { if (r == null) { r = this.bench.FindTestRecord(s); } return (r != null) ? this.resultCoord.Export(r, p) : p; });
                    }
                    else
                    {
                        UpdateBaseDataDisplayForRecalled();
                        outputCoord.SetSetupInfoForRecall(bench.Fixtures.Working);
                        outputCoord.SetExportInfo(bench.Fixtures.Working.Analysis, record, (r, s, p) => { if (r == null) { r = this.bench.FindTestRecord(s); } return (r != null) ? resultCoord.Export(r, p) : p; });
                    }
                }
            }
            catch (NlsException ex)
            {
                NotifyMessage(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// Displays one record from the preview, mapped to the result list's record when possible.
        /// suites stays empty unless append display is on, so in the bundling path export info
        /// receives an empty suite array together with the record.
        /// </summary>
        private void outputCoord_DisplayRequested(object sender, DisplayPreviewForm.DisplayPreviewEventArgs e)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                TestOutputCoordinator.DisplayParameterSet parameterSet = new TestOutputCoordinator.DisplayParameterSet();
                try
                {
                    if (e.Record != null)
                    {
                        ITestRecord[] record = new ITestRecord[1];
                        IAnalysisSuite[] suites = new IAnalysisSuite[0];

                        ITestRecord tr = resultCoord.GetTestRecord(e.Record);
                        if (tr != null)
                        {
                            record[0] = tr;
                        }
                        else
                        {
                            record[0] = e.Record;
                        }


                        try
                        {


                            if (resultCoord.AppendDataDisplayed)
                            {
                                suites = bench.RecallAnalysis(record);  // revised for AnalysisResultStorageDB
                                parameterSet.AddSingles(suites);
                            }
                            else
                            {
                                TestRecordCollection ct = new TestRecordCollection();
                                TestRecordBundler bundler = new TestRecordBundler(resultCoord.FilteredRecords);
                                for (int i = 0; i < record.Length; i++)
                                {
                                    if ((record[i].LinkState == TestRecordLinkStates.Bundled) && (record[i].IsRoot == true))
                                    {
                                        if (ct.Count > 0)
                                        {
                                            parameterSet.AddSingles(bench.RecallAnalysis(ct.ToArray()));
                                            ct.Clear();
                                        }
                                        ITestRecord[] bundle = bundler.Bundle(record[i], TestRecordBundler.Scopes.Filtered);
                                        for (int j = 0; j < bundle.Length; j++)
                                        {
                                            if (bundle[j].IsRoot == true)
                                            {
                                                ct.Add(bundle[j]);
                                            }
                                        }
                                        parameterSet.AddAppendant(bench.RecallAnalysis(ct.ToArray()));
                                        ct.Clear();
                                    }
                                    else
                                    {
                                        ct.Add(record[i]);
                                    }
                                }
                                if (ct.Count > 0)
                                {
                                    parameterSet.AddSingles(bench.RecallAnalysis(ct.ToArray()));
                                }
                            }

                            outputCoord.Display(parameterSet);
                            outputCoord.SetExportInfo(suites, record, (r, s, p) => { if (r == null) { r = this.bench.FindTestRecord(s); } return (r != null) ? resultCoord.Export(r, p) : p; });
                        }
                        catch (NlsException ex)
                        {
                            NotifyMessage(ex);
                        }
                    }
                }
                finally
                {
                    if (parameterSet != null)
                    {
                        parameterSet.Dispose();
                    }
                }
            }
            catch (TooManyResultsDataDisplayException ex)
            {
                NotifyMessage(ex);
            }
            catch (TooManyAppendDataDisplayException ex2)
            {
                NotifyMessage(ex2);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// Checks that the preview's record still exists in the result list. If it does not, the
        /// event's MissingTestRecord flag is set for the preview window. A
        /// MissingTestRecordException, built from the record or from a TestRecord wrapper around
        /// it, is then reported.
        /// </summary>
        private void outputCoord_FindRecordRequested(object sender, DisplayPreviewForm.DisplayPreviewEventArgs e)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (e.Record != null)
                {
                    ITestRecord record = resultCoord.GetTestRecord(e.Record);
                    if (record == null)
                    {
                        e.MissingTestRecord = true;
                        throw new MissingTestRecordException((e.Record is TestRecord) ? (e.Record as TestRecord) : new TestRecord(e.Record));
                    }
                }
            }
            catch (NlsException ex)
            {
                NotifyMessage(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// Answers the output coordinator's request by giving it the console's NoResultsListRecord.
        /// </summary>
        private void outputCoord_NoResultsListRecordRequested(object sender, EventArgs e)
        {
            outputCoord.NoResultsListRecordGetter = bench.Console.NoResultsListRecord;
        }

        private void outputCoord_ExportFleExecuted(object sender, EventArgs e)
        {
            bench.Console.ExportFileExecuted();
        }

        private void ExpandResultView(object sender, EventArgs e)
        {
            this.gui.ExpandTestResultListArea();
        }

        private void ShrinkResultView(object sender, EventArgs e)
        {
            this.gui.UnexpandTestResultListArea();
        }

        /// <summary>
        /// Raised by the repeat coordinator as a repeat starts. Like LockCurrentSetup, it pauses
        /// warm-up, disables run controls, locks the children and starts output in update mode.
        /// Repeat stays enabled unless free run is on or the setup corresponds to a measurement,
        /// and the counter reset and abort buttons are not touched. The auto-export flags are
        /// copied to the console the same way.
        /// </summary>
        private void MonitorRepeatMeasurement(object sender, EventArgs e)
        {
            this.bench.OnhandSetups.StopWarmingUpEffectiveList();

            ITestExecutionUI executeUI = this.gui.ExecutionUI;
            ITestExecutionToolbarUI guiToolbar = this.guiToolbar;
            IMenuItems guiItems = this.guiMenu;

            executeUI.SingleButtonEnabled = false;
            executeUI.AppendButtonEnabled = false;
            guiToolbar.SingleButtonEnabled = false;
            guiToolbar.AppendButtonEnabled = false;

            guiItems.SingleEnabled = false;
            guiItems.AppendEnabled = false;

            if (this.bench.Console.FreeRunControl.FreeRunning || this.setupCoord.CorrespondentToMeasurement)
            {
                executeUI.RepeatButtonEnabled = false;
                guiToolbar.RepeatButtonEnabled = false;
                guiItems.RepeatEnabled = false;
            }

            executeUI.RunOptionButtonEnabled = false;
            executeUI.CounterEnabled = false;

            guiToolbar.SaveLastDataButtonButtonEnabled = false;
            guiToolbar.CounterEnabled = false;

            guiItems.RunOptionEnabled = false;

            IOnHandSetupRegisterUI ohsRegisterUI = this.gui.OHSRegisterUI;

            ohsRegisterUI.Enabled = false;
            guiItems.FavoriteSaveEnabled = false;
            guiItems.FavoriteRecallEnabled = false;

            this.setupCoord.LockCurrentSetup(true);
            this.ohsTestCoord.LockCurrentSetup(true);
            this.resultCoord.LockCurrentSetup(true);
            this.repeatCoord.LockCurrentSetup(true);
            this.autoExportCoord.LockCurrentSetup(true);
            this.outputCoord.Start(TestOutputCoordinator.OutputMode.Update);

            // Auto Excel export is on when either Excel option is set, image export follows
            // SaveImage, and parameter export follows whether the parameters column is visible.
            this.bench.Console.AutoExcelExportEnabled = this.bench.RecordingSetup.ExportToExcel || this.bench.RecordingSetup.SaveExcel;
            this.bench.Console.AutoImageExportEnabled = this.bench.RecordingSetup.SaveImage;
            this.bench.Console.AutoParametersExportEnabled = this.preference.UserPreferenceData.TestResult.Columns.Parameters.Visible;
        }

        /// <summary>
        /// Raised when a repeat fails to start; it undoes MonitorRepeatMeasurement by unlocking and
        /// restarting warm-up at once.
        /// </summary>
        private void UnmonitorRepeatMeasurement(object sender, EventArgs e)
        {
            this.UnlockCurrentSetup();
            this.bench.OnhandSetups.StartWarmingUpEffectiveList(TimeSpan.Zero);
        }

        private void PromptAutoExportSetting(object sender, EventArgs e)
        {
            this.PromptAutoExportSetup();
        }

        private void PromptAutoExportSetup()
        {
            autoExportCoord.Refresh();
        }

        private void stopButton_Pressed(object sender, EventArgs e)
        {
            this.AbortMeasurement();
        }

        /// <summary>
        /// Refused while an export runs. Otherwise warm-up pauses, the controls lock, and output
        /// starts in Append or Update mode before the console runs. The setup coordinator is then
        /// told which kind of measurement began. If that call throws, the correspondence is
        /// cancelled and the catches report the error, unlock and restart warm-up, although the
        /// console was already told to run.
        /// </summary>
        private void StartMeasurement(Boolean append)
        {
            if (this.IsExportInProgress())
            {
                MessageBox.Show(resources.GetString("CannotRecallDuringExporting.NlsMessage"), "Start Measurement", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.bench.OnhandSetups.StopWarmingUpEffectiveList();
            this.LockCurrentSetup(true);
            try
            {
                this.outputCoord.Start(append ? TestOutputCoordinator.OutputMode.Append : TestOutputCoordinator.OutputMode.Update);

                if (append)
                {
                    this.bench.Console.RunOn();
                    try
                    {
                        this.setupCoord.CorrespondToAppendMeasurement();
                    }
                    catch
                    {
                        this.setupCoord.CorrespondToCancellingMeasurement();
                        throw;
                    }
                }
                else
                {
                    this.bench.Console.Run();
                    try
                    {
                        this.setupCoord.CorrespondToSingleMeasurement();
                    }
                    catch
                    {
                        this.setupCoord.CorrespondToCancellingMeasurement();
                        throw;
                    }
                }
            }
            catch (NlsException ex)
            {
                this.NotifyMessage(ex);
                this.UnlockCurrentSetup();
                this.bench.OnhandSetups.StartWarmingUpEffectiveList(TimeSpan.Zero);
            }
            catch (Exception ex2)
            {
                this.NotifyMessage(ex2);
                this.UnlockCurrentSetup();
                this.bench.OnhandSetups.StartWarmingUpEffectiveList(TimeSpan.Zero);
            }
        }

        /// <summary>
        /// Three cases. When the setup corresponds to a measurement, the repeat runs directly, and
        /// if it started the setup coordinator is told, cancelling and unlocking on failure. During
        /// free run the repeat runs with no setup bookkeeping. Otherwise the repeat form is shown
        /// for the user to start it.
        /// </summary>
        private void RepeatMeasurement()
        {
            if (this.setupCoord.CorrespondentToMeasurement)
            {
                // Run() returning false skips the setup bookkeeping and leaves the controls as the
                // repeat coordinator's failure handler set them.
                if (this.CoordinateRepeatMeasurement().Run())
                {
                    try
                    {
                        this.setupCoord.CorrespondToRepeatMeasurement();
                    }
                    catch (NlsException ex)
                    {
                        this.setupCoord.CorrespondToCancellingMeasurement();
                        this.NotifyMessage(ex);
                        this.UnlockCurrentSetup();
                    }
                    catch (Exception ex2)
                    {
                        this.setupCoord.CorrespondToCancellingMeasurement();
                        this.NotifyMessage(ex2);
                        this.UnlockCurrentSetup();
                    }
                }
            }
            else if (this.bench.Console.FreeRunControl.FreeRunning)
            {
                RepeatMeasurementCoordinator repeat = this.CoordinateRepeatMeasurement();
                repeat.Run();
            }
            else
            {
                RepeatMeasurementCoordinator repeat = this.CoordinateRepeatMeasurement();
                repeat.ShowForm();
            }
        }

        /// <summary>
        /// Builds the repeat coordinator once, with the stored itemizer, messenger, owner form,
        /// start and failure handlers and thermometer. Later calls only refresh it against the
        /// console.
        /// </summary>
        private RepeatMeasurementCoordinator CoordinateRepeatMeasurement()
        {
            if (this.repeatCoord == null)
            {
                this.repeatCoord = new RepeatMeasurementCoordinator(this.bench.Console);
                this.repeatCoord.SetItemizer(this.itemizer);
                this.repeatCoord.SetMessenger(this.messenger);
                this.repeatCoord.Form.Owner = this.gui.ParentForm;
                this.repeatCoord.RepeatStarting += new EventHandler(this.MonitorRepeatMeasurement);
                this.repeatCoord.RepeatStartFailed += new EventHandler(this.UnmonitorRepeatMeasurement);
                this.repeatCoord.Thermometer = this.bench.Thermometer;
            }
            else
            {
                this.repeatCoord.Refresh(this.bench.Console);
            }
            return this.repeatCoord;
        }

        /// <summary>
        /// Abort failures are reported through the messenger and never rethrown to the button or
        /// menu handler.
        /// </summary>
        private void AbortMeasurement()
        {
            try
            {
                this.bench.Console.Abort();
            }
            catch (NlsException ex)
            {
                this.NotifyMessage(ex);
            }
            catch (Exception ex2)
            {
                this.NotifyMessage(ex2);
            }
        }

        /// <summary>
        /// Runs when the console signals display data. The target tag and auto-analysis handler are
        /// set first, then the output runs on the UI thread; Control.Invoke rethrows any exception
        /// from that call on this thread. A TooManyBaseDataDisplayException aborts the measurement,
        /// and a NullReferenceException is ignored.
        /// </summary>
        private void TriggerDataSeeking(object sender, EventArgs e)
        {
            try
            {
                this.outputCoord.TargetTag = this.bench.TargetTag;
                this.outputCoord.OnAutoAnalysisSetupChanged = new EventHandler(AutoAnalysisSetupChanged);
                if (this.gui.ParentForm.InvokeRequired)
                {
                    this.gui.ParentForm.Invoke(new MethodInvoker(this.TriggerDataSeeking));
                }
                else
                {
                    this.TriggerDataSeeking();
                }
            }
            catch (NullReferenceException) { }
            catch (TooManyBaseDataDisplayException) { this.AbortMeasurement(); }
            catch (NlsException ex) { this.NotifyMessage(ex); }
            catch (Exception ex) { this.NotifyMessage(ex); }
        }

        /// <summary>
        /// Outputs the working fixture and sets export info with a null record, so the export
        /// callback finds the record by suite. Exceptions other than NullReferenceException are
        /// reported and rethrown to the caller.
        /// </summary>
        private void TriggerDataSeeking()
        {
            try
            {
                this.outputCoord.Output(this.bench.Fixtures.Working);
                this.outputCoord.SetExportInfo(bench.Fixtures.Working.Analysis, null, (r, s, p) => { if (r == null) { r = this.bench.FindTestRecord(s); } return (r != null) ? this.resultCoord.Export(r, p) : p; });
            }
            catch (NullReferenceException) { }
            catch (TooManyBaseDataDisplayException ex) { this.NotifyMessage(ex); throw ex; }
            catch (NlsException ex) { this.NotifyMessage(ex); throw ex; }
            catch (Exception ex) { this.NotifyMessage(ex); throw ex; }
        }

        /// <summary>
        /// Runs the state handling on a thread-pool thread through delegate BeginInvoke, so the
        /// console's signal returns at once. On that thread, a Stand or Running state with a
        /// pending runtime exception aborts the output. The UI part then runs synchronously on the
        /// form thread, and StateChanged is raised on the worker. The completion callback calls
        /// EndInvoke so worker exceptions reach the messenger.
        /// </summary>
        private void HandleStateChange(object obj, EventArgs args)
        {
            MethodInvoker handler = new MethodInvoker(() =>
            {
                switch (this.bench.Console.State)
                {
                    case States.Stand:
                    case States.Running:
                        if (bench.Console.RuntimeException != null)
                        {
                            this.outputCoord.Abort();
                        }
                        break;
                };
                // Invoke blocks the worker until the controls are updated, so StateChanged
                // subscribers see the new enabled states.
                this.gui.ParentForm.Invoke(new MethodInvoker(this.HandleStateChange));
                this.StateChanged(this, EventArgs.Empty);
                return;
            });
            AsyncCallback done = new AsyncCallback(result =>
            {
                try { ((MethodInvoker)result.AsyncState).EndInvoke(result); }
                catch (NlsException nlsex) { this.NotifyMessage(nlsex); }
                catch (Exception ex) { this.NotifyMessage(ex); }
                return;
            });
            handler.BeginInvoke(done, handler);
        }

        /// <summary>
        /// Applies the console state to the controls on the UI thread. Stand disables abort,
        /// handles any runtime error, updates and unlocks the setup, may open the result editor,
        /// clears localOperation and restarts warm-up after one second. Running closes messages and
        /// the editor, locks the controls when the run was not started here, and enables abort.
        /// Debugging only enables abort; other states change nothing.
        /// </summary>
        private void HandleStateChange()
        {
            try
            {
                ITestExecutionUI execUI = this.gui.ExecutionUI;
                ITestExecutionToolbarUI execToolbarUI = guiToolbar;
                IMenuItems menuItems = guiMenu;

                switch (this.bench.Console.State)
                {
                    case States.Stand:
                        // Button
                        execUI.AbortButtonEnabled = false;
                        execToolbarUI.AbortButtonEnabled = false;
                        menuItems.AbortEnabled = false;

                        // Indicator
                        this.indicator.AssertingMeasurement = false;

                        HandleRuntimeError();
                        this.setupCoord.UpdateSetupUI();

                        this.UnlockCurrentSetup();

                        // ShowTestResultEditor reads localOperation, so it must run before the
                        // flag is cleared on the next line.
                        this.ShowTestResultEditor();
                        this.localOperation = false;

                        this.bench.OnhandSetups.StartWarmingUpEffectiveList(TimeSpan.FromSeconds(1));
                        break;

                    case States.Running:
                        this.CloseMessage();
                        this.CloseTestResultEditor();

                        // With localOperation false, nothing on this screen started the run, so
                        // the controls are locked here.
                        if (this.localOperation == false)
                        {
                            this.LockCurrentSetup(true);
                        }

                        // Button
                        execUI.AbortButtonEnabled = true;
                        execToolbarUI.AbortButtonEnabled = true;
                        menuItems.AbortEnabled = true;

                        this.indicator.AssertingMeasurement = true;
                        break;

                    case States.Debugging:
                        // Button
                        execUI.AbortButtonEnabled = true;
                        execToolbarUI.AbortButtonEnabled = true;
                        menuItems.AbortEnabled = true;

                        this.indicator.AssertingMeasurement = true;
                        break;
                }
            }
            catch (NlsException ex)
            {
                this.NotifyMessage(ex);
            }
            catch (Exception ex)
            {
                this.NotifyMessage(ex);
            }
        }

        /// <summary>
        /// Count changes may arrive from another thread; the counters are synced on the form's
        /// thread.
        /// </summary>
        private void HandleCountChange(object obj, EventArgs args)
        {
            if (this.gui.ParentForm.InvokeRequired)
            {
                this.gui.ParentForm.Invoke(new MethodInvoker(this.SyncCounter));
            }
            else
            {
                this.SyncCounter();
            }
        }

        /// <summary>
        /// Raises a value change on both counter proxies so their boxes refresh. Any failure,
        /// including a failed cast, is swallowed.
        /// </summary>
        private void SyncCounter()
        {
            try
            {
                INumericProxyManip executionCounter = (INumericProxyManip)this.gui.ExecutionUI.CounterCoordinator.Proxy;
                INumericProxyManip toolbarCounter = (INumericProxyManip)this.guiToolbar.CounterCoordinator.Proxy;
                executionCounter.AssertValueChange();
                toolbarCounter.AssertValueChange();
            }
            catch { }
        }

        /// <summary>
        /// ThrowRuntimeException rethrows the error the last run left; with none, the message area
        /// is cleared. An error is shown only for a local operation. In both error branches the
        /// output is aborted and the setup resynced.
        /// </summary>
        private void HandleRuntimeError()
        {
            try
            {
                this.bench.Console.ThrowRuntimeException();
                this.ClearMessage();
            }
            catch (NlsException nlsEx)
            {
                if (this.localOperation)
                {
                    this.NotifyMessage(nlsEx);
                }
                this.outputCoord.Abort();
                this.SyncCurrentSetup();
            }
            catch (Exception ex)
            {
                if (this.localOperation)
                {
                    this.NotifyMessage(ex);
                }
                this.outputCoord.Abort();
                this.SyncCurrentSetup();
            }
        }

        private void ShowTestResultEditor(object sender, EventArgs e)
        {
            if (this.gui.ParentForm.InvokeRequired)
            {
                this.gui.ParentForm.Invoke(new MethodInvoker(this.ShowTestResultEditor));
            }
            else
            {
                this.ShowTestResultEditor();
            }
        }

        /// <summary>
        /// The editor opens only for a local operation that produced a last record, with recording
        /// on and the editor option set. All records are read in pages of testRecordTransferUnit
        /// and bundled, and the bundle around LastRecord with scope AllExceptSelection is passed to
        /// the editor.
        /// </summary>
        private void ShowTestResultEditor()
        {
            if (this.localOperation && this.bench.Console.LastRecord != null && this.gui.ExecutionUI.RunOption.GetDataRecordable() && this.gui.ExecutionUI.RunOption.EditorVisibleControlUI.Recordable)
            {
                TestRecordCollection records = new TestRecordCollection();

                for (int recordsIndex = 0; ; )
                {
                    ITestRecord[] result = this.bench.Records.GetRange(recordsIndex, testRecordTransferUnit);
                    if (result == null || result.Length == 0) { break; }
                    records.AddRange(result);
                    recordsIndex += result.Length;
                }

                TestRecordBundler bundler = new TestRecordBundler(records.ToArray());

                this.resultCoord.ShowTestResultEditor(
                    bundler.Bundle(this.bench.Console.LastRecord, TestRecordBundler.Scopes.AllExceptSelection));
            }
        }

        /// <summary>
        /// Disables every run control on the panel, toolbar and menu, abort included, then locks
        /// each child. Abort is enabled later by the Running branch of HandleStateChange. The
        /// running flag is passed on to the children; the remote Lock command passes false. The
        /// console's auto-export flags are set from the recording setup and the parameters-column
        /// preference at lock time.
        /// </summary>
        private void LockCurrentSetup(Boolean running)
        {
            ITestExecutionUI execUI = this.gui.ExecutionUI;
            ITestExecutionToolbarUI execToolbarUI = guiToolbar;
            IMenuItems menuItems = guiMenu;

            execUI.SingleButtonEnabled = false;
            execUI.AppendButtonEnabled = false;
            execUI.RepeatButtonEnabled = false;
            execUI.RunOptionButtonEnabled = false;
            execUI.CounterEnabled = false;
            execUI.CounterResetButtonEnabled = false;

            execToolbarUI.SingleButtonEnabled = false;
            execToolbarUI.AppendButtonEnabled = false;
            execToolbarUI.RepeatButtonEnabled = false;
            execToolbarUI.SaveLastDataButtonButtonEnabled = false;
            execToolbarUI.CounterEnabled = false;
            execToolbarUI.CounterResetButtonEnabled = false;

            menuItems.SingleEnabled = false;
            menuItems.AppendEnabled = false;
            menuItems.RepeatEnabled = false;
            menuItems.RunOptionEnabled = false;

            this.gui.OHSRegisterUI.Enabled = false;
            menuItems.FavoriteSaveEnabled = false;
            menuItems.FavoriteRecallEnabled = false;

            this.setupCoord.LockCurrentSetup(running);
            this.ohsTestCoord.LockCurrentSetup(running);
            this.resultCoord.LockCurrentSetup(running);
            this.outputCoord.LockCurrentSetup();

            if (this.repeatCoord != null)
            {
                this.repeatCoord.LockCurrentSetup(running);
            }

            this.autoExportCoord.LockCurrentSetup(running);

            execUI.AbortButtonEnabled = false;
            execToolbarUI.AbortButtonEnabled = false;
            menuItems.AbortEnabled = false;

            this.bench.Console.AutoExcelExportEnabled = this.bench.RecordingSetup.ExportToExcel || this.bench.RecordingSetup.SaveExcel;
            this.bench.Console.AutoImageExportEnabled = this.bench.RecordingSetup.SaveImage;
            this.bench.Console.AutoParametersExportEnabled = this.preference.UserPreferenceData.TestResult.Columns.Parameters.Visible;
        }

        /// <summary>
        /// Reverses LockCurrentSetup. On the quick-test page, Single and Repeat need at least one
        /// subjected item in the effective list, Append stays off, Save is off and Recall needs
        /// exactly one selected item. On other pages every run control is enabled, Save needs a
        /// writable favorite list and write access, and Recall needs any selected favorite.
        /// SaveLastData is enabled only when the toolbar allows it, and abort ends disabled.
        /// </summary>
        private void UnlockCurrentSetup()
        {
            ITestExecutionUI execUI = this.gui.ExecutionUI;
            ITestExecutionToolbarUI execToolbarUI = guiToolbar;
            IMenuItems menuItems = guiMenu;

            execUI.AbortButtonEnabled = false;
            execToolbarUI.AbortButtonEnabled = false;
            menuItems.AbortEnabled = false;

            this.gui.OHSRegisterUI.Enabled = true;

            this.setupCoord.UnlockCurrentSetup();
            this.ohsTestCoord.UnlockCurrentSetup();
            this.resultCoord.UnlockCurrentSetup();
            this.outputCoord.UnlockCurrentSetup();

            if (this.repeatCoord != null)
            {
                this.repeatCoord.UnlockCurrentSetup();
            }

            this.autoExportCoord.UnlockCurrentSetup();

            if (this.setupCoord.CurrentPage == this.setupCoord.QuickTestPage)
            {
                // For example, an effective list with two subjected items enables Single and
                // Repeat; an empty one leaves only the counter and run option usable.
                Boolean recallEnabled = this.bench.OnhandSetups.EffectiveList.Sequence.CountSubjected() > 0;

                execUI.SingleButtonEnabled = recallEnabled;
                execUI.RepeatButtonEnabled = recallEnabled;
                execUI.CounterEnabled = true;
                execUI.CounterResetButtonEnabled = true;
                execUI.AppendButtonEnabled = false;
                execUI.RunOptionButtonEnabled = true;

                execToolbarUI.SingleButtonEnabled = recallEnabled;
                execToolbarUI.RepeatButtonEnabled = recallEnabled;
                execToolbarUI.CounterEnabled = true;
                execToolbarUI.CounterResetButtonEnabled = true;
                execToolbarUI.AppendButtonEnabled = false;

                if (execToolbarUI.AllowSaveLastDataEnable == true)
                {
                    execToolbarUI.SaveLastDataButtonButtonEnabled = true;
                }

                menuItems.SingleEnabled = recallEnabled;
                menuItems.RepeatEnabled = recallEnabled;
                menuItems.AppendEnabled = false;
                menuItems.RunOptionEnabled = true;

                menuItems.FavoriteSaveEnabled = false;
                menuItems.FavoriteRecallEnabled = this.gui.SetupUI.QuickTestSetupUI.GetSelectedCount() == 1;
            }
            else
            {
                execUI.SingleButtonEnabled = true;
                execUI.RepeatButtonEnabled = true;
                execUI.CounterEnabled = true;
                execUI.CounterResetButtonEnabled = true;
                execUI.AppendButtonEnabled = true;
                execUI.RunOptionButtonEnabled = true;

                execToolbarUI.SingleButtonEnabled = true;
                execToolbarUI.RepeatButtonEnabled = true;
                execToolbarUI.CounterEnabled = true;
                execToolbarUI.CounterResetButtonEnabled = true;
                execToolbarUI.AppendButtonEnabled = true;

                if (execToolbarUI.AllowSaveLastDataEnable == true)
                {
                    execToolbarUI.SaveLastDataButtonButtonEnabled = true;
                }

                menuItems.SingleEnabled = true;
                menuItems.RepeatEnabled = true;
                menuItems.AppendEnabled = true;
                menuItems.RunOptionEnabled = true;

                Boolean storeEnabled = !(this.ohsTestCoord.CheckOhsReadOnly()) && UserAccountControl.WriteAccess;
                menuItems.FavoriteSaveEnabled = storeEnabled;
                menuItems.FavoriteRecallEnabled = this.ohsTestCoord.GetOhsSelectedItems().Count > 0;
            }

        }

        private void SyncCurrentSetup()
        {
            this.setupCoord.SyncCurrentSetup();
        }

        /// <summary>
        /// Debug mode counts as a local operation: the controls lock and output starts before the
        /// console enters debug mode. If either step throws, the controls unlock and the exception
        /// goes back to whatever raised the event.
        /// </summary>
        private void HandleAppTestDebugModeAssertion(object sender, EventArgs e)
        {
            this.localOperation = true;
            this.LockCurrentSetup(true);

            try
            {
                this.outputCoord.Start(TestOutputCoordinator.OutputMode.Update);
                this.bench.Console.AssertDebugMode();
            }
            catch
            {
                this.UnlockCurrentSetup();
                throw;
            }
        }

        /// <summary>
        /// Clearing debug mode runs on a thread-pool thread, so the setup page's event returns at
        /// once; EndAppTestDebugModeClearance collects the result.
        /// </summary>
        private void HandleAppTestDebugModeClearance(object sender, EventArgs e)
        {

            MethodInvoker appTestClear = new MethodInvoker(this.ClearDebugMode);
            appTestClear.BeginInvoke(new AsyncCallback(this.EndAppTestDebugModeClearance), appTestClear);
        }

        private void ClearDebugMode()
        {
            this.bench.Console.ClearDebugMode();
        }

        /// <summary>
        /// Ends the asynchronous clearance. NlsException and SystemException from ClearDebugMode
        /// are reported through the messenger.
        /// </summary>
        private void EndAppTestDebugModeClearance(IAsyncResult asyncResult)
        {
            MethodInvoker invoker = (MethodInvoker)asyncResult.AsyncState;

            try
            {
                invoker.EndInvoke(asyncResult);

            }
            catch (NlsException nlsEx)
            {
                this.messenger.Notify(nlsEx);
            }
            catch (SystemException ex)
            {
                this.messenger.Notify(ex);
            }
        }

        /// <summary>
        /// Setup and page changes during a run are ignored, so the states set by LockCurrentSetup
        /// stay in force until the Stand transition unlocks the controls.
        /// </summary>
        private void TestSetupChanged(object sender, EventArgs e)
        {
            if (this.bench.Console.State != States.Stand) { return; }
            this.SyncToTestSetupStatus();
        }

        /// <summary>
        /// Sets run, counter, store and recall states for the current page. Without a setup, the
        /// application and primitive pages disable everything except recall. With a setup they
        /// enable runs, and without write access they lock the setup in operator mode and disable
        /// Store. Quick test needs subjected items and hides favorites; tracer also needs
        /// Executable and hides an open repeat form. CSV test kind follows the page, tracer
        /// excepted.
        /// </summary>
        private void SyncToTestSetupStatus()
        {
            ITestExecutionUI executeUI = this.gui.ExecutionUI;
            IOnHandSetupRegisterUI ohsRegisterUI = this.gui.OHSRegisterUI;
            ITestExecutionToolbarUI guiToolbar = this.guiToolbar;
            IMenuItems guiItems = this.guiMenu;

            if (this.setupCoord.CurrentPage == this.setupCoord.ApplicationTestPage)
            {
                if (this.bench.Fixtures.ApplicationTest.Setup == null)
                {
                    guiToolbar.SingleButtonEnabled = false;
                    guiToolbar.AppendButtonEnabled = false;
                    guiToolbar.RepeatButtonEnabled = false;
                    guiToolbar.AbortButtonEnabled = false;
                    guiToolbar.CounterEnabled = false;
                    guiToolbar.CounterResetButtonEnabled = false;

                    executeUI.SingleButtonEnabled = false;
                    executeUI.AppendButtonEnabled = false;
                    executeUI.RepeatButtonEnabled = false;
                    executeUI.CounterEnabled = false;
                    executeUI.CounterResetButtonEnabled = false;

                    ohsRegisterUI.StoreEnabled = false;

                    guiItems.SingleEnabled = false;
                    guiItems.AppendEnabled = false;
                    guiItems.RepeatEnabled = false;
                    guiItems.AbortEnabled = false;

                    guiItems.FavoriteSaveEnabled = false;
                    guiItems.FavoriteRecallEnabled = ohsRegisterUI.RecallEnabled;
                }
                else
                {
                    guiToolbar.SingleButtonEnabled = true;
                    guiToolbar.AppendButtonEnabled = true;
                    guiToolbar.RepeatButtonEnabled = true;
                    guiToolbar.CounterEnabled = true;
                    guiToolbar.CounterResetButtonEnabled = true;

                    executeUI.SingleButtonEnabled = true;
                    executeUI.AppendButtonEnabled = true;
                    executeUI.RepeatButtonEnabled = true;
                    executeUI.CounterEnabled = true;
                    executeUI.CounterResetButtonEnabled = true;

                    if (!UserAccountControl.WriteAccess)
                    {
                        this.setupCoord.LockCurrentSetupOperatorMode();
                        // The chained assignment sets both the register Store button and the menu
                        // Save item to false.
                        ohsRegisterUI.StoreEnabled = guiItems.FavoriteSaveEnabled = false;
                    }
                    else
                    {
                        this.setupCoord.UnlockCurrentSetupOperatorMode();
                        // Store and Save are enabled together only when the preset coordinator
                        // exists and its list is not read-only.
                        ohsRegisterUI.StoreEnabled = guiItems.FavoriteSaveEnabled = this.ohsTestCoord != null && !this.ohsTestCoord.CheckOhsReadOnly();
                    }

                    guiItems.SingleEnabled = true;
                    guiItems.AppendEnabled = true;
                    guiItems.RepeatEnabled = true;

                    guiItems.FavoriteRecallEnabled = ohsRegisterUI.RecallEnabled;
                }
                this.FavoriteVisible(this.favoriteVisible);
                this.bench.RecordingSetup.CSVSettings.TestKind = ETestKind.ApplicationTest;
            }
            else if (this.setupCoord.CurrentPage == this.setupCoord.PrimitiveTestPage)
            {
                if (this.bench.Fixtures.PrimitiveTest.Setup == null)
                {
                    guiToolbar.SingleButtonEnabled = false;
                    guiToolbar.AppendButtonEnabled = false;
                    guiToolbar.RepeatButtonEnabled = false;
                    guiToolbar.AbortButtonEnabled = false;
                    guiToolbar.CounterEnabled = false;
                    guiToolbar.CounterResetButtonEnabled = false;

                    executeUI.SingleButtonEnabled = false;
                    executeUI.AppendButtonEnabled = false;
                    executeUI.RepeatButtonEnabled = false;
                    executeUI.CounterEnabled = false;
                    executeUI.CounterResetButtonEnabled = false;

                    ohsRegisterUI.StoreEnabled = false;

                    guiItems.SingleEnabled = false;
                    guiItems.AppendEnabled = false;
                    guiItems.RepeatEnabled = false;
                    guiItems.AbortEnabled = false;

                    guiItems.FavoriteSaveEnabled = false;
                    guiItems.FavoriteRecallEnabled = ohsRegisterUI.RecallEnabled;
                }
                else
                {
                    guiToolbar.SingleButtonEnabled = true;
                    guiToolbar.AppendButtonEnabled = true;
                    guiToolbar.RepeatButtonEnabled = true;
                    guiToolbar.CounterEnabled = true;
                    guiToolbar.CounterResetButtonEnabled = true;

                    executeUI.SingleButtonEnabled = true;
                    executeUI.AppendButtonEnabled = true;
                    executeUI.RepeatButtonEnabled = true;
                    executeUI.CounterEnabled = true;
                    executeUI.CounterResetButtonEnabled = true;

                    if (!UserAccountControl.WriteAccess)
                    {
                        this.setupCoord.LockCurrentSetupOperatorMode();
                        ohsRegisterUI.StoreEnabled = guiItems.FavoriteSaveEnabled = false;
                    }
                    else
                    {
                        this.setupCoord.UnlockCurrentSetupOperatorMode();
                        ohsRegisterUI.StoreEnabled = guiItems.FavoriteSaveEnabled = (this.ohsTestCoord != null && this.ohsTestCoord.CheckOhsReadOnly() == false);
                    }

                    guiItems.SingleEnabled = true;
                    guiItems.AppendEnabled = true;
                    guiItems.RepeatEnabled = true;

                    guiItems.FavoriteRecallEnabled = ohsRegisterUI.RecallEnabled;
                }
                this.FavoriteVisible(this.favoriteVisible);
                this.bench.RecordingSetup.CSVSettings.TestKind = ETestKind.PrimitiveTest;
            }
            else if (this.setupCoord.CurrentPage == this.setupCoord.QuickTestPage)
            {
                // CountSubjected is evaluated for each of the three surfaces. A list with two
                // subjected items enables Single and Repeat on the panel, toolbar and menu; an
                // empty one disables all six.
                executeUI.SingleButtonEnabled = executeUI.RepeatButtonEnabled = bench.OnhandSetups.EffectiveList.Sequence.CountSubjected() > 0;
                executeUI.AppendButtonEnabled = false;

                guiToolbar.SingleButtonEnabled = guiToolbar.RepeatButtonEnabled = bench.OnhandSetups.EffectiveList.Sequence.CountSubjected() > 0;
                guiToolbar.AppendButtonEnabled = false;

                guiItems.SingleEnabled = guiItems.RepeatEnabled = bench.OnhandSetups.EffectiveList.Sequence.CountSubjected() > 0;
                guiItems.AppendEnabled = false;


                guiItems.FavoriteSaveEnabled = false;
                guiItems.FavoriteRecallEnabled = this.gui.SetupUI.QuickTestSetupUI.GetSelectedCount() == 1;

                this.gui.FavoriteAreaVisible(false);
                this.gui.OhslPanelVisible();
                this.bench.RecordingSetup.CSVSettings.TestKind = ETestKind.QuickTest;
            }
            else if (this.setupCoord.CurrentPage == this.setupCoord.TracerTestPage)
            {
                if (this.bench.Fixtures.TracerTest.Executable == false || this.bench.Fixtures.TracerTest.Setup == null)
                {
                    guiToolbar.SingleButtonEnabled = false;
                    guiToolbar.AppendButtonEnabled = false;
                    guiToolbar.RepeatButtonEnabled = false;
                    guiToolbar.AbortButtonEnabled = false;
                    guiToolbar.CounterEnabled = false;
                    guiToolbar.CounterResetButtonEnabled = false;

                    executeUI.SingleButtonEnabled = false;
                    executeUI.AppendButtonEnabled = false;
                    executeUI.RepeatButtonEnabled = false;
                    executeUI.CounterEnabled = false;
                    executeUI.CounterResetButtonEnabled = false;

                    ohsRegisterUI.StoreEnabled = false;

                    guiItems.SingleEnabled = false;
                    guiItems.AppendEnabled = false;
                    guiItems.RepeatEnabled = false;
                    guiItems.AbortEnabled = false;

                    guiItems.FavoriteSaveEnabled = false;
                    guiItems.FavoriteRecallEnabled = ohsRegisterUI.RecallEnabled;
                }
                else
                {
                    guiToolbar.SingleButtonEnabled = true;
                    guiToolbar.AppendButtonEnabled = true;
                    guiToolbar.RepeatButtonEnabled = true;
                    guiToolbar.CounterEnabled = true;
                    guiToolbar.CounterResetButtonEnabled = true;

                    executeUI.SingleButtonEnabled = true;
                    executeUI.AppendButtonEnabled = true;
                    executeUI.RepeatButtonEnabled = true;
                    executeUI.CounterEnabled = true;
                    executeUI.CounterResetButtonEnabled = true;
                    // On the tracer page, Store also needs write access, the same rule
                    // UnlockCurrentSetup applies off the quick-test page.
                    Boolean storeEnabled = this.ohsTestCoord != null && !this.ohsTestCoord.CheckOhsReadOnly() && UserAccountControl.WriteAccess;
                    ohsRegisterUI.StoreEnabled = guiItems.FavoriteSaveEnabled = storeEnabled;
                    guiItems.SingleEnabled = true;
                    guiItems.AppendEnabled = true;
                    guiItems.RepeatEnabled = true;

                    guiItems.FavoriteRecallEnabled = ohsRegisterUI.RecallEnabled;
                }
                this.FavoriteVisible(this.favoriteVisible);

                if (this.repeatCoord != null)
                {
                    if (this.repeatCoord.IsFormShown())
                    {
                        this.repeatCoord.HideForm();
                    }
                }
            }

            // Axes inheritance is reset after every page sync; the null check covers calls made
            // before the output coordinator exists.
            if (this.outputCoord != null)
                this.outputCoord.ResetAxesInheritance();
        }

        /// <summary>
        /// Locks the controls on the setup's request and attaches the working analysis to the
        /// display when there is one.
        /// </summary>
        private void LockSetupRequested(object sender, EventArgs e)
        {
            this.LockCurrentSetup(true);

            IAnalysisSuite suite = this.bench.Fixtures.Working.Analysis;
            if (suite != null)
            {
                using (new AutoRef(suite)) { this.outputCoord.Attach(suite); }
            }
        }

        private void AnalysisAttachRequested(object sender, EventArgs e)
        {
            IAnalysisSuite suite = this.bench.Fixtures.Working.Analysis;
            if (suite != null)
            {
                using (new AutoRef(suite)) { this.outputCoord.Attach(suite); }
            }
        }

        private void UnlockSetupRequested(object sender, EventArgs e)
        {
            this.UnlockCurrentSetup();
        }

        /// <summary>
        /// Only the primitive page with a loaded setup refreshes and shows the working analysis
        /// after a function setup change.
        /// </summary>
        private void FunctionSetupChanged(object sender, EventArgs e)
        {
            if (this.setupCoord.CurrentPage == this.setupCoord.PrimitiveTestPage && this.bench.Fixtures.PrimitiveTest.Setup != null)
            {
                IAnalysisSuite suite = this.bench.Fixtures.Working.Analysis;
                if (suite != null)
                {
                    using (new AutoRef(suite))
                    {
                        this.outputCoord.Refresh(suite);
                        this.outputCoord.Show(suite);
                    }
                }
            }
        }

        /// <summary>
        /// The suite comes from the AnalysisSetupForm that raised the change, or from the working
        /// fixture for any other sender. It is refreshed and shown inside an AutoRef scope.
        /// </summary>
        private void AutoAnalysisSetupChanged(object sender, EventArgs e)
        {
            IAnalysisSuite suite = null;
            if (sender is AnalysisSetupForm)
            {
                suite = ((AnalysisSetupForm)sender).AnalysisSuite;
            }
            else
            {
                suite = this.bench.Fixtures.Working.Analysis;
            }
            if (suite != null)
            {
                using (new AutoRef(suite))
                {
                    this.outputCoord.Refresh(suite);
                    this.outputCoord.Show(suite);
                }
            }
        }

        private void StoreAnalysis(object sender, AnalysisSuiteEventArgs args)
        {
            this.StoreAnalysis(args.Suite);
        }

        // revised for AnalysisResultStorageDB
        private void StoreAnalysis(IAnalysisSuite suite)
        {
            // Stores the suite on the bench, then preserves its annotations and pointers.
            this.bench.StoreAnalysis(suite);
            this.PreserveTextAndPointer(suite);
        }

        private void StoreAnalysisAfterConfirmation(object sender, AnalysisSuiteEventArgs args)
        {
            this.StoreAnalysisAfterConfirmation(args.Suite);
        }

        /// <summary>
        /// Runs when a display is about to be lost. Only a non-null suite with a StoreKey other
        /// than Guid.Empty and modified pointers or annotations is considered. Yes stores it; No
        /// only preserves the text and pointer edits.
        /// </summary>
        private void StoreAnalysisAfterConfirmation(IAnalysisSuite suite)
        {
            if (suite != null && suite.StoreKey != Guid.Empty)
            {
                IGraphAnalysisSetup graph = suite.Setup.Vector.Graph;
                if (graph.Pointers.Modified || graph.Annotations.Modified)
                {
                    if (this.IsTextOrPointerModificationUpdate())
                    {
                        this.StoreAnalysis(suite);
                    }
                    else
                    {
                        PreserveTextAndPointer(suite);
                    }
                }
            }
        }

        private void PreserveTextAndPointer(IAnalysisSuite suite)
        {
            IGraphAnalysisSetup graph = suite.Setup.Vector.Graph;
            graph.Annotations.Preserve();
            graph.Pointers.Preserve();
        }

        private Boolean IsTextOrPointerModificationUpdate()
        {
            return MessageBox.Show(
                resources.GetString("DisplayLosingDataDisplayUpdatingConfirmation.NlsMessage"),
                resources.GetString("DisplayLosingDataDisplayUpdatingInstruction.NlsMessage"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
        }

        // revised for AnalysisResultStorageDB
        private void RemoveAnalysis(object sender, AnalysisSuiteEventArgs args)
        {
            // Cancels the removal when the result coordinator declines to delete the linked
            // record. A suite with no matching record is removed without that check.
            ITestRecord record = bench.FindTestRecord(args.Suite);
            if (record != null)
            {
                args.Cancel = !resultCoord.DeleteTestResultsUnlinking(new ITestRecord[] { record });
            }
        }

        /// <summary>
        /// Swaps in the live working suite wherever a recalled suite has its StoreKey. Recalled
        /// [S1, S2, S3] with a working suite sharing S2's key become [S1, working, S3]. The array
        /// is changed in place, and a null working suite leaves it untouched.
        /// </summary>
        private void ReplaceWithWorkingAnalysis(IAnalysisSuite[] suites, IAnalysisSuite working)
        {
            if (working == null) { return; }
            Guid key = working.StoreKey;
            for (int i = 0; i < suites.Length; i++)
            {
                if (suites[i].StoreKey.Equals(key))
                {
                    suites[i] = working;
                }
            }
        }

        /// <summary>
        /// Keeps, in order, the non-null suites whose QueryData has items: [S1 with 4 items, null,
        /// S3 with 0] gives [S1].
        /// </summary>
        private static IAnalysisSuite[] GetAvailableSuites(IAnalysisSuite[] suites)
        {
            System.Collections.ArrayList availableSuites = new System.Collections.ArrayList();
            for (int i = 0; i < suites.Length; i++)
            {
                if (suites[i] != null && suites[i].QueryData().Count != 0)
                {
                    availableSuites.Add(suites[i]);
                }
            }
            IAnalysisSuite[] results = new IAnalysisSuite[availableSuites.Count];
            for (int i = 0; i < results.Length; i++)
            {
                results[i] = (IAnalysisSuite)availableSuites[i];
            }
            return results;
        }

        private static void Fallback(object sender, EventArgs args) { ; }

        /// <summary>
        /// The temperature query runs on a thread-pool thread. Only the display update is
        /// marshalled to the form, and WaitUpdateTemperature reports failures.
        /// </summary>
        private void HandleTemperatureChange(object sender, EventArgs e)
        {
            MethodInvoker update = new MethodInvoker(this.UpdateTemperature);
            update.BeginInvoke(new AsyncCallback(this.WaitUpdateTemperature), update);
        }

        private void UpdateTemperature()
        {
            this.thermometerCoord.QueryTemperature();
            if (this.gui.ParentForm.InvokeRequired)
            {
                this.gui.ParentForm.Invoke(new MethodInvoker(this.thermometerCoord.Update));
            }
            else
            {
                this.thermometerCoord.Update();
            }
        }

        private void WaitUpdateTemperature(IAsyncResult asyncResult)
        {
            MethodInvoker invoker = (MethodInvoker)asyncResult.AsyncState;
            try
            {
                invoker.EndInvoke(asyncResult);
            }
            catch (NlsException nlsEx)
            {
                this.NotifyMessage(nlsEx);
            }
            catch (Exception ex)
            {
                this.NotifyMessage(ex);
            }
        }

        /// <summary>
        /// Re-enters itself on the form thread when needed, then has both target-id proxies raise a
        /// value change; failures are swallowed.
        /// </summary>
        private void HandleTargetTagChanged(object sender, EventArgs e)
        {
            if (this.gui.ParentForm.InvokeRequired)
            {
                this.gui.ParentForm.Invoke(new EventHandler(this.HandleTargetTagChanged), new object[] { sender, e });
            }
            else
            {
                try
                {
                    IStringProxyManip executeStringProxy = (IStringProxyManip)this.gui.TargetIdUI.TargetIdCoordinator.Proxy;
                    IStringProxyManip toolbarStringProxy = (IStringProxyManip)this.guiToolbar.TargetIdCoordinator.Proxy;
                    executeStringProxy.AssertValueChange();
                    toolbarStringProxy.AssertValueChange();
                }
                catch { }
            }
        }

        private void HandleThermoTriggerChanged(object sender, EventArgs e)
        {
            // repeatCoord exists only after a repeat measurement has been requested here; an
            // iteration started on the bench by others has no window to show its trigger in.
            if (this.repeatCoord != null)
            {
                this.repeatCoord.SetThermoTrigger();
            }
        }

        /// <summary>
        /// Reads the command on the signalling thread and passes it as an argument to the form
        /// thread.
        /// </summary>
        private void HandleUIControlRequested(object sender, EventArgs e)
        {
            if (this.gui.ParentForm.InvokeRequired)
            {
                this.gui.ParentForm.Invoke(new Action<UIControlCommands>(this.ExecuteUICommand), new object[] { this.bench.UIControlCommand });
            }
            else
            {
                this.ExecuteUICommand(this.bench.UIControlCommand);
            }
        }

        /// <summary>
        /// RemoteOpStarted is raised before each command. Remote commands skip the panel value
        /// checks and leave localOperation as it is, and Lock uses running false. Command values
        /// outside the six cases are ignored.
        /// </summary>
        private void ExecuteUICommand(UIControlCommands command)
        {
            this.RemoteOpStarted(this, EventArgs.Empty);

            switch (command)
            {
                case UIControlCommands.Lock:
                    this.LockCurrentSetup(false);
                    break;

                case UIControlCommands.Unlock:
                    this.UnlockCurrentSetup();
                    break;

                case UIControlCommands.Run:
                    this.StartMeasurement(false);
                    break;

                case UIControlCommands.Append:
                    this.StartMeasurement(true);
                    break;

                case UIControlCommands.Repeat:
                    this.RepeatMeasurement();
                    break;

                case UIControlCommands.Abort:
                    this.AbortMeasurement();
                    break;
            }
        }

        /// <summary>
        /// True while ExcelExportManager reports at least one export process; recall and
        /// measurement start are refused while it holds.
        /// </summary>
        public bool IsExportInProgress()
        {
            return ExcelExportManager.ProcessCount > 0;
        }

        /// <summary>
        /// Funnels unlock requests from several panels and coordinators into the single
        /// temporaryUnlockRequest; LockAgainRequestSetup does the same for lock-again requests.
        /// </summary>
        private void TemporaryUnlockSetup(Object sender, EventArgs e)
        {
            this.temporaryUnlockRequest(sender, e);
        }

        private void LockAgainRequestSetup(Object sender, EventArgs e)
        {
            this.lockAgainRequest(sender, e);
        }
    }
}
