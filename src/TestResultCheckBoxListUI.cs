/*
 * Shows stored test results, one row per record, in an owner-drawn ListView and turns user actions
 * into events for an outside controller. Results arrive through Update, which replaces a range of
 * rows, and Renew, which rebuilds the whole list. Once the window handle exists, both run on the
 * UI thread through Invoke. Visible columns and their widths come from a Preference object shared
 * by GetDisplayItem, UpdateColumnHeaderByPreference and UpdateWindowSize, so SetUserPreference
 * must come before any rows are loaded. Focus, selection and menu pop-ups recompute the Edit,
 * Export, Import and Run menu states from row and selection counts. Clicks on Flag, Device ID or
 * Remarks cells edit the record in place, and the export commands share one SaveFileDialog whose
 * FileOk handler picks the export event from the stored export type.
 */
namespace Agilent.B1500.Test.Operation
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using Agilent.B1500.Nls;
	using Agilent.B1500.Profile;
	using Agilent.B1500.Test.Products.ServiceInterface;
	using Agilent.B1500.Test.Methods.ServiceInterface;
	using System.IO;
	using Agilent.B1500.GuiModels;
	using System.Collections.Generic;
	
	/// <summary>
	/// Implements the list contract and the Edit, Export, Import and Run menu interfaces, so a host
	/// can send its menu commands here. Several of those interface members have empty bodies.
	/// </summary>
	public class TestResultCheckBoxListUI : UserControl, ITestResultListUI, IMessaging, IEditMenu, IExportMenu, IImportMenu, IRunMenu
	{
		/// <summary>
		/// Menu-state callbacks set by the host. Unlike the handlers below they start out null, and
		/// only lostFocus, the Leave handler and the coordinator relay check for null before
		/// calling them.
		/// </summary>
		private EditMenuChangeRequestEventHandler editMenuChangeRequest;
		private ExportMenuChangeRequestEventHandler exportMenuChangeRequest;
		private ImportMenuChangeRequestEventHandler importMenuChangeRequest;
		private RunMenuChangeRequestEventHandler runMenuChangeRequest;
		/// <summary>
		/// Supplies the int[] menu-state tables passed with each menu change request.
		/// </summary>
		private MenuStateList stateList = new MenuStateList();
		/// <summary>
		/// Stored here and also handed to the edit coordinator in SetItemizer.
		/// </summary>
		private IItemizer _itemizer;
		private Agilent.B1500.Profile.Preference preference;
		/// <summary>
		/// Records which format the shared exportDialog was opened for, so exportDialog_FileOk
		/// raises the matching export event.
		/// </summary>
		private ExportSelect exportIndex;

		/// <summary>
		/// Forwards straight to the hidden export button, so subscribers receive that button's
		/// clicks rather than a delegate raised by this class.
		/// </summary>
		public event EventHandler ManualExportRequested
		{
			add { exportButton.OnClicked += value; }
			remove { exportButton.OnClicked -= value; }
		}
		/// <summary>
		/// Each event below adds to and removes from a backing delegate field. The constructor
		/// presets those fields to an empty Fallback, so they can be invoked without a null check.
		/// </summary>
		public event System.EventHandler RecallRequested
		{
			add { onRecall += value; }
			remove { onRecall -= value; }
		}
		public event System.EventHandler DisplayRequested
		{
			add { onDisplay += value; }
			remove { onDisplay -= value; }
		}
		public event System.EventHandler ExportRequested
		{
			add { onExport += value; }
			remove { onExport -= value; }
		}
		public event System.EventHandler PrintRequested
		{
			add { onPrint += value; }
			remove { onPrint -= value; }
		}
		public event System.EventHandler DeleteRequested
		{
			add { onDelete += value; }
			remove { onDelete -= value; }
		}
		public event System.EventHandler ExpandRequested
		{
			add { onExpand += value; }
			remove { onExpand -= value; }
		}
		public event System.EventHandler UnexpandRequested
		{
			add { onUnexpand += value; }
			remove { onUnexpand -= value; }
		}
		public event System.EventHandler EditFlagRequested
		{
			add { onEditFlag += value; }
			remove { onEditFlag -= value; }
		}
		public event EventHandler ShowNonPreserved
		{
			add { onShowNonPreserved += value; }
			remove { onShowNonPreserved -= value; }
		}
		public event EventHandler FilterRequested
		{
			add { onFilter += value; }
			remove { onFilter -= value; }
		}
		public event EventHandler ShowProperties
		{
			add { onProperties += value; }
			remove { onProperties -= value; }
		}
		public event EventHandler ExpandApplicationTestRequested
		{
			add { onExpandApplicationTest += value; }
			remove { onExpandApplicationTest -= value; }
		}
		public event EventHandler ShowAppendDataRequested
		{
			add { onShowAppendData += value; }
			remove { onShowAppendData -= value; }
		}
		public event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler RawImportRequested
		{
			add { onRawImport += value; }
			remove { onRawImport -= value; }
		}
		public event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler RawExportRequested
		{
			add { onRawExport += value; }
			remove { onRawExport -= value; }
		}
		public event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler RawZipExportRequested
		{
			add { onRawZipExport += value; }
			remove { onRawZipExport -= value; }
		}
		public event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler CsvExportRequested
		{
			add { onCsvExport += value; }
			remove { onCsvExport -= value; }
		}
		public event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler XmlssExportRequested
		{
			add { onXmlssExport += value; }
			remove { onXmlssExport -= value; }
		}
		public event EventHandler CustomExportRequested
		{
			add { onCustomExport += value; }
			remove { onCustomExport -= value; }
		}
		public event EventHandler FolderExportRequested
		{
			add { onFolderExport += value; }
			remove { onFolderExport -= value; }
		}
		public event EventHandler AutoExportRequested
		{
			add { onAutoExport += value; }
			remove { onAutoExport -= value; }
		}
		public event ColumnClickEventHandler ColumnClicked
		{
			add { onColumnClick += value; }
			remove { onColumnClick -= value; }
		}
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
		{
			add { editMenuChangeRequest += value; }
			remove { editMenuChangeRequest -= value; }
		}
		public event ExportMenuChangeRequestEventHandler ExportMenuChangeRequest
		{
			add { exportMenuChangeRequest += value; }
			remove { exportMenuChangeRequest -= value; }
		}
		public event ImportMenuChangeRequestEventHandler ImportMenuChangeRequest
		{
			add { importMenuChangeRequest += value; }
			remove { importMenuChangeRequest -= value; }
		}
		public event RunMenuChangeRequestEventHandler RunMenuChangeRequest
		{
			add { runMenuChangeRequest += value; }
			remove { runMenuChangeRequest -= value; }
		}
		public event System.EventHandler ShowResultProperties
		{
			add { this.onResultProperties += value; }
			remove { this.onResultProperties -= value; }
		}
		public event System.EventHandler ClickFlag
		{
			add { this.onClickFlag += value; }
			remove { this.onClickFlag -= value; }
		}
		public event System.Windows.Forms.LabelEditEventHandler EditRemarkRequested
		{
			add { this.editRemarkRequested += value; }
			remove { this.editRemarkRequested -= value; }
		}
		public event System.Windows.Forms.LabelEditEventHandler EditTargetRequested
		{
			add { this.editTargetRequested += value; }
			remove { this.editTargetRequested -= value; }
		}
		public event EventHandler DisplayPreviewRequested
		{
			add { onDisplayPreview += value; }
			remove { onDisplayPreview -= value; }
		}
		public event EventHandler TemporaryUnlockRequest
		{
			add { temporaryUnlock += value; }
			remove { temporaryUnlock -= value; }
		}
		public event EventHandler LockAgainRequest
		{
			add { lockAgain += value; }
			remove { lockAgain -= value; }
		}
		public event EventHandler ColumnChangeRequest
        {
            add { onColumnChangeRequest += value; }
            remove { onColumnChangeRequest -= value; }
        }
        public event EventHandler PreferenceChangeRequest
        {
            add { onPreferenceChangeRequest += value; }
            remove { onPreferenceChangeRequest -= value; }
        }
		public event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler CustomizedCsvExportRequested
		{
			add { onCustomizedCSVExport += value; }
			remove { onCustomizedCSVExport -= value; }
		}
		public event EventHandler OnCSVExportFileOpen
		{
			add { oncsvExportFileOpen += value; }
			remove { oncsvExportFileOpen -= value; }
		}
		/// <summary>
		/// Backing delegates, protected so derived classes can raise them directly. Each holds
		/// Fallback plus any subscribers.
		/// </summary>
		protected EventHandler onRecall;
		protected EventHandler onDisplay;
		protected EventHandler onExport;
		protected EventHandler onPrint;
		protected EventHandler onDelete;
		protected EventHandler onExpand;
		protected EventHandler onUnexpand;
		protected EventHandler onEditFlag;
		protected EventHandler onShowNonPreserved;
		protected EventHandler onFilter;
		protected EventHandler onExpandApplicationTest;
		protected EventHandler onShowAppendData;
		protected EventHandler onProperties;
		protected EventHandler onCustomExport;
		protected EventHandler onFolderExport;
		protected EventHandler onAutoExport;
		protected Agilent.B1500.GuiModels.Applications.FileOp.EventHandler onRawImport;
		protected Agilent.B1500.GuiModels.Applications.FileOp.EventHandler onRawExport;
		protected Agilent.B1500.GuiModels.Applications.FileOp.EventHandler onRawZipExport;
		protected Agilent.B1500.GuiModels.Applications.FileOp.EventHandler onCsvExport;
		protected Agilent.B1500.GuiModels.Applications.FileOp.EventHandler onXmlssExport;
		protected ColumnClickEventHandler onColumnClick;
		protected EventHandler onResultProperties;
		protected EventHandler onClickFlag;
		private LabelEditEventHandler editRemarkRequested;
		private LabelEditEventHandler editTargetRequested;
		protected EventHandler onDisplayPreview;
		protected Agilent.B1500.GuiModels.Applications.FileOp.EventHandler onCustomizedCSVExport;
		protected EventHandler oncsvExportFileOpen;

		/// <summary>
		/// Point at the direct UpdateItems and RenewItems while no window handle exists, and at the
		/// Invoke wrappers afterwards; see OnHandleCreated.
		/// </summary>
		private UpdateMethod update;
		private RenewMethod renew;

		/// <summary>
		/// Created once in the constructor and returned by XsltOp.
		/// </summary>
		private TestResultCustomExportForm xsltOpForm;

		/// <summary>
		/// True while the handle button has the panel expanded; a recall collapses it again.
		/// </summary>
		private bool panelExtended;

		/// <summary>
		/// While set through LockRecall, the Run menu and the Recall menu item stay disabled
		/// whatever the selection.
		/// </summary>
		private bool recallLocked;
		private IMessenger messenger;

		/// <summary>
		/// Built in the constructor from the list view, the Ctrl and Shift key buttons and the
		/// export button.
		/// </summary>
		private ListViewOperationCoordinator listViewCoord;
		/// <summary>
		/// Runs in-place cell editing in the list; its AfterEdit event drives the Device ID and
		/// Remarks edit events.
		/// </summary>
		private ListViewEditCoordinator resultListViewEditCoord;

		/// <summary>
		/// Logical column and direction of the current sort, set through UpdateColumnHeader and
		/// read when headers are drawn. UNUSED means no sort arrow is drawn.
		/// </summary>
		private TestResultItemIndex sortedIndex;
		private bool sortReversed;
		/// <summary>
		/// Logical column of the last left click on a cell; AfterEdit compares it with the Device
		/// ID and Remarks columns.
		/// </summary>
		private TestResultItemIndex col = TestResultItemIndex.UNUSED;
		
		/// <summary>
		/// Row index of the last mouse press, and the list's top row at the last cell click.
		/// RenewItems restores both after an edit and resets each one to -1 when it falls outside
		/// the new list.
		/// </summary>
		private int clickIndex = -1;
		private int topItemIndex = -1;

		/// <summary>
		/// Set when a cell click edits a flag, device ID or remark, so the next RenewItems restores
		/// scroll and selection. Cleared after that restore and by a column-header click.
		/// </summary>
		private bool editFlag;
		/// <summary>
		/// Record under the last right press (null on empty space), or the record just edited by a
		/// cell click; exposed as ClickItem.
		/// </summary>
		private Agilent.B1500.Test.Products.ServiceInterface.ITestRecord clickItem;

		/// <summary>
		/// Passed to AutoUnlockerHandler around each edit. Unlike the public events above, these
		/// four are declared as private field-like events.
		/// </summary>
		private event EventHandler temporaryUnlock;
		private event EventHandler lockAgain;
		private event EventHandler onColumnChangeRequest;
		private event EventHandler onPreferenceChangeRequest;

		/// <summary>
		/// InitializeComponent must run first because the rest of the constructor wires the
		/// controls it creates, and the Fallback handlers are installed before any event can fire.
		/// </summary>
		public TestResultCheckBoxListUI()
		{
			InitializeComponent();

			this.onRecall = new EventHandler(Fallback);
			this.onDisplay = new EventHandler(Fallback);
			this.onExport = new EventHandler(Fallback);
			this.onPrint = new EventHandler(Fallback);
			this.onDelete = new EventHandler(Fallback);
			this.onExpand = new EventHandler(Fallback);
			this.onUnexpand = new EventHandler(Fallback);
			this.onEditFlag = new EventHandler(Fallback);
			this.onShowNonPreserved = new EventHandler(Fallback);
			this.onFilter = new EventHandler(Fallback);
			this.onExpandApplicationTest = new EventHandler(Fallback);
			this.onShowAppendData = new EventHandler(Fallback);
			this.onProperties = new EventHandler(Fallback);
			this.onCustomExport = new EventHandler(Fallback);
			this.onFolderExport = new EventHandler(Fallback);
			this.onAutoExport = new EventHandler(Fallback);
			this.onRawImport = new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(Fallback);
			this.onRawExport = new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(Fallback);
			this.onRawZipExport = new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(Fallback);
			this.onCsvExport = new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(Fallback);
			this.onXmlssExport = new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(Fallback);
			this.onColumnClick = new ColumnClickEventHandler(Fallback);
			this.onResultProperties = new System.EventHandler(Fallback);
			this.onClickFlag = new System.EventHandler(Fallback);
			this.editRemarkRequested = new System.Windows.Forms.LabelEditEventHandler(Fallback);
			this.editTargetRequested = new System.Windows.Forms.LabelEditEventHandler(Fallback);
			this.onDisplayPreview = new EventHandler(Fallback);
			this.onCustomizedCSVExport = new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(Fallback);
			this.oncsvExportFileOpen = new EventHandler(Fallback);

			this.onColumnChangeRequest = new EventHandler(Fallback);
            this.onPreferenceChangeRequest = new EventHandler(Fallback);

			// Until the handle is created, Update and Renew work on the list directly on the
			// caller's thread.
			update = new UpdateMethod(UpdateItems);
			renew = new RenewMethod(RenewItems);

			xsltOpForm = new TestResultCustomExportForm();

			messenger = new MessageDialog();

			panelExtended = false;

			recallLocked = false;
			
			// Both dialogs start in the user data directory only when it is available; otherwise
			// they keep their own default.
			if ( Agilent.B1500.GuiModels.Applications.FileOp.Hints.UserDataDirectory.Available )
			{
				exportDialog.InitialDirectory = Agilent.B1500.GuiModels.Applications.FileOp.Hints.UserDataDirectory.FullPath;
				rawImportDialog.InitialDirectory = Agilent.B1500.GuiModels.Applications.FileOp.Hints.UserDataDirectory.FullPath;
			}

			exportConfirmForm = new TestResultExportConfirmForm();

			ListViewSelectedItemHighlighter.ApplyIfNeeded(testResultListView);

			sortedIndex = TestResultItemIndex.UNUSED;
			listViewCoord = new ListViewOperationCoordinator(testResultListView, new ModifierKey[] { ctrlButton, shiftButton },new NonSelectableButton[] { exportButton });



			// The edit coordinator reports finished edits and menu changes; both subscriptions are
			// removed again in Dispose.
			resultListViewEditCoord = new ListViewEditCoordinator(this.listPanel,testResultListView);
			resultListViewEditCoord.AfterEdit += new LabelEditEventHandler( resultListViewEditCoord_AfterEdit );
			resultListViewEditCoord.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler( resultListViewEditCoord_EditMenuChangeRequest );

			this.testResultListView.SelectedIndexChanged += new EventHandler(testResultListView_SelectedIndexChanged);
			testResultListView.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.testResultListView_DrawColumnHeader);
			// Only the headers are drawn by this class; rows keep the default drawing even though
			// OwnerDraw is set on the list.
			testResultListView.DrawItem += new DrawListViewItemEventHandler(
				delegate(object sender, DrawListViewItemEventArgs e){
					e.DrawDefault = true;
				}
				);

			// Hooks Enter and Leave on every child, so the menu states follow focus inside the
			// control.
			setFocusCallbacks(this);
		}

		/// <summary>
		/// Recurses depth-first through the whole control tree, so every descendant, not only the
		/// direct children, gets gotFocus and lostFocus.
		/// </summary>
		private void setFocusCallbacks(Control parent)
		{
			foreach( Control child in parent.Controls )
			{
				if( child.Controls != null )
				{
					setFocusCallbacks(child);
				}
				child.Enter += new EventHandler( gotFocus );
				child.Leave += new EventHandler( lostFocus );
			}
		}

		/// <summary>
		/// Publishes the menu states for the child that took focus. Import is always offered, and
		/// Run only for exactly one selected row while recall is unlocked. For the list, the Edit
		/// state depends on the counts: 10 rows with 3 selected gives the multi-select state, or
		/// its operator variant when the account lacks write access.
		/// </summary>
		private void gotFocus(object sender, EventArgs e)
		{
			importMenuChangeRequest( stateList.MenuImportDataSelectState, this );

			if (GetSelectedItemCount() == 1 && !recallLocked)
				runMenuChangeRequest(stateList.MenuRunDataSelectState, this);

			if ( sender is ListView ) {
				if (GetItemCount() == 0)
				{
					editMenuChangeRequest( stateList.MenuEditInitState, this );
					exportMenuChangeRequest(stateList.MenuExportDataInit,this);
				}
				else if (GetSelectedItemCount() == 0)
				{
					editMenuChangeRequest( stateList.MenuEditNoDataSelectState, this );
					exportMenuChangeRequest(stateList.MenuExportDataSelect,this);
				}
				else if (GetItemCount() > GetSelectedItemCount() && GetSelectedItemCount() > 0)
				{
					if(!Agilent.B1500.Profile.UserAccountControl.WriteAccess)
                    {
                        editMenuChangeRequest(stateList.MenuEditMultiSelectOperatorState, this);
                    }
                    else
                    {
                       editMenuChangeRequest(stateList.MenuEditMultiSelectState, this);
                    }
					exportMenuChangeRequest(stateList.MenuExportDataSelect,this);
				}
				else if (GetItemCount() == GetSelectedItemCount())
				{
					if(!Agilent.B1500.Profile.UserAccountControl.WriteAccess)
                    {
                        editMenuChangeRequest(stateList.MenuEditAllSelectOperatorState, this);
                    }
                    else
                    {
                       editMenuChangeRequest(stateList.MenuEditAllSelectState, this);
                    }
					
					exportMenuChangeRequest(stateList.MenuExportDataSelect,this);
				}
			} else if ( sender is Button ) {
				editMenuChangeRequest( stateList.MenuEditButtonSelectState, this );
				if (GetItemCount() == 0 || GetSelectedItemCount() == 0)
				{
					exportMenuChangeRequest(stateList.MenuExportDataInit,this);
				}
				else if (GetItemCount() > GetSelectedItemCount() && GetSelectedItemCount() > 0)
				{
					exportMenuChangeRequest(stateList.MenuExportDataSelect,this);
				}
				else if (GetItemCount() == GetSelectedItemCount())
				{
					exportMenuChangeRequest(stateList.MenuExportDataSelect,this);
				}
			}
		}

		/// <summary>
		/// Resets all four menus to their initial states whenever a child loses focus.
		/// </summary>
		private void lostFocus(object sender, EventArgs e)
		{
			if ( editMenuChangeRequest != null )
				editMenuChangeRequest( stateList.MenuEditInitState, this );
			if ( importMenuChangeRequest != null )
				importMenuChangeRequest( stateList.MenuImportInitState, this );
			if ( exportMenuChangeRequest != null )
				exportMenuChangeRequest( stateList.MenuExportDataInit, this );
			if ( runMenuChangeRequest != null )
				runMenuChangeRequest( stateList.MenuRunInitState, this );
		}

		/// <summary>
		/// Makes the same decisions as gotFocus, but runs when the whole control is entered and
		/// checks which child has focus instead of looking at the sender. Here the banner branch
		/// offers export even when nothing is selected.
		/// </summary>
		private void TestResultCheckBoxListUI_Enter( object sender, EventArgs e )
		{
			importMenuChangeRequest( stateList.MenuImportDataSelectState, this );

			if (GetSelectedItemCount() == 1 && !recallLocked)
				runMenuChangeRequest(stateList.MenuRunDataSelectState, this);

			if ( this.testResultListView.Focused ) {
				if (GetItemCount() == 0)
				{
					editMenuChangeRequest( stateList.MenuEditInitState, this );
					exportMenuChangeRequest(stateList.MenuExportDataInit,this);
				}
				else if (GetSelectedItemCount() == 0)
				{
					editMenuChangeRequest( stateList.MenuEditNoDataSelectState, this );
					exportMenuChangeRequest(stateList.MenuExportDataSelect,this);
				}
				else if (GetItemCount() > GetSelectedItemCount() && GetSelectedItemCount() > 0)
				{
					if(!Agilent.B1500.Profile.UserAccountControl.WriteAccess)
                    {
                        editMenuChangeRequest(stateList.MenuEditMultiSelectOperatorState, this);
                    }
                    else
                    {
                       editMenuChangeRequest(stateList.MenuEditMultiSelectState, this);
                    }
					exportMenuChangeRequest(stateList.MenuExportDataSelect,this);
				}
				else if (GetItemCount() == GetSelectedItemCount())
				{
					if(!Agilent.B1500.Profile.UserAccountControl.WriteAccess)
                    {
                        editMenuChangeRequest(stateList.MenuEditAllSelectOperatorState, this);
                    }
                    else
                    {
                       editMenuChangeRequest(stateList.MenuEditAllSelectState, this);
                    }
					exportMenuChangeRequest(stateList.MenuExportDataSelect,this);
				}
			}

			if ( this.testResultListAreaBanner.Focused ) {
				editMenuChangeRequest( stateList.MenuEditButtonSelectState, this );
				if (GetItemCount() == 0 || GetSelectedItemCount() == 0)
				{
					exportMenuChangeRequest(stateList.MenuExportDataSelect,this);
				}
				else if (GetItemCount() > GetSelectedItemCount() && GetSelectedItemCount() > 0)
				{
					exportMenuChangeRequest(stateList.MenuExportDataSelect,this);
				}
				else if (GetItemCount() == GetSelectedItemCount())
				{
					exportMenuChangeRequest(stateList.MenuExportDataSelect,this);
				}
			}
		}

		/// <summary>
		/// Does the same as lostFocus for the control as a whole.
		/// </summary>
		private void TestResultCheckBoxListUI_Leave(object sender, EventArgs e)
		{
			if ( editMenuChangeRequest != null )
				editMenuChangeRequest( stateList.MenuEditInitState, this );
			if ( importMenuChangeRequest != null )
				importMenuChangeRequest( stateList.MenuImportInitState, this );
			if ( exportMenuChangeRequest != null )
				exportMenuChangeRequest( stateList.MenuExportDataInit, this );
			if ( runMenuChangeRequest != null )
				runMenuChangeRequest( stateList.MenuRunInitState, this );
		}

		/// <summary>
		/// Keeps Run in step with every selection change: enabled only for one selected row while
		/// recall is unlocked, otherwise reset. Edit and Export change only while the list has
		/// focus, and with rows but no selection Export returns to its initial state.
		/// </summary>
		private void testResultListView_SelectedIndexChanged( object sender, EventArgs e )
		{
			if (GetSelectedItemCount() == 1 && !recallLocked)
				runMenuChangeRequest(stateList.MenuRunDataSelectState, this);
			else
				runMenuChangeRequest(stateList.MenuRunInitState, this);

			if ( this.testResultListView.Focused ) {
				if (GetItemCount() == 0)
				{
					editMenuChangeRequest( stateList.MenuEditInitState, this );
					exportMenuChangeRequest(stateList.MenuExportDataInit,this);
				}
				else if (GetSelectedItemCount() == 0)
				{
					editMenuChangeRequest( stateList.MenuEditNoDataSelectState, this );
					exportMenuChangeRequest(stateList.MenuExportDataInit,this);
				}
				else if (GetItemCount() > GetSelectedItemCount() && GetSelectedItemCount() > 0)
				{
					if(!Agilent.B1500.Profile.UserAccountControl.WriteAccess)
                    {
                        editMenuChangeRequest(stateList.MenuEditMultiSelectOperatorState, this);
                    }
                    else
                    {
                       editMenuChangeRequest(stateList.MenuEditMultiSelectState, this);
                    }
					exportMenuChangeRequest(stateList.MenuExportDataSelect,this);
				}
				else if (GetItemCount() == GetSelectedItemCount())
				{
					if(!Agilent.B1500.Profile.UserAccountControl.WriteAccess)
                    {
                        editMenuChangeRequest(stateList.MenuEditAllSelectOperatorState, this);
                    }
                    else
                    {
                       editMenuChangeRequest(stateList.MenuEditAllSelectState, this);
                    }
					exportMenuChangeRequest(stateList.MenuExportDataSelect,this);
				}
			}
		}

		public IXsltOpUI XsltOp
		{
			get { return this.xsltOpForm; }
		}

		/// <summary>
		/// These three flags live in the menu items' check marks, so the menu toggles and the host
		/// read and write the same state.
		/// </summary>
		public bool NonPreservedVisible
		{
			get { return menuShowNonPreserve.Checked; }
			set { menuShowNonPreserve.Checked = value; }
		}

		public bool ApplicationTestExpanded
		{
			get { return menuExpandAppl.Checked; }
			set { menuExpandAppl.Checked = value; }
		}

		public bool AppendDataDisplayed
		{
			get { return menuShowAppend.Checked; }
			set { menuShowAppend.Checked = value; }
		}

		public bool TestResultListHandleVisible
		{
			get { return testResultListHandle.Visible; }
			set { testResultListHandle.Visible = value; }
		}

		public void SetMessenger( IMessenger messenger )
		{
			this.messenger = messenger;
		}

		public TestResultItemCollection GetItems()
		{
			return GetItemCollection();
		}

		public TestResultItemCollection GetSelectedItems()
		{
			return GetSelectedItemCollection();
		}

		/// <summary>
		/// Counts consecutive rows, starting at index, whose records are linked with result, and
		/// stops at the first unlinked row. If rows 3 to 5 are linked and row 6 is not, index 3
		/// gives 3; an index at or past the end gives 0.
		/// </summary>
		public int GetAdjacentLinkedItemCount( TestResultItem result, int index )
		{
			if ( result == null )
				throw new ArgumentNullException();
			if ( index < 0 )
				throw new ArgumentOutOfRangeException();

			int count = 0;
			for(
				ListView.ListViewItemCollection items = this.testResultListView.Items;
				index < items.Count;
				++index
				)
			{
				TestResultItem item = (TestResultItem)items[index].Tag;
				if ( ! item.Record.IsLinkedWith( result.Record ) )
					break;
				++count;
			}
			return count;
		}

		/// <summary>
		/// Checks the arguments, then runs the current update delegate, which goes through Invoke
		/// once the handle exists.
		/// </summary>
		public void Update(
			TestResultItemCollection updates,
			int first,
			int last,
			int max
			)
		{
			if ( updates == null )
				throw new ArgumentNullException();
			if ( first < 0 || last < 0 || max < 0 )
				throw new ArgumentOutOfRangeException();

			this.update( updates, first, last, max );
		}

		/// <summary>
		/// Rebuilds the whole list through the current renew delegate.
		/// </summary>
		public void Renew( TestResultItemCollection results )
		{
			if ( results == null )
				throw new ArgumentNullException();

			this.renew( results );
		}

		public void LockRecall(bool value)
		{
			recallLocked = value;
		}

		/// <summary>
		/// Recomputes the Import, Run, Edit and Export menu states with the current WriteAccess,
		/// using the same rules as the Enter handler.
		/// </summary>
		public void SetAccountMenu()
		{
			importMenuChangeRequest(stateList.MenuImportDataSelectState, this);

			if (GetSelectedItemCount() == 1 && !recallLocked)
				runMenuChangeRequest(stateList.MenuRunDataSelectState, this);

			if (this.testResultListView.Focused)
			{
				if (GetItemCount() == 0)
				{
					editMenuChangeRequest(stateList.MenuEditInitState, this);
					exportMenuChangeRequest(stateList.MenuExportDataInit, this);
				}
				else if (GetSelectedItemCount() == 0)
				{
					editMenuChangeRequest(stateList.MenuEditNoDataSelectState, this);
					exportMenuChangeRequest(stateList.MenuExportDataSelect, this);
				}
				else if (GetItemCount() > GetSelectedItemCount() && GetSelectedItemCount() > 0)
				{
					if (!Agilent.B1500.Profile.UserAccountControl.WriteAccess)
					{
						editMenuChangeRequest(stateList.MenuEditMultiSelectOperatorState, this);
					}
					else
					{
						editMenuChangeRequest(stateList.MenuEditMultiSelectState, this);
					}
					exportMenuChangeRequest(stateList.MenuExportDataSelect, this);
				}
				else if (GetItemCount() == GetSelectedItemCount())
				{
					if (!Agilent.B1500.Profile.UserAccountControl.WriteAccess)
					{
						editMenuChangeRequest(stateList.MenuEditAllSelectOperatorState, this);
					}
					else
					{
						editMenuChangeRequest(stateList.MenuEditAllSelectState, this);
					}
					exportMenuChangeRequest(stateList.MenuExportDataSelect, this);
				}
			}

			if (this.testResultListAreaBanner.Focused)
			{
				editMenuChangeRequest(stateList.MenuEditButtonSelectState, this);
				if (GetItemCount() == 0 || GetSelectedItemCount() == 0)
				{
					exportMenuChangeRequest(stateList.MenuExportDataSelect, this);
				}
				else if (GetItemCount() > GetSelectedItemCount() && GetSelectedItemCount() > 0)
				{
					exportMenuChangeRequest(stateList.MenuExportDataSelect, this);
				}
				else if (GetItemCount() == GetSelectedItemCount())
				{
					exportMenuChangeRequest(stateList.MenuExportDataSelect, this);
				}
			}
		}

        public void CancelEdit()
        {
            resultListViewEditCoord.CancelEdit();
        }

		public void SetItemizer( IItemizer itemizer )
		{
			this._itemizer = itemizer;
			resultListViewEditCoord.SetItemizer(itemizer);
		}

		public void SetUserPreference( Preference preference )
		{
			this.preference = preference;
		}

		/// <summary>
		/// Raises ColumnChangeRequest so the host can redo the column layout.
		/// </summary>
		public void RefreshLayout()
		{
			this.onColumnChangeRequest(this, EventArgs.Empty);
		}

		/// <summary>
		/// Maps a position in the list's Columns collection to the logical column. Hidden headers
		/// are removed from the collection, so positions shift: with only Flag and Date shown, 0
		/// maps to FLAG and 1 to DATE. Unmatched positions give UNUSED.
		/// </summary>
		public TestResultItemIndex GetOriginalTestResultViewIndex(int index)
		{
			if (index == this.testResultListView.Columns.IndexOf(this.preserveColumnHeader))
			{
				return TestResultItemIndex.LINK;
			}
			else if(index == this.testResultListView.Columns.IndexOf(this.flagsColumnHeader))
			{
				return TestResultItemIndex.FLAG;
			}
			else if(index == this.testResultListView.Columns.IndexOf(this.setupTitleColumnHeader))
			{
				return TestResultItemIndex.SETUP_NAME;
			}
			else if(index == this.testResultListView.Columns.IndexOf(this.DateColumnHeader))
			{
				return TestResultItemIndex.DATE;
			}
			else if(index == this.testResultListView.Columns.IndexOf(this.countColumnHeader))
			{
				return TestResultItemIndex.COUNT;
			}
			else if(index == this.testResultListView.Columns.IndexOf(this.targetColumnHeader))
			{
				return TestResultItemIndex.DEVICE_ID;
			}
			else if(index == this.testResultListView.Columns.IndexOf(this.remarksColumnHeader))
			{
				return TestResultItemIndex.REMARKS;
			}
            else if(index == this.testResultListView.Columns.IndexOf(this.parametersColumnHeader))
			{
				return TestResultItemIndex.PARAMETERS;
			}
            else
            {
                return TestResultItemIndex.UNUSED;
            }
		}

		/// <summary>
		/// Copies the current widths of all eight headers, shown or hidden, into the preference
		/// data; UpdateColumnHeaderByPreference does the reverse.
		/// </summary>
		public void UpdateWindowSize()
        {
            Agilent.B1500.Profile.UserPreferenceData UserPreferenceData = preference.UserPreferenceData;
            UserPreferenceData.TestResult.Columns.Link.Width = this.preserveColumnHeader.Width;
			UserPreferenceData.TestResult.Columns.Flag.Width = this.flagsColumnHeader.Width;
			UserPreferenceData.TestResult.Columns.SetupName.Width = this.setupTitleColumnHeader.Width;
			UserPreferenceData.TestResult.Columns.Date.Width = this.DateColumnHeader.Width;
			UserPreferenceData.TestResult.Columns.Count.Width = this.countColumnHeader.Width;
			UserPreferenceData.TestResult.Columns.DeviceId.Width = this.targetColumnHeader.Width;
			UserPreferenceData.TestResult.Columns.Remarks.Width = this.remarksColumnHeader.Width;
			UserPreferenceData.TestResult.Columns.Parameters.Width = this.parametersColumnHeader.Width;
        }

		/// <summary>
		/// Once a handle exists, Update and Renew run on the UI thread through Invoke.
		/// OnHandleDestroyed switches back to direct calls, since Invoke needs a handle.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			this.update = new UpdateMethod(InvokeUpdateItems);
			this.renew = new RenewMethod(InvokeRenewItems);
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
			this.update = new UpdateMethod(UpdateItems);
			this.renew = new RenewMethod(RenewItems);
		}

		/// <summary>
		/// Replaces rows from first up to, but not including, last with the updates, then trims the
		/// list to max rows, all inside one BeginUpdate/EndUpdate pair.
		/// </summary>
		private void UpdateItems(
			TestResultItemCollection updates,
			int first,
			int last,
			int max
			)
		{
			this.testResultListView.BeginUpdate();
			try
			{
				ListView.ListViewItemCollection items = this.testResultListView.Items;
				// Removes last minus first rows at position first, stopping early if the list runs
				// out; first=2 and last=5 removes three rows.
				for ( ; first < last && first < items.Count; --last )
					items.RemoveAt(first);
				// Inserts from the end of updates at one fixed position, so the rows keep their
				// order: inserting C, then B, then A at 2 leaves A, B, C at rows 2 to 4. Nothing
				// is inserted when first is past the end.
				for ( int i = updates.Count; 0 < i && first <= items.Count; ) {
					TestResultItem tag = updates[--i];
					// The last item of a chain gets IsLinked false while append data is displayed
					// and true while it is hidden.
					if ( tag.IsLast) {
						tag.IsLinked = this.AppendDataDisplayed ? false : true;
					}
					ListViewItem item = (ListViewItem)GetDisplayItem(tag);
					item.Tag = tag;
					items.Insert(first, item);
				}
				// Drops rows from the bottom until no more than max remain.
				while ( items.Count > max )
					items.RemoveAt(items.Count - 1);
			}
			finally { this.testResultListView.EndUpdate(); }
		}

		/// <summary>
		/// Runs UpdateItems on the UI thread and blocks until it finishes.
		/// </summary>
		private void InvokeUpdateItems(
			TestResultItemCollection updates,
			int first,
			int last,
			int max
			)
		{
			this.Invoke(
				new UpdateMethod( this.UpdateItems ),
				new object[] { updates, first, last, max }
				);
		}			

		/// <summary>
		/// Rebuilds all rows from results. A row that was selected and whose tag equals a new
		/// result is reused, so its selection survives; every other result gets a new row.
		/// </summary>
		private	void RenewItems( TestResultItemCollection results )
		{
			if( results.Count > 0 )
			{
				ListViewItem[] pool = new ListViewItem[ results.Count ];
				// Each snapshot entry can match only one new result. A matched entry is set to
				// null, so a second equal result gets a new row.
				Pair[] selectedItems = this.MapSelectedItems();
				for ( int i = 0; i < pool.Length; ++i ) {
					TestResultItem tag = results[i];
					if ( tag.IsLast ) {
						tag.IsLinked = this.AppendDataDisplayed ? false : true;
					}
					Pair pair = null;
					for ( int j = 0; j < selectedItems.Length; ++j ) {
						pair = selectedItems[j];
						if ( pair == null )
							continue;
						if ( tag.Equals( pair.Tag ) ) {
							selectedItems[j] = null;
							break;
						}
						pair = null;
					}
					if ( pair == null ) {
						ListViewItem item = GetDisplayItem(tag);
					
						item.Tag = tag;
						pool[i] = item;
					} else {
						// The selected row is kept, so it stays selected, but its cells are taken
						// from the new result (an edited flag, remarks or device ID shows), one for
						// each column now visible. As in GetDisplayItem, the empty sub-item that
						// Clear leaves is removed after the cells are added.
						ListViewItem fresh = GetDisplayItem(tag);
						pair.Item.SubItems.Clear();
						for ( int k = 0; k < fresh.SubItems.Count; ++k )
							pair.Item.SubItems.Add(fresh.SubItems[k].Text);
						pair.Item.SubItems.RemoveAt(0);
						pair.Item.Tag = tag;
						pool[i] = pair.Item;
					}
				}
				// Headers are rebuilt from the preference before the rows go in, so the column
				// count matches the cells GetDisplayItem built from the same flags.
				this.testResultListView.BeginUpdate();
				try
				{
					// Any in-place edit is ended before the rows it points at are replaced.
					this.resultListViewEditCoord.EndEdit();
                    UpdateColumnHeaderByPreference();
					this.testResultListView.Items.Clear();
					this.testResultListView.Items.AddRange(pool);
					// After a cell edit, the list first scrolls to the last row and then back up
					// to the saved top row, which brings that row to the top edge. The clicked row
					// is then selected again.
					if ( this.editFlag == true )
					{
						testResultListView.EnsureVisible(pool.Length - 1);
						if ( this.topItemIndex >= 0 && this.topItemIndex < pool.Length )
						{
							testResultListView.EnsureVisible(this.topItemIndex);
						}
						else
						{
							this.topItemIndex = -1;
						}

						if ( this.clickIndex >= 0 && this.clickIndex < pool.Length )
						{
							this.testResultListView.EnsureVisible( this.clickIndex );
							this.testResultListView.Items[this.clickIndex].Selected = true;
						}
						else
						{
							this.clickIndex = -1;
						}
						this.editFlag = false;
					}
				}
				finally { this.testResultListView.EndUpdate(); }
			}
			else
			{
                // With no results the headers are still refreshed and the list is emptied.
                UpdateColumnHeaderByPreference();
				this.testResultListView.Items.Clear();
			}
		}

        /// <summary>
        /// Builds a row holding only the cells whose columns are visible, taken from
        /// result.ToStringArray in the fixed order Link, Flag, Setup Name, Date, Count, Device ID,
        /// Remarks, Parameters. A new ListViewItem starts with one empty cell, and removing it
        /// after the adds makes the first visible cell the row text. With only Flag and Date
        /// visible the row is [flag, date]. Needs SetUserPreference to have been called.
        /// </summary>
        private ListViewItem GetDisplayItem(TestResultItem result)
        {
            Agilent.B1500.Profile.UserPreferenceData UserPreferenceData =
                preference.UserPreferenceData;

            string[] itemData =
                result.ToStringArray();

            ListViewItem view = new ListViewItem();
            if (UserPreferenceData.TestResult.Columns.Link.Visible == true)
                view.SubItems.Add(itemData[0]);
            if (UserPreferenceData.TestResult.Columns.Flag.Visible == true)
                view.SubItems.Add(itemData[1]);
            if (UserPreferenceData.TestResult.Columns.SetupName.Visible == true)
                view.SubItems.Add(itemData[2]);
            if (UserPreferenceData.TestResult.Columns.Date.Visible == true)
                view.SubItems.Add(itemData[3]);
            if (UserPreferenceData.TestResult.Columns.Count.Visible == true)
                view.SubItems.Add(itemData[4]);
            if (UserPreferenceData.TestResult.Columns.DeviceId.Visible == true)
                view.SubItems.Add(itemData[5]);
            if (UserPreferenceData.TestResult.Columns.Remarks.Visible == true)
                view.SubItems.Add(itemData[6]);
            if (UserPreferenceData.TestResult.Columns.Parameters.Visible == true)
                view.SubItems.Add(itemData[7]);
            view.SubItems.RemoveAt(0);

            return view;
        }

		/// <summary>
		/// Runs RenewItems on the UI thread and blocks until it finishes.
		/// </summary>
		private void InvokeRenewItems( TestResultItemCollection results )
		{
			this.Invoke(
				new RenewMethod( this.RenewItems ),
				new object[] { results }
				);
		}

		/// <summary>
		/// Takes a snapshot of the selected rows and their tags before RenewItems clears the list.
		/// </summary>
		private Pair[] MapSelectedItems()
		{
			ListView.SelectedListViewItemCollection items =
				this.testResultListView.SelectedItems;
			ListViewItem[] selectedItems = new ListViewItem[ items.Count ];
			items.CopyTo( selectedItems, 0 );
			Pair[] pairs = new Pair[selectedItems.Length];
			for ( int i = 0; i < pairs.Length; ++i ) {
				pairs[i] = new Pair( selectedItems[i] );
			}
			return pairs;
		}

		/// <summary>
		/// Pairs a list row with the TestResultItem it carried when the snapshot was taken.
		/// </summary>
		private class Pair
		{
			public readonly ListViewItem Item;
			public readonly TestResultItem Tag;
			public Pair( ListViewItem item )
			{
				Item = item;
				Tag = (TestResultItem)item.Tag;
			}
		}

		/// <summary>
		/// Returns the tags of all rows in display order.
		/// </summary>
		private TestResultItemCollection GetItemCollection()
		{
			TestResultItemCollection items = new TestResultItemCollection();
			for( int i = 0; i < this.testResultListView.Items.Count; ++i ) {
				items.Add( (TestResultItem)this.testResultListView.Items[i].Tag );
			}
			return items;
		}

		private int GetItemCount()
		{
			return this.testResultListView.Items.Count;
		}

		/// <summary>
		/// Returns the tags of the selected rows in the order the list reports them.
		/// </summary>
		private TestResultItemCollection GetSelectedItemCollection()
		{
			ListView.SelectedListViewItemCollection items =
				this.testResultListView.SelectedItems;
			ListViewItem[] selectedItems = new ListViewItem[ items.Count ];
			items.CopyTo( selectedItems, 0 );
			TestResultItemCollection items2 = new TestResultItemCollection();
			for( int i = 0; i < selectedItems.Length; ++i ) {
				items2.Add( (TestResultItem)selectedItems[i].Tag );
			}
			return items2;
		}

		private int GetSelectedItemCount()
		{
			return this.testResultListView.SelectedItems.Count;
		}

		/// <summary>
		/// Sets which context-menu items are enabled just before the menu pops up, from n rows and
		/// m selected. Select All needs some unselected rows (n=5, m=5 disables it). Recall needs
		/// exactly one selected row and recall unlocked. Every export, delete and properties item
		/// needs at least one selected row. Without write access only Flag &amp; Remarks is
		/// disabled, and the Edit submenu is left as it was.
		/// </summary>
		private void SetResultMenuEnabled()
		{
			int n = GetItemCount();
			int m = this.testResultListView.SelectedItems.Count;

			menuCancel.Enabled = true;
			
			menuSelectAll.Enabled = ( n >= 1 && m != n );
			menuUnselectAll.Enabled = ( n >= 1 && m >= 1 );

			menuRecallResult.Enabled = ( (m == 1) && (recallLocked==false) );
			menuDisplayResult.Enabled = ( m >= 1 );

			menuImportResult.Enabled = true;

			menuExportAsCsv.Enabled = ( m >= 1 );
			menuExportAsTestResult.Enabled = ( m >= 1 );
			menuExportAsCompressedTestResult.Enabled = ( m >= 1 );
			menuExportAsXmlss.Enabled = ( m >= 1 );
			menuExportUsingXslt.Enabled = ( m >= 1 );
			menuExportToFolder.Enabled = ( m >= 1 );
			customizedDataExport.Enabled = ( m >= 1 );
			
			menuDeleteResult.Enabled = ( m >= 1 );

			if (Agilent.B1500.Profile.UserAccountControl.WriteAccess == false)
			{
				this.menuEditFlagRemarks.Enabled = false;
			}
			else
			{
				this.menuEditResult.Enabled = menuEditFlagRemarks.Enabled = ( m >= 1 );
			}
			menuResultProperties.Enabled = ( m >= 1 );
			menuShowNonPreserve.Enabled = true;
			menuFilter.Enabled = true;
		}
		
		/// <summary>
		/// The bold font is set after the banner traits are applied, so it replaces any font they
		/// set.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad( e );

			BannerTraits bannerTraits = new BannerTraits();
			
			bannerTraits.ApplyTo( this.testResultListAreaBanner );
			this.testResultListAreaBanner.Font =
				new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
					System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			bannerTraits.ApplyTo( this.testResultListHandle );
		}

		/// <summary>
		/// Delete on the banner deletes the selection, but only when something is selected.
		/// </summary>
		private void testResultListAreaBanner_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
			{
				if(GetSelectedItemCount() != 0)
				{
					deleteSelectedItem();
				}
			}
		}

		/// <summary>
		/// Draws the banner's Tag text vertically and centred. The drawing is rotated 180 degrees
		/// about the centre, so the text reads from bottom to top.
		/// </summary>
		private void testResultListAreaBanner_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Graphics graphics = e.Graphics;
			Button banner = (Button)sender;
			Rectangle itemArea = banner.ClientRectangle;

			using ( StringFormat format =
						new StringFormat( StringFormatFlags.DirectionVertical ) )
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				using ( Matrix matrix = new Matrix() )
				{
					matrix.RotateAt(
						180,
						new PointF(
							itemArea.Width / 2F,
							itemArea.Height / 2F ),
						MatrixOrder.Append );

					graphics.Transform = matrix;

					graphics.DrawString(
						(string)banner.Tag,
						this.testResultListAreaBanner.Font,
						System.Drawing.SystemBrushes.ControlText,
						itemArea,
						format );
				}
			}
		}

		/// <summary>
		/// Opens the context menu just to the right of the banner.
		/// </summary>
		private void testResultListAreaBanner_Click(object sender, EventArgs e)
		{
			this.testResultMenu.Show( this.testResultListAreaBanner, new Point( this.testResultListAreaBanner.Width, 0 ) );
		}

		/// <summary>
		/// Focuses the list first, so the selection changes reach the focused-list branch of the
		/// menu-state logic.
		/// </summary>
		private void menuSelectAll_Click(object sender, EventArgs e)
		{
			this.testResultListView.Focus();
			this.testResultListView.BeginUpdate();
			foreach( ListViewItem item in this.testResultListView.Items ) {
				item.Selected = true;
			}
			this.testResultListView.EndUpdate();
		}

		private void menuUnselectAll_Click(object sender, EventArgs e)
		{
			this.testResultListView.Focus();
			this.testResultListView.BeginUpdate();
			foreach( ListViewItem item in this.testResultListView.Items ) {
				item.Selected = false;
			}
			this.testResultListView.EndUpdate();
			exportMenuChangeRequest(stateList.MenuExportDataInit,this);
		}
		
		/// <summary>
		/// After a recall, an expanded panel is collapsed by simulating a click on the handle.
		/// </summary>
		private void menuRecallResult_Click(object sender, EventArgs e)
		{
			onRecall( this, e );
			if ( panelExtended ) {
				testResultListHandle.PerformClick();
			}
		}
		
		private void menuDisplayResult_Click(object sender, EventArgs e)
		{
			onDisplay( this, e );
		}
		
		private void menuDeleteResult_Click(object sender, EventArgs e)
		{
			deleteSelectedItem();
		}

		/// <summary>
		/// Raises the flag and remarks edit only if the AutoUnlockerHandler, given the unlock and
		/// relock events, reports Unlocked. The handler is disposed when the block ends.
		/// </summary>
		private void menuEditFlagRemarks_Click(object sender, EventArgs e)
		{
			using ( AutoUnlockerHandler autoUnlocker = new AutoUnlockerHandler(
						this.temporaryUnlock,
						this.lockAgain,
						this,
						EventArgs.Empty,
						false ) )
			{
				if ( autoUnlocker.Unlocked ) {
					onEditFlag( this, e );
				}
			}
		}
		
		/// <summary>
		/// The check mark is toggled first, so subscribers read the new value through the matching
		/// property.
		/// </summary>
		private void menuShowNonPreserve_Click(object sender, EventArgs e)
		{
			menuShowNonPreserve.Checked = !menuShowNonPreserve.Checked;
			onShowNonPreserved( this, e );
		}

		private void menuFileter_Click(object sender, EventArgs e)
		{
			onFilter( this, e );
		}

		private void menuExpandAppl_Click(object sender, EventArgs e)
		{
			menuExpandAppl.Checked = !menuExpandAppl.Checked;
			onExpandApplicationTest( this, e );
		}

		private void menuShowAppend_Click(object sender, System.EventArgs e)
		{
			menuShowAppend.Checked = !menuShowAppend.Checked;
			onShowAppendData( this, e );
		}

		private void menuCustomize_Click(object sender, EventArgs e)
		{
			onProperties( this, e );
		}

		/// <summary>
		/// Errors from showing the import dialog go to the messenger instead of propagating.
		/// </summary>
		private void menuImportResult_Click(object sender, System.EventArgs e)
		{
			try
			{
				rawImportDialog.ShowDialog();	
			}
			catch ( Agilent.B1500.Nls.NlsException nex )
			{
				messenger.Notify( nex );
			}
			catch ( SystemException sex )
			{
				messenger.Notify( sex );
			}
		}

		/// <summary>
		/// Raises the import with all chosen files and the dialog's CancelEventArgs, so a
		/// subscriber can set Cancel to keep the dialog open. The folder is remembered only when
		/// the import was not cancelled, and the previous cursor is restored even on an exception.
		/// </summary>
		private void rawImportDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				onRawImport(
					this,
					new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(
						rawImportDialog.FileNames, e ) );
				if ( ! e.Cancel )
					Agilent.B1500.GuiModels.
						Applications.FileOp.PreserveCurrentDirectory( rawImportDialog );
			}
			finally
			{
				Cursor.Current = currentCursor;
			}
		}

		private void menuExportAsTestResult_Click(object sender, System.EventArgs e)
		{
			exportIndex = ExportSelect.TestResult;
			setExportType(exportIndex);
		}

		/// <summary>
		/// Same pattern as the import handler, for the test result dialog with a single file name;
		/// the compressed, CSV and XML handlers below follow it too.
		/// </summary>
		private void rawExportDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				onRawExport( this,
					new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(
					rawExportDialog.FileName, e ) );
				if ( ! e.Cancel )
					Agilent.B1500.GuiModels.
						Applications.FileOp.PreserveCurrentDirectory( rawExportDialog );
			}
			finally
			{
				Cursor.Current = currentCursor;
			}
		}

		private void menuExportAsCompressedTestResult_Click(object sender, System.EventArgs e)
		{
			exportIndex = ExportSelect.Compressed;
			setExportType(exportIndex);
		}

		private void rawZipExportDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				onRawZipExport( this,
					new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(
					rawZipExportDialog.FileName, e ) );
				if ( ! e.Cancel )
					Agilent.B1500.GuiModels.
						Applications.FileOp.PreserveCurrentDirectory( rawZipExportDialog );
			}
			finally
			{
				Cursor.Current = currentCursor;
			}
		}

		/// <summary>
		/// Lets subscribers react before the dialog opens, then sets up the shared exportDialog for
		/// CSV with the default name from CSVSettingsCoordinator.
		/// </summary>
		private void menuExportAsCsv_Click(object sender, System.EventArgs e)
		{
			oncsvExportFileOpen(sender,e);
			
			exportIndex = ExportSelect.CSV;
			exportDialog.Title = "CSV File Export";
			exportDialog.Filter = "CSV Files|*.csv|All Files|*.*";
			exportDialog.DefaultExt = "csv";
			exportDialog.SupportMultiDottedExtensions = false;
			exportDialog.AddExtension = true;
			exportDialog.OverwritePrompt = true;
			exportDialog.FileName = CSVSettingsCoordinator.GetDefaultFileName();
			exportDialog.ShowDialog();
		}

		private void csvExportDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				onCsvExport( this,
					new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(
					csvExportDialog.FileName, e ) );
				if ( ! e.Cancel )
					Agilent.B1500.GuiModels.
						Applications.FileOp.PreserveCurrentDirectory( csvExportDialog );
			}
			finally
			{
				Cursor.Current = currentCursor;
			}
		}

		private void menuExportAsXmlss_Click(object sender, System.EventArgs e)
		{
			exportIndex = ExportSelect.XML;
			setExportType(exportIndex);
		}

		private void xmlssExportDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				onXmlssExport( this,
					new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(
					xmlssExportDialog.FileName, e ) );
				if ( ! e.Cancel )
					Agilent.B1500.GuiModels.
						Applications.FileOp.PreserveCurrentDirectory( xmlssExportDialog );
			}
			finally
			{
				Cursor.Current = currentCursor;
			}
		}

		/// <summary>
		/// With several rows selected, the user chooses between one export per result into a folder
		/// and a single custom export; the form is preset to folder export. Closing the form with
		/// anything but OK exports nothing.
		/// </summary>
		private void menuExportUsingXslt_Click(object sender, System.EventArgs e)
		{
			if(GetSelectedItemCount() > 1)
			{
				exportConfirmForm.UseFolderExport = true;
				if(exportConfirmForm.ShowDialog() == DialogResult.OK)
				{
					if(exportConfirmForm.UseFolderExport)
					{
						onFolderExport(this, new ExportConfirmEventArgs("xslt"));
					}
					else
					{
						onCustomExport( this, e );
					}
				}
			}
			else
			{
				onCustomExport( this, e );
			}
		}

		private void menuExportToFolder_Click(object sender, EventArgs e)
		{
			onFolderExport(this, e);
		}

		private void menuAutoExport_Click(object sender, EventArgs e)
		{
			onAutoExport(this, e);
		}

		/// <summary>
		/// A header click drops any pending edit restore before the host re-sorts.
		/// </summary>
		private void testResultListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			this.editFlag = false;
			onColumnClick( this, e );
		}

		/// <summary>
		/// Handles OK on the shared exportDialog and raises the export event that matches
		/// exportIndex. For the customized text export, a name CanOverWrite rejects cancels the OK,
		/// so the dialog stays open. The folder is remembered only when nothing was cancelled.
		/// </summary>
		private void exportDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				switch( this.exportIndex )
				{
					case ExportSelect.TestResult:
						onRawExport( this,
							new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(
							exportDialog.FileName, e ));
						break;
					case ExportSelect.Compressed:
						onRawZipExport( this,
							new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(
							exportDialog.FileName, e ) );
						break;
					case ExportSelect.CSV:
						onCsvExport( this,
							new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(
							exportDialog.FileName, e ) );
						break;
					case ExportSelect.XML:
						onXmlssExport( this,
							new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(
							exportDialog.FileName, e ) );
						break;
					case ExportSelect.Customized:
						if ( CSVSettingsCoordinator.CanOverWrite(exportDialog.FileName) )
						{
							onCustomizedCSVExport(
								this,
								new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(
								exportDialog.FileName, e ) );
							// This case also remembers the folder of customizedCSVDialog, in
							// addition to exportDialog below.
							if ( ! e.Cancel )
								Agilent.B1500.GuiModels.
									Applications.FileOp.PreserveCurrentDirectory( customizedCSVDialog );
						}
						else
						{
							e.Cancel = true;
						}
						break;
				}
				if ( ! e.Cancel )
					Agilent.B1500.GuiModels.
						Applications.FileOp.PreserveCurrentDirectory( exportDialog );
			}
			finally
			{ Cursor.Current = currentCursor; }
		}

		/// <summary>
		/// Toggles the panel: raises Unexpand or Expand, switches the handle icon (0 collapsed, 1
		/// expanded), flips panelExtended and gives focus back to the list.
		/// </summary>
		private void testResultListHandle_Click(object sender, System.EventArgs e)
		{
			if ( panelExtended ) {
				onUnexpand( this, e );
				testResultListHandle.ImageIndex = 0;
			} else {
				onExpand( this, e );
				testResultListHandle.ImageIndex = 1;
			}
			panelExtended = ! panelExtended;
			testResultListHandle.Invalidate();
			this.testResultListView.Focus();
		}

		private void testResultListView_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
			{
				if(GetSelectedItemCount() != 0)
				{
					deleteSelectedItem();
				}
			}
		}

		private void testResultMenu_Popup(object sender, EventArgs e)
		{
			SetResultMenuEnabled();
		}

		/// <summary>
		/// Empty handlers preset into every backing delegate, so raising an event with no
		/// subscribers does nothing.
		/// </summary>
		private static void Fallback( object sender, EventArgs args ) { }
		private static void Fallback( object sender, ColumnClickEventArgs args ) { }
		private static void Fallback( object sender,
			Agilent.B1500.GuiModels.Applications.FileOp.EventArgs args ) { }

		private void csvExportingOptions_Click(object sender, EventArgs e)
		{
			CSVSettingsCoordinator.ShowCSVSettingsDialog();
		}

		/// <summary>
		/// Same flow as the My Format export, but a single export goes through
		/// onCustomizedDataExport, and a folder export uses the txt extension.
		/// </summary>
		private void customizedDataExport_Click(object sender, System.EventArgs e)
		{
			if(GetSelectedItemCount() > 1)
			{
				exportConfirmForm.UseFolderExport = true;
				if(exportConfirmForm.ShowDialog() == DialogResult.OK)
				{
					if(exportConfirmForm.UseFolderExport)
					{
						onFolderExport(this, new ExportConfirmEventArgs("txt"));
					}
					else
					{
						onCustomizedDataExport(this, e);
					}
				}
			}
			else
			{
				onCustomizedDataExport(this, e);
			}
		}

		/// <summary>
		/// Sets up the shared exportDialog from CSVSettingsCoordinator, marks exportIndex as
		/// Customized and opens the dialog. OverwritePrompt is off, and the overwrite check is left
		/// to CanOverWrite in exportDialog_FileOk.
		/// </summary>
		private void onCustomizedDataExport(object sender, EventArgs e)
		{
			oncsvExportFileOpen(sender,e);

			exportIndex = ExportSelect.Customized;
			exportDialog.FileName = CSVSettingsCoordinator.GetDefaultFileName();
			exportDialog.Filter = CSVSettingsCoordinator.GetFilter();
			exportDialog.DefaultExt = CSVSettingsCoordinator.GetDefaultExtn();
			exportDialog.Title = CSVSettingsCoordinator.GetTitle();
			exportDialog.SupportMultiDottedExtensions = true;
			exportDialog.AddExtension = true;
			exportDialog.OverwritePrompt = false;

			exportDialog.ShowDialog();
		}

		/// <summary>
		/// The export is raised only when CanOverWrite accepts the name; otherwise the OK is
		/// cancelled and the dialog stays open.
		/// </summary>
		private void customizedExporttoCSV_FileOK(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if ( CSVSettingsCoordinator.CanOverWrite(customizedCSVDialog.FileName) )
			{
				Cursor currentCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					onCustomizedCSVExport( this,
						new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(
						customizedCSVDialog.FileName, e ) );
					if ( ! e.Cancel )
						Agilent.B1500.GuiModels.
							Applications.FileOp.PreserveCurrentDirectory( customizedCSVDialog );
				}
				finally
				{
					Cursor.Current = currentCursor;
				}
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Same confirm-then-choose flow for any save dialog; a folder export uses that dialog's
		/// DefaultExt.
		/// </summary>
		private void ShowExportDialog(SaveFileDialog dialog, System.EventArgs e)
		{
			if(GetSelectedItemCount() > 1)
			{
                exportConfirmForm.UseFolderExport = true;
				if(exportConfirmForm.ShowDialog() == DialogResult.OK)
				{
                    if(exportConfirmForm.UseFolderExport)
					{
						onFolderExport(this, new ExportConfirmEventArgs(dialog.DefaultExt));
					}
					else
					{
						dialog.ShowDialog();
					}
				}
			}
			else
			{
				dialog.ShowDialog();
			}
		}

		/// <summary>
		/// Needs at least one selected row. Raises delete, then selects the row now at the first
		/// deleted position, or the one before it if that position is past the end: with 5 rows and
		/// row 4 deleted, 4 rows remain and row 3 is selected. An empty list resets the Edit and
		/// Export menus.
		/// </summary>
		private void deleteSelectedItem()
		{
			int deleteIndex = this.testResultListView.SelectedItems[0].Index;

			onDelete( this, EventArgs.Empty );

			if ( GetItemCount() == 0 )
			{
				editMenuChangeRequest( stateList.MenuEditInitState, this );
				exportMenuChangeRequest(stateList.MenuExportDataInit,this);
			}
			else{
				if(this.testResultListView.Items[GetItemCount() - 1].Index < deleteIndex)
				{
					this.testResultListView.Items[deleteIndex - 1].Selected = true;
					this.testResultListView.Items[deleteIndex - 1].Focused = true;
					this.testResultListView.EnsureVisible(deleteIndex - 1);
				}
				else
				{
					this.testResultListView.Items[deleteIndex].Selected = true;
					this.testResultListView.Items[deleteIndex].Focused = true;
					this.testResultListView.EnsureVisible(deleteIndex);
				}
			}
		}

		/// <summary>
		/// Stores the sort column and direction; Refresh makes the owner-drawn headers redraw the
		/// arrow.
		/// </summary>
		public void UpdateColumnHeader(TestResultItemIndex index, bool reversed)
		{
			sortedIndex = index;
			sortReversed = reversed;
			this.testResultListView.Refresh();
		}

		/// <summary>
		/// Rebuilds the header collection from the preference, adding visible headers only and
		/// always in the fixed order, then applies the stored widths to all eight headers. Does
		/// nothing while no preference is set.
		/// </summary>
		private void UpdateColumnHeaderByPreference()
		{
			if (preference != null)
			{
				Agilent.B1500.Profile.UserPreferenceData UserPreferenceData =
					preference.UserPreferenceData;
				
				this.testResultListView.Columns.Clear();
				if (UserPreferenceData.TestResult.Columns.Link.Visible == true)
					this.testResultListView.Columns.Add(this.preserveColumnHeader);
				
				if (UserPreferenceData.TestResult.Columns.Flag.Visible == true)
					this.testResultListView.Columns.Add(this.flagsColumnHeader);

                if (UserPreferenceData.TestResult.Columns.SetupName.Visible == true)
                    this.testResultListView.Columns.Add(this.setupTitleColumnHeader);
				
				if (UserPreferenceData.TestResult.Columns.Date.Visible == true)
					this.testResultListView.Columns.Add(this.DateColumnHeader);
				
				if (UserPreferenceData.TestResult.Columns.Count.Visible == true)
					this.testResultListView.Columns.Add(this.countColumnHeader);
				
				if (UserPreferenceData.TestResult.Columns.DeviceId.Visible == true)
					this.testResultListView.Columns.Add(this.targetColumnHeader);
				
				if (UserPreferenceData.TestResult.Columns.Remarks.Visible == true)
					this.testResultListView.Columns.Add(this.remarksColumnHeader);
				
				if (UserPreferenceData.TestResult.Columns.Parameters.Visible == true)
					this.testResultListView.Columns.Add(this.parametersColumnHeader);

				this.preserveColumnHeader.Width = UserPreferenceData.TestResult.Columns.Link.Width;
				this.flagsColumnHeader.Width = UserPreferenceData.TestResult.Columns.Flag.Width;
				this.setupTitleColumnHeader.Width = UserPreferenceData.TestResult.Columns.SetupName.Width;
				this.DateColumnHeader.Width = UserPreferenceData.TestResult.Columns.Date.Width;
				this.countColumnHeader.Width = UserPreferenceData.TestResult.Columns.Count.Width;
				this.targetColumnHeader.Width = UserPreferenceData.TestResult.Columns.DeviceId.Width;
				this.remarksColumnHeader.Width = UserPreferenceData.TestResult.Columns.Remarks.Width;
				this.parametersColumnHeader.Width = UserPreferenceData.TestResult.Columns.Parameters.Width;
			}
		}
	
		/// <summary>
		/// Draws a header with ellipsis trimming. On the sorted column it reserves room for the
		/// sort icon (image 1 when reversed, else 0) and places the icon right after the text. For
		/// a 100-pixel header and a 16-pixel icon, the text gets 84 pixels; text measuring 50 puts
		/// the icon at left + 50, and wider text is clamped so the icon sits at left + 84.
		/// </summary>
		private void testResultListView_DrawColumnHeader(System.Object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e)
		{
			using (StringFormat sf = new StringFormat())
			{
				string Str = e.Header.Text;
				sf.Trimming = StringTrimming.EllipsisCharacter;

				Image Img = null;
				Rectangle RectArea = e.Bounds;

				if (this.sortedIndex == this.GetOriginalTestResultViewIndex(e.ColumnIndex))
				{
					Img = this.sortSymbolIcon.Images[(this.sortReversed ? 1 : 0)];
					RectArea.Width -= Img.Width;
				}
				switch (e.Header.TextAlign)
				{
					case HorizontalAlignment.Center:
						sf.Alignment = StringAlignment.Center;
						break;
					case HorizontalAlignment.Right:
						sf.Alignment = StringAlignment.Far;
						break;
				}

				e.DrawBackground();
				using (SolidBrush b = new SolidBrush(e.ForeColor))
				{
					e.Graphics.DrawString(Str, e.Font, b, RectArea, sf);
				}
				if (this.sortedIndex == this.GetOriginalTestResultViewIndex(e.ColumnIndex))
				{
					float Width = e.Graphics.MeasureString(Str, e.Font).Width;
					if (Width > RectArea.Width)
					{
						Width = RectArea.Width;
					}
					e.Graphics.DrawImage(Img, RectArea.Left + Width, ((RectArea.Height - Img.Height) / 2));
				}
			}
		}

		/// <summary>
		/// Returns the root setup name of the first selected record. With no selection the record
		/// stays null and the call throws, which setFileName catches.
		/// </summary>
		private string getResultsName()
		{
			Agilent.B1500.Test.Products.ServiceInterface.ITestRecord record = null;
			TestResultItemCollection selectItems = GetSelectedItems();

			if (selectItems.Count > 0)
			{
				record = selectItems[0].Record;
			}
			
			return record.RootTestSetup;
		}

		/// <summary>
		/// Opens exportDialog with the selected result's setup name as the file name; any exception
		/// while building the name falls back to an empty name.
		/// </summary>
		private void setFileName()
		{
			try
			{
				exportDialog.FileName = this.fileNameReplace(getResultsName());
				exportDialog.ShowDialog();
			}
			catch
			{
				exportDialog.FileName = string.Empty;
				exportDialog.ShowDialog();
			}

		}

		/// <summary>
		/// Replaces each character that Path.GetInvalidFileNameChars lists with '_', so a name like
		/// A/B becomes A_B.
		/// </summary>
		private string fileNameReplace(string str)
		{
			string tempStr = str;

			char[] invalidStr = Path.GetInvalidFileNameChars();

			foreach (char c in invalidStr)
			{
				tempStr = tempStr.Replace(c, '_');
			}

			return tempStr;
		}

		/// <summary>
		/// Sets the title, filter, extension and overwrite prompt of the shared exportDialog for
		/// the given format, then opens it through setFileName. Any other value, such as CSV,
		/// changes nothing here.
		/// </summary>
		private void setExportType(ExportSelect exportIndex)
		{
			switch (exportIndex)
			{
				case ExportSelect.TestResult:
					this.exportIndex = ExportSelect.TestResult;
					exportDialog.Title = "Test Result Export";
					exportDialog.Filter = "EasyEXPERT Test Result Files|*.xtr|XML Files|*.xml|All Files|*.*";
					exportDialog.DefaultExt = "xtr";
					exportDialog.SupportMultiDottedExtensions = false;
					exportDialog.AddExtension = true;
					exportDialog.OverwritePrompt = true;
					this.setFileName();
					break;
				case ExportSelect.Compressed:
					this.exportIndex = ExportSelect.Compressed;
					exportDialog.Title = "Compressed Test Result Export";
					exportDialog.Filter = "EasyEXPERT Compressed Test Result Files|*.ztr";
					exportDialog.DefaultExt = "ztr";
					exportDialog.SupportMultiDottedExtensions = false;
					exportDialog.AddExtension = true;
					exportDialog.OverwritePrompt = true;
					this.setFileName();
					break;
				case ExportSelect.XML:
					this.exportIndex = ExportSelect.XML; 
					exportDialog.Title = "XML Style Sheet Export";
					exportDialog.Filter = "XML Files|*.xml|All Files|*.*";
					exportDialog.DefaultExt = "xml";
					exportDialog.SupportMultiDottedExtensions = false;
					exportDialog.AddExtension = true;
					exportDialog.OverwritePrompt = true;
					this.setFileName();
					break;
			}
		}

		#region IEditMenu メンバ

		/// <summary>
		/// IEditMenu commands that have no action for this list are left empty.
		/// </summary>
		public void Cut(){}

		public void Copy(){}

		public void Paste(){}

		public void Rename(){}

		public void Delete()
		{
			deleteSelectedItem();
		}

		public void DeleteAll(){}

		/// <summary>
		/// Shows the same context menu as a banner click.
		/// </summary>
		void IEditMenu.Select()
		{
			testResultMenu.Show( testResultListAreaBanner, new Point( testResultListAreaBanner.Width, 0 ) );
		}

		/// <summary>
		/// Unlike menuSelectAll_Click it doesn't focus the list first, so the Edit and Export
		/// states update only if the list already has focus.
		/// </summary>
		public void SelectAll()
		{
			this.testResultListView.BeginUpdate();
			foreach( ListViewItem item in this.testResultListView.Items )
			{
				item.Selected = true;
			}
			this.testResultListView.EndUpdate();
		}

		public void UnSelectAll()
		{
			this.testResultListView.BeginUpdate();
			foreach( ListViewItem item in this.testResultListView.Items )
			{
				item.Selected = false;
			}
			this.testResultListView.EndUpdate();
			exportMenuChangeRequest(stateList.MenuExportDataInit,this);
		}

		public void Extended(){}

		/// <summary>
		/// Same guarded flag and remarks edit as the menu item.
		/// </summary>
		public void RemarkFlag()
		{
			using ( AutoUnlockerHandler autoUnlocker = new AutoUnlockerHandler(
						this.temporaryUnlock,
						this.lockAgain,
						this,
						EventArgs.Empty,
						false ) )
			{
				if ( autoUnlocker.Unlocked ) {
					System.EventArgs e = new System.EventArgs();
					onEditFlag( this, e );
				}
			}
		}

		#endregion

		#region IExportMenu メンバ

		public void TestSetup(){}

		public void TestDifinition(){}

		public void TestResult()
		{
			exportIndex = ExportSelect.TestResult;
			setExportType(exportIndex);
		}

		public void CompressedTestResult()
		{
			exportIndex = ExportSelect.Compressed;
			setExportType(exportIndex);
		}

		/// <summary>
		/// Same CSV setup as menuExportAsCsv_Click, for the host's Export menu.
		/// </summary>
		public void CSV()
		{
			EventArgs args = new EventArgs();
			oncsvExportFileOpen(this,args);

			exportIndex = ExportSelect.CSV;
			exportDialog.Title = "CSV File Export";
			exportDialog.Filter = "CSV Files|*.csv|All Files|*.*";
			exportDialog.DefaultExt = "csv";
			exportDialog.SupportMultiDottedExtensions = false;
			exportDialog.AddExtension = true;
			exportDialog.OverwritePrompt = true;
			exportDialog.FileName = CSVSettingsCoordinator.GetDefaultFileName();
			exportDialog.ShowDialog();
		}

		public void XMLSpreadSheet()
		{
			exportIndex = ExportSelect.XML;
			setExportType(exportIndex);
		}

		/// <summary>
		/// Same flow as menuExportUsingXslt_Click.
		/// </summary>
		public void MyFormat()
		{
			EventArgs e = new EventArgs();
			if(GetSelectedItemCount() > 1)
			{
				exportConfirmForm.UseFolderExport = true;
				if(exportConfirmForm.ShowDialog() == DialogResult.OK)
				{
					if(exportConfirmForm.UseFolderExport)
					{
						onFolderExport(this, new ExportConfirmEventArgs("xslt"));
					}
					else
					{
						onCustomExport(this, e);
					}
				}
			}
			else
			{
				onCustomExport(this, e);
			}
		}

		/// <summary>
		/// Same flow as customizedDataExport_Click.
		/// </summary>
		void IExportMenu.Text()
		{
			EventArgs e = new EventArgs();
			if(GetSelectedItemCount() > 1)
			{
				exportConfirmForm.UseFolderExport = true;
				if(exportConfirmForm.ShowDialog() == DialogResult.OK)
				{
					if(exportConfirmForm.UseFolderExport)
					{
						onFolderExport(this, new ExportConfirmEventArgs("txt"));
					}
					else
					{
						onCustomizedDataExport(this, e);
					}
				}
			}
			else
			{
				onCustomizedDataExport(this, e);
			}
		}

		public void Folder()
		{
			EventArgs e = new EventArgs();
			onFolderExport(this, e);
		}

		public void Options(){}
		#endregion

		#region IImportMenu メンバ

		public void ImportTestSetup() {}

		public void ImportTestDifinition() {}

		/// <summary>
		/// Same as the Import menu item: errors go to the messenger.
		/// </summary>
		public void Data()
		{
			try
			{
				rawImportDialog.ShowDialog();
			}
			catch( Agilent.B1500.Nls.NlsException nex )
			{
				messenger.Notify( nex );
			}
			catch( SystemException sex )
			{
				messenger.Notify( sex );
			}
		}

		#endregion

		#region IRunMenu メンバ

		/// <summary>
		/// Same as the Recall menu item.
		/// </summary>
		public void DataRecall()
		{
			EventArgs e = new EventArgs();
			onRecall( this, e );
			if ( panelExtended )
			{
				testResultListHandle.PerformClick();
			}
		}

		#endregion

		/// <summary>
		/// Chooses the event from col, the logical column of the click that started the edit: the
		/// Device ID column raises EditTargetRequested, and the Remarks column raises
		/// EditRemarkRequested.
		/// </summary>
		private void resultListViewEditCoord_AfterEdit( object sender, LabelEditEventArgs e )
		{
			if(col == this.GetOriginalTestResultViewIndex(testResultListView.Columns.IndexOf(targetColumnHeader)))
			{
				editTargetRequested( this, e );
			}
			if(col == this.GetOriginalTestResultViewIndex(testResultListView.Columns.IndexOf(remarksColumnHeader)))
			{
				editRemarkRequested( this, e );
			}
		}

		/// <summary>
		/// Passes the coordinator's menu state on when someone has subscribed.
		/// </summary>
		private void resultListViewEditCoord_EditMenuChangeRequest( int[] list, IEditMenu menu )
		{
			if ( this.editMenuChangeRequest != null )
				this.editMenuChangeRequest( list, menu );
		}

		private void menuResultProperties_Click(object sender, EventArgs e)
		{
			onResultProperties( sender, e );
		}

		/// <summary>
		/// Remembers the row under any press for MouseClick and RenewItems. A right press also
		/// stores that row's record, or null on empty space, for ClickItem.
		/// </summary>
		private void testResultListView_MouseDown(object sender, MouseEventArgs e)
		{
			var item = this.testResultListView.GetItemAt(e.X, e.Y);
			if(item != null)
			{
				this.clickIndex = this.testResultListView.Items.IndexOf(item);
			}

			if(e.Button == MouseButtons.Right)
			{
				if ( item != null ) {
					int index = testResultListView.Items.IndexOf( item );
					TestResultItem result = ( TestResultItem ) testResultListView.Items[ index ].Tag;
					this.clickItem = result.Record;
				} else {
					this.clickItem = null;
				}
			}
		}

		public Agilent.B1500.Test.Products.ServiceInterface.ITestRecord ClickItem
		{
			get { return clickItem; }
		}

		/// <summary>
		/// Handles a left click on a cell and needs write access. After mapping the cell to its
		/// logical column it saves the top row, then, inside an unlock guard, toggles append data
		/// for Link, cycles the flag, or starts an in-place edit of Device ID or Remarks.
		/// </summary>
		private void testResultListView_MouseClick(object sender, MouseEventArgs e)
		{
			col = TestResultItemIndex.UNUSED;
			if(e.Button == MouseButtons.Left)
			{
				// Uses the first selected row, or else the row MouseDown recorded.
				ListViewItem item = null;
				if(GetSelectedItemCount() > 0)
				{
					item = this.testResultListView.SelectedItems[0];	
				}
				else
				{
					item = this.testResultListView.Items[this.clickIndex];
				}


				if(item != null)
				{
					this.clickIndex = item.Index;
					Agilent.B1500.Test.Products.ServiceInterface.ITestRecord result =
							((TestResultItem)item.Tag).Record;

					ListViewHitTestInfo listViewItem = this.testResultListView.HitTest(e.X, e.Y);

					ListViewItem.ListViewSubItem subitem = listViewItem.SubItem;
					if(subitem != null)
					{
						if( Agilent.B1500.Profile.UserAccountControl.WriteAccess == false )
						{
							return;
						}
						// A cell's position in its row equals its header's position in Columns,
						// since GetDisplayItem and the header rebuild follow the same order.
						col = GetOriginalTestResultViewIndex(listViewItem.Item.SubItems.IndexOf(listViewItem.SubItem));
						// Saved so RenewItems can restore the scroll position after the edit.
						this.topItemIndex = this.testResultListView.TopItem.Index;

						switch(col)
						{
							case TestResultItemIndex.LINK:
								// A click on the link cell toggles Show All Append Data just as
								// the menu item does.
								using ( AutoUnlockerHandler autoUnlocker = new AutoUnlockerHandler(
										this.temporaryUnlock,
										this.lockAgain,
										this,
										EventArgs.Empty,
										false ) )
								{
									if ( autoUnlocker.Unlocked ) {
                                        menuShowAppend.Checked = !menuShowAppend.Checked;
										onShowAppendData( this, e );
									}
								}
								break;
							case TestResultItemIndex.FLAG:
								using ( AutoUnlockerHandler autoUnlocker = new AutoUnlockerHandler(
										this.temporaryUnlock,
										this.lockAgain,
										this,
										EventArgs.Empty,
										false ) )
								{
									if ( autoUnlocker.Unlocked ) {
										this.editFlag = true;
										string strFlag = subitem.Text;

										// Cycles the flag from empty to !, ! to #, # to ? and ?
										// back to empty; any other text is left unchanged. The
										// host is then told through ClickFlag, with clickItem
										// holding the record.
										if(strFlag.Equals(String.Empty)) result.Flag = "!";
										else if (strFlag.Equals("!")) result.Flag = "#";
										else if (strFlag.Equals("#")) result.Flag = "?";
										else if (strFlag.Equals("?")) result.Flag = String.Empty;

										this.clickItem = result;
										this.onClickFlag( this, e );

									}
								}
								break;
							case TestResultItemIndex.DEVICE_ID:
								using ( AutoUnlockerHandler autoUnlocker = new AutoUnlockerHandler(
										this.temporaryUnlock,
										this.lockAgain,
										this,
										EventArgs.Empty,
										false ) )
								{
									if ( autoUnlocker.Unlocked ) {
										this.editFlag = true;
										this.clickItem = result;
										// Starts editing at the header's current position;
										// AfterEdit reports the result later.
										resultListViewEditCoord.BeginEdit(
											item.Index,
											targetColumnHeader.Index
											);
									}
								}
								break;
							case TestResultItemIndex.REMARKS:
								using ( AutoUnlockerHandler autoUnlocker = new AutoUnlockerHandler(
										this.temporaryUnlock,
										this.lockAgain,
										this,
										EventArgs.Empty,
										false ) )
								{
									if ( autoUnlocker.Unlocked ) {
										this.editFlag = true;
										this.clickItem = result;
										resultListViewEditCoord.BeginEdit(
											item.Index,
											remarksColumnHeader.Index
											);
									}
								}
								break;
						}
					}
				}
			}
		}

        /// <summary>
        /// On a double click with exactly one row selected, opens a preview for a cell in any
        /// column other than Link, Flag, Device ID and Remarks, which have click actions of their
        /// own. This col is local and leaves the field unchanged.
        /// </summary>
        private void testResultListView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if( GetSelectedItemCount() == 1 )
			{

				TestResultItemIndex col = TestResultItemIndex.UNUSED;
				ListViewHitTestInfo itemInfo = this.testResultListView.HitTest(e.X, e.Y);
				ListViewItem.ListViewSubItem subitem = itemInfo.SubItem;
				if(subitem != null)
				{
					col = GetOriginalTestResultViewIndex(itemInfo.Item.SubItems.IndexOf(itemInfo.SubItem));
					this.topItemIndex = this.testResultListView.TopItem.Index;

					switch(col)
					{
						case TestResultItemIndex.LINK:
							break;
						case TestResultItemIndex.FLAG:
							break;
						case TestResultItemIndex.SETUP_NAME:
						case TestResultItemIndex.DATE:
						case TestResultItemIndex.COUNT:
						default:
							this.onDisplayPreview( this, e );
							break;
						case TestResultItemIndex.DEVICE_ID:
							break;
						case TestResultItemIndex.REMARKS:
							break;
					}
				}

			}
		}

		
		/// <summary>
		/// Opens the Excel export settings through CSVSettingsCoordinator.
		/// </summary>
		private void excelExportingOptions_Click( object sender, EventArgs e )
		{
			CSVSettingsCoordinator.ShowExcelSettingsDialog();
		}

        /// <summary>
        /// Raises PreferenceChangeRequest for the host.
        /// </summary>
        private void menuColumns_Click(object sender, EventArgs e)
        {
            onPreferenceChangeRequest(this, EventArgs.Empty);
        }

		/// <summary>
		/// Detaches from and disposes the edit coordinator before disposing the designer
		/// components.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				this.resultListViewEditCoord.AfterEdit -= new LabelEditEventHandler( resultListViewEditCoord_AfterEdit );
				this.resultListViewEditCoord.EditMenuChangeRequest -= new EditMenuChangeRequestEventHandler( resultListViewEditCoord_EditMenuChangeRequest );
				this.resultListViewEditCoord.Dispose();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.ColumnHeader preserveColumnHeader;
		private System.Windows.Forms.ColumnHeader flagsColumnHeader;
		private System.Windows.Forms.ColumnHeader setupTitleColumnHeader;
		private System.Windows.Forms.ColumnHeader DateColumnHeader;
		private System.Windows.Forms.ColumnHeader countColumnHeader;
		private System.Windows.Forms.ColumnHeader targetColumnHeader;
		private System.Windows.Forms.ColumnHeader remarksColumnHeader;
		private Agilent.B1500.GuiModels.ScrollNoticeListView testResultListView;
		private System.Windows.Forms.ContextMenu testResultMenu;
		private System.Windows.Forms.Button testResultListHandle;
		private System.Windows.Forms.ImageList testResultListHandleIcon;
		private System.Windows.Forms.MenuItem menuCancel;
		private System.Windows.Forms.MenuItem menuEditResult;
		private System.Windows.Forms.MenuItem menuEditFlagRemarks;
		private System.Windows.Forms.MenuItem menuCustomize;
		private System.Windows.Forms.SaveFileDialog rawExportDialog;
		private System.Windows.Forms.SaveFileDialog rawZipExportDialog;
		private System.Windows.Forms.SaveFileDialog csvExportDialog;
		private System.Windows.Forms.SaveFileDialog xmlssExportDialog;
		private TestResultExportConfirmForm exportConfirmForm;
		private System.Windows.Forms.MenuItem menuSelectAll;
		private System.Windows.Forms.MenuItem menuUnselectAll;
		private System.Windows.Forms.MenuItem menuDisplayResult;
		private System.Windows.Forms.MenuItem menuRecallResult;
		private System.Windows.Forms.MenuItem menuFilter;
		private System.Windows.Forms.MenuItem menuShowNonPreserve;
		private System.Windows.Forms.MenuItem menuFilterData;
		private System.Windows.Forms.MenuItem menuImportResult;
		private System.Windows.Forms.MenuItem menuExportAsTestResult;
		private System.Windows.Forms.MenuItem menuExportAsCompressedTestResult;
		private System.Windows.Forms.MenuItem menuExportAsCsv;
		private System.Windows.Forms.MenuItem menuExportAsXmlss;
		private System.Windows.Forms.MenuItem menuExportUsingXslt;
		private System.Windows.Forms.MenuItem menuDeleteResult;
		private System.Windows.Forms.Button testResultListAreaBanner;
		private System.Windows.Forms.MenuItem menuCancelSeparator;
		private System.Windows.Forms.MenuItem menuSelectSeparator;
		private System.Windows.Forms.MenuItem menuRecallSeparator;
		private System.Windows.Forms.MenuItem menuEditSeparator;
		private System.Windows.Forms.Panel listPanel;
		private System.Windows.Forms.Panel buttonsPanel;
		private System.Windows.Forms.MenuItem menuAutoExport;
		private System.Windows.Forms.MenuItem menuExpandAppl;
		private System.Windows.Forms.MenuItem menuShowAppend;
		private Agilent.B1500.GuiModels.ControlKey ctrlButton;
		private Agilent.B1500.GuiModels.ShiftKey shiftButton;
		private System.Windows.Forms.MenuItem menuExportToFolder;
		private System.Windows.Forms.MenuItem csvExportingOptions;
		private System.Windows.Forms.MenuItem customizedDataExport;
		private System.Windows.Forms.SaveFileDialog customizedCSVDialog;
		private System.Windows.Forms.SaveFileDialog exportDialog;
		private System.Windows.Forms.MenuItem menuExport;
		private System.Windows.Forms.ImageList sortSymbolIcon;
		private System.Windows.Forms.MenuItem menuExportOptions;
		private System.Windows.Forms.MenuItem menuImportSeparator;
		private System.Windows.Forms.MenuItem menuResultProperties;
		private System.Windows.Forms.OpenFileDialog rawImportDialog;
		private System.Windows.Forms.MenuItem excelExportingOptions;
		private Agilent.B1500.GuiModels.NonSelectableButton exportButton;
		private System.Windows.Forms.ColumnHeader parametersColumnHeader;
		private System.Windows.Forms.MenuItem menuColumns;

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// Creates and lays out the child controls, menus and dialogs. All eight column headers are
		/// added here, but UpdateColumnHeaderByPreference later rebuilds that set from the
		/// preference. The list is owner-drawn, and the export, Ctrl and Shift buttons and the list
		/// handle start hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestResultCheckBoxListUI));
			this.panel = new System.Windows.Forms.Panel();
			this.listPanel = new System.Windows.Forms.Panel();
			this.exportButton = new Agilent.B1500.GuiModels.NonSelectableButton();
			this.shiftButton = new Agilent.B1500.GuiModels.ShiftKey();
			this.ctrlButton = new Agilent.B1500.GuiModels.ControlKey();
			this.testResultListView = new Agilent.B1500.GuiModels.ScrollNoticeListView();
			this.preserveColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.flagsColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.setupTitleColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.DateColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.countColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.targetColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.remarksColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.parametersColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.testResultMenu = new System.Windows.Forms.ContextMenu();
			this.menuCancel = new System.Windows.Forms.MenuItem();
			this.menuCancelSeparator = new System.Windows.Forms.MenuItem();
			this.menuSelectAll = new System.Windows.Forms.MenuItem();
			this.menuUnselectAll = new System.Windows.Forms.MenuItem();
			this.menuSelectSeparator = new System.Windows.Forms.MenuItem();
			this.menuDisplayResult = new System.Windows.Forms.MenuItem();
			this.menuRecallResult = new System.Windows.Forms.MenuItem();
			this.menuRecallSeparator = new System.Windows.Forms.MenuItem();
			this.menuFilter = new System.Windows.Forms.MenuItem();
			this.menuShowNonPreserve = new System.Windows.Forms.MenuItem();
			this.menuFilterData = new System.Windows.Forms.MenuItem();
			this.menuExpandAppl = new System.Windows.Forms.MenuItem();
			this.menuShowAppend = new System.Windows.Forms.MenuItem();
			this.menuEditResult = new System.Windows.Forms.MenuItem();
			this.menuEditFlagRemarks = new System.Windows.Forms.MenuItem();
			this.menuDeleteResult = new System.Windows.Forms.MenuItem();
			this.menuImportSeparator = new System.Windows.Forms.MenuItem();
			this.menuImportResult = new System.Windows.Forms.MenuItem();
			this.menuExport = new System.Windows.Forms.MenuItem();
			this.menuExportAsTestResult = new System.Windows.Forms.MenuItem();
			this.menuExportAsCompressedTestResult = new System.Windows.Forms.MenuItem();
			this.customizedDataExport = new System.Windows.Forms.MenuItem();
			this.menuExportAsCsv = new System.Windows.Forms.MenuItem();
			this.menuExportAsXmlss = new System.Windows.Forms.MenuItem();
			this.menuExportUsingXslt = new System.Windows.Forms.MenuItem();
			this.menuExportToFolder = new System.Windows.Forms.MenuItem();
			this.menuExportOptions = new System.Windows.Forms.MenuItem();
			this.csvExportingOptions = new System.Windows.Forms.MenuItem();
			this.menuAutoExport = new System.Windows.Forms.MenuItem();
			this.excelExportingOptions = new System.Windows.Forms.MenuItem();
			this.menuEditSeparator = new System.Windows.Forms.MenuItem();
			this.menuCustomize = new System.Windows.Forms.MenuItem();
			this.menuResultProperties = new System.Windows.Forms.MenuItem();
			this.menuColumns = new System.Windows.Forms.MenuItem();
			this.buttonsPanel = new System.Windows.Forms.Panel();
			this.testResultListAreaBanner = new System.Windows.Forms.Button();
			this.testResultListHandle = new System.Windows.Forms.Button();
			this.testResultListHandleIcon = new System.Windows.Forms.ImageList(this.components);
			this.rawExportDialog = new System.Windows.Forms.SaveFileDialog();
			this.csvExportDialog = new System.Windows.Forms.SaveFileDialog();
			this.xmlssExportDialog = new System.Windows.Forms.SaveFileDialog();
			this.rawZipExportDialog = new System.Windows.Forms.SaveFileDialog();
			this.customizedCSVDialog = new System.Windows.Forms.SaveFileDialog();
			this.exportDialog = new System.Windows.Forms.SaveFileDialog();
			this.sortSymbolIcon = new System.Windows.Forms.ImageList(this.components);
			this.rawImportDialog = new System.Windows.Forms.OpenFileDialog();
			this.panel.SuspendLayout();
			this.listPanel.SuspendLayout();
			this.buttonsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.BackColor = System.Drawing.SystemColors.Control;
			this.panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel.Controls.Add(this.listPanel);
			this.panel.Controls.Add(this.buttonsPanel);
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new System.Drawing.Point(0, 0);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(958, 114);
			this.panel.TabIndex = 0;
			// 
			// listPanel
			// 
			this.listPanel.Controls.Add(this.exportButton);
			this.listPanel.Controls.Add(this.shiftButton);
			this.listPanel.Controls.Add(this.ctrlButton);
			this.listPanel.Controls.Add(this.testResultListView);
			this.listPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listPanel.Location = new System.Drawing.Point(24, 0);
			this.listPanel.Name = "listPanel";
			this.listPanel.Size = new System.Drawing.Size(930, 110);
			this.listPanel.TabIndex = 1;
			// 
			// exportButton
			// 
			this.exportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.exportButton.BackColor = System.Drawing.SystemColors.Window;
			this.exportButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.exportButton.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.exportButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.exportButton.Location = new System.Drawing.Point(728, 65);
			this.exportButton.Name = "exportButton";
			this.exportButton.Size = new System.Drawing.Size(60, 24);
			this.exportButton.TabIndex = 3;
			this.exportButton.TabStop = false;
			this.exportButton.Text = "Export";
			this.exportButton.UseVisualStyleBackColor = false;
			this.exportButton.Visible = false;
			// 
			// shiftButton
			// 
			this.shiftButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.shiftButton.BackColor = System.Drawing.SystemColors.Window;
			this.shiftButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.shiftButton.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.shiftButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.shiftButton.Location = new System.Drawing.Point(850, 65);
			this.shiftButton.Name = "shiftButton";
			this.shiftButton.Size = new System.Drawing.Size(48, 24);
			this.shiftButton.TabIndex = 2;
			this.shiftButton.TabStop = false;
			this.shiftButton.Text = "Shift";
			this.shiftButton.UseVisualStyleBackColor = false;
			this.shiftButton.Visible = false;
			// 
			// ctrlButton
			// 
			this.ctrlButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ctrlButton.BackColor = System.Drawing.SystemColors.Window;
			this.ctrlButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ctrlButton.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ctrlButton.Location = new System.Drawing.Point(794, 65);
			this.ctrlButton.Name = "ctrlButton";
			this.ctrlButton.Size = new System.Drawing.Size(48, 24);
			this.ctrlButton.TabIndex = 1;
			this.ctrlButton.TabStop = false;
			this.ctrlButton.Text = "Ctrl";
			this.ctrlButton.UseVisualStyleBackColor = false;
			this.ctrlButton.Visible = false;
			// 
			// testResultListView
			// 
			this.testResultListView.AllowColumnReorder = true;
			this.testResultListView.BackColor = System.Drawing.SystemColors.Window;
			this.testResultListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.testResultListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.preserveColumnHeader,
            this.flagsColumnHeader,
            this.setupTitleColumnHeader,
            this.DateColumnHeader,
            this.countColumnHeader,
            this.targetColumnHeader,
            this.remarksColumnHeader,
            this.parametersColumnHeader});
			this.testResultListView.ContextMenu = this.testResultMenu;
			this.testResultListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.testResultListView.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.testResultListView.FullRowSelect = true;
			this.testResultListView.GridLines = true;
			this.testResultListView.HideSelection = false;
			this.testResultListView.Location = new System.Drawing.Point(0, 0);
			this.testResultListView.Name = "testResultListView";
			this.testResultListView.OwnerDraw = true;
			this.testResultListView.Size = new System.Drawing.Size(930, 110);
			this.testResultListView.TabIndex = 0;
			this.testResultListView.UseCompatibleStateImageBehavior = false;
			this.testResultListView.View = System.Windows.Forms.View.Details;
			this.testResultListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.testResultListView_ColumnClick);
			this.testResultListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.testResultListView_KeyDown);
			this.testResultListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.testResultListView_MouseClick);
			this.testResultListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.testResultListView_MouseDoubleClick);
			this.testResultListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.testResultListView_MouseDown);
			// 
			// preserveColumnHeader
			// 
			this.preserveColumnHeader.Text = "";
			this.preserveColumnHeader.Width = 27;
			// 
			// flagsColumnHeader
			// 
			this.flagsColumnHeader.Text = "Flag";
			this.flagsColumnHeader.Width = 61;
			// 
			// setupTitleColumnHeader
			// 
			this.setupTitleColumnHeader.Text = "Setup Name";
			this.setupTitleColumnHeader.Width = 240;
			// 
			// DateColumnHeader
			// 
			this.DateColumnHeader.Text = "Date";
			this.DateColumnHeader.Width = 186;
			// 
			// countColumnHeader
			// 
			this.countColumnHeader.Text = "Count";
			this.countColumnHeader.Width = 82;
			// 
			// targetColumnHeader
			// 
			this.targetColumnHeader.Text = "Device ID";
			this.targetColumnHeader.Width = 145;
			// 
			// remarksColumnHeader
			// 
			this.remarksColumnHeader.Text = "Remarks";
			this.remarksColumnHeader.Width = 166;
			// 
			// parametersColumnHeader
			// 
			this.parametersColumnHeader.Text = "Parameters";
			this.parametersColumnHeader.Width = 240;
			// 
			// testResultMenu
			// 
			this.testResultMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuCancel,
            this.menuCancelSeparator,
            this.menuSelectAll,
            this.menuUnselectAll,
            this.menuSelectSeparator,
            this.menuDisplayResult,
            this.menuRecallResult,
            this.menuRecallSeparator,
            this.menuFilter,
            this.menuEditResult,
            this.menuImportSeparator,
            this.menuImportResult,
            this.menuExport,
            this.menuExportToFolder,
            this.menuExportOptions,
            this.menuEditSeparator,
            this.menuCustomize,
            this.menuResultProperties,
            this.menuColumns});
			this.testResultMenu.Popup += new System.EventHandler(this.testResultMenu_Popup);
			// 
			// menuCancel
			// 
			this.menuCancel.Index = 0;
			this.menuCancel.Text = "Cancel";
			// 
			// menuCancelSeparator
			// 
			this.menuCancelSeparator.Index = 1;
			this.menuCancelSeparator.Text = "-";
			// 
			// menuSelectAll
			// 
			this.menuSelectAll.Index = 2;
			this.menuSelectAll.Text = "&Select All";
			this.menuSelectAll.Click += new System.EventHandler(this.menuSelectAll_Click);
			// 
			// menuUnselectAll
			// 
			this.menuUnselectAll.Index = 3;
			this.menuUnselectAll.Text = "&Unselect All";
			this.menuUnselectAll.Click += new System.EventHandler(this.menuUnselectAll_Click);
			// 
			// menuSelectSeparator
			// 
			this.menuSelectSeparator.Index = 4;
			this.menuSelectSeparator.Text = "-";
			// 
			// menuDisplayResult
			// 
			this.menuDisplayResult.Index = 5;
			this.menuDisplayResult.Text = "&Display Data";
			this.menuDisplayResult.Click += new System.EventHandler(this.menuDisplayResult_Click);
			// 
			// menuRecallResult
			// 
			this.menuRecallResult.Index = 6;
			this.menuRecallResult.Text = "&Recall";
			this.menuRecallResult.Click += new System.EventHandler(this.menuRecallResult_Click);
			// 
			// menuRecallSeparator
			// 
			this.menuRecallSeparator.Index = 7;
			this.menuRecallSeparator.Text = "-";
			// 
			// menuFilter
			// 
			this.menuFilter.Index = 8;
			this.menuFilter.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuShowNonPreserve,
            this.menuFilterData,
            this.menuExpandAppl,
            this.menuShowAppend});
			this.menuFilter.Text = "&Filter";
			// 
			// menuShowNonPreserve
			// 
			this.menuShowNonPreserve.Index = 0;
			this.menuShowNonPreserve.Text = "&Show Deleted Data";
			this.menuShowNonPreserve.Click += new System.EventHandler(this.menuShowNonPreserve_Click);
			// 
			// menuFilterData
			// 
			this.menuFilterData.Index = 1;
			this.menuFilterData.Text = "&Filter...";
			this.menuFilterData.Click += new System.EventHandler(this.menuFileter_Click);
			// 
			// menuExpandAppl
			// 
			this.menuExpandAppl.Index = 2;
			this.menuExpandAppl.Text = "Expand Application Test Results";
			this.menuExpandAppl.Click += new System.EventHandler(this.menuExpandAppl_Click);
			// 
			// menuShowAppend
			// 
			this.menuShowAppend.Index = 3;
			this.menuShowAppend.Text = "Show All Append Data";
			this.menuShowAppend.Click += new System.EventHandler(this.menuShowAppend_Click);
			// 
			// menuEditResult
			// 
			this.menuEditResult.Index = 9;
			this.menuEditResult.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuEditFlagRemarks,
            this.menuDeleteResult});
			this.menuEditResult.Text = "&Edit";
			// 
			// menuEditFlagRemarks
			// 
			this.menuEditFlagRemarks.Index = 0;
			this.menuEditFlagRemarks.Text = "Flag && Remarks...";
			this.menuEditFlagRemarks.Click += new System.EventHandler(this.menuEditFlagRemarks_Click);
			// 
			// menuDeleteResult
			// 
			this.menuDeleteResult.Index = 1;
			this.menuDeleteResult.Text = "Delete";
			this.menuDeleteResult.Click += new System.EventHandler(this.menuDeleteResult_Click);
			// 
			// menuImportSeparator
			// 
			this.menuImportSeparator.Index = 10;
			this.menuImportSeparator.Text = "-";
			// 
			// menuImportResult
			// 
			this.menuImportResult.Index = 11;
			this.menuImportResult.Text = "&Import...";
			this.menuImportResult.Click += new System.EventHandler(this.menuImportResult_Click);
			// 
			// menuExport
			// 
			this.menuExport.Index = 12;
			this.menuExport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuExportAsTestResult,
            this.menuExportAsCompressedTestResult,
            this.customizedDataExport,
            this.menuExportAsCsv,
            this.menuExportAsXmlss,
            this.menuExportUsingXslt});
			this.menuExport.Text = "&Export";
			// 
			// menuExportAsTestResult
			// 
			this.menuExportAsTestResult.Index = 0;
			this.menuExportAsTestResult.Text = "As Test &Result...";
			this.menuExportAsTestResult.Click += new System.EventHandler(this.menuExportAsTestResult_Click);
			// 
			// menuExportAsCompressedTestResult
			// 
			this.menuExportAsCompressedTestResult.Index = 1;
			this.menuExportAsCompressedTestResult.Text = "As Com&pressed Test Result...";
			this.menuExportAsCompressedTestResult.Click += new System.EventHandler(this.menuExportAsCompressedTestResult_Click);
			// 
			// customizedDataExport
			// 
			this.customizedDataExport.Index = 2;
			this.customizedDataExport.Text = "As &Text File...";
			this.customizedDataExport.Click += new System.EventHandler(this.customizedDataExport_Click);
			// 
			// menuExportAsCsv
			// 
			this.menuExportAsCsv.Index = 3;
			this.menuExportAsCsv.Text = "As &CSV...";
			this.menuExportAsCsv.Click += new System.EventHandler(this.menuExportAsCsv_Click);
			// 
			// menuExportAsXmlss
			// 
			this.menuExportAsXmlss.Index = 4;
			this.menuExportAsXmlss.Text = "As &XML Spread Sheet...";
			this.menuExportAsXmlss.Click += new System.EventHandler(this.menuExportAsXmlss_Click);
			// 
			// menuExportUsingXslt
			// 
			this.menuExportUsingXslt.Index = 5;
			this.menuExportUsingXslt.Text = "In &My Format...";
			this.menuExportUsingXslt.Click += new System.EventHandler(this.menuExportUsingXslt_Click);
			// 
			// menuExportToFolder
			// 
			this.menuExportToFolder.Index = 13;
			this.menuExportToFolder.Text = "Export to &Folder...";
			this.menuExportToFolder.Click += new System.EventHandler(this.menuExportToFolder_Click);
			// 
			// menuExportOptions
			// 
			this.menuExportOptions.Index = 14;
			this.menuExportOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.csvExportingOptions,
            this.menuAutoExport,
            this.excelExportingOptions});
			this.menuExportOptions.Text = "Export &Options";
			// 
			// csvExportingOptions
			// 
			this.csvExportingOptions.Index = 0;
			this.csvExportingOptions.Text = "&Text File Export...";
			this.csvExportingOptions.Click += new System.EventHandler(this.csvExportingOptions_Click);
			// 
			// menuAutoExport
			// 
			this.menuAutoExport.Index = 1;
			this.menuAutoExport.Text = "&Auto Export...";
			this.menuAutoExport.Click += new System.EventHandler(this.menuAutoExport_Click);
			// 
			// excelExportingOptions
			// 
			this.excelExportingOptions.Index = 2;
			this.excelExportingOptions.Text = "&Excel Export...";
			this.excelExportingOptions.Click += new System.EventHandler(this.excelExportingOptions_Click);
			// 
			// menuEditSeparator
			// 
			this.menuEditSeparator.Index = 15;
			this.menuEditSeparator.Text = "-";
			// 
			// menuCustomize
			// 
			this.menuCustomize.Index = 16;
			this.menuCustomize.Text = "&Customize...";
			this.menuCustomize.Click += new System.EventHandler(this.menuCustomize_Click);
			// 
			// menuResultProperties
			// 
			this.menuResultProperties.Index = 17;
			this.menuResultProperties.Text = "&Properties...";
			this.menuResultProperties.Click += new System.EventHandler(this.menuResultProperties_Click);
			// 
			// menuColumns
			// 
			this.menuColumns.Index = 18;
			this.menuColumns.Text = "Preference...";
			this.menuColumns.Click += new System.EventHandler(this.menuColumns_Click);
			// 
			// buttonsPanel
			// 
			this.buttonsPanel.Controls.Add(this.testResultListAreaBanner);
			this.buttonsPanel.Controls.Add(this.testResultListHandle);
			this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.buttonsPanel.Location = new System.Drawing.Point(0, 0);
			this.buttonsPanel.Name = "buttonsPanel";
			this.buttonsPanel.Size = new System.Drawing.Size(24, 110);
			this.buttonsPanel.TabIndex = 0;
			// 
			// testResultListAreaBanner
			// 
			this.testResultListAreaBanner.Dock = System.Windows.Forms.DockStyle.Fill;
			this.testResultListAreaBanner.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.testResultListAreaBanner.Image = ((System.Drawing.Image)(resources.GetObject("testResultListAreaBanner.Image")));
			this.testResultListAreaBanner.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.testResultListAreaBanner.Location = new System.Drawing.Point(0, 23);
			this.testResultListAreaBanner.Name = "testResultListAreaBanner";
			this.testResultListAreaBanner.Size = new System.Drawing.Size(24, 87);
			this.testResultListAreaBanner.TabIndex = 1;
			this.testResultListAreaBanner.Tag = "Results";
			this.testResultListAreaBanner.Click += new System.EventHandler(this.testResultListAreaBanner_Click);
			this.testResultListAreaBanner.Paint += new System.Windows.Forms.PaintEventHandler(this.testResultListAreaBanner_Paint);
			this.testResultListAreaBanner.KeyDown += new System.Windows.Forms.KeyEventHandler(this.testResultListAreaBanner_KeyDown);
			// 
			// testResultListHandle
			// 
			this.testResultListHandle.BackColor = System.Drawing.SystemColors.Control;
			this.testResultListHandle.Dock = System.Windows.Forms.DockStyle.Top;
			this.testResultListHandle.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.testResultListHandle.ImageIndex = 0;
			this.testResultListHandle.ImageList = this.testResultListHandleIcon;
			this.testResultListHandle.Location = new System.Drawing.Point(0, 0);
			this.testResultListHandle.Name = "testResultListHandle";
			this.testResultListHandle.Size = new System.Drawing.Size(24, 23);
			this.testResultListHandle.TabIndex = 0;
			this.testResultListHandle.UseVisualStyleBackColor = false;
			this.testResultListHandle.Visible = false;
			this.testResultListHandle.Click += new System.EventHandler(this.testResultListHandle_Click);
			// 
			// testResultListHandleIcon
			// 
			this.testResultListHandleIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("testResultListHandleIcon.ImageStream")));
			this.testResultListHandleIcon.TransparentColor = System.Drawing.Color.White;
			this.testResultListHandleIcon.Images.SetKeyName(0, "");
			this.testResultListHandleIcon.Images.SetKeyName(1, "");
			// 
			// rawExportDialog
			// 
			this.rawExportDialog.DefaultExt = "xtr";
			this.rawExportDialog.Filter = "EasyEXPERT Test Result Files|*.xtr|XML Files|*.xml|All Files|*.*";
			this.rawExportDialog.RestoreDirectory = true;
			this.rawExportDialog.Title = "Test Result Export";
			this.rawExportDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.rawExportDialog_FileOk);
			// 
			// csvExportDialog
			// 
			this.csvExportDialog.DefaultExt = "csv";
			this.csvExportDialog.Filter = "CSV Files|*.csv|All Files|*.*";
			this.csvExportDialog.RestoreDirectory = true;
			this.csvExportDialog.Title = "CSV File Export";
			this.csvExportDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.csvExportDialog_FileOk);
			// 
			// xmlssExportDialog
			// 
			this.xmlssExportDialog.DefaultExt = "xml";
			this.xmlssExportDialog.Filter = "XML Files|*.xml|All Files|*.*";
			this.xmlssExportDialog.RestoreDirectory = true;
			this.xmlssExportDialog.Title = "XML Style Sheet Export";
			this.xmlssExportDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.xmlssExportDialog_FileOk);
			// 
			// rawZipExportDialog
			// 
			this.rawZipExportDialog.DefaultExt = "ztr";
			this.rawZipExportDialog.Filter = "EasyEXPERT Compressed Test Result Files|*.ztr";
			this.rawZipExportDialog.RestoreDirectory = true;
			this.rawZipExportDialog.Title = "Compressed Test Result Export";
			this.rawZipExportDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.rawZipExportDialog_FileOk);
			// 
			// customizedCSVDialog
			// 
			this.customizedCSVDialog.DefaultExt = "csv";
			this.customizedCSVDialog.Filter = "CSV(Comma delimited)|*.csv|Text(Tab delimited)|*.Txt|Formatted Text(Space delimi" +
			"ted)|*.PRN|All Files|*.*";
			this.customizedCSVDialog.RestoreDirectory = true;
			this.customizedCSVDialog.Title = "Customized Data Export";
			this.customizedCSVDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.customizedExporttoCSV_FileOK);
			// 
			// exportDialog
			// 
			this.exportDialog.RestoreDirectory = true;
			this.exportDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.exportDialog_FileOk);
			// 
			// sortSymbolIcon
			// 
			this.sortSymbolIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("sortSymbolIcon.ImageStream")));
			this.sortSymbolIcon.TransparentColor = System.Drawing.Color.White;
			this.sortSymbolIcon.Images.SetKeyName(0, "");
			this.sortSymbolIcon.Images.SetKeyName(1, "");
			// 
			// rawImportDialog
			// 
			this.rawImportDialog.CheckFileExists = false;
			this.rawImportDialog.DefaultExt = "xtr";
			this.rawImportDialog.Filter = "EasyEXPERT (Compressed) Test Result Files|*.xtr;*.ztr|XML Files|*.xml|All Files" +
			"|*.*";
			this.rawImportDialog.FilterIndex = 0;
			this.rawImportDialog.Multiselect = true;
			this.rawImportDialog.RestoreDirectory = true;
			this.rawImportDialog.Title = "Test Result Import";
			this.rawImportDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.rawImportDialog_FileOk);
			// 
			// TestResultCheckBoxListUI
			// 
			this.Controls.Add(this.panel);
			this.Name = "TestResultCheckBoxListUI";
			this.Size = new System.Drawing.Size(958, 114);
			this.Enter += new System.EventHandler(this.TestResultCheckBoxListUI_Enter);
			this.Leave += new System.EventHandler(this.TestResultCheckBoxListUI_Leave);
			this.panel.ResumeLayout(false);
			this.listPanel.ResumeLayout(false);
			this.buttonsPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region ITestResultListUI メンバ

		/// <summary>
		/// The explicit ITestResultListUI members forward to the control's own properties and
		/// methods.
		/// </summary>
		System.Windows.Forms.Form ITestResultListUI.ParentForm
		{
			get { return this.ParentForm; }
		}

		int ITestResultListUI.Height
		{
			get { return this.Height; }
		}

		bool ITestResultListUI.Visible
		{
			get { return this.Visible; }
			set { this.Visible = value; }
		}

		System.Drawing.Point ITestResultListUI.PointToScreen(System.Drawing.Point p)
		{
			return this.PointToScreen(p);
		}

		#endregion


	    /// <summary>
	    /// Signatures shared by the direct and the Invoke-based implementations, so update and
	    /// renew can be swapped between them.
	    /// </summary>
	    private delegate void UpdateMethod(
			TestResultItemCollection updates,
			int first,
			int last,
			int max
			);
		
		private delegate void RenewMethod( TestResultItemCollection items );
	}
}
