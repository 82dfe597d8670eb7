/*
 * Keeps a list view of test records in step with a record heap, and carries out what the user asks
 * for in that list. The list is rebuilt from the heap either in full or one new record at a time.
 * The full rebuild loads the heap page by page, filters the records, applies the last column sort,
 * and hands item collections to the list UI whenever the heap's change event fires. The
 * constructor hooks the UI's requests (delete, edit, filter, properties, import, and raw, zip,
 * CSV, XMLSS, XSLT, folder and auto export) to private handlers, and Dispose unhooks them. Long
 * work runs through a delegate's BeginInvoke while a modal progress or wait dialog blocks the UI
 * thread; the worker ends the indicator in a finally, which closes the dialog, and EndInvoke then
 * hands errors to the messenger. Handlers that change the heap in bulk detach the change listener,
 * do their work, then refresh the list once.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Agilent.B1500.Analysis.Operation;
using Agilent.B1500.Compression.Zip;
using Agilent.B1500.Conversion;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Nls;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.Transport.ServiceInterface;
using FileOp = Agilent.B1500.GuiModels.Applications.FileOp;


namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// Test results list operation
    /// </summary>
    public class TestResultListCoordinator:
        MultiAutoRefHolder,
        IItemizing,
        IMessaging
    {
        /// <summary>
        /// Supplies the titles and texts for the delete confirmations and for the empty export path
        /// warning.
        /// </summary>
        private static readonly ResourceManager resources = new ResourceManager(typeof(TestResultListCoordinator));

        /// <summary>
        /// Page size for RenewTestResultList's GetRange calls. For example, 600 stored records load
        /// as pages of 256, 256 and 88, and a fourth call that returns nothing ends the loop.
        /// </summary>
        private const int transferUnit = 256;
        /// <summary>
        /// Batch size for ModifyRecords. A bundle of 250 records is written to the heap in batches
        /// of 100, 100 and 50, with a progress update and an abort check after each batch.
        /// </summary>
        private const int deleteUnit = 100;

        private ITestBench bench;

        /// <summary>
        /// Source of every record shown here. Its Changed event drives the list refresh, and its
        /// stored filter is restored and saved through RecallFilter and StoreFilter.
        /// </summary>
        private ITestRecordHeap abs;
        /// <summary>
        /// Wraps the heap's Changed event. Its Asserted event calls ShowTestResultList. Bulk
        /// operations remove that handler and add it back afterwards, so each of them refreshes the
        /// list only once.
        /// </summary>
        private AsyncEvent absChange;
        private ITestResultDepository depository;
        private ITestResultListUI gui;

        private TestResultEditorForm resultEditorForm;
        private TestResultFilterForm filterForm;

        /// <summary>
        /// Current filter. It starts as the one the heap stored, and the heap gets the new filter
        /// each time the user changes it, so the choice is kept across sessions.
        /// </summary>
        private ITestRecordFilter recordFilter;
        /// <summary>
        /// Unfiltered copy of the heap's records. It is rebuilt in full by RenewTestResultList, and
        /// UpdateTestResultList puts single new records at its front. Deletion and editing bundle
        /// against this copy, so records hidden by the filter are still included.
        /// </summary>
        private TestRecordCollection rawRecords;
        /// <summary>
        /// Filter output, sorted when a column sort is active. This is the list the UI shows, and
        /// export and properties bundle against it. It is always replaced by a new array and never
        /// changed in place.
        /// </summary>
        private ITestRecord[] filteredRecords;

        private TestResultSettingsForm settingsForm;

        /// <summary>
        /// Export helper created and disposed by this class. Its ExportRequested event goes to
        /// ExportUsingXslt.
        /// </summary>
        private TestResultCustomExportCoordinator customExportCoordinator;
        private TestResultFolderExportCoordinator folderExportCoordinator;
        /// <summary>
        /// Supplied by the caller. Dispose only unhooks it from ExportItems and does not dispose
        /// it.
        /// </summary>
        private TestResultAutoExportCoordinator autoExportCoordinator;

        private IMenuItems guiMenuItems;

        /// <summary>
        /// These forwarded events start with a no-op Fallback handler, so the handlers can call
        /// Invoke without a null check.
        /// </summary>
        private event EventHandler onExport;
        private event EventHandler onRecall;
        private event EventHandler onDisplay;
        private event EventHandler onExpand;
        private event EventHandler onUnexpand;
        private event EventHandler onAutoExport;
        private event EventHandler onDisplayPreview;

        private event EventHandler<SaveFolderEventArgs> onSaveImage;
        private event EventHandler<SaveFolderEventArgs> onSaveExcel;

        /// <summary>
        /// Unlike the events above, these two get no Fallback handler, so the code that raises them
        /// checks for null.
        /// </summary>
        private event EventHandler temporaryUnlock;
        private event EventHandler lockAgain;

        /// <summary>
        /// Sort keys indexed by the model column, cast to int. SortItems ignores any column whose
        /// index is past the last entry, which is index 7. The last entry builds a display item and
        /// sorts by its eighth text column, so that column sorts as a string.
        /// </summary>
        private static Func<ITestRecord, object>[] comparers = new Func<ITestRecord, object>[]
        {
            record => record.Preserved,
            record => record.Flag,
            record => record.LeafTestSetup,
            record => record.RecordTime,
            record => record.IterationIndex,
            record => record.TestTarget,
            record => record.Remarks,
            record => new TestResultItem(record).ToStringArray()[7]
        };

        private IItemizer itemizer;
        private IMessenger messenger;

        private Profile.Preference preference;

        /// <summary>
        /// Property dialogs stored by the clicked record's RecordTime and reused when that key
        /// comes up again. Single and multiple selections use separate maps, so one record can have
        /// one dialog of each kind.
        /// </summary>
        private Dictionary<DateTime, PropertyDialog> singlePropertyDict;
        private Dictionary<DateTime, PropertyDialog> multiPropertyDict;

        /// <summary>
        /// When reverseSort is true the records are ordered ascending with OrderBy, and when it is
        /// false they are ordered descending. When sortedColumn holds UNUSED, RenewTestResultList
        /// applies no sort; it sorts only for a column value of zero or more.
        /// </summary>
        private bool reverseSort = true;
        private TestResultItemIndex sortedColumn = TestResultItemIndex.UNUSED;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestResultListCoordinator"/> class.
        /// </summary>
        /// <param name="bench">The bench.</param>
        /// <param name="abs">The abs.</param>
        /// <param name="depository">The depository.</param>
        /// <param name="gui">The GUI.</param>
        /// <param name="guiMenuItems">The menu GUI items.</param>
        /// <param name="autoExportCoord">The auto export coordinator.</param>
        public TestResultListCoordinator(
            ITestBench bench,
            ITestRecordHeap abs,
            ITestResultDepository depository,
            ITestResultListUI gui,
            IMenuItems guiMenuItems,
            TestResultAutoExportCoordinator autoExportCoord,
            Profile.Preference preference
        ):
            base(abs, depository)
        {
            // The bench is kept only for its RecordingSetup, which the preference dialog reads.
            this.bench = bench;
            this.abs = abs;
            // The handler is added here, before the first list build at the end of the
            // constructor, so heap changes made from then on trigger a refresh.
            this.absChange = new AsyncEvent(this.abs.Changed);
            this.absChange.Asserted += ShowTestResultList;
            this.depository = depository;

            this.gui = gui;
            this.preference = preference;

            // The UI gets the preference before any items reach it, so the first build already
            // uses the user's settings.
            this.gui.SetUserPreference(preference);

            this.guiMenuItems = guiMenuItems;

            // Hooks every UI request to its handler. Dispose removes these handlers again, so the
            // list UI stops calling into this object once it is disposed.
            this.gui.ManualExportRequested += ManualExportRequested;
            this.gui.RecallRequested       += RecallItems;
            this.gui.DisplayRequested      += DisplayItems;
            this.gui.DeleteRequested       += DeleteItems;
            this.gui.ExpandRequested       += ExpandArea;
            this.gui.UnexpandRequested     += UnexpandArea;
            this.gui.EditFlagRequested     += EditFlagAndRemarks;
            this.gui.ShowNonPreserved      += ShowNonPreserved;
            this.gui.FilterRequested       += FilterRequested;
            // Expanding application tests and showing appended data both only change which records
            // are listed, so the same handler rebuilds the list for both, without filtering again.
            this.gui.ExpandApplicationTestRequested += UpdateDisplayedDataRequested;
            this.gui.ShowAppendDataRequested += UpdateDisplayedDataRequested;
            this.gui.ShowProperties      += ShowProperties;
            this.gui.CustomExportRequested += CustomExportRequested;
            this.gui.FolderExportRequested += FolderExportRequested;
            this.gui.AutoExportRequested   += AutoExportRequested;

            this.gui.RawImportRequested += ImportRaw;
            this.gui.RawExportRequested += ExportRaw;
            this.gui.RawZipExportRequested += ExportRawZip;
            this.gui.CsvExportRequested  += ExportCsv;
            this.gui.XmlssExportRequested += ExportXmlss;
            this.gui.ColumnClicked += SortItems;

            this.gui.ShowResultProperties+= gui_ShowResultProperties;
            this.gui.ClickFlag           += gui_ClickFlag;
            this.gui.EditRemarkRequested += gui_EditRemarkRequested;
            this.gui.EditTargetRequested += gui_EditTargetRequested;
            this.gui.DisplayPreviewRequested += gui_DisplayPreviewRequested;

            // The menu command and the list's own request open the same settings dialog.
            this.guiMenuItems.DataPropertiesSelected += ShowProperties;

            // When the CSV file dialog opens, the first selected record supplies the default file
            // name.
            this.gui.OnCSVExportFileOpen += CSVFilePathSelector;
            this.gui.CustomizedCsvExportRequested += CustomizedExportCsv;

            this.gui.TemporaryUnlockRequest += gui_TemporaryUnlockRequest;
            this.gui.LockAgainRequest += gui_LockAgainRequest;
            this.gui.ColumnChangeRequest += gui_ColumnChangeRequest;
            this.gui.PreferenceChangeRequest += gui_PreferenceChangeRequest;

            this.resultEditorForm = null;
            this.filterForm = null;

            // The filter comes from the heap, so the first build already hides what the user
            // filtered out last time.
            this.recordFilter = abs.RecallFilter();
            this.rawRecords = new TestRecordCollection();
            // Starts with an empty array, so FilteredRecords is never null before the first build.
            this.filteredRecords = new ITestRecord[0];

            //propety
            this.singlePropertyDict = new Dictionary<DateTime, PropertyDialog>();
            this.multiPropertyDict = new Dictionary<DateTime, PropertyDialog>();

            // The custom export helper gets the depository setup and the UI's XSLT paths, and its
            // export request comes back to ExportUsingXslt.
            this.customExportCoordinator = new TestResultCustomExportCoordinator(this.depository.Setup, this.gui.XsltOp);
            this.customExportCoordinator.ExportRequested += ExportUsingXslt;

            this.folderExportCoordinator = new TestResultFolderExportCoordinator(this.depository.Setup);
            this.folderExportCoordinator.ExportRequested += folderExportCoordinator_ExportRequested;

            this.autoExportCoordinator = autoExportCoord;
            // Both automatic export and the manual export request end up in ExportItems through
            // this helper's ExportRequested event.
            this.autoExportCoordinator.ExportRequested += ExportItems;

            // Fallback handlers fill the forwarded events, so a request raised before any outside
            // subscriber exists does nothing instead of failing.
            this.onExport = Fallback;
            this.onRecall = Fallback;
            this.onDisplay = Fallback;
            this.onExpand = Fallback;
            this.onUnexpand = Fallback;
            this.onAutoExport = Fallback;
            this.onDisplayPreview = Fallback;
            this.onSaveImage = Fallback;
            this.onSaveExcel = Fallback;

            // Defaults used until SetItemizer or SetMessenger replaces them.
            this.itemizer = new ItemizerBase();
            this.messenger = new MessageDialog();

            // First build. If the heap has exactly one queued record it is added on its own;
            // otherwise the list is reloaded from the whole heap.
            ShowTestResultList();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Runs only when disposing is true. It removes the handlers from the UI, the menu and
            // the export helpers before releasing the forms this class owns.
            if(disposing)
            {
                // The heap change handler is removed first, so a heap change during teardown
                // cannot start a refresh on a half-disposed object.
                this.absChange.Asserted -= ShowTestResultList;

                this.gui.RecallRequested       -= RecallItems;
                this.gui.DisplayRequested      -= DisplayItems;
                this.gui.DeleteRequested       -= DeleteItems;
                this.gui.ExpandRequested       -= ExpandArea;
                this.gui.UnexpandRequested     -= UnexpandArea;
                this.gui.EditFlagRequested     -= EditFlagAndRemarks;
                this.gui.ShowNonPreserved      -= ShowNonPreserved;
                this.gui.FilterRequested       -= FilterRequested;
                this.gui.ExpandApplicationTestRequested -= UpdateDisplayedDataRequested;
                this.gui.ShowAppendDataRequested          -= UpdateDisplayedDataRequested;
                this.gui.ShowProperties        -= ShowProperties;
                this.gui.CustomExportRequested -= CustomExportRequested;
                this.gui.FolderExportRequested -= FolderExportRequested;
                this.gui.AutoExportRequested   -= AutoExportRequested;

                this.gui.RawImportRequested    -= ImportRaw;
                this.gui.RawExportRequested    -= ExportRaw;
                this.gui.RawZipExportRequested -= ExportRawZip;
                this.gui.CsvExportRequested    -= ExportCsv;
                this.gui.XmlssExportRequested  -= ExportXmlss;
                this.gui.ColumnClicked         -= SortItems;

                this.gui.ShowResultProperties -= gui_ShowResultProperties;
                this.gui.ClickFlag            -= gui_ClickFlag;
                this.gui.EditRemarkRequested  -= gui_EditRemarkRequested;
                this.gui.EditTargetRequested  -= gui_EditTargetRequested;
                this.gui.DisplayPreviewRequested -= gui_DisplayPreviewRequested;

                this.guiMenuItems.DataPropertiesSelected -= ShowProperties;

                
                this.gui.OnCSVExportFileOpen -= CSVFilePathSelector;
                this.gui.CustomizedCsvExportRequested -= CustomizedExportCsv;


                this.customExportCoordinator.ExportRequested -= ExportUsingXslt;
                this.folderExportCoordinator.ExportRequested -= folderExportCoordinator_ExportRequested;
                this.autoExportCoordinator.ExportRequested   -= ExportItems;

                //propety
                this.gui.ShowResultProperties -= gui_ShowResultProperties;

                this.gui.ColumnChangeRequest -= gui_ColumnChangeRequest;
                this.gui.PreferenceChangeRequest -= gui_PreferenceChangeRequest;

                // Only the export helpers created in the constructor are disposed; the auto export
                // helper belongs to the caller.
                this.folderExportCoordinator.Dispose();
                this.customExportCoordinator.Dispose();

                // The editor form is disposed here without PerformModify, so edits still pending
                // in it are not applied.
                if(this.resultEditorForm != null)
                {
                    this.resultEditorForm.Dispose();
                    this.resultEditorForm = null;
                }

                // Every property dialog that was ever opened is closed and disposed, whether or
                // not it is still visible.
                if(singlePropertyDict != null)
                {
                    foreach (DateTime time in singlePropertyDict.Keys)
                    {
                        singlePropertyDict[time].Close();
                        singlePropertyDict[time].Dispose();
                    }
                }

                if (multiPropertyDict != null)
                { 
                    foreach (DateTime time in multiPropertyDict.Keys)
                    {
                        multiPropertyDict[time].Close();
                        multiPropertyDict[time].Dispose();
                    }
                }

                ((SingleAutoRefHolder)this.absChange).Dispose();
            }

            // The base class is disposed last, after all handlers and forms are released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// manual export event
        /// </summary>
        public event EventHandler ExportRequested
        {
            // The accessors of these events forward to the private fields set to Fallback in the
            // constructor.
            add{ this.onExport += value; }
            remove{ this.onExport -= value; }
        }

        /// <summary>
        /// recall event
        /// </summary>
        public event EventHandler RecallRequested
        {
            add{ this.onRecall += value; }
            remove{ this.onRecall -= value; }
        }

        /// <summary>
        /// display event
        /// </summary>
        public event EventHandler DisplayRequested
        {
            add{ this.onDisplay += value; }
            remove{ this.onDisplay -= value; }
        }

        /// <summary>
        /// expand event
        /// </summary>
        public event EventHandler ExpandRequested 
        {
            add { this.onExpand += value; }
            remove { this.onExpand -= value; }
        }

        /// <summary>
        /// unexpand event
        /// </summary>
        public event EventHandler UnexpandRequested
        {
            add { this.onUnexpand += value; }
            remove { this.onUnexpand -= value; }
        }

        /// <summary>
        /// auto export event
        /// </summary>
        public event EventHandler AutoExportSettingRequested
        {
            add { this.onAutoExport += value; }
            remove { this.onAutoExport -= value; }
        }

        /// <summary>
        /// display preview event
        /// </summary>
        public event EventHandler DisplayPreviewRequested
        {
            add { this.onDisplayPreview += value; }
            remove { this.onDisplayPreview -= value; }
        }

        /// <summary>
        /// save image event
        /// </summary>
        public event EventHandler<SaveFolderEventArgs> SaveImageRequested
        {
            add { this.onSaveImage += value; }
            remove { this.onSaveImage -= value; }
        }

        /// <summary>
        /// save excel event
        /// </summary>
        public event EventHandler<SaveFolderEventArgs> SaveExcelRequested
        {
            add { this.onSaveExcel += value; }
            remove { this.onSaveExcel -= value; }
        }

        /// <summary>
        /// temporary unlock event
        /// </summary>
        public event EventHandler TemporaryUnlockRequest
        {
            // This field and lockAgain have no Fallback default, so their handlers below check for
            // null before raising them.
            add { this.temporaryUnlock += value; }
            remove { this.temporaryUnlock -= value; }
        }

        /// <summary>
        /// lock again event
        /// </summary>
        public event EventHandler LockAgainRequest
        {
            add { this.lockAgain += value; }
            remove { this.lockAgain -= value; }
        }

        /// <summary>
        /// Gets a value indicating whether appended data is displayed.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if displayed; otherwise, <see langword="false"/>.
        /// </value>
        public bool AppendDataDisplayed
        {
            // Read from the UI each time, so it always matches what the list currently shows.
            get { return this.gui.AppendDataDisplayed; }
        }

        /// <summary>
        /// Gets the all records.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        public int AllRecords
        {
            // Counts the unfiltered records, not the records the list shows.
            get { return this.rawRecords.Count; }
        }

        /// <summary>
        /// Gets the filtered records.
        /// </summary>
        /// <value>
        /// The filtered records.
        /// </value>
        public ITestRecord[] FilteredRecords
        {
            // Returns the live array itself. Filtering or sorting replaces the field with a new
            // array, so a caller holding the old one keeps the old order.
            get { return this.filteredRecords; }
        }

        /// <summary>
        /// Gets the selected items.
        /// </summary>
        /// <returns></returns>
        public TestResultItemCollection GetSelectedItems()
        {
            return this.gui.GetSelectedItems();
        }

        /// <summary>
        /// Sets the itemizer.
        /// </summary>
        /// <param name="itemizer">The itemizer.</param>
        public void SetItemizer(IItemizer itemizer)
        {
            // The folder export helper gets the itemizer too, so both format records the same way.
            this.itemizer = itemizer;
            this.folderExportCoordinator.SetItemizer(itemizer);
        }

        /// <summary>
        /// Sets the messenger.
        /// </summary>
        /// <param name="messenger">The messenger.</param>
        public void SetMessenger(IMessenger messenger)
        {
            // Errors shown by the UI, the custom export helper and the folder export helper all go
            // through this messenger as well.
            this.messenger = messenger;
            this.gui.SetMessenger(messenger);
            this.customExportCoordinator.SetMessenger(messenger);
            this.folderExportCoordinator.SetMessenger(messenger);
        }

        /// <summary>
        /// Locks the current setup.
        /// </summary>
        /// <param name="running">if set to <see langword="true"/> [running].</param>
        public void LockCurrentSetup(bool running)
        {
            // Blocks recall in the list and passes the running flag on to the folder export
            // helper. UnlockCurrentSetup undoes both.
            this.gui.LockRecall(true);
            this.folderExportCoordinator.LockCurrentSetup(running);
        }

        /// <summary>
        /// Unlocks the current setup.
        /// </summary>
        public void UnlockCurrentSetup()
        {
            this.gui.LockRecall(false);
            this.folderExportCoordinator.UnlockCurrentSetup();
        }

        /// <summary>
        /// Deletes the test results unlinking.
        /// </summary>
        /// <param name="records">The records.</param>
        /// <returns></returns>
        public bool DeleteTestResultsUnlinking(ITestRecord[] records)
        {
            // Deletes with linking off, so the bundle is built with ROOT scope only and siblings
            // are never added. The user is still asked to confirm, and the result is false when
            // they cancel.
            return DeleteTestRecords(records, false);
        }

        /// <summary>
        /// close test result editor
        /// </summary>
        public void CloseTestResultEditor()
        {
            // Pending edits are applied with PerformModify before the form is destroyed, so
            // closing the editor keeps what the user typed.
            if(this.resultEditorForm != null)
            {
                this.resultEditorForm.PerformModify();
                this.DestroyTestResultEditor();
            }
        }

        /// <summary>
        /// destroy test result editor
        /// </summary>
        private void DestroyTestResultEditor()
        {
            if(this.resultEditorForm != null)
            {
                this.resultEditorForm.Dispose();
                this.resultEditorForm = null;
            }
        }

        /// <summary>
        /// shows the test result editor.
        /// </summary>
        /// <param name="records">The records.</param>
        public void ShowTestResultEditor(ITestRecord[] records)
        {
            // A null array throws. The existing editor is closed before the empty check, so
            // passing an empty array closes the editor and opens none.
            if(records == null)
            {
                throw new ArgumentNullException("records");
            }

            //in case of repeat
            this.CloseTestResultEditor();

            if(records.Length == 0)
            {
                return;
            }

            // Borderless form owned by the list's parent form, so it stays above the parent and
            // closes with it.
            this.resultEditorForm = new TestResultEditorForm(this.abs, records);
            this.resultEditorForm.FormBorderStyle = FormBorderStyle.None;
            this.resultEditorForm.Owner = this.gui.ParentForm;

            // Aligns the editor's bottom edge with the list's bottom edge, shifted right by
            // OffsetX. For a list at screen (100, 200) with height 400 and an editor 150 high, the
            // editor goes to (122, 450).
            Point point = this.gui.PointToScreen(new Point(0, 0));
            this.resultEditorForm.Location = new Point(
                point.X + TestResultEditorFormTraits.OffsetX,
                point.Y + this.gui.Height - this.resultEditorForm.Height
            );

            // The editor formats records with the current itemizer.
            resultEditorForm.ResultEditor.SetItemizer(this.itemizer);

            // If the list is hidden the editor is created but not shown, and the next call or
            // Dispose releases it.
            if(this.gui.Visible)
            {
                this.resultEditorForm.Show();
            }
        }

        /// <summary>
        /// Gets the test record from abs.
        /// </summary>
        /// <param name="record">The record.</param>
        /// <returns></returns>
        public ITestRecord GetTestRecord(ITestRecord record)
        {
            // IndexOf locates the record by the collection's own equality rule, and the method
            // returns the instance held in rawRecords, which may be a different object from the
            // argument. Returns null when the record is not listed.
            int i = this.rawRecords.IndexOf(record);

            if(i >= 0)
            {
                return this.rawRecords[i];
            }

            return null;
        }

        /// <summary>
        /// Refreshes the layout.
        /// </summary>
        public void RefreshLayout()
        {
            // Passes straight to the UI.
            this.gui.RefreshLayout();
        }

        #region Event handlers - common

        /// <summary>
        /// shows the test result list.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ShowTestResultList(object sender, EventArgs args)
        {
            //..save expanded width when collapsed was executed
            Control control = this.gui as Control;

            this.gui.UpdateWindowSize();

            // The heap may raise its change event on another thread. In that case the
            // parameterless overload is run through Control.Invoke, which waits until the UI
            // thread has finished it. If the UI is not a Control the list is rebuilt on the
            // calling thread.
            if(control != null && control.InvokeRequired)
            {
                control.Invoke(new MethodInvoker(this.ShowTestResultList));
                return;
            }

            this.ShowTestResultList();
        }

        private void ShowTestResultList()
        {
            // PopHeaped returns the records queued since the last call. Exactly one record gets
            // the cheap incremental update at the top of the list; zero or several lead to a full
            // reload.
            ITestRecord[] records = this.abs.PopHeaped();

            if(records.Length == 1)
            {
                this.UpdateTestResultList(records[0]);
            }
            else
            {
                this.RenewTestResultList();
            }
        }

        /// <summary>
        /// Adds one new record without rebuilding the list. It puts the record at the front of the
        /// raw list, filters again, and if the record heads the filtered list it sends the record
        /// plus its linked followers to the UI at position 0.
        /// </summary>
        private void UpdateTestResultList(ITestRecord record)
        {
            // Uses the same lock as the full rebuild, so an incremental update and a rebuild never
            // interleave their changes to the record arrays.
            lock(this)
            {
                // The two display modes are read once, so every record in this update is judged
                // under the same mode.
                bool applExtended = this.gui.ApplicationTestExpanded;
                bool appendDisplay = this.gui.AppendDataDisplayed;
                    
                this.rawRecords.Insert(0, record);

                // Keeps the list's "show non-preserved" checkbox in step with the filter.
                this.gui.NonPreservedVisible = this.recordFilter.NotPreserved;

                this.filteredRecords = this.recordFilter.Filter(this.rawRecords.ToArray());

                // The UI is left unchanged if the filter hides the record, if the filter output
                // does not begin with this exact instance, or if the current display modes do not
                // list it. Either way the raw and filtered arrays already include it.
                if(this.filteredRecords.Length == 0 || !ReferenceEquals(this.filteredRecords[0], record) || !IsApplicableToListing(record, applExtended, appendDisplay))
                {
                    return;
                }

                TestResultItem item = new TestResultItem(record);
                TestResultItemCollection items = new TestResultItemCollection(new TestResultItem[]{item});

                // Both indexes start at 1 because slot 0 holds the new record itself.
                int rawIndex = 1;
                int filteredIndex = 1;
                for(; rawIndex < rawRecords.Count; rawIndex++)
                {
                    ITestRecord r = rawRecords[rawIndex];

                    // Records linked to the new one are expected to follow it directly in the raw
                    // list, so the scan stops at the first record that is not linked.
                    if(!r.IsLinkedWith(record))
                    {
                        break;
                    }

                    if(!IsApplicableToListing(r, applExtended, appendDisplay))
                    {
                        continue;
                    }

                    // A linked record is sent to the UI only if the filter kept it. IndexOfLinked
                    // searches only the linked run at the start of the filtered array and gives -1
                    // when the record is not there.
                    if(filteredIndex < this.filteredRecords.Length)
                    {
                        filteredIndex = IndexOfLinked(this.filteredRecords, r, filteredIndex);

                        if(filteredIndex > 0)
                        {
                            items.Add(new TestResultItem(r));
                            filteredIndex++;
                        }
                    }
                }

                // Sends the collected items for insertion at position 0, together with the UI's
                // own count of linked items next to position 0 and the heap's frame size.
                this.gui.Update(items, 0, this.gui.GetAdjacentLinkedItemCount(item, 0), this.abs.FrameSize);
            }
        }

        private void RenewTestResultList()
        {
            // Reloads from scratch. The offset grows by the number of records each page actually
            // returned, so a short page is handled correctly, and a null or empty page ends the
            // loop.
            this.rawRecords.Clear();

            ITestRecord[] ra;

            int base_ = 0;
            while(true)
            {
                ra = this.abs.GetRange(base_, TestResultListCoordinator.transferUnit);

                if(ra == null || ra.Length == 0)
                {
                    break;
                }

                this.rawRecords.AddRange(ra);
                base_ += ra.Length;
            }
            this.gui.NonPreservedVisible = this.recordFilter.NotPreserved;
            this.filteredRecords = this.recordFilter.Filter(this.rawRecords.ToArray());
            // Applies the last column sort again, so a reload keeps the order the user chose. The
            // mapping of reverseSort to direction is the same as in SortItems.
            if(this.sortedColumn >= 0)
            {
                this.filteredRecords = (
                    this.reverseSort ?
                    this.filteredRecords.OrderBy(comparers[(int)this.sortedColumn]) :
                    this.filteredRecords.OrderByDescending(comparers[(int)this.sortedColumn])
                ).ToArray();
            }

            this.RenewTestResultList(this.filteredRecords);
        }

        /// <summary>
        /// Shows at most one frame of records. With 5000 filtered records and a frame size of 1000,
        /// the first 1000 listable records are shown.
        /// </summary>
        private void RenewTestResultList(ITestRecord[] records)
        {
            lock(this)
            {
                int frameSize = this.abs.FrameSize;
                int count = records.Length < frameSize ? records.Length : frameSize;

                // The cap counts listable items, not array entries. Records the current display
                // modes skip do not use up the frame, so more than count records may be scanned.
                this.gui.Renew(CreateItemCollection(records, count, this.gui.ApplicationTestExpanded, this.gui.AppendDataDisplayed));
            }
        }

        private TestResultItemCollection CreateItemCollection(ITestRecord[] records)
        {
            return this.CreateItemCollection(records, records.Length);
        }

        private TestResultItemCollection CreateItemCollection(ITestRecord[] records, int maxSize)
        {
            // Passes true for both display flags, which IsApplicableToListing treats as listing
            // every record.
            return this.CreateItemCollection(records, records.Length, true, true);
        }

        /// <summary>
        /// Walks the records in order, skips those the display modes exclude, and stops once
        /// maxSize items are collected. The check comes after the add, so at least one item is
        /// returned whenever any record is listable.
        /// </summary>
        private TestResultItemCollection CreateItemCollection(ITestRecord[] records, int maxSize, bool applExtended, bool appendDisplay)
        {
            TestResultItemCollection items = new TestResultItemCollection();
            for(int i = 0, end = records.Length; i < end; i++)
            {
                ITestRecord record = records[i];

                if(!IsApplicableToListing(record, applExtended, appendDisplay))
                {
                    continue;
                }

                TestResultItem item = new TestResultItem(record);
                items.Add(item);

                if(items.Count >= maxSize)
                {
                    break;
                }
            }
            return items;
        }

        /// <summary>
        /// Decides whether a record is listed under the two display modes. Expanded with appended
        /// data lists every record. Expanded without it lists records whose link state is
        /// AppendLeaf or None. Collapsed with appended data lists roots only. Collapsed without it
        /// lists roots whose link state is AppendLeaf or None.
        /// </summary>
        private bool IsApplicableToListing(ITestRecord record, bool applExtended, bool appendDisplay)
        {
            if(applExtended)
            {
                if(appendDisplay)
                {
                    return true; //all records
                }
                else if(record.LinkState == TestRecordLinkStates.AppendLeaf ||
                        record.LinkState == TestRecordLinkStates.None)
                {
                    return true;//leaf tests
                }
            }
            else
            {
                if(appendDisplay)
                {
                    if(record.IsRoot)
                    {
                        return true; //only application tests
                    }
                }
                else
                {
                    if(record.IsRoot)
                    {
                        if(record.LinkState == TestRecordLinkStates.AppendLeaf ||
                           record.LinkState == TestRecordLinkStates.None)
                        {
                            return true; //only application test roots
                        }
                    }
                }
            }

            return false;
        }
        #endregion

        #region Event handlers - Result area

        /// <summary>
        /// gets the selected test records.
        /// </summary>
        /// <returns></returns>
        private ITestRecord[] GetSelectedTestRecords()
        {
            // Maps the selected list items to their records and marks each one as selected by
            // hand. This changes the records themselves, and every export, delete and edit path
            // calls it. An empty selection gives an empty array.
            TestResultItemCollection items = this.gui.GetSelectedItems();

            ITestRecord[] records = new ITestRecord[items.Count];
            for(int i = 0, end = records.Length; i < end; i++)
            {
                records[i] = items[i].Record;
                records[i].IsSelectedManually = true;
            }

            return records;
        }

        /// <summary>
        /// gets the records for export.
        /// </summary>
        /// <returns></returns>
        private ITestRecord[] GetRecordsForExport()
        {
            // Decides which records an export covers. With application tests expanded and appended
            // data shown, the list already shows everything, so the selection is used as it is.
            // Otherwise each selected record is bundled with the records hidden behind it in the
            // filtered list.
            ITestRecord[] records;

            ITestRecord[] selectedRecords = this.GetSelectedTestRecords();
 
            if(this.gui.ApplicationTestExpanded && this.gui.AppendDataDisplayed)
            {
                records = selectedRecords;
            }
            else
            {
                TestRecordBundler bundler = new TestRecordBundler(this.filteredRecords);

                // The scope is APPLICATION when application tests are expanded and ROOT otherwise,
                // with SIBLING added when appended data is hidden. For example, collapsed with
                // appended data hidden gives ROOT|SIBLING.
                records =
                    bundler.Bundle(
                        selectedRecords,
                        (this.gui.ApplicationTestExpanded ? TestRecordBundler.Scopes.APPLICATION : TestRecordBundler.Scopes.ROOT) |
                        (this.gui.AppendDataDisplayed ? TestRecordBundler.Scopes.NONE : TestRecordBundler.Scopes.SIBLING)
                    );
            }
            return records;
        }

        /// <summary>
        /// deletes the test records.
        /// </summary>
        /// <param name="records">The records.</param>
        /// <param name="linking">if set to <c>true</c> [linking].</param>
        /// <returns>
        ///   <c>true</c> if the test records is deleted, otherwise <c>false</c>. 
        /// </returns>
        private bool DeleteTestRecords(ITestRecord[] records, bool linking)
        { 
            // The confirmation counts what the user selected, not the bundle. Selecting one root
            // with three linked records asks the single-record question but deletes all four.
            int required = records.Length;

            // Bundles against the unfiltered records, so linked records the filter hides are
            // deleted along with the visible ones.
            TestRecordBundler bundler = new TestRecordBundler(this.rawRecords.ToArray());
            TestRecordBundler.Scopes scope = TestRecordBundler.Scopes.ROOT;
            // Siblings are added only for a linked delete while appended data is hidden, because
            // only then are those records not shown as separate rows.
            if(linking && !this.gui.AppendDataDisplayed)
            {
                scope |= TestRecordBundler.Scopes.SIBLING;
            }
            ITestRecord[] bundle = bundler.Bundle(records, scope);

            // Cancelling either prompt returns false with nothing changed. With zero records no
            // prompt is shown and the method goes on with an empty bundle.
            if((required == 1 && !ConfirmDeletingSingleTestRecord()) ||
               (required > 1 && !ConfirmDeletingPluralTestRecords(required)))
            {
                return false;
            }

            // Each delete batch is a heap change. The handler is removed so those batches do not
            // each rebuild the list, and the outer finally adds it back even if the work throws.
            this.absChange.Asserted -= ShowTestResultList;
            try
            {
                try
                {
                    // ModifyRecords runs on a thread-pool thread. ShowDialog blocks the UI thread
                    // until the worker calls indicator.End, and the callback reports errors from
                    // the worker.
                    IProgressIndicator indicator = new ProgressIndicatorForm();
                    ModifyRecordsDelegate task = new ModifyRecordsDelegate(this.ModifyRecords);
                    task.BeginInvoke(indicator, bundle, new AsyncCallback(this.ModifyRecordsCallback), task);
                    indicator.ShowDialog(this.gui.ParentForm);
                }
                finally
                {
                    this.gui.UpdateWindowSize();
                    // One full reload after the dialog closes shows the result, including a
                    // partial delete that was aborted.
                    this.ShowTestResultList();
                }
            }
            finally
            {
                this.absChange.Asserted += ShowTestResultList;
            }

            return true;
        }

        /// <summary>
        /// Deletes by marking records as not preserved and giving each a delete time, then writing
        /// them back with Modify. It walks the bundle from its end in batches of deleteUnit. For
        /// 250 records the batches copy bundle[150..249], bundle[50..149] and bundle[0..49].
        /// </summary>
        private void ModifyRecords(IProgressIndicator indicator, ITestRecord[] bundle)
        {
            try
            {
                indicator.Begin(0, bundle.Length);
                indicator.SetMessage("Deleting...");
                int unit = deleteUnit;
                ITestRecord[] records = new ITestRecord[unit];
                int a = 0;

                for(int i = 0; i < bundle.Length; i += unit)
                {
                    // copy to partial array bundle[bundle.Length - (i + unit) .. bundle.Length - 1]
                    int count = bundle.Length - i < unit ? bundle.Length - i : unit;
                    // Takes the next batch from the end of the bundle into the reused buffer.
                    Array.Copy(bundle, bundle.Length - (i + count), records, 0, count);

                    // mark to delete
                    for(int j = count - 1; j >= 0; j--, a++)
                    {
                        records[j].Preserved = false;
                        records[j].DeleteTime = DateTime.Now;
                        records[j].DeleteTime = records[j].DeleteTime.AddTicks(a);
                    }

                    // delete marked test records
                    this.abs.Modify(records);

                    // Abort is checked only after a batch is written, so an aborted delete keeps
                    // every batch already written.
                    if(indicator.IsAborting)
                    {
                        break;
                    }

                    // Example: after the first batch of a 250-record bundle this reads "100 of 250
                    // records have been deleted."
                    indicator.SetMessage(string.Concat(i + count, " of ", bundle.Length, ((i + count) < 2 ? " record has been deleted." : " records have been deleted.")));
                    indicator.SetValue(i+count);
                }

            }
            finally
            {
                // In a finally, so the modal dialog in DeleteTestRecords closes even when Modify
                // throws.
                indicator.End();
            }
        }

        /// <summary>
        /// Runs on the worker's thread when ModifyRecords finishes. EndInvoke rethrows the worker's
        /// exception, and only NlsException and SystemException are passed to the messenger.
        /// </summary>
        private void ModifyRecordsCallback(IAsyncResult ar)
        {
            ModifyRecordsDelegate task = (ModifyRecordsDelegate)ar.AsyncState;
            try
            {
                task.EndInvoke(ar);
            }
            catch(NlsException exception)
            {
                this.messenger.Notify(exception);
            }
            catch(SystemException exception)
            {
                this.messenger.Notify(exception);
            }
        }

        /// <summary>
        /// confirms the deleting single test record.
        /// </summary>
        /// <returns></returns>
        private bool ConfirmDeletingSingleTestRecord()
        {
            string instruction = resources.GetString("InstructionForDeletingSingleTestRecord");
            string message = resources.GetString("ConfirmationForDeletingSingleTestRecord");

            return this.Confirm(instruction, message);
        }

        /// <summary>
        /// confirms the deleting plural test records.
        /// </summary>
        /// <param name="n">The n.</param>
        /// <returns></returns>
        private bool ConfirmDeletingPluralTestRecords(int n)
        {
            string instruction = resources.GetString("InstructionForDeletingPluralTestRecords");
            string message = resources.GetString("ConfirmationForDeletingPluralTestRecords");

            // The plural text is a format string, and the selection count goes in as argument {0}.
            return this.Confirm(instruction, string.Format(message, n));
        }

        /// <summary>
        /// confirms the specified instruction.
        /// </summary>
        /// <param name="instruction">The instruction.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        private bool Confirm(string instruction, string message)
        {
            // OK is the default button, so pressing Enter confirms the delete.
            return MessageBox.Show(
                    message,
                    instruction,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1
                ) == DialogResult.OK;
        }

        /// <summary>
        /// export one more items event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ExportItems(object sender, CancelEventArgs e)
        {
            // Runs for manual and automatic export. Export does nothing, after a warning, only
            // when the data, image and Excel paths are all empty; any one of them is enough to go
            // on.
            if(
                   string.IsNullOrEmpty(this.depository.Setup.ExportPath)
                && string.IsNullOrEmpty(this.depository.Setup.SaveImagePath)
                && string.IsNullOrEmpty(this.depository.Setup.SaveExcelPath))
            {
                MessageBox.Show(resources.GetString("EmptyExportPath"), "Exporting", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // One bundle per selected record, so each record and the records behind it are
            // exported as one unit.
            TestRecordCollection[] bundles = this.GetSelectedBundles(this.GetSelectedTestRecords());
            IProgressIndicator indicator = new ProgressIndicatorForm();
            ManualExportDelegate task = new ManualExportDelegate(this.ExportItems);
            IAsyncResult ar = task.BeginInvoke(indicator, bundles, null, task);
            indicator.ShowDialog(this.gui.ParentForm);
            // ShowDialog returns once the worker ends the indicator. The wait then makes sure the
            // worker has fully finished before EndInvoke collects its result. Only NlsException is
            // reported here.
            ar.AsyncWaitHandle.WaitOne();
            try
            {
                task.EndInvoke(ar);
            }
            catch(NlsException exception)
            {
                this.messenger.Notify(exception);
            }
        }

        /// <summary>
        /// recalls the item event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void RecallItems(object sender, EventArgs e)
        {
            // Forwards the request with this object as the sender and empty arguments.
            this.onRecall.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// displays the item event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void DisplayItems(object sender, EventArgs e)
        {
            this.onDisplay.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// deletes the item event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void DeleteItems(object sender, EventArgs e)
        {
            // Shows the wait cursor while the user confirms and while the list reloads, and
            // restores the previous cursor even if deletion throws.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.DeleteTestRecords(this.GetSelectedTestRecords(), true);
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// edits the flag and remarks.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void EditFlagAndRemarks(object sender, EventArgs e)
        {
            // Without a selection no editor opens.
            ITestRecord[] records = this.GetSelectedTestRecords();
            if(records.Length == 0)
            {
                return;
            }

            // The bundler is built before the dialog opens, from the raw records as they are at
            // that moment.
            TestRecordBundler bundler = new TestRecordBundler(this.rawRecords.ToArray());

            // Modal tool window placed OffsetX right of the list's left edge, with its bottom edge
            // OffsetY below the list's top. For a list top at screen y 300 and an editor 120 high,
            // the editor's top is at y 204.
            TestResultEditorForm resultEditor = new TestResultEditorForm(records);
            try
            {
                resultEditor.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                resultEditor.Owner = this.gui.ParentForm;
                resultEditor.ResultEditor.SetItemizer(this.itemizer);

                Point point = this.gui.PointToScreen(new Point(0, 0));
                resultEditor.Location = new Point(
                    point.X + TestResultEditorFormTraits.OffsetX,
                    point.Y + TestResultEditorFormTraits.OffsetY - resultEditor.Height
                );

                if(resultEditor.ShowDialog() == DialogResult.OK)
                {
                    Cursor cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        ITestRecord[] updatedExtent = records;
                        // Discard bundles the selection with ROOT scope and marks every record in
                        // it as not preserved, with delete times one tick apart, as in
                        // ModifyRecords. Save uses BundleRestoring with APPLICATION or ROOT scope,
                        // depending on whether application tests are expanded. If neither is
                        // chosen, only the selected records are written.
                        if(resultEditor.ResultEditor.Discard)
                        {
                            updatedExtent = bundler.Bundle(records, TestRecordBundler.Scopes.ROOT);
                            for(int i = updatedExtent.Length - 1, j = 0; i >= 0; i--, j++)
                            {
                                updatedExtent[i].Preserved = false;
                                updatedExtent[i].DeleteTime = DateTime.Now;
                                updatedExtent[i].DeleteTime = updatedExtent[i].DeleteTime.AddTicks(j);
                            }
                        }
                        else if(resultEditor.ResultEditor.Save)
                        {
                            updatedExtent = bundler.BundleRestoring(records, this.gui.ApplicationTestExpanded ? TestRecordBundler.Scopes.APPLICATION : TestRecordBundler.Scopes.ROOT);
                        }

                        // Flag and remarks are set only on the selected records, and only when the
                        // editor enabled each field. Modify still writes the whole extent chosen
                        // above.
                        for(int i = 0, end = records.Length; i < end; i++)
                        {
                            if(resultEditor.ResultEditor.FlagEnabled)
                            {
                                records[i].Flag = resultEditor.ResultEditor.Flag;
                            }

                            if(resultEditor.ResultEditor.RemarksEnabled)
                            {
                                records[i].Remarks = resultEditor.ResultEditor.Remarks;
                            }
                        }

                        this.abs.Modify(updatedExtent);
                    }
                    finally
                    {
                        Cursor.Current = cursor;
                    }
                }
            }
            finally
            {
                // The owner is cleared before Dispose, so the parent form no longer holds the
                // editor as an owned form.
                resultEditor.Owner = null;
                resultEditor.Dispose();
            }
        }

        /// <summary>
        /// sorts the items.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ColumnClickEventArgs"/> instance containing the event data.</param>
        private void SortItems(object sender, ColumnClickEventArgs e)
        {
            // Maps the clicked view column to the model column, because the user may have moved or
            // hidden columns. Columns without an entry in comparers are not sortable and are
            // ignored.
            TestResultItemIndex modelIndex = this.gui.GetOriginalTestResultViewIndex(e.Column);
            if((int)modelIndex < comparers.Length)
            {
                Func<ITestRecord, Object> comparer = comparers[(int)modelIndex];

                Cursor cursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // Clicking the same column again reverses the direction. A new column starts
                    // with reverseSort set to false, which sorts descending. So a first click on
                    // the time column puts the newest record on top, and a second click puts the
                    // oldest on top.
                    if(this.sortedColumn == modelIndex)
                    {
                        this.reverseSort = !this.reverseSort;
                    }
                    else
                    {
                        this.sortedColumn = modelIndex;
                        this.reverseSort = false;
                    }

                    IEnumerable<ITestRecord> sortedRecords;
                    if(this.reverseSort)
                    {
                        sortedRecords = this.filteredRecords.OrderBy(comparer);
                    }
                    else
                    {
                        sortedRecords = this.filteredRecords.OrderByDescending(comparer);
                    }

                    // Only the filtered array is sorted. RenewTestResultList applies the same sort
                    // again after each full reload.
                    this.filteredRecords = sortedRecords.ToArray();
                    gui.UpdateWindowSize();
                    this.RenewTestResultList(this.filteredRecords);
                    this.gui.UpdateColumnHeader(modelIndex, this.reverseSort);
                }
                finally
                {
                    Cursor.Current = cursor;
                }
            }
        }

        /// <summary>
        /// Shows the non preserved.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void ShowNonPreserved(object sender, EventArgs e)
        {
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // If the user hides non-preserved records while preserved records are also off,
                // the filter would match nothing, so Preserved is turned back on.
                this.recordFilter.NotPreserved = this.gui.NonPreservedVisible;

                if(!this.recordFilter.NotPreserved && !this.recordFilter.Preserved)
                {
                    this.recordFilter.Preserved = true;
                }

                // The heap stores the filter, so the choice outlives this session.
                this.abs.StoreFilter(this.recordFilter);

                this.filteredRecords = this.recordFilter.Filter(this.rawRecords.ToArray());
                gui.UpdateWindowSize();
                this.RenewTestResultList(this.filteredRecords);
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// filter requested
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FilterRequested(object sender, System.EventArgs e)
        {
            // The filter dialog offers choices drawn from every raw record. It also gets this
            // coordinator, so FilterApply can apply the filter while the dialog is still open. The
            // form stays in the field after it closes.
            TestRecordFilterOption option = new TestRecordFilterOption(this.rawRecords.ToArray());
            this.filterForm = new TestResultFilterForm(this.recordFilter, option);
            this.filterForm.SetItemizer(this.itemizer);
            this.filterForm.SetMessenger(this.messenger);
            this.filterForm.SetListCoordinator(this);
            this.filterForm.ShowDialog();

            // Nothing changes unless the dialog closed with OK. Then the heap stores the new
            // filter, it replaces the current one, and the list is rebuilt from the raw records.
            if(this.filterForm.OkClicked)
            {
                Cursor cursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    this.abs.StoreFilter(this.filterForm.Filter);

                    this.recordFilter = this.filterForm.Filter;

                    this.gui.NonPreservedVisible = this.recordFilter.NotPreserved;

                    this.filteredRecords = this.recordFilter.Filter(this.rawRecords.ToArray());
                    gui.UpdateWindowSize();
                    this.RenewTestResultList(this.filteredRecords);
                }
                finally
                {
                    Cursor.Current = cursor;
                }
            }
        }

        /// <summary>
        /// filter apply
        /// </summary>
        public void FilterApply()
        {
            // Called by the open filter dialog. Requires FilterRequested to have created
            // filterForm, and applies the dialog's current filter just as OK does.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.abs.StoreFilter(this.filterForm.Filter);

                this.recordFilter = this.filterForm.Filter;

                this.gui.NonPreservedVisible = this.recordFilter.NotPreserved;

                this.filteredRecords = this.recordFilter.Filter(this.rawRecords.ToArray());

                gui.UpdateWindowSize();
                this.RenewTestResultList(this.filteredRecords);
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// Updates the displayed data requested.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void UpdateDisplayedDataRequested(object sender, System.EventArgs e)
        {
            // Only the display modes changed, so the existing filtered array is listed again
            // without filtering or sorting.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                //..save expanded width when collapsed was executed
                gui.UpdateWindowSize();
                this.RenewTestResultList(this.filteredRecords);
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// Shows the properties.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ShowProperties(object sender, EventArgs args)
        {
            // Creates the settings dialog on first use and reuses it afterwards, pointing it at
            // the heap again each time.
            if(this.settingsForm == null)
            {
                this.settingsForm = new TestResultSettingsForm(this.abs);
                this.settingsForm.SetMessenger(this.messenger);
            }
            else
            {
                this.settingsForm.SetRecordHeap(this.abs);
            }

            //..suspends event processing
            this.absChange.Asserted -= ShowTestResultList;
            // The heap change handler is removed while the modal dialog is open, so settings
            // changes do not rebuild the list one by one. Closing the dialog triggers one reload,
            // and the outer finally adds the handler back.
            try
            {
                try
                {
                    this.settingsForm.ShowDialog();
                }
                finally
                {
                    this.gui.UpdateWindowSize();
                    this.ShowTestResultList();
                }
            }
            finally
            {
                this.absChange.Asserted += ShowTestResultList;
            }

        }

        /// <summary>
        /// Manuals the export requsted.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ManualExportRequested(object sender, System.EventArgs e)
        {
            // Goes through the auto export helper, whose ExportRequested event is hooked to
            // ExportItems in the constructor.
            this.autoExportCoordinator.Request();
        }

        /// <summary>
        /// Customs the export requested.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CustomExportRequested(object sender, System.EventArgs e)
        {
            this.customExportCoordinator.Refresh();
        }

        /// <summary>
        /// Folder export requested.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FolderExportRequested(object sender, System.EventArgs e)
        {
            // The file type is taken only when the request carries ExportConfirmEventArgs;
            // otherwise an empty string goes to the helper.
            string fileType = string.Empty;

            if (e is ExportConfirmEventArgs)
            {
                fileType = ((ExportConfirmEventArgs)e).FileType;
            }

            this.folderExportCoordinator.Refresh(fileType);
        }

        /// <summary>
        /// Runs ExportToFolder on a worker behind a progress dialog. An NlsException sets Cancel,
        /// so the folder export helper learns that the export failed. This dialog gets no owner
        /// form, unlike the other progress dialogs.
        /// </summary>
        private void folderExportCoordinator_ExportRequested(object sender, CancelEventArgs e)
        {
            TestRecordCollection[] bundles = this.GetSelectedBundles(this.GetSelectedTestRecords());
            IProgressIndicator indicator = new ProgressIndicatorForm();
            ExportToFolderDelegate task = new ExportToFolderDelegate(this.ExportToFolder);
            IAsyncResult ar = task.BeginInvoke(indicator, bundles, null, task);
            indicator.ShowDialog();
            ar.AsyncWaitHandle.WaitOne();
            try
            {
                task.EndInvoke(ar);
            }
            catch(NlsException exception)
            {
                this.messenger.Notify(exception);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// gets the selected bundles.
        /// </summary>
        /// <returns></returns>
        private TestRecordCollection[] GetSelectedBundles(ITestRecord[] records)
        {
            // Builds one collection per selected record. With application tests expanded and
            // appended data shown, each collection holds just its record. Otherwise each record is
            // bundled against the filtered list, with the same scope rule as GetRecordsForExport.
            TestRecordCollection[] bundles = new TestRecordCollection[records.Length];

            if (this.gui.ApplicationTestExpanded && this.gui.AppendDataDisplayed)
            {
                for (int j = 0; j < records.Length; j++)
                {
                   bundles[j] = new TestRecordCollection(new ITestRecord[] { records[j] });
                }
            }
            else
            {
                TestRecordBundler bundler = new TestRecordBundler(this.filteredRecords);

                for(int i = 0; i < records.Length; i++)
                {
                    bundles[i] = new TestRecordCollection(
                        bundler.Bundle(
                            records[i],
                            (this.gui.ApplicationTestExpanded ? TestRecordBundler.Scopes.APPLICATION : TestRecordBundler.Scopes.ROOT)
                            | (this.gui.AppendDataDisplayed ? TestRecordBundler.Scopes.NONE : TestRecordBundler.Scopes.SIBLING)
                        )
                    );
                }
            }
            return bundles;
        }

        /// <summary>
        /// Exports to folder.
        /// </summary>
        /// <param name="indicator">The indicator.</param>
        /// <param name="bundles">The bundles.</param>
        private void ExportToFolder(IProgressIndicator indicator, TestRecordCollection[] bundles)
        {
            // Runs on a worker thread, so handlers of SaveImageRequested and SaveExcelRequested
            // are called off the UI thread. Each bundle can have its data deposited, images saved
            // and an Excel file written, each depending on its own setup switch, and every output
            // goes under ExportPath.
            try
            {
                int count = bundles.Length;

                indicator.Begin(0, count);
                indicator.SetMessage("Exporting...");

                // Works from the last bundle to the first. The progress count is count minus i, so
                // with 3 bundles it reports 1, 2 and 3 as i runs 2, 1 and 0.
                int i = count;
                while(--i >= 0)
                {
                    if (this.depository.Setup.SaveDataOnFolderExport)
                    {
                        this.depository.Deposit(bundles[i].ToArray());
                    }

                    if (this.depository.Setup.SaveImageOnFolderExport)
                    {
                        // The image subfolder is named by the first record of the bundle,
                        // converted to a string.
                        string subfolder = bundles[i].ToArray()[0].ToString();
                        this.onSaveImage(this, new SaveFolderEventArgs(this.depository.Setup.ExportPath, subfolder, this.depository.Setup.SaveImageExtensionOnFolderExport, bundles[i] ));
                    }

                    if (this.depository.Setup.SaveExcelOnFolderExport)
                    {
                        this.onSaveExcel(this, new SaveFolderEventArgs(this.depository.Setup.ExportPath, null, null, bundles[i]));
                    }

                    // Abort is checked after a bundle is fully written, so a bundle is never left
                    // half exported.
                    if(indicator.IsAborting)
                    {
                        break;
                    }

                    int exported = count - i;
                    indicator.SetMessage(string.Concat(exported, " of ", count, ((exported) < 2 ? " record has been exported." : " records have been exported.")));
                    indicator.SetValue(exported);
                }
            }
            finally
            {
                indicator.End();
            }
        }

        private void AutoExportRequested(object sender, EventArgs e)
        {
            // Forwards the request with this object as the sender and empty arguments.
            this.onAutoExport.Invoke(this, EventArgs.Empty);
        }

        private void ImportRaw(object sender, FileOp.EventArgs args)
        {
            // No paths sets Cancel. Several files get a progress dialog, with the heap change
            // handler removed and one reload at the end. A single file gets a wait dialog, and the
            // normal heap change handler refreshes the list.
            if(args.Paths.Count > 0)
            {
                if(args.Paths.Count > 1)
                {
                    this.absChange.Asserted -= ShowTestResultList;
                    try
                    {
                        try
                        {
                            IProgressIndicator indicator = new ProgressIndicatorForm();
                            ImportRawsDelegate task = new ImportRawsDelegate(this.ImportRaw);
                            IAsyncResult ar = task.BeginInvoke(indicator, args.Paths, null, task);
                            indicator.ShowDialog(gui.ParentForm);
                            // ShowDialog returns once the worker ends the indicator, and this wait
                            // makes sure the worker has finished before EndInvoke. NlsException
                            // and SystemException are reported and set Cancel.
                            ar.AsyncWaitHandle.WaitOne();
                            try
                            {
                                task.EndInvoke(ar);
                            }
                            catch(NlsException exception)
                            {
                                messenger.Notify(exception);
                                args.Cancel = true;
                            }
                            catch(SystemException exception)
                            {
                                this.messenger.Notify(exception);
                                args.Cancel = true;
                            }
                        }
                        finally
                        {
                            gui.UpdateWindowSize();
                            ShowTestResultList();
                        }
                    }
                    finally
                    {
                        this.absChange.Asserted += this.ShowTestResultList;
                    }
                }
                else
                {
                    IWaitIndicator indicator = new WaitIndicatorForm();
                    ImportRawDelegate task = new ImportRawDelegate(this.ImportRaw);
                    IAsyncResult ar = task.BeginInvoke(indicator, args.Paths[0], null, task);
                    indicator.ShowDialog(this.gui.ParentForm);
                    ar.AsyncWaitHandle.WaitOne();
                    try
                    {
                        // Only NlsException is caught on the single-file path.
                        task.EndInvoke(ar);
                    }
                    catch(NlsException exception)
                    {
                        this.messenger.Notify(exception);
                        args.Cancel = true;
                    }
                }
            }
            else
            {
                args.Cancel = true;
            }
        }

        /// <summary>
        /// Imports the files in order. Abort is checked after each file, so the current file is
        /// always finished.
        /// </summary>
        private void ImportRaw(IProgressIndicator indicator, StringCollection paths)
        {
            try
            {
                int count = paths.Count;
                indicator.Begin(0, count);
                indicator.SetMessage("Importing...");
                for(int i = 0; i < count; i++)
                {
                    this.Import(paths[i]);
                    if(indicator.IsAborting)
                    {
                        break;
                    }
                    indicator.SetMessage(string.Concat(i + 1, " of ", count, ((i + 1) < 2 ? " file has been imported." : " files have been imported.")));
                    indicator.SetValue(i + 1);
                }
            }
            finally
            {
                indicator.End();
            }
        }

        /// <summary>
        /// Ends the wait indicator in a finally, so the dialog closes even when the import throws.
        /// </summary>
        private void ImportRaw(IWaitIndicator indicator, string path)
        {
            try
            {
                this.Import(path);
            }
            finally
            {
                indicator.End();
            }
        }

        /// <summary>
        /// A file whose extension is exactly ".ztr" is a zip archive. Its first entry is unpacked
        /// into a temporary file, which is imported and then deleted in a finally. Every other file
        /// is imported as a package directly. The extension check is case-sensitive, so ".ZTR" is
        /// treated as a plain package.
        /// </summary>
        private void Import(string path)
        {
            if(Path.GetExtension(path) == ".ztr")
            {
                using(FileStream source = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    // GetTempFileName creates an empty file, which is why the next line can open
                    // it with FileMode.Open.
                    string temporaryFile = Path.GetTempFileName();
                    try
                    {
                        using(FileStream temporary = new FileStream(temporaryFile, FileMode.Open, FileAccess.ReadWrite))
                        {
                            new ZipCompressor().DecompressFirstEntry(source, temporary);
                        }

                        using(PackageTransporter transporter = new PackageTransporter(temporaryFile))
                        {
                            this.abs.Import(transporter);
                        }
                    }
                    finally
                    {
                        File.Delete(temporaryFile);
                    }
                }
            }
            else
            {
                using(PackageTransporter transporter = new PackageTransporter(path))
                {
                    this.abs.Import(transporter);
                }
            }
        }

        private void ExportRaw(object sender, FileOp.EventArgs args)
        {
            // An empty path sets Cancel. The records are gathered here on the UI thread because
            // GetRecordsForExport reads the list's selection and display modes.
            if(args.Path.Length > 0)
            {
                ITestRecord[] records = this.GetRecordsForExport();
                IWaitIndicator indicator = new WaitIndicatorForm();
                ExportDelegate task = new ExportDelegate(this.ExportRaw);
                IAsyncResult ar = task.BeginInvoke(indicator, records, args.Path, null, task);
                indicator.ShowDialog(this.gui.ParentForm);
                ar.AsyncWaitHandle.WaitOne();
                try
                {
                    task.EndInvoke(ar);
                }
                catch(NlsException exception)
                {
                    this.messenger.Notify(exception);
                    args.Cancel = true;
                }
            }
            else
            {
                args.Cancel = true;
            }
        }

        /// <summary>
        /// Ends the wait indicator in a finally. Disposing the package transporter releases
        /// whatever the heap's export created.
        /// </summary>
        private void ExportRaw(IWaitIndicator indicator, ITestRecord[] records, string path)
        {
            try
            {
                using(PackageTransporter transporter = this.abs.Export(records))
                {
                    transporter.StoreTo(path);
                }
            }
            finally
            {
                indicator.End();
            }
        }

        /// <summary>
        /// Same flow as ExportRaw, except that the package is written as a zip file.
        /// </summary>
        private void ExportRawZip(object sender, FileOp.EventArgs args)
        {
            if(args.Path.Length > 0)
            {
                ITestRecord[] records = this.GetRecordsForExport();
                IWaitIndicator indicator = new WaitIndicatorForm();
                ExportDelegate task = new ExportDelegate(this.ExportRawZip);
                IAsyncResult ar = task.BeginInvoke(indicator, records, args.Path, null, task);
                indicator.ShowDialog(this.gui.ParentForm);
                ar.AsyncWaitHandle.WaitOne();
                try
                {
                    task.EndInvoke(ar);
                }
                catch(NlsException exception)
                {
                    this.messenger.Notify(exception);
                    args.Cancel = true;
                }
            }
            else
            {
                args.Cancel = true;
            }
        }

        /// <summary>
        /// The zip has one entry, named after the target file with its extension changed to ".xtr".
        /// Saving to "results.ztr" stores the entry "results.xtr", and Import reads the first entry
        /// of a ".ztr" file back.
        /// </summary>
        private void ExportRawZip(IWaitIndicator indicator, ITestRecord[] records, string path)
        {
            try
            {
                using(PackageTransporter transporter = this.abs.Export(records))
                {
                    using(FileStream destination = new FileStream(path, FileMode.Create))
                    {
                        using(Stream source = transporter.CreateImageStream())
                        {
                            new ZipCompressor().Compress(source, destination, Path.GetFileName(Path.ChangeExtension(path, ".xtr")));
                        }
                    }
                }
            }
            finally
            {
                indicator.End();
            }
        }

        /// <summary>
        /// Shows sizes for the selection. The wait cursor is set before the records are gathered,
        /// while its restore is in the finally around the work that follows. An empty selection
        /// shows no dialog.
        /// </summary>
        private void gui_ShowResultProperties(object sender, EventArgs e)
        {
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            long tempFileSize = 0;
            long tempDiskSize = 0;
            ITestRecord[] tempRecords = this.GetSelectedTestRecords();
            TestRecordCollection tempRecord = new TestRecordCollection(tempRecords);
            try
            {
                if (tempRecords.Length >0)
                {
                    // The dialog is named after the clicked record if it belongs to the selection;
                    // otherwise after the first selected record.
                    ITestRecord clickItem = this.gui.ClickItem != null ? this.gui.ClickItem : tempRecord[0];
                    if (tempRecord.IndexOf(clickItem) < 0)
                    {
                        clickItem = tempRecord[0];
                    }

                    if (this.gui.ApplicationTestExpanded && this.gui.AppendDataDisplayed)
                    {
                        // GetTotalFileSize returns the file size at index 0 and the disk size at
                        // index 1.
                        List<long> tempSize = this.abs.GetTotalFileSize(tempRecords);
                        tempFileSize = tempSize[0];
                        tempDiskSize = tempSize[1];

                        showPropertyDialog(tempRecords.Length, clickItem, tempFileSize, tempDiskSize);
                    }
                    else if (this.gui.ApplicationTestExpanded && !this.gui.AppendDataDisplayed)
                    {
                        TestRecordBundler tempRecordBundler = new TestRecordBundler(this.filteredRecords);
                        for (int j = 0; j < tempRecord.Count; j++)
                        {
                            //application test, single test(app uncombined test)
                            TestRecordCollection tempAppBundles = new TestRecordCollection(
                                tempRecordBundler.Bundle(
                                    tempRecord[j],
                                    (this.gui.ApplicationTestExpanded ? TestRecordBundler.Scopes.APPLICATION : TestRecordBundler.Scopes.ROOT)
                                    | (this.gui.AppendDataDisplayed ? TestRecordBundler.Scopes.NONE : TestRecordBundler.Scopes.SIBLING)
                                )
                            );

                            // remove the last single test under the first application test
                            TestRecordCollection tempSingleBundles = new TestRecordCollection(tempRecordBundler.Bundle(tempRecord[j], TestRecordBundler.Scopes.ROOT));
                            if (tempSingleBundles.Count > 1)
                            {
                                for (int i = 1; i < tempSingleBundles.Count; i++)
                                {
                                    int k = tempAppBundles.IndexOf(tempSingleBundles[i]);
                                    if (k >= 0)
                                    {
                                        tempAppBundles.RemoveAt(k);
                                    }
                                }
                            }

                            //count fileSize and diskSize for each app test at last.
                            List<long> tempSize = this.abs.GetTotalFileSize(tempAppBundles.ToArray());
                            tempFileSize += tempSize[0];
                            tempDiskSize += tempSize[1];
                        }

                        showPropertyDialog(tempRecords.Length, clickItem, tempFileSize, tempDiskSize);
                    }
                    else // application expand button  Collapsed - single test(app combined test), appendData button Collapsed - root only
                    {
                        TestRecordBundler tempRecordBundler = new TestRecordBundler(this.filteredRecords);

                        ITestRecord[] tempBundles = tempRecordBundler.Bundle(
                                tempRecords,
                                (this.gui.ApplicationTestExpanded ? TestRecordBundler.Scopes.APPLICATION : TestRecordBundler.Scopes.ROOT)
                                | (this.gui.AppendDataDisplayed ? TestRecordBundler.Scopes.NONE : TestRecordBundler.Scopes.SIBLING)
                            );

                        List<long> tempSize = this.abs.GetTotalFileSize(tempBundles);
                        tempFileSize += tempSize[0];
                        tempDiskSize += tempSize[1];

                        showPropertyDialog(tempRecords.Length, clickItem, tempFileSize, tempDiskSize);
                    }
                }
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        #region ..Property

        /// <summary>
        /// A multiple selection uses the multi map and a single selection the single map, both
        /// keyed by the clicked record's RecordTime. An existing dialog gets the new values and is
        /// brought to front, and is moved only when hidden. A new dialog is centered on the parent
        /// form and stored.
        /// </summary>
        private void showPropertyDialog(int testCount, ITestRecord clickItem, long fileSize, long diskSize)
        {
            if (testCount > 1)
            {
                if (multiPropertyDict.ContainsKey(clickItem.RecordTime))
                {
                    PropertyDialog tempDialog = multiPropertyDict[clickItem.RecordTime];
                    tempDialog.SetTestResultsProperty(testCount, clickItem.ToString(), PropertyDialog.Type.AnalysisResult, fileSize, diskSize, clickItem.RecordTime, "TestResults Attribute");

                    if (this.gui.ParentForm != null)
                    {
                        if (!tempDialog.Visible)
                        {
                            // Centers the dialog on the parent form. A parent at x 100 and 800
                            // wide, with a dialog 300 wide, gives x = 100 + 400 - 150 = 350.
                            tempDialog.Location = new Point(
                            this.gui.ParentForm.Location.X + this.gui.ParentForm.Width / 2 - tempDialog.Width / 2,
                            this.gui.ParentForm.Location.Y + this.gui.ParentForm.Height / 2 - tempDialog.Height / 2);
                        }
                    }

                    tempDialog.Show();

                    if (!tempDialog.Focused)
                    {
                        tempDialog.Focus();
                    }
                }
                else
                {
                    var tempPropertyDialog = new PropertyDialog();
                    tempPropertyDialog.SetTestResultsProperty(testCount, clickItem.ToString(), PropertyDialog.Type.AnalysisResult, fileSize, diskSize, clickItem.RecordTime, "TestResults Attribute");

                    if (this.gui.ParentForm != null)
                    {
                        tempPropertyDialog.Location = new Point(
                        this.gui.ParentForm.Location.X + this.gui.ParentForm.Width / 2 - tempPropertyDialog.Width / 2,
                        this.gui.ParentForm.Location.Y + this.gui.ParentForm.Height / 2 - tempPropertyDialog.Height / 2);
                    }

                    this.multiPropertyDict.Add(clickItem.RecordTime, tempPropertyDialog);
                    this.multiPropertyDict[clickItem.RecordTime].Show();
                }
            }
            else if (singlePropertyDict.ContainsKey(clickItem.RecordTime))
            {
                PropertyDialog tempDialog = singlePropertyDict[clickItem.RecordTime];
                tempDialog.SetTestResultsProperty(testCount, clickItem.ToString(), PropertyDialog.Type.AnalysisResult, fileSize, diskSize, clickItem.RecordTime, "TestResults Attribute");

                if (this.gui.ParentForm != null)
                {
                    if (!tempDialog.Visible)
                    {
                        tempDialog.Location = new Point(
                        this.gui.ParentForm.Location.X + this.gui.ParentForm.Width / 2 - tempDialog.Width / 2,
                        this.gui.ParentForm.Location.Y + this.gui.ParentForm.Height / 2 - tempDialog.Height / 2);
                    }
                }

                tempDialog.Show();

                if (!tempDialog.Focused)
                {
                    tempDialog.Focus();
                }
            }
            else
            {
                var tempPropertyDialog = new PropertyDialog();
                tempPropertyDialog.SetTestResultsProperty(testCount, clickItem.ToString(), PropertyDialog.Type.AnalysisResult, fileSize, diskSize, clickItem.RecordTime, "TestResults Attribute");

                if (this.gui.ParentForm != null)
                {
                    tempPropertyDialog.Location = new Point(
                        this.gui.ParentForm.Location.X + this.gui.ParentForm.Width / 2 - tempPropertyDialog.Width / 2,
                        this.gui.ParentForm.Location.Y + this.gui.ParentForm.Height / 2 - tempPropertyDialog.Height / 2);
                }

                this.singlePropertyDict.Add(clickItem.RecordTime, tempPropertyDialog);
                this.singlePropertyDict[clickItem.RecordTime].Show();
            }
        }
        #endregion

        private void gui_EditRemarkRequested(object sender, LabelEditEventArgs e)
        {
            // Label is null when the user cancels the edit, and then nothing is written. The
            // record written is the UI's clicked record, not the row at e.Item, which is only
            // bounds-checked against the raw count.
            if((e.Label != null) && (e.Item < this.rawRecords.Count))
            {
                Cursor cursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    try
                    {
                        ITestRecord record = this.gui.ClickItem;

                        // Writes to the heap only if the remark actually changed. Any exception
                        // cancels the edit, so the cell reverts to its old text.
                        if(record != null && !record.Remarks.Equals(e.Label))
                        {
                            record.Remarks = e.Label;
                            this.abs.Modify(record);
                        }
                    }
                    catch(Exception )
                    {
                        e.CancelEdit = true;
                    }
                }
                finally
                {
                    Cursor.Current = cursor;
                }
            }
        }

        private void gui_EditTargetRequested(object sender, LabelEditEventArgs e)
        {
            // Same flow as the remark edit, for the test target field.
            if((e.Label != null) && (e.Item < this.rawRecords.Count))
            {
                Cursor cursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    try
                    {
                        ITestRecord record = this.gui.ClickItem;

                        if(record != null && !record.TestTarget.Equals(e.Label))
                        {
                            record.TestTarget = e.Label;
                            this.abs.Modify(record);
                        }
                    }
                    catch(Exception )
                    {
                        e.CancelEdit = true;
                    }
                }
                finally
                {
                    Cursor.Current = cursor;
                }
            }
        }

        /// <summary>
        /// Writes the clicked record back to the heap through Modify. A null click item writes
        /// nothing, but the window size is still saved.
        /// </summary>
        private void gui_ClickFlag(object sender, EventArgs e)
        {
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            //..save expanded width when collapsed was executed
            gui.UpdateWindowSize();

            try
            {
                    ITestRecord record = this.gui.ClickItem;

                    if(record != null)
                    {
                        this.abs.Modify(record);
                    }
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        private void gui_DisplayPreviewRequested(object sender, EventArgs e)
        {
            // Unlike the other forwarded requests, this one passes the UI's own event arguments
            // on.
            this.onDisplayPreview.Invoke(this, e);
        }

        /// <summary>
        /// CSV file path selector
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CSVFilePathSelector(object sender, System.EventArgs args)
        {
            // Only the first selected record sets the default CSV file name. With no selection the
            // default is left unchanged.
            ITestRecord tempRecord = null;

            TestResultItemCollection tempItems = this.gui.GetSelectedItems();
            if (tempItems.Count > 0)
            {
                tempRecord = tempItems[0].Record;
            }

            if (tempRecord != null)
            {
                CSVSettingsCoordinator.SetDefaulFileName(tempRecord);
            }
        }

        private void ExportCsv(object sender, FileOp.EventArgs args)
        {
            // An empty path sets Cancel. Otherwise the export runs on a worker behind a wait
            // dialog, as the raw export does.
            if(args.Path.Length > 0)
            {
                ITestRecord[] records = this.GetRecordsForExport();
                IWaitIndicator indicator = new WaitIndicatorForm();
                ExportDelegate task = new ExportDelegate(this.ExportCsv);
                IAsyncResult ar = task.BeginInvoke(indicator, records, args.Path, null, task);
                indicator.ShowDialog(this.gui.ParentForm);
                ar.AsyncWaitHandle.WaitOne();
                try
                {
                    task.EndInvoke(ar);
                }
                catch(NlsException exception)
                {
                    this.messenger.Notify(exception);
                    args.Cancel = true;
                }
            }
            else
            {
                args.Cancel = true;
            }
        }

        /// <summary>
        /// An NlsException is caught and reported here, on the worker thread, so the caller's catch
        /// does not see it and args.Cancel stays unset for those errors. Other exceptions still
        /// reach EndInvoke.
        /// </summary>
        private void ExportCsv(IWaitIndicator indicator, ITestRecord[] records, string path)
        {
            try
            {
                try
                {
                    using(PackageTransporter transporter = this.abs.Export(records))
                    {
                        new CsvConvertor(transporter.CreateImageStream()).StoreTo(path);
                    }
                }
                catch(NlsException exception)
                {
                    this.messenger.Notify(exception);
                }
            }
            finally
            {
                indicator.End();
            }
        }

        /// <summary>
        /// Same flow as ExportCsv. The difference is in the worker, where the heap itself writes
        /// the customized file.
        /// </summary>
        private void CustomizedExportCsv(object sender, FileOp.EventArgs args)
        {
            if(args.Path.Length > 0)
            {
                ITestRecord[] records = this.GetRecordsForExport();
                IWaitIndicator indicator = new WaitIndicatorForm();
                ExportDelegate task = new ExportDelegate(this.CustomizedExportCsv);
                IAsyncResult ar = task.BeginInvoke(indicator, records, args.Path, null, task);
                indicator.ShowDialog(this.gui.ParentForm);
                ar.AsyncWaitHandle.WaitOne();
                try
                {
                    task.EndInvoke(ar);
                }
                catch(NlsException exception)
                {
                    this.messenger.Notify(exception);
                    args.Cancel = true;
                }
            }
            else
            {
                args.Cancel = true;
            }
        }

        /// <summary>
        /// The heap writes the file itself through Export with a path. An NlsException is reported
        /// from the worker thread, as in ExportCsv.
        /// </summary>
        private void CustomizedExportCsv(IWaitIndicator indicator, ITestRecord[] records, string path)
        {
            try
            {
                try
                {
                    this.abs.Export(records, path);
                }
                catch(NlsException exception)
                {
                    this.messenger.Notify(exception);
                }
            }
            finally
            {
                indicator.End();
            }
        }

        /// <summary>
        /// Same flow as the raw export, writing the spreadsheet format instead.
        /// </summary>
        private void ExportXmlss(object sender, FileOp.EventArgs args)
        {
            if(args.Path.Length > 0)
            {
                ITestRecord[] records = this.GetRecordsForExport();
                IWaitIndicator indicator = new WaitIndicatorForm();
                ExportDelegate task = new ExportDelegate(this.ExportXmlss);
                IAsyncResult ar = task.BeginInvoke(indicator, records, args.Path, null, task);
                indicator.ShowDialog(this.gui.ParentForm);
                ar.AsyncWaitHandle.WaitOne();
                try
                {
                    task.EndInvoke(ar);

                }
                catch(NlsException exception)
                {
                    this.messenger.Notify(exception);
                    args.Cancel = true;
                }
            }
            else
            {
                args.Cancel = true;
            }
        }

        /// <summary>
        /// Turns the package's image stream into the spreadsheet file at path. The wait indicator
        /// ends in a finally.
        /// </summary>
        private void ExportXmlss(IWaitIndicator indicator, ITestRecord[] records, string path)
        {


            try
            {
                using(PackageTransporter transporter = this.abs.Export(records))
                {
                    new XmlssConvertor(transporter.CreateImageStream()).StoreTo(path);
                }
            }
            finally
            {
                indicator.End();
            }
        }

        /// <summary>
        /// Needs both the stylesheet path and the output path from the UI. If either is empty,
        /// Cancel is set and nothing runs.
        /// </summary>
        private void ExportUsingXslt(object sender, CancelEventArgs args)
        {
            string xmlPath = this.gui.XsltOp.XmlPath;
            string xsltPath = this.gui.XsltOp.XsltPath;
            if(xsltPath.Length > 0 && xmlPath.Length > 0)
            {
                ITestRecord[] records = this.GetRecordsForExport();
                IWaitIndicator indicator = new WaitIndicatorForm();
                ExportUsingXsltDelegate task = new ExportUsingXsltDelegate(this.ExportUsingXslt);
                IAsyncResult ar = task.BeginInvoke(indicator, records, xsltPath, xmlPath, null, task);
                indicator.ShowDialog(this.gui.ParentForm);
                ar.AsyncWaitHandle.WaitOne();
                try
                {
                    task.EndInvoke(ar);
                }
                catch(NlsException exception)
                {
                    this.messenger.Notify(exception);
                    args.Cancel = true;
                }
            }
            else
            {
                args.Cancel = true;
            }
        }

        /// <summary>
        /// Applies the stylesheet to the exported package's image stream and writes the output
        /// file. Both the stylesheet stream and the transporter are disposed when done.
        /// </summary>
        private void ExportUsingXslt(IWaitIndicator indicator, ITestRecord[] records, string xsltPath, string xmlPath)
        {
            try
            {
                using(PackageTransporter transporter = this.abs.Export(records))
                {
                    using(FileStream xslt = new FileStream(xsltPath, FileMode.Open, FileAccess.Read))
                    {
                        new Convertor(xslt, transporter.CreateImageStream()).StoreTo(xmlPath);
                    }
                }
            }
            finally
            {
                indicator.End();
            }
        }

        /// <summary>
        /// expands the area.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void ExpandArea(object sender, EventArgs e)
        {
            // Forwards the request with this object as the sender and empty arguments.
            this.onExpand.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// unexpands the area.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void UnexpandArea(object sender, EventArgs e)
        {
            this.onUnexpand.Invoke(this, EventArgs.Empty);
        }
        #endregion

        /// <summary>
        /// indexes the of linked.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="record">The record.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        private static int IndexOfLinked(ITestRecord[] array, ITestRecord record, int index)
        {
            // Scans from the start of the array only while entries are linked with the record, and
            // returns the index of the first equal entry. It returns -1 once an unlinked entry or
            // the end is reached.
            for(int i = 0; i < array.Length && array[i].IsLinkedWith(record); i++)
            {
                if(array[i].Equals(record))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// No-op handler put into the forwarded events, so they never hold null.
        /// </summary>
        private static void Fallback(object sender, EventArgs args)
        {}

        /// <summary>
        /// The same no-op for the events that carry SaveFolderEventArgs.
        /// </summary>
        private static void Fallback(object sender, SaveFolderEventArgs args)
        {}

        /// <summary>
        /// Exports the specified parameters.
        /// </summary>
        /// <param name="record">The record.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        public Agilent.B1500.Analysis.Operation.ExcelExportManager.ExcelExportParameters Export(ITestRecord record, ExcelExportManager.ExcelExportParameters parameters)
        {
            // Fills the given parameters with the heap's text export of the one record and with
            // its iteration index. The same object is changed and returned.
            parameters.TsvTexts = this.abs.ExportToStream(new Products.ServiceInterface.ITestRecord[] { record });
            parameters.Count = record.IterationIndex;

            return parameters;
        }

        /// <summary>
        /// export more than one items.
        /// </summary>
        /// <param name="indicator">The indicator.</param>
        /// <param name="bundles">The bundles.</param>
        private void ExportItems(IProgressIndicator indicator, TestRecordCollection[] bundles)
        {
            // Runs on a worker thread. For each bundle, from the last to the first, it deposits
            // data when ExportPath is set, saves images under SaveImagePath in a subfolder named
            // by the first record, and saves Excel under SaveExcelPath. Each output is skipped
            // when its path is empty.
            try
            {
                int count = bundles.Length;

                indicator.Begin(0, count);
                indicator.SetMessage("Exporting...");

                int i = count;
                while(--i >= 0)
                {
                    if (!string.IsNullOrEmpty(this.depository.Setup.ExportPath))
                    {
                        this.depository.Deposit(bundles[i].ToArray());
                    }

                    // image
                    string imgeFolder = this.depository.Setup.SaveImagePath;
                    string imgeExt = this.depository.Setup.SaveImageExtension;
                    if (!string.IsNullOrEmpty(imgeFolder))
                    {
                        string subfolder = bundles[i].ToArray()[0].ToString();
                        this.onSaveImage(this, new SaveFolderEventArgs(imgeFolder, subfolder, imgeExt, bundles[i]));
                    }

                    // excel
                    string excelFolder = this.depository.Setup.SaveExcelPath;
                    if (!string.IsNullOrEmpty(excelFolder))
                    {
                        this.onSaveExcel(this, new SaveFolderEventArgs(excelFolder, null, null, bundles[i]));
                    }

                    // Abort is checked after a bundle is complete. Progress counts count minus i,
                    // so with 5 bundles it shows 1 to 5.
                    if(indicator.IsAborting)
                    {
                        break;
                    }

                    int exported = count - i;
                    indicator.SetMessage(string.Concat(exported, " of ", count, ((exported) < 2 ? " record has been exported." : " records have been exported.")));
                    indicator.SetValue(exported);
                }
            }
            finally
            {
                indicator.End();
            }
        }

        private void gui_TemporaryUnlockRequest(object sender, EventArgs e)
        {
            // Passes the UI's sender on, not this object.
            if(this.temporaryUnlock != null)
            {
                this.temporaryUnlock(sender, e);
            }
        }

        private void gui_LockAgainRequest(object sender, EventArgs e)
        {
            if(this.lockAgain != null)
            {
                this.lockAgain(sender, e);
            }
        }

        /// <summary>
        /// GUI_s the column change request.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void gui_ColumnChangeRequest(object sender, EventArgs e)
        {
            // Calls the parameterless ShowTestResultList without moving to the UI thread, so it
            // must be raised on the UI thread. Exactly one queued heap record leads to an
            // incremental update; otherwise the list is fully reloaded.
            this.ShowTestResultList();
        }

        private void gui_PreferenceChangeRequest(object sender, EventArgs e)
        {
            // The dialog starts from the current preference and the bench's recording setup. Each
            // Apply reloads the list through the column change handler.
            TestResultPreferenceDialog dialog = new TestResultPreferenceDialog();
            dialog.SetValues(this.preference, this.bench.RecordingSetup);
            dialog.Apply += this.gui_ColumnChangeRequest;

            dialog.ShowDialog();
        }

        /// <summary>
        /// Screen offsets in pixels for placing the editor forms. OffsetY is used only by the modal
        /// editor in EditFlagAndRemarks.
        /// </summary>
        private struct TestResultEditorFormTraits
        {
            public const int OffsetX = 22;
            public const int OffsetY = 24;
        }
        private delegate void AutoExportDelegate(IWaitIndicator indicator, ITestRecord[] records);
        /// <summary>
        /// These delegates give the worker methods BeginInvoke and EndInvoke. EndInvoke rethrows
        /// any exception the worker threw.
        /// </summary>
        private delegate void ExportDelegate(IWaitIndicator indicator, ITestRecord[] records, string path);
        private delegate void ExportToFolderDelegate(IProgressIndicator indicator, TestRecordCollection[] bundles);
        private delegate void ExportUsingXsltDelegate(IWaitIndicator indicator, ITestRecord[] records, string xsltPath, string xmlPath);
        private delegate void ImportRawDelegate(IWaitIndicator indicator, string path);
        private delegate void ImportRawsDelegate(IProgressIndicator indicator, StringCollection paths);
        private delegate void ManualExportDelegate(IProgressIndicator indicator, TestRecordCollection[] bundles);
        private delegate void ModifyRecordsDelegate(IProgressIndicator indicator, ITestRecord[] bundle);
    }
}
