using System;


using System.ComponentModel;

using System.Windows.Forms;









using Agilent.B1500.Test.Operation.ApplicationTest;

using Agilent.B1500.Test.Operation.TracerTest;

using Agilent.B1500.Test.Operation.PrimitiveTest;



using Agilent.B1500.GuiModels;

using Agilent.B1500.Nls;

using Agilent.B1500.Transport.ServiceInterface;

using Agilent.B1500.Test.Bench.ServiceInterface;

using Agilent.B1500.InterOpModels;

using Agilent.B1500;



using Agilent.B1500.Analysis.Operation;

using Agilent.B1500.Scripting.Operation;

using Agilent.B1500.GpibInterface.Operation;

using Agilent.B1500.CommandInterface.Operation;

using Agilent.B1500.DialogboxInterface.Operation;





namespace Agilent.B1500.Test.Operation {
  /// <summary>

  /// Provides the method to deal with user interactions which correspond to test setup operation.

  /// </summary>

  public class TestSetupCoordinator

      : MultiAutoRefHolder

      , IItemizing

      , IMessaging {

    //---[Constructions]--------------------------------------



        /// <summary>

        /// Constructs an instance of this class.

        /// </summary>

        /// <param name="fixtures">A set of fixtures that owns list of test setups.</param>

        /// <param name="gui">User interface.</param>

        /// <param name="config">Test operation behaviors.</param>

        /// <param name="options">Options to be managed.</param>

        /// <param name="guiMenuItems">A set of menu items on UI, with hotkeys.</param>

    public TestSetupCoordinator(ITestSetupFixtureSet fixtures,

                                ITestSetupUI gui,

                                ITestOperationConfiguration config,

                                IOptions options,

                                IMenuItems guiMenuItems)

        : base(new object[] { fixtures }) {



      this.fixtures = fixtures;

      this.gui = gui;

      this.guiMenu = guiMenuItems;



      // Tracer test is enabled only for these two exact configuration types. Derived types are not
      // matched, because GetType is compared for equality.
      bool isTracerTestEnabled = false;

      if (config.GetType() == typeof(AgE5270BTestOperationConfiguration) ||

          config.GetType() == typeof(AgB2900ATestOperationConfiguration)) {

        isTracerTestEnabled = true;

      }

      // Each sub-coordinator is built while its fixture is held by an AutoRef scope, so the
      // fixture is referenced for the duration of construction.
      using (new AutoRef(fixtures.TracerTest)) {

        this.tracerCoord = new TracerTestSetupCoordinator(fixtures.TracerTest, gui.TracerTestSetupUI, options, isTracerTestEnabled);

        this.tracerCoord.SetupChanged                  += DispatchTracerTestSetupChange;

        this.tracerCoord.EditMenuChangeRequest         += tracerCoord_EditMenuChangeRequest;

      }



      using (new AutoRef(fixtures.PrimitiveTest)) {

        this.primCoord = new PrimitiveTestSetupCoordinator(fixtures.PrimitiveTest,

                                                           gui.PrimTestSetupUI,

                                                           config.PrimitiveTestOperationConfiguration);

        this.primCoord.TestSetupChanged                 += primCoord_TestSetupChanged;

        this.primCoord.LockSetupRequested               += primCoord_LockSetupRequested;

        this.primCoord.UnlockSetupRequested             += primCoord_UnlockSetupRequested;

        this.primCoord.AnalysisAttachRequested          += primCoord_AnalysisAttachRequested;

        this.primCoord.FunctionSetupChanged             += primCoord_FunctionSetupChanged;

        this.primCoord.AutoAnalysisSetupChanged         += primCoord_AutoAnalysisSetupChanged;

      }

      using (new AutoRef(fixtures.ApplicationTest)) {

        this.appliCoord = new ApplicationTestSetupCoordinator(fixtures.ApplicationTest,

                                                              gui.AppliTestSetupUI,

                                                              GetPluginEditorProviders(),

                                                              GetPluginGroupCoordinatorProviders(),

                                                              GetPluginValueFieldProviders());

        this.appliCoord.DebugModeAsserted               += HandleAppTestDebugModeAssertion;

        this.appliCoord.DebugModeCleared                += HandleAppTestDebugModeClearance;

        this.appliCoord.TestSeupChanged                 += appliCoord_TestSetupChanged;

        this.appliCoord.LibraryViewLargeIconsRequest    += appliCoord_LibraryViewLargeIconsRequest;

        this.appliCoord.LibraryViewSmallIconsRequest    += appliCoord_LibraryViewSmallIconsRequest;

        this.appliCoord.EditMenuChangeRequest           += appliCoord_EditMenuChangeRequest;

        this.appliCoord.ExportMenuDefinitionChangeRequest += appliCoord_ExportMenuDefinitionChangeRequest;

        this.appliCoord.ImportMenuChangeRequest         += appliCoord_ImportMenuChangeRequest;

        this.appliCoord.NewOpenMenuChangeRequest        += appliCoord_NewOpenMenuChangeRequest;

        this.appliCoord.TemporaryUnlockRequest          += appliCoord_TemporaryUnlockRequest;

        this.appliCoord.LockAgainRequest                += appliCoord_LockAgainRequest;

      }



      // Each page selection is wired to two handlers: one switches the working fixture, and the
      // other suspends or resumes tracer operation. Only the tracer page resumes tracer operation.
      this.gui.PrimitiveTestSelected                   += ChangeToPrimitiveTest;

      // Uninstall and InstallPageChangeEvent do not touch this handler or the other suspend and
      // resume handlers, so suspend and resume still fire on a refused switch.
      this.gui.PrimitiveTestSelected                   += SuspendTracerTestOperation;

      this.gui.ApplicationTestSelected                 += ChangeToApplicationTest;

      this.gui.ApplicationTestSelected                 += SuspendTracerTestOperation;

      this.gui.QuickTestSelected                       += ChangeToQuickTest;

      this.gui.QuickTestSelected                       += SuspendTracerTestOperation;

      this.gui.TracerTestSelected                      += ChangeToTracerTest;

      this.gui.TracerTestSelected                      += ResumeTracerTestOperation;



      guiMenu.AppTestSelected                          += guiMenu_AppTestSelected;

      guiMenu.ClassicTestSelected                      += guiMenu_ClassicTestSelected;

      guiMenu.TracerTestSelected                       += guiMenu_TracerTestSelected;

      guiMenu.QuickSelected                            += guiMenu_QuickSelected;



      this.messenger                                    = new MessageDialog();

      this.running                                      = false;

      // This records the starting page, so the first refused switch has a page to fall back to.
      this.previousPage                                 = this.gui.CurrentPage;

      this.workingTestSetupWatcher                      = new SyncEvent(this.fixtures.WorkingTestSetupChangeAsserter, this.fixtures.WorkingTestSetupChangeSyncer);

      this.workingTestSetupWatcher.Asserted            += DisplayWorkingTestSetup;

      this.paramChangeWatcher                           = new SyncEvent(this.fixtures.ParameterChangeAsserter, this.fixtures.ParameterChangeSyncer);

      this.paramChangeWatcher.Asserted                 += AssertParameterChange;

    }



    /// <summary>

    /// Sets the mode to edit test setup to the user interface.

    /// </summary>

    public void SetupTitleValidateField() {

      if (this.gui.CurrentPage == this.gui.PrimitiveTestPage) {

        this.primCoord.SetupTitleValidateField();

      }
      else if (this.gui.CurrentPage == this.gui.ApplicationTestPage) {

        this.appliCoord.SetupTitleValidateField();

      }
      else if (this.gui.CurrentPage == this.gui.TracerTestPage) {

        this.tracerCoord.SetupTitleValidateField();

      }

    }



    /// <summary>

    /// Does a process to switch to application test.

    /// </summary>

    private void guiMenu_AppTestSelected(object sender, EventArgs e) {

      // Menu-driven switches are refused while a measurement runs. The page is simply not changed.
      if (this.running) {

        this.messenger.Notify(new NotChangeTestSetupException());

        return;

      }

      this.gui.CurrentPage = this.gui.ApplicationTestPage;

    }



    /// <summary>

    /// Does a process to switch to classic test.

    /// </summary>

    private void guiMenu_ClassicTestSelected(object sender, EventArgs e) {

      if (this.running) {

        this.messenger.Notify(new NotChangeTestSetupException());

        return;

      }

      this.gui.CurrentPage = this.gui.PrimitiveTestPage;

    }



    /// <summary>

    /// Does a process to switch to tracer test.

    /// </summary>

    private void guiMenu_TracerTestSelected(object sender, EventArgs e) {

      if (this.running) {

        this.messenger.Notify(new NotChangeTestSetupException());

        return;

      }

      this.gui.CurrentPage = this.gui.TracerTestPage;

    }



    /// <summary>

    /// Does a process to switch to quick test.

    /// </summary>

    private void guiMenu_QuickSelected(object sender, EventArgs e) {

      if (this.running) {

        this.messenger.Notify(new NotChangeTestSetupException());

        return;

      }

      this.gui.CurrentPage = this.gui.QuickTestPage;

    }



    private void appliCoord_NewOpenMenuChangeRequest(int[] list, IFileNewOpenMenu menu) {

      if (newOpenMenuChangeRequest != null) {

        newOpenMenuChangeRequest(list, menu);

      }

    }



    private void appliCoord_ImportMenuChangeRequest(int[] list, IImportMenu menu) {

      if (importMenuChangeRequest != null) {

        importMenuChangeRequest(list, menu);

      }

    }



    private void appliCoord_ExportMenuDefinitionChangeRequest(int[] list, IExportMenu menu) {

      if (exportMenuDefinitionChangeRequest != null) {

        exportMenuDefinitionChangeRequest(list, menu);

      }

    }



    private void tracerCoord_EditMenuChangeRequest(int[] list, IEditMenu menu) {

      if (editMenuChangeRequest != null) {

        editMenuChangeRequest(list, menu);

      }

    }



    private void appliCoord_EditMenuChangeRequest(int[] list, IEditMenu menu) {

      if (editMenuChangeRequest != null) {

        editMenuChangeRequest(list, menu);

      }

    }



    private void appliCoord_LibraryViewSmallIconsRequest(object sender, EventArgs e) {

      if (onLibraryViewSmallIconsRequest != null) {

        onLibraryViewSmallIconsRequest(sender, e);

      }

    }



    private void appliCoord_LibraryViewLargeIconsRequest(object sender, EventArgs e) {

      if (onLibraryViewLargeIconsRequest != null) {

        onLibraryViewLargeIconsRequest(sender, e);

      }

    }



    private void appliCoord_TemporaryUnlockRequest(object sender, EventArgs e) {

      if (temporaryUnlock != null) {

        temporaryUnlock(sender, e);

      }

    }

    private void appliCoord_LockAgainRequest(object sender, EventArgs e) {

      if (lockAgain != null) {

        lockAgain(sender, e);

      }

    }



    /// <summary>

    /// Gets the current tab page.

    /// </summary>

    public TabPage CurrentPage {

      get {

        return this.gui.CurrentPage;

      }

    }



    /// <summary>

    /// Gets the page for primitive test.

    /// </summary>

    public TabPage PrimitiveTestPage {

      get {

        return this.gui.PrimitiveTestPage;

      }

    }



    /// <summary>

    /// Gets the page for application test.

    /// </summary>

    public TabPage ApplicationTestPage {

      get {

        return this.gui.ApplicationTestPage;

      }

    }



    /// <summary>

    /// Gets the page for quick test.

    /// </summary>

    public TabPage QuickTestPage {

      get {

        return this.gui.QuickTestPage;

      }

    }



    /// <summary>

    /// Gets the page for tracer test.

    /// </summary>

    public TabPage TracerTestPage {

      get {

        return this.gui.TracerTestPage;

      }

    }



    public bool CorrespondentToMeasurement {

      get {

        // This is true only while the tracer fixture is the working setup.
        return fixtures.Working.Equals(fixtures.TracerTest);

      }

    }



    /// <summary>

    /// Gets the boolean which signifies whether the working data can be handled or not.

    /// </summary>

    public bool WorkingDataApplicable {

      get {

        return(this.gui.CurrentPage == this.gui.TracerTestPage);

      }

    }



    /// <summary>

    /// Gets the boolean which signifies whether the working data is available or not.

    /// </summary>

    public bool WorkingDataAvailable {

      get {

        // This requires both the tracer page to be showing and the tracer coordinator to hold
        // data.
        return (this.gui.CurrentPage == this.gui.TracerTestPage && this.tracerCoord.WorkingDataAvailable);

      }

    }



    /// <summary>

    /// Occurs when the debug mode is asserted.

    /// </summary>

    public event EventHandler ApplicationTestDebugModeAsserted = new EventHandler(Fallback);



    /// <summary>

    /// Occurs when the debug mode is cleared.

    /// </summary>

    public event EventHandler ApplicationTestDebugModeCleared = new EventHandler(Fallback);



    /// <summary>

    /// Occurs when the test setup is changed.

    /// </summary>

    public event EventHandler TestSetupChanged = new EventHandler(Fallback);



    /// <summary>

    /// Occurs when the setup locking is requested.

    /// </summary>

    public event EventHandler LockSetupRequested = new EventHandler(Fallback);



    /// <summary>

    /// Occurs when the setup unlocking is requested.

    /// </summary>

    public event EventHandler UnlockSetupRequested = new EventHandler(Fallback);



    /// <summary>

    /// Occurs when the attach of analysis plugin is requested.

    /// </summary>

    public event EventHandler AnalysisAttachRequested = new EventHandler(Fallback);



    /// <summary>

    /// Occurs when the function setup is changed.

    /// </summary>

    public event EventHandler FunctionSetupChanged = new EventHandler(Fallback);



    /// <summary>

    /// Occurs when the auto analysis setup is changed.

    /// </summary>

    public event EventHandler AutoAnalysisSetupChanged = new EventHandler(Fallback);



    /// <summary>

    /// Occurs when the test page is changed.

    /// </summary>

    public event EventHandler TestPageChanged = new EventHandler(Fallback);



    /// <summary>

    /// Occurs when the edit menu is changed.

    /// </summary>

    private event EditMenuChangeRequestEventHandler editMenuChangeRequest;



    /// <summary>

    /// Occurs when the export menu is changed.

    /// </summary>

    private event ExportMenuChangeRequestEventHandler exportMenuDefinitionChangeRequest;



    /// <summary>

    /// Occurs when the import menu is changed.

    /// </summary>

    private event ImportMenuChangeRequestEventHandler importMenuChangeRequest;



    /// <summary>

    /// Occurs when the new/open menu is changed.

    /// </summary>

    private event NewOpenMenuChangeRequestEventHandler newOpenMenuChangeRequest;



    /// <summary>

    /// Occurs when the view large icons is requested.

    /// </summary>

    private event EventHandler onLibraryViewLargeIconsRequest;



    /// <summary>

    /// Occurs when the view small icons is requested.

    /// </summary>

    private event EventHandler onLibraryViewSmallIconsRequest;



    /// <summary>

    /// Occurs when a temporary unlock for testing is requested.

    /// </summary>

    private event EventHandler temporaryUnlock;



    /// <summary>

    /// Occurs when a locking is requested again.

    /// </summary>

    private event EventHandler lockAgain;



    /// <summary>

    /// Occurs when the edit menu is changed.

    /// </summary>

    public event EditMenuChangeRequestEventHandler EditMenuChangeRequest {

      add {

        this.editMenuChangeRequest += value;

      }

      remove {

        this.editMenuChangeRequest -= value;

      }

    }



    /// <summary>

    /// Occurs when the export menu is changed.

    /// </summary>

    public event ExportMenuChangeRequestEventHandler ExportMenuDefinitionChangeRequest {

      add {

        this.exportMenuDefinitionChangeRequest += value;

      }

      remove {

        this.exportMenuDefinitionChangeRequest -= value;

      }

    }



    /// <summary>

    /// Occurs when the import menu is changed.

    /// </summary>

    public event ImportMenuChangeRequestEventHandler ImportMenuChangeRequest {

      add {

        this.importMenuChangeRequest += value;

      }

      remove {

        this.importMenuChangeRequest -= value;

      }

    }



    /// <summary>

    /// Occurs when the new/open menu is changed.

    /// </summary>

    public event NewOpenMenuChangeRequestEventHandler NewOpenMenuChangeRequest {

      add {

        this.newOpenMenuChangeRequest += value;

      }

      remove {

        this.newOpenMenuChangeRequest -= value;

      }

    }



    /// <summary>

    /// Occurs when the view large icons is requested.

    /// </summary>

    public event EventHandler LibraryViewLargeIconsRequest {

      add {

        this.onLibraryViewLargeIconsRequest += value;

      }

      remove {

        this.onLibraryViewLargeIconsRequest -= value;

      }

    }



    /// <summary>

    /// Occurs when the view small icons is requested.

    /// </summary>

    public event EventHandler LibraryViewSmallIconsRequest {

      add {

        this.onLibraryViewSmallIconsRequest += value;

      }

      remove {

        this.onLibraryViewSmallIconsRequest -= value;

      }

    }



    /// <summary>

    /// Occurs when a temporary unlock for testing is requested.

    /// </summary>

    public event EventHandler TemporaryUnlockRequest {

      add {

        this.temporaryUnlock += value;

      }

      remove {

        this.temporaryUnlock -= value;

      }

    }



    /// <summary>

    /// Occurs when a locking is requested again.

    /// </summary>

    public event EventHandler LockAgainRequest {

      add {

        this.lockAgain += value;

      }

      remove {

        this.lockAgain -= value;

      }

    }



    /// <summary>

    /// Releases all resources.

    /// </summary>

    protected override void Dispose(bool disposing) {

      if (disposing) {

        // This detaches every subscription that was made in the constructor before the
        // sub-coordinators and watchers are disposed.
        this.tracerCoord.SetupChanged                  -= DispatchTracerTestSetupChange;

        this.primCoord.TestSetupChanged                -= primCoord_TestSetupChanged;

        this.primCoord.LockSetupRequested              -= primCoord_LockSetupRequested;

        this.primCoord.UnlockSetupRequested            -= primCoord_UnlockSetupRequested;

        this.primCoord.AnalysisAttachRequested         -= primCoord_AnalysisAttachRequested;

        this.primCoord.FunctionSetupChanged            -= primCoord_FunctionSetupChanged;

        this.primCoord.AutoAnalysisSetupChanged        -= primCoord_AutoAnalysisSetupChanged;

        this.appliCoord.DebugModeAsserted              -= HandleAppTestDebugModeAssertion;

        this.appliCoord.DebugModeCleared               -= HandleAppTestDebugModeClearance;

        this.appliCoord.TestSeupChanged                -= appliCoord_TestSetupChanged;

        this.appliCoord.EditMenuChangeRequest          -= appliCoord_EditMenuChangeRequest;

        this.appliCoord.ExportMenuDefinitionChangeRequest -= appliCoord_ExportMenuDefinitionChangeRequest;

        this.appliCoord.ImportMenuChangeRequest        -= appliCoord_ImportMenuChangeRequest;

        this.appliCoord.NewOpenMenuChangeRequest       -= appliCoord_NewOpenMenuChangeRequest;



        this.gui.PrimitiveTestSelected                 -= ChangeToPrimitiveTest;

        this.gui.PrimitiveTestSelected                 -= SuspendTracerTestOperation;

        this.gui.ApplicationTestSelected               -= ChangeToApplicationTest;

        this.gui.ApplicationTestSelected               -= SuspendTracerTestOperation;

        this.gui.QuickTestSelected                     -= ChangeToQuickTest;

        this.gui.QuickTestSelected                     -= SuspendTracerTestOperation;

        this.gui.TracerTestSelected                    -= ChangeToTracerTest;

        this.gui.TracerTestSelected                    -= ResumeTracerTestOperation;



        this.guiMenu.AppTestSelected                   -= guiMenu_AppTestSelected;

        this.guiMenu.ClassicTestSelected               -= guiMenu_ClassicTestSelected;

        this.guiMenu.TracerTestSelected                -= guiMenu_TracerTestSelected;

        this.guiMenu.QuickSelected                     -= guiMenu_QuickSelected;

        this.workingTestSetupWatcher.Asserted          -= DisplayWorkingTestSetup;

        this.paramChangeWatcher.Asserted               -= AssertParameterChange;



        // The child coordinators and watchers are owned by this instance and are released here.
        this.appliCoord.Dispose();

        this.primCoord.Dispose();

        this.tracerCoord.Dispose();

        this.workingTestSetupWatcher.Dispose();

        this.paramChangeWatcher.Dispose();

      }

      base.Dispose(disposing);

    }



    /// <summary>

    /// Sets an item dictionary to form an item combo.

    /// </summary>

    /// <param name="itemizer">An item dictionary.</param>

    public void SetItemizer(IItemizer itemizer) {

      this.tracerCoord.SetItemizer(itemizer);

      this.primCoord.SetItemizer(itemizer);

      this.appliCoord.SetItemizer(itemizer);

    }



    /// <summary>

    /// Sets a messenger to notify user of a message.

    /// </summary>

    /// <param name="messenger">A object.</param>

    public void SetMessenger(IMessenger messenger) {

      this.tracerCoord.SetMessenger(messenger);

      this.primCoord.SetMessenger(messenger);

      this.appliCoord.SetMessenger(messenger);

      // The messenger replaces the MessageDialog created in the constructor, and it is also passed
      // on to every sub-coordinator.
      this.messenger = messenger;

    }



    /// <summary>

    /// Sets the option menu to tracer test coordinator.

    /// </summary>

    /// <param name="option">An object.</param>

    public void SetOptionMenu(MenuItem option) {



      this.tracerCoord.SetOptionMenu(option);

      // The option menu is shown only while the tracer test is the working setup.
      option.Visible = fixtures.Working.Equals(fixtures.TracerTest);



    }



    #region interface



    /// <summary>

    /// Setups the work.

    /// </summary>

    public void Setup() {

      // Setup shows only the editor that matches the working fixture. With any other working
      // fixture, such as preset, it clears the message and changes nothing.
      ClearMessage();

      if (fixtures.Working.Equals(fixtures.PrimitiveTest)) {

        this.primCoord.ShowTestSetupUI();

        this.gui.CurrentPage = this.gui.PrimitiveTestPage;

      }
      else if (fixtures.Working.Equals(fixtures.ApplicationTest)) {

        this.appliCoord.UpdateTestSetupEditor();

        this.gui.CurrentPage = this.gui.ApplicationTestPage;

      }
      else if (fixtures.Working.Equals(fixtures.TracerTest)) {

        this.tracerCoord.UpdateEditor();

        this.gui.CurrentPage = this.gui.TracerTestPage;

        this.tracerCoord.SetStatusIndicatorLocationGetter(GetStatusIndicatorLocation);

      }
      // Before the window is shown the tab control raises no selection event, so the page shown
      // here is also the one a refused switch falls back to.
      this.previousPage                                = this.gui.CurrentPage;

    }



    /// <summary>

    /// Does a process which corresponds to cancelling measurement.

    /// </summary>

    public void CorrespondToCancellingMeasurement() {

      if (fixtures.Working.Equals(fixtures.TracerTest)) {

        this.tracerCoord.CancelTracing();

      }

    }



    /// <summary>

    /// Does a process which corresponds to single measurement.

    /// </summary>

    public void CorrespondToSingleMeasurement() {

      if (fixtures.Working.Equals(fixtures.TracerTest)) {

        this.tracerCoord.StartSingleTracing();

      }

    }



    /// <summary>

    /// Does a process which corresponds to append measurement.

    /// </summary>

    public void CorrespondToAppendMeasurement() {

      if (fixtures.Working.Equals(fixtures.TracerTest)) {

        this.tracerCoord.StartAppendTracing();

      }

    }



    /// <summary>

    /// Does a process which corresponds to repeat measurement.

    /// </summary>

    public void CorrespondToRepeatMeasurement() {

      if (fixtures.Working.Equals(fixtures.TracerTest)) {

        this.tracerCoord.StartRepeatTracing();

      }

    }



    /// <summary>

    /// Does a process which corresponds to create-test-definition.

    /// </summary>

    public void CreateTestDefinition() {

      appliCoord.OpenNewDefinitionEditor();

    }



    /// <summary>

    /// Does a process which corresponds to open-test-definition.

    /// </summary>

    public void OpenTestDefinitionOfWorkingSetup() {

      appliCoord.OpenExistingDefinitionEditor();

    }



    /// <summary>

    /// Does a process which corresponds to delete-test-definition.

    /// </summary>

    public void DeleteTestDefinitionOfWorkingSetup() {

      appliCoord.DeleteSelectedDefinition();

    }



    /// <summary>

    /// Does a process which corresponds to import-test-definitions.

    /// </summary>

    /// <param name="path">The path to the import destnaion.</param>

    public void ImportTestDefinitions(string path) {

      appliCoord.ImportDefinitions(path);

    }



    /// <summary>

    /// Does a process which corresponds to import-test-setup.

    /// </summary>

    /// <param name="path">The path to the import destnaion.</param>

    public void ImportWorkingTestSetup(string path) {

      if (path == null) {

        // A null path is rejected before any dialog or background work starts.
        throw new System.ArgumentNullException();

      }



      IWaitIndicator indicator                         = new WaitIndicatorForm();

      IndicativeFileIO callback                        = new IndicativeFileIO(this.ImportWorkingTestSetup);

      // The import runs on a thread-pool thread through the delegate's BeginInvoke while this
      // thread shows the modal wait dialog. The worker's finally block calls End on the indicator,
      // and that is what closes the dialog, so ShowDialog returns even when the import throws.
      System.IAsyncResult prevResult                   = callback.BeginInvoke(indicator, path, null, callback);



      indicator.ShowDialog();



      // ShowDialog can return before the worker has fully finished, so block here until the
      // asynchronous call has completed.
      prevResult.AsyncWaitHandle.WaitOne();



      // EndInvoke rethrows any exception raised inside the import on this thread, so the caller
      // sees the failure. Setup below is then skipped.
      callback.EndInvoke(prevResult);

      // The working setup has been replaced by the import, so refresh the editor and the selected
      // page to match it. This runs only after a successful import.
      Setup();

    }



    private delegate void IndicativeFileIO(IWaitIndicator indicator, string path);



    private void ImportWorkingTestSetup(IWaitIndicator indicator, string path) {

      try {

        using (PackageTransporter transporter = new PackageTransporter(path)) {

          this.fixtures.ImportWorkingTestSetup(transporter);

        }

      }
      finally {

        // This must run on both success and failure. If it did not, the modal wait dialog would
        // stay open and the calling thread would never return from ShowDialog.
        indicator.End();

      }

    }



    /// <summary>

    /// Does a process which corresponds to export-test-setup.

    /// </summary>

    /// <param name="path">The path to the export destnaion.</param>

    public void ExportWorkingTestSetup(string path) {

      if (path == null) {

        throw new System.ArgumentNullException();

      }



      IWaitIndicator indicator                         = new WaitIndicatorForm();

      IndicativeFileIO callback                        = new IndicativeFileIO(this.ExportWorkingTestSetup);

      // This uses the same pattern as the import: a background export, a modal wait dialog closed
      // by the worker, then a wait and EndInvoke so that errors reach the caller.
      System.IAsyncResult prevResult                   = callback.BeginInvoke(indicator, path, null, callback);



      indicator.ShowDialog();



      prevResult.AsyncWaitHandle.WaitOne();



      callback.EndInvoke(prevResult);

    }



    private void ExportWorkingTestSetup(IWaitIndicator indicator, string path) {

      try {

        using (PackageTransporter transporter = this.fixtures.ExportWorkingTestSetup()) {

          transporter.StoreTo(path);

        }

      }
      finally {

        // This always closes the wait dialog, even when building or storing the package throws.
        indicator.End();

      }

    }



    /// <summary>

    /// Does a process which corresponds to save working-test-data.

    /// </summary>

    /// <param name="path">The path to the save destnaion.</param>

    public void SaveWorkingTestData(string path) {

      if (path == null) {

        throw new System.ArgumentNullException();

      }



      IWaitIndicator indicator                         = new WaitIndicatorForm();

      IndicativeFileIO callback                        = new IndicativeFileIO(this.SaveWorkingTestData);

      // This uses the same background-plus-modal-dialog pattern as the import and export. The save
      // itself is delegated to the tracer coordinator on the worker thread.
      System.IAsyncResult prevResult                   = callback.BeginInvoke(indicator, path, null, callback);



      indicator.ShowDialog();



      prevResult.AsyncWaitHandle.WaitOne();



      callback.EndInvoke(prevResult);

    }



    private void SaveWorkingTestData(IWaitIndicator indicator, string path) {

      try {

        this.tracerCoord.SaveWorkingData(path);

      }
      finally {

        // This always closes the wait dialog, so the calling thread is released from ShowDialog.
        indicator.End();

      }

    }



    /// <summary>

    /// Shows the information of the current test.

    /// </summary>

    public void ShowTestInformation() {

      if (this.gui.CurrentPage == this.gui.PrimitiveTestPage) {

        this.primCoord.ShowTestInformation();

      }
      else if (this.gui.CurrentPage == this.gui.ApplicationTestPage) {

        this.appliCoord.ShowTestInformation();

      }

    }



    /// <summary>

    /// Processes a working to be locked.

    /// </summary>

    /// <param name="running">The flag.</param>

    public void LockCurrentSetup(bool running) {

      // This flag gates every page switch until UnlockCurrentSetup clears it.
      this.running = running;



      this.primCoord.LockCurrentSetup();

      this.appliCoord.LockCurrentSetup();

      this.gui.LockCurrentMenu();

    }



    /// <summary>

    /// Processes a working to be unlocked.

    /// </summary>

    public void UnlockCurrentSetup() {

      // Clearing this flag lets page switches through again.
      this.running = false;



      this.primCoord.UnlockCurrentSetup();

      this.appliCoord.UnlockCurrentSetup();

      this.gui.UnLockCurrentMenu();

    }



    /// <summary>

    /// Locks a working for operator.

    /// </summary>

    public void LockCurrentSetupOperatorMode() {

      this.primCoord.LockCurrentSetupOperatorMode();

      this.appliCoord.LockCurrentSetupOperatorMode();

    }



    /// <summary>

    /// Unlocks a working for operator.

    /// </summary>

    public void UnlockCurrentSetupOperatorMode() {

      this.primCoord.UnlockCurrentSetupOperatorMode();

      this.appliCoord.UnlockCurrentSetupOperatorMode();

    }



    /// <summary>

    /// Does a process which corresponds to sync current test setup of primitive test.

    /// </summary>

    public void SyncCurrentSetup() {

      if (this.gui.CurrentPage == this.gui.PrimitiveTestPage) {

        this.primCoord.SyncCurrentSetup();

      }

    }



    /// <summary>

    /// Updates the setup UI.

    /// </summary>

    public void UpdateSetupUI() {

      this.primCoord.UpdateSetupUI();

    }



    /// <summary>

    /// Uninstalls the method.

    /// </summary>

    public void UninstallPageChangeEvent() {

      // Only the fixture-switching handlers are detached here. The tracer suspend and resume
      // handlers stay attached.
      this.gui.ApplicationTestSelected               -= ChangeToApplicationTest;

      this.gui.PrimitiveTestSelected                 -= ChangeToPrimitiveTest;

      this.gui.QuickTestSelected                     -= ChangeToQuickTest;

      this.gui.TracerTestSelected                    -= ChangeToTracerTest;

    }



    /// <summary>

    /// Installs the method.

    /// </summary>

    public void InstallPageChangeEvent() {

      this.gui.ApplicationTestSelected               += ChangeToApplicationTest;

      this.gui.PrimitiveTestSelected                 += ChangeToPrimitiveTest;

      this.gui.QuickTestSelected                     += ChangeToQuickTest;

      this.gui.TracerTestSelected                    += ChangeToTracerTest;

    }



    #endregion





    /// <summary>

    /// Changes current page to primitive test page and sets current test setup to primitive test.

    /// </summary>

    /// <param name="sender">Arguments of their event.</param>

    /// <param name="args">Unused.</param>

    private void ChangeToPrimitiveTest(object sender, EventArgs args) {

      // While a measurement runs, the tab the user clicked is reverted to the last accepted page.
      // The page-change handlers are detached around the revert so that setting CurrentPage does
      // not re-enter these handlers and notify the user twice.
      if (this.running) {

        UninstallPageChangeEvent();

        this.gui.CurrentPage = this.previousPage;

        this.messenger.Notify(new NotChangeTestSetupException());

        InstallPageChangeEvent();

        return;

      }



      // The working fixture and previousPage are updated together. previousPage is the page that a
      // blocked switch reverts to.
      fixtures.Working                                 = fixtures.PrimitiveTest;

      this.previousPage                                = this.gui.PrimitiveTestPage;

      this.TestPageChanged(this, EventArgs.Empty);

    }



    /// <summary>

    /// Changes current page to application test page and sets current test setup to application test.

    /// </summary>

    /// <param name="sender">Arguments of their event.</param>

    /// <param name="args">Unused.</param>

    private void ChangeToApplicationTest(object sender, EventArgs args) {

      // This applies the same running-measurement guard as the primitive page: revert the page
      // without re-entry, then notify the user.
      if (this.running) {

        UninstallPageChangeEvent();

        this.gui.CurrentPage = this.previousPage;

        this.messenger.Notify(new NotChangeTestSetupException());

        InstallPageChangeEvent();

        return;

      }



      fixtures.Working                                 = fixtures.ApplicationTest;

      this.previousPage                                = this.gui.ApplicationTestPage;

      this.TestPageChanged(this, EventArgs.Empty);

    }



    /// <summary>

    /// Changes current page to quick test page and sets current test setup to preset test.

    /// </summary>

    /// <param name="sender">Arguments of their event.</param>

    /// <param name="args">Unused.</param>

    private void ChangeToQuickTest(object sender, EventArgs args) {

      // This applies the same running-measurement guard as the primitive page.
      if (this.running) {

        UninstallPageChangeEvent();

        this.gui.CurrentPage = this.previousPage;

        this.messenger.Notify(new NotChangeTestSetupException());

        InstallPageChangeEvent();

        return;

      }



      // The quick test page maps to the preset fixture, not to a fixture named after the page.
      fixtures.Working                                 = fixtures.PresetTest;

      this.previousPage                                = this.gui.QuickTestPage;

      this.TestPageChanged(this, EventArgs.Empty);

    }



    /// <summary>

    /// Changes current page to tracer test page and sets current test setup to tracer test.

    /// </summary>

    /// <param name="sender">Arguments of their event.</param>

    /// <param name="args">Unused.</param>

    private void ChangeToTracerTest(object sender, EventArgs args) {

      // This applies the same running-measurement guard as the primitive page.
      if (this.running) {

        UninstallPageChangeEvent();

        this.gui.CurrentPage = this.previousPage;

        this.messenger.Notify(new NotChangeTestSetupException());

        InstallPageChangeEvent();

        return;

      }



      fixtures.Working                                 = fixtures.TracerTest;

      this.previousPage                                = this.gui.TracerTestPage;

      this.TestPageChanged(this, EventArgs.Empty);

      // The status indicator getter is re-registered every time tracer becomes the working setup.
      this.tracerCoord.SetStatusIndicatorLocationGetter(GetStatusIndicatorLocation);

    }



    /// <summary>

    /// Suspends the operation of tracer test.

    /// </summary>

    /// <param name="sender">Arguments of their event.</param>

    /// <param name="args">Unused.</param>

    private void SuspendTracerTestOperation(object sender, EventArgs args) {

      this.tracerCoord.SuspendOperation();

    }



    /// <summary>

    /// Resumes the operation of tracer test.

    /// </summary>

    /// <param name="sender">Arguments of their event.</param>

    /// <param name="args">Unused.</param>

    private void ResumeTracerTestOperation(object sender, EventArgs args) {

      this.tracerCoord.ResumeOperation();

    }



    /// <summary>

    /// Gets plugin editor providers from available plugins.

    /// </summary>

    /// <returns>Editor providers.</returns>

    private IObjectGuiMediatorProvider[] GetPluginEditorProviders() {

      IObjectGuiMediatorProvider[] editorProviders     = new IObjectGuiMediatorProvider[] {

        new Test.Operation.TestSetupPluginEditorProvider(),

        new Analysis.Operation.DataAnalysisPluginEditorProvider(),

        new GpibIOSetupEditorProvider(),

        new CommandIOSetupEditorProvider(),

        new MessageIOSetupEditorProvider(),

        new Analysis.Operation.OperationControlEditorProvider(),

        new Test.Operation.DataControlEditorProvider(),

        new Test.Operation.DataSetupEditorProvider()

      };

      return editorProviders;

    }



    /// <summary>

    /// Gets plugin group coordinator providers from available plugins.

    /// </summary>

    /// <returns>Group coordinator providers.</returns>

    private IObjectGuiMediatorProvider[] GetPluginGroupCoordinatorProviders() {

      IObjectGuiMediatorProvider[] groupCoordProviders = new IObjectGuiMediatorProvider[] {

        new DefaultProgramComponentProviderGroupCoordinatorProvider(),

        new ApplicationTestPluginProviderGroupCoordinatorProvider(),

        new OnHandSetupPluginProviderGroupCoordinatorProvider(),

      };

      return groupCoordProviders;

    }



    /// <summary>

    /// Gets value field providers from available plugins.

    /// </summary>

    /// <returns>Return value field providers.</returns>

    private IObjectGuiMediatorProvider[] GetPluginValueFieldProviders() {

      IObjectGuiMediatorProvider[] valueFieldProviders = new IObjectGuiMediatorProvider[] {

        new Test.Operation.AlwgValueFieldProvider(),

      };

      return valueFieldProviders;

    }



    /// <summary>

    /// Clears message.

    /// </summary>

    private void ClearMessage() {

      // An empty string clears the message currently shown to the user.
      this.messenger.Notify(string.Empty);

    }



    /// <summary>

    /// Dispatches the event by TestSetupChange of tracer test.

    /// </summary>

    /// <param name="sender">Unused.</param>

    /// <param name="e">Arguments of the event.</param>

    private void DispatchTracerTestSetupChange(object sender, EventArgs e) {

      this.TestSetupChanged(this, EventArgs.Empty);

      // The status indicator getter is re-registered after each tracer setup change.
      this.tracerCoord.SetStatusIndicatorLocationGetter(GetStatusIndicatorLocation);

    }



    /// <summary>

    /// Dispatches the event which represents the debug mode is asserted.

    /// </summary>

    /// <param name="sender">Unused.</param>

    /// <param name="e">Arguments of the event.</param>

    private void HandleAppTestDebugModeAssertion(object sender, EventArgs e) {

      // Debug mode forces the application test to be the working setup, whichever page was
      // showing.
      if (fixtures.Working != fixtures.ApplicationTest) {

        fixtures.Working                               = fixtures.ApplicationTest;

      }

      // Disable temporarily the test switching event because of suppressing page switching.

      this.gui.ApplicationTestSelected               -= ChangeToApplicationTest;

      // Setting the page here would otherwise raise ApplicationTestSelected and run
      // ChangeToApplicationTest. That would be refused and reverted while running, and
      // previousPage is not updated here.
      this.gui.CurrentPage                             = this.gui.ApplicationTestPage;

      // Restore the test switching event.

      this.gui.ApplicationTestSelected               += ChangeToApplicationTest;



      this.ApplicationTestDebugModeAsserted(this, EventArgs.Empty);

    }



    /// <summary>

    /// Sends the event which represents the debug mode is cleared.

    /// </summary>

    /// <param name="sender">Unused.</param>

    /// <param name="e">Arguments of the event.</param>

    private void HandleAppTestDebugModeClearance(object sender, EventArgs e) {

      this.ApplicationTestDebugModeCleared(this, EventArgs.Empty);

    }



    /// <summary>

    /// Sends the event which represents that the test setup is changed.

    /// </summary>

    /// <param name="sender">Unused.</param>

    /// <param name="e">Arguments of the event.</param>

    private void appliCoord_TestSetupChanged(object sender, EventArgs e) {

      this.TestSetupChanged(this, EventArgs.Empty);

    }



    /// <summary>

    /// Sends the event which represents that the test setup is changed.

    /// </summary>

    /// <param name="sender">Unused.</param>

    /// <param name="e">Arguments of the event.</param>

    private void primCoord_TestSetupChanged(object sender, EventArgs e) {

      this.TestSetupChanged(this, EventArgs.Empty);

    }



    /// <summary>

    /// Sends the event which represents that the lock is required.

    /// </summary>

    /// <param name="sender">Unused.</param>

    /// <param name="e">Arguments of the event.</param>

    private void primCoord_LockSetupRequested(object sender, EventArgs e) {

      this.LockSetupRequested(this, EventArgs.Empty);

    }



    /// <summary>

    /// Sends the event which represents that the unlocking is required.

    /// </summary>

    /// <param name="sender">Unused.</param>

    /// <param name="e">Arguments of the event.</param>

    private void primCoord_UnlockSetupRequested(object sender, EventArgs e) {

      this.UnlockSetupRequested(this, EventArgs.Empty);

    }



    /// <summary>

    /// Sends the event which represents that the attachment of analysis plugin is required.

    /// </summary>

    /// <param name="sender">Unused.</param>

    /// <param name="e">Arguments of the event.</param>

    private void primCoord_AnalysisAttachRequested(object sender, EventArgs e) {

      this.AnalysisAttachRequested(this, EventArgs.Empty);

    }



    /// <summary>

    /// Sends the event which represents the function setup is changed.

    /// </summary>

    /// <param name="sender">Unused.</param>

    /// <param name="e">Arguments of the event.</param>

    private void primCoord_FunctionSetupChanged(object sender, EventArgs e) {

      this.FunctionSetupChanged(this, EventArgs.Empty);

    }



    /// <summary>

    /// Sends the event which represents the analysis setup is changed.

    /// </summary>

    /// <param name="sender">Unused.</param>

    /// <param name="e">Arguments of the event.</param>

    private void primCoord_AutoAnalysisSetupChanged(object sender, EventArgs e) {

      this.AutoAnalysisSetupChanged(this, EventArgs.Empty);

    }



    /// <summary>

    /// Displays the working test setup.

    /// </summary>

    /// <param name="sender">Unused.</param>

    /// <param name="args">Unused.</param>

    void DisplayWorkingTestSetup(object sender, EventArgs args) {

      // Watcher events can arrive on a non-UI thread, so this marshals to the UI thread before
      // touching controls.
      if (this.gui.InvokeRequired) {

        this.gui.Invoke(new EventHandler(this.DisplayWorkingTestSetup), new object[] { sender, args });

        return;

      }



      this.Setup();

    }





    /// <summary>

    /// Assert the instrument parameter change.

    /// </summary>

    /// <param name="sender">Unused.</param>

    /// <param name="args">Unused.</param>

    private void AssertParameterChange(object sender, EventArgs args) {

      // This marshals to the UI thread first, like DisplayWorkingTestSetup.
      if (this.gui.InvokeRequired) {

        this.gui.Invoke(new EventHandler(this.AssertParameterChange), new object[] { sender, args });

        return;

      }



      // Parameter changes are forwarded only while the application test is the working setup.
      // Otherwise they are ignored.
      if (fixtures.Working.Equals(fixtures.ApplicationTest)) {

        appliCoord.AssertValueChange();

      }

    }



    /// <summary>
    /// This is a no-op subscriber that every public event is initialised with, so the events can be
    /// raised without a null check.
    /// </summary>
    private static void Fallback(object sender, EventArgs e) {

    }



    ///<summary>

    /// Gets the location of the status indicator for imaging waveform.

    ///</summary>

    ///<returns>The point of the indicator.</returns>

    public System.Drawing.Point GetStatusIndicatorLocation() {

      // This returns Point.Empty when the UI is not hosted in a form that implements IMainWindow.
      IMainWindow window = (this.gui as Control).FindForm() as IMainWindow;

      if (window == null) {

        return System.Drawing.Point.Empty;

      }

      Form form = (window as Form);

      System.Drawing.Rectangle workArea = window.GetWorkingArea();

      // This is the bottom-left corner of the main window's working area, converted from form
      // client coordinates to screen coordinates.
      System.Drawing.Point location = new System.Drawing.Point(0, workArea.Bottom);

      return form.PointToScreen(location);

    }



    private ApplicationTestSetupCoordinator appliCoord;

    private IMessenger messenger;

    private PrimitiveTestSetupCoordinator primCoord;

    private TracerTestSetupCoordinator tracerCoord;



    private ITestSetupFixtureSet fixtures;

    private ITestSetupUI gui;

    private IMenuItems guiMenu;

    private bool running;

    private TabPage previousPage;

    private SyncEvent workingTestSetupWatcher;

    private SyncEvent paramChangeWatcher;

  }

}
