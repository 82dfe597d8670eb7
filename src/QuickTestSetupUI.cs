/*
 * A Windows Forms user control shows an ordered list of setup items in five columns: icon, name,
 * execution flag, recording flag and repeat count. It also offers buttons and a context menu for
 * recall, reordering, renaming, editing the repeat count, duplicating, deleting, selecting all and
 * unlocking. The control never changes the item data on its own. Each command raises one of its
 * public events, and the owner updates the rows through AddRangeListItems, MoveListItem,
 * ReplaceListItem and RemoveListItemAt. UpdateCommandUI is the shared refresh point: selection
 * changes, lock and read-only changes, and toggle-box clicks all pass through it. It recomputes
 * which commands are enabled, sends edit and favorites menu state requests, and resyncs the two
 * toggle boxes. Most commands that change data first pass checkLocked, which may prompt for the
 * stored password, and then run inside an AutoUnlockerHandler built from the temporary-unlock and
 * lock-again handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.Nls;
using Agilent.B1500.Profile;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// Implementing IEditMenu and IFavoritesMenu lets outside menus call Rename, Delete, Duplicate,
    /// SelectAll and the group commands on this control, and the control passes itself as the
    /// target in every menu state request it raises.
    /// </summary>
    public class QuickTestSetupUI : System.Windows.Forms.UserControl, IQuickTestSetupUI, IEditMenu, IFavoritesMenu
    {
        #region Events
        /// <summary>
        /// Each public event keeps its handlers in a private delegate field. The constructor seeds
        /// that field with a static no-op Fallback, so the control can raise it without a null
        /// check. Removing a subscriber with -= leaves the Fallback in place, so the field never
        /// becomes null.
        /// </summary>
        public event System.EventHandler RecordingCheckChanged
        {
            add { recordingCheckChanged += value; }
            remove { recordingCheckChanged -= value; }
        }
        public event System.EventHandler FlagCheckChanged
        {
            add { flagCheckChanged += value; }
            remove { flagCheckChanged -= value; }
        }
        public event System.EventHandler RecallRequested
        {
            add { recallRequested += value; }
            remove { recallRequested -= value; }
        }
        public event System.EventHandler MoveUpRequested
        {
            add { moveUpRequested += value; }
            remove { moveUpRequested -= value; }
        }
        public event System.EventHandler MoveDownRequested
        {
            add { moveDownRequested += value; }
            remove { moveDownRequested -= value; }
        }
        public event System.EventHandler MoveAndCopyRequested
        {
            add { moveAndCopyRequested += value; }
            remove { moveAndCopyRequested -= value; }
        }
        public event System.Windows.Forms.LabelEditEventHandler RenameRequested
        {
            add { renameRequested += value; }
            remove { renameRequested -= value; }
        }
        public event System.Windows.Forms.LabelEditEventHandler CountEditRequested
        {
            add { countEditRequested += value; }
            remove { countEditRequested -= value; }
        }
        public event System.EventHandler DuplicateRequested
        {
            add { duplicateRequested += value; }
            remove { duplicateRequested -= value; }
        }
        public event System.EventHandler DeleteRequested
        {
            add { deleteRequested += value; }
            remove { deleteRequested -= value; }
        }
        public event System.EventHandler SelectAllItemsRequested
        {
            add { selectAllItemsRequested += value; }
            remove { selectAllItemsRequested -= value; }
        }
        /// <summary>
        /// These two events are raised from the list view's native GotFocus and LostFocus
        /// notifications, which the constructor hooks up, not from Enter and Leave.
        /// </summary>
        public event EventHandler GotFocusOhsList
        {
            add { gotFocusListView += value; }
            remove { gotFocusListView -= value; }
        }
        public event EventHandler LostFocusOhsList
        {
            add { lostFocusListView += value; }
            remove { lostFocusListView -= value; }
        }
        public event System.EventHandler UnlockRequested
        {
            add { unlockRequested += value; }
            remove { unlockRequested -= value; }
        }
        public event System.EventHandler VisibleChangedRequested
        {
            add { visibleChangedRequested += value; }
            remove { visibleChangedRequested -= value; }
        }
        /// <summary>
        /// The fields behind TemporaryUnlockRequest and LockAgainRequest get no Fallback. They are
        /// never invoked here directly; they are only handed to each AutoUnlockerHandler, which
        /// receives whatever handlers are subscribed at that moment.
        /// </summary>
        public event System.EventHandler TemporaryUnlockRequest
        {
            add { temporaryUnlock += value; }
            remove { temporaryUnlock -= value; }
        }
        public event System.EventHandler LockAgainRequest
        {
            add { lockAgain += value; }
            remove { lockAgain -= value; }
        }
        #endregion

        #region  Implements

        #region IQuickTestSetupUI
        /// <summary>
        /// DragAndDrop is raised when a row is dropped, carrying the dragged item's Tag and its
        /// source and target indices. The drop handler does not move the row itself.
        /// </summary>
        public event DragAndDropEventHandler DragAndDrop
        {
            add { dragAndDropped += value; }
            remove { dragAndDropped -= value; }
        }

        public IQuickTestSetupGroupNameUI GroupName
        {
            get { return this.presetGroupName; }
        }

        /// <summary>
        /// The edit coordinator receives the same itemizer, so the inline name and count editors
        /// work with the object the owner supplies here.
        /// </summary>
        public void SetItemizer(IItemizer itemizer)
        {
            this._itemizer = itemizer;
            this.listViewEditCoord.SetItemizer(itemizer);
        }

        /// <summary>
        /// Focused has to be read on the thread that owns the control. From another thread, Invoke
        /// blocks the caller until the UI thread has run GetOhsListFocused and returned its value.
        /// </summary>
        public bool OhsListFocused
        {
            get
            {
                if (this.InvokeRequired)
                {
                    return (bool)this.Invoke(new GetStatusMethod(GetOhsListFocused));
                }
                return GetOhsListFocused();
            }
        }

        /// <summary>
        /// UpdateFlagCheckBox makes this true when every selected row has its flag set, and also
        /// when no row is selected, because then zero flagged equals zero selected.
        /// </summary>
        public bool FlagChecked
        {
            get { return flagCheckBox.Checked; }
        }

        public bool RecordingChecked
        {
            get { return recordingCheckBox.Checked; }
        }

        /// <summary>
        /// A new collection is built from each row's Tag in display order on every call, so
        /// changing the returned collection does not change the list.
        /// </summary>
        public OnHandSetupItemCollection GetItems()
        {
            return this.GetItemCollection();
        }

        /// <summary>
        /// Returns -1 when nothing is selected. With several rows selected, only the first entry of
        /// SelectedIndices is returned.
        /// </summary>
        public int GetSelectedIndex()
        {
            if (this.quickTestListView.SelectedIndices.Count > 0)
            {
                return this.quickTestListView.SelectedIndices[0];
            }
            else
            {
                return -1;
            }
        }

        public int GetSelectedCount()
        {
            return this.quickTestListView.SelectedItems.Count;
        }

        public OnHandSetupItemCollection GetSelectedItems()
        {
            return this.GetSelectedItemCollection();
        }

        /// <summary>
        /// This only selects the rows. It does not raise SelectAllItemsRequested, which is raised
        /// by the Select All button, the menu item and SelectAll.
        /// </summary>
        public void SelectAllListItems()
        {
            this.quickTestListView.SelectAllItems();
        }

        /// <summary>
        /// From a worker thread the call is queued with BeginInvoke and returns before the rows are
        /// replaced. On the UI thread the rows are replaced before it returns.
        /// </summary>
        public void AddRangeListItems(OnHandSetupItemCollection ohsList)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AddRangeMethod(AddRangeOfItems), new object[] { ohsList });
            }
            else
            {
                this.AddRangeOfItems(ohsList);
            }
        }

        /// <summary>
        /// The item itself is held before RemoveAt and inserted again at the new
        /// position; 'to' is an index in the list after the removal. For example, moving from 1 to
        /// 3 in a five-item list takes item 1 out and inserts it so that it ends up at index 3.
        /// </summary>
        public void MoveListItem(int from, int to)
        {
            // The item reference is taken before RemoveAt because Items[from] names a different
            // row once the removal has shifted the later rows up.
            ListViewItem item = this.quickTestListView.Items[from];
            this.quickTestListView.BeginUpdate();
            this.quickTestListView.Items.RemoveAt(from);
            this.quickTestListView.Items.Insert(to, item);
            this.quickTestListView.Items[to].Selected = true;
            this.quickTestListView.Items[to].Focused = true;
            this.quickTestListView.Items[to].EnsureVisible();
            // Sub-item images are set straight on the native control and are not kept in the
            // managed item, so the flag and recording icons must be redrawn at the
            // new row.
            this.quickTestListView.UpdateSubItemImage(to, this.flagColumnHeader.Index);
            this.quickTestListView.UpdateSubItemImage(to, this.recordingColumnHeader.Index);
            this.quickTestListView.EndUpdate();
        }

        /// <summary>
        /// Only the row is removed. Any image this row added to quickTestImageList stays in the
        /// image list.
        /// </summary>
        public void RemoveListItemAt(int index)
        {
            this.quickTestListView.Items.RemoveAt(index);
        }

        public void ReplaceListItem(OnHandSetupItem ohs, int index)
        {
            // The image key is the icon's hash code as a string. If that key already exists, its
            // slot is reused; otherwise the icon is appended and the new slot index is used, so
            // repeated calls with the same icon do not grow the image list.
            string key = ohs.Icon.GetHashCode().ToString();
            int imageIndex = this.quickTestImageList.Images.ContainsKey(key) ? this.quickTestImageList.Images.IndexOfKey(key) : this.quickTestImageList.Images.Add(ohs.Icon, Color.Empty);
            this.quickTestListView.Items[index].ImageIndex = imageIndex;
            ((ImagedSubItemListView.IListViewSubItemTag)this.quickTestListView.Items[index].SubItems[this.flagColumnHeader.Index].Tag).Enable = ohs.Subjected;
            ((ImagedSubItemListView.IListViewSubItemTag)this.quickTestListView.Items[index].SubItems[this.recordingColumnHeader.Index].Tag).Enable = ohs.Recording;
            this.quickTestListView.UpdateSubItemImage(index, this.flagColumnHeader.Index);
            this.quickTestListView.UpdateSubItemImage(index, this.recordingColumnHeader.Index);
            // The Tag is replaced last, so GetItems and GetSelectedItems return the new item from
            // then on. Only the icon, the two tag states and the Tag change here.
            this.quickTestListView.Items[index].Tag = ohs;
        }

        /// <summary>
        /// Read-only mode always forces drop off. Every later UpdateCommandUI call sets AllowDrop
        /// again from write access, read-only and lock state, overriding what this method set.
        /// </summary>
        public void SetListViewAllowDrop(bool value)
        {
            if (!this.readOnly)
            {
                this.quickTestListView.AllowDrop = value;
            }
            else
            {
                this.quickTestListView.AllowDrop = false;
            }
        }

        /// <summary>
        /// UpdateCommandUI sends a favorites state only while the control is visible, and item
        /// focus only when the list is both visible and focused. After that refresh, this method
        /// reissues the state for whichever part has focus: the group name box, the list, or one of
        /// the command buttons.
        /// </summary>
        public void SetAccountMenu()
        {

            UpdateCommandUI();

            if (this.presetGroupName.Focused)
            {
                if (!UserAccountControl.WriteAccess || this.readOnly)
                {
                    this.changeFavoriteMenu(this.stateList.MenuFavoriteGroupInitState, this);
                }
                else
                {
                    this.changeFavoriteMenu(this.stateList.MenuFavoriteQuickTestState, this);
                }
            }
            if (quickTestListView.Focused)
            {
                this.itemFocus();
            }

            // Any focused command button gives the same edit menu state that button_Enter sends.
            if (selectAllButton.Focused ||
                moveUpButton.Focused ||
                moveDownButton.Focused ||
                recallButton.Focused ||
                editRepeatButton.Focused ||
                renameButton.Focused ||
                duplicateButton.Focused ||
                deleteButton.Focused ||
                unlockButton.Focused)
            {
                this.changeMenu(this.stateList.MenuEditButtonSelectState, this);
            }
        }
        #endregion
        #region IEditMenu
        public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
        {
            add { editMenuChangeRequest += value; }
            remove { editMenuChangeRequest -= value; }
        }

        /// <summary>
        /// This abandons any inline name or count edit that the coordinator has open.
        /// </summary>
        public void CancelEdit()
        {
            listViewEditCoord.CancelEdit();
        }
        #endregion
        #region IFavoritesMenu
        public event FavoriteMenuChangeRequestEventHandler FavoriteMenuChangeRequest
        {
            add { favoriteMenuChangeRequest += value; }
            remove { favoriteMenuChangeRequest -= value; }
        }
        #endregion

        #endregion

        /// <summary>
        /// The edit and favorites menu request delegates get no Fallback, so changeMenu and
        /// changeFavoriteMenu check them for null before raising them.
        /// </summary>
        private event EditMenuChangeRequestEventHandler editMenuChangeRequest;
        private FavoriteMenuChangeRequestEventHandler favoriteMenuChangeRequest;
        /// <summary>
        /// The state list supplies the int arrays that each menu state request sends to the menus.
        /// </summary>
        private MenuStateList stateList = new MenuStateList();

        /// <summary>
        /// previousPointItem is the row whose drop marker was drawn last, so the next DragOver or
        /// the drop can invalidate it. currentPointItem is the row under the pointer at the latest
        /// DragOver, and the scroll timer reads it.
        /// </summary>
        private ListViewItem previousPointItem;
        private ListViewItem currentPointItem;
        private System.EventHandler recordingCheckChanged;
        private System.EventHandler flagCheckChanged;
        private System.EventHandler recallRequested;
        private System.EventHandler moveUpRequested;
        private System.EventHandler moveDownRequested;
        private System.EventHandler moveAndCopyRequested;
        private System.Windows.Forms.LabelEditEventHandler renameRequested;
        private System.Windows.Forms.LabelEditEventHandler countEditRequested;
        private System.EventHandler duplicateRequested;
        private System.EventHandler deleteRequested;
        private System.EventHandler selectAllItemsRequested;
        private System.EventHandler unlockRequested;
        private System.EventHandler visibleChangedRequested;

        private System.EventHandler temporaryUnlock;
        private System.EventHandler lockAgain;

        private ListViewOperationCoordinator listViewCoord;
        private ListViewEditCoordinator listViewEditCoord;
        private EventHandler gotFocusListView;
        private EventHandler lostFocusListView;
        private DragAndDropEventHandler dragAndDropped;

        /// <summary>
        /// lockState only decides whether Unlock is enabled and which favorites state the group
        /// name box gets. A non-empty password is what makes checkLocked prompt.
        /// </summary>
        private bool lockState;
        private string password;
        private bool readOnly;

        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// The password dialog and its controller are created once in the constructor and reused
        /// for every prompt.
        /// </summary>
        private OnHandSetupPasswordInputDialog passwordInputForm;
        private OnHandSetupPasswordInput passwordInputController;

        private IItemizer _itemizer;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel basePanel;
        private ImagedSubItemListView quickTestListView;
        /// <summary>
        /// timerForScroll ticks every 250 ms while a drag rests on one row, and each tick scrolls
        /// that row's neighbours into view.
        /// </summary>
        private System.Windows.Forms.Timer timerForScroll;
        private System.Windows.Forms.ContextMenu quickTestMenu;
        private System.Windows.Forms.Panel listPanel;
        private System.Windows.Forms.MenuItem menuRecall;
        private System.Windows.Forms.MenuItem menuRecallSplitter;
        private System.Windows.Forms.Button moveDownButton;
        private System.Windows.Forms.Button moveUpButton;
        private QuickTestSetupGroupNameUI presetGroupName;
        private System.Windows.Forms.ImageList quickTestImageList;
        private System.Windows.Forms.MenuItem menuCancelSplit;
        private System.Windows.Forms.MenuItem menuCancel;
        private System.Windows.Forms.Button recallButton;
        private System.Windows.Forms.Button selectAllButton;
        private System.Windows.Forms.Button renameButton;
        private System.Windows.Forms.Button duplicateButton;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.MenuItem menuSelectAll;
        private System.Windows.Forms.MenuItem menuDeleteSplitter;
        private System.Windows.Forms.MenuItem menuDelete;
        private System.Windows.Forms.MenuItem menuDuplicate;
        private System.Windows.Forms.MenuItem menuRename;
        private System.Windows.Forms.Panel listOpePanel;
        private NonSelectableCheckBox flagCheckBox;
        private System.Windows.Forms.GroupBox quickTestOpeGroupBox;
        /// <summary>
        /// The Shift and Ctrl key controls start hidden and are handed to the operation coordinator
        /// as modifier keys for the list.
        /// </summary>
        private Agilent.B1500.GuiModels.ShiftKey shiftButton;
        private Agilent.B1500.GuiModels.ControlKey ctrlButton;
        private System.Windows.Forms.MenuItem menuUnselectSplitter;
        private System.Windows.Forms.MenuItem menuMoveDown;
        private System.Windows.Forms.MenuItem menuMoveUp;
        private System.Windows.Forms.ColumnHeader iconColumnHeader;
        private System.Windows.Forms.ColumnHeader nameColumnHeader;
        private System.Windows.Forms.ColumnHeader flagColumnHeader;
        private System.Windows.Forms.ColumnHeader recordingColumnHeader;
        private NonSelectableCheckBox recordingCheckBox;
        private System.Windows.Forms.GroupBox moveBase;
        private System.Windows.Forms.GroupBox executionBase;
        private System.Windows.Forms.ColumnHeader testCountColumnHeader;
        private System.Windows.Forms.Button editRepeatButton;
        private System.Windows.Forms.MenuItem menuEditRepeat;
        private System.Windows.Forms.Button unlockButton;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuUnlock;

        /// <summary>
        /// InitializeComponent must run first because every later step subscribes to, reads from or
        /// inserts into the controls it creates.
        /// </summary>
        public QuickTestSetupUI()
        {

            // このコードの必須項目です。
            InitializeComponent();
            // These three notifications are hooked here rather than in InitializeComponent.
            // DragLeave clears the drop marker and stops the auto-scroll timer.
            this.quickTestListView.GotFocus += new EventHandler(this.quickTestListView_GotFocus);
            this.quickTestListView.LostFocus += new EventHandler(this.quickTestListView_LostFocus);
            this.quickTestListView.DragLeave += new EventHandler(this.quickTestListView_DragLeave);
            // Each event field is seeded with the Fallback overload that matches its delegate
            // type, so the raise sites below need no null check.
            this.recordingCheckChanged = new EventHandler(Fallback);
            this.flagCheckChanged = new EventHandler(Fallback);
            this.recallRequested = new EventHandler(Fallback);
            this.moveUpRequested = new EventHandler(Fallback);
            this.moveDownRequested = new EventHandler(Fallback);
            this.moveAndCopyRequested = new EventHandler(Fallback);
            // Move/Copy... follows Delete in the list's menu and opens the organizer's move and copy dialog.
            this.quickTestMenu.MenuItems.Add(this.menuDelete.Index + 1, new MenuItem("&Move/Copy...", new EventHandler(this.menuMoveAndCopy_Click)));
            this.renameRequested = new LabelEditEventHandler(Fallback);
            this.countEditRequested = new LabelEditEventHandler(Fallback);
            this.duplicateRequested = new EventHandler(Fallback);
            this.deleteRequested = new EventHandler(Fallback);
            this.selectAllItemsRequested = new EventHandler(Fallback);
            this.gotFocusListView = new EventHandler(Fallback);
            this.lostFocusListView = new EventHandler(Fallback);
            this.dragAndDropped = new DragAndDropEventHandler(Fallback);
            this.unlockRequested = new EventHandler(Fallback);
            this.visibleChangedRequested = new EventHandler(Fallback);

            // The operation coordinator gets the hidden Ctrl and Shift key controls and an empty
            // button array.
            this.listViewCoord = new ListViewOperationCoordinator(this.quickTestListView, new ModifierKey[] { this.ctrlButton, this.shiftButton }, new NonSelectableButton[0]);
            this.listViewEditCoord = new ListViewEditCoordinator(this.listPanel, this.quickTestListView);

            // Finished inline edits come back through these handlers and are raised again as
            // RenameRequested and CountEditRequested.
            this.listViewEditCoord.AfterEdit += new LabelEditEventHandler(listViewEditCoord_AfterEdit);
            this.listViewEditCoord.AfterCountEdit += new LabelEditEventHandler(listViewEditCoord_AfterCountEdit);
            this.listViewEditCoord.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(listViewEditCoord_EditMenuChangeRequest);

            this.listViewEditCoord.SetNumTextBoxEditSelectAll(true);
            this.presetGroupName.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(presetGroupName_EditMenuChangeRequestd);
            this.lockState = false;
            this.password = string.Empty;
            this.readOnly = false;


            ListViewSelectedItemHighlighter.ApplyIfNeeded(quickTestListView);

            // Initialize the tooltip objects.
            this.toolTip = new ToolTip(this.components);

            flagCheckBox.MouseEnter += new EventHandler(this.flagCheckBox_MouseEnter);
            flagCheckBox.MouseLeave += new EventHandler(this.flagCheckBox_MouseLeave);
            recordingCheckBox.MouseEnter += new EventHandler(this.recordingCheckBox_MouseEnter);
            recordingCheckBox.MouseLeave += new EventHandler(this.recordingCheckBox_MouseLeave);

            this.passwordInputForm = new OnHandSetupPasswordInputDialog();
            this.passwordInputController = new OnHandSetupPasswordInput(passwordInputForm, null);

        }

        private void AddRangeOfItems(OnHandSetupItemCollection ohsList)
        {
            // Without a native handle the call does nothing: the rows are not kept for later, and
            // UpdateCommandUI is not run.
            if (this.IsHandleCreated)
            {
                if (ohsList.Count > 0)
                {
                    // This snapshot of the current rows lets an incoming item reuse its existing
                    // ListViewItem. For example, if the list shows A and B and the new list is B
                    // then C, B keeps its row object and only C gets a new one.
                    OnHandSetupItemCollection items = this.GetItemCollection();
                    ListViewItem[] addItems = new ListViewItem[ohsList.Count];
                    for (int i = 0; i < addItems.Length; i++)
                    {
                        OnHandSetupItem ohs = ohsList[i];

                        int index = items.IndexOfTestTag(ohs);
                        if (index >= 0)
                        {
                            addItems[i] = quickTestListView.Items[index];
                        }
                        else
                        {
                            string key = ohs.Icon.GetHashCode().ToString();
                            // New icons are keyed by their hash code string, as in
                            // ReplaceListItem, so an icon already in the image list is not added
                            // twice.
                            int imageIndex = this.quickTestImageList.Images.ContainsKey(key) ? this.quickTestImageList.Images.IndexOfKey(key) : this.quickTestImageList.Images.Add(ohs.Icon, Color.White);
                            // The five strings fill the icon, name, flag, recording and repeat
                            // columns in designer order. The flag and recording cells stay empty
                            // because their pictures are drawn natively from the tags.
                            ListViewItem item = new ListViewItem(new string[] { string.Empty, ohs.Name, string.Empty, string.Empty, ohs.TestRepeatCount.ToString() }, imageIndex);
                            // Turning this off lets sub-items keep their own style instead of
                            // taking the row's style.
                            item.UseItemStyleForSubItems = false;
                            // The flag tag uses the image stored under the key FlagImage and the
                            // recording tag the image under RecordingImage. Each tag's Enable
                            // decides whether its image is drawn.
                            ImagedSubItemListView.IListViewSubItemTag flagTag = this.quickTestListView.CreateListViewSubItemTag(this.quickTestImageList.Images.IndexOfKey("FlagImage"));
                            flagTag.Enable = ohs.Subjected;
                            item.SubItems[this.flagColumnHeader.Index].Tag = flagTag;
                            ImagedSubItemListView.IListViewSubItemTag recordingTag = this.quickTestListView.CreateListViewSubItemTag(this.quickTestImageList.Images.IndexOfKey("RecordingImage"));
                            recordingTag.Enable = ohs.Recording;
                            item.SubItems[this.recordingColumnHeader.Index].Tag = recordingTag;
                            item.Tag = ohs;
                            addItems[i] = item;
                        }
                    }
                    this.quickTestListView.BeginUpdate();
                    // Clear has to come before AddRange, because reused rows are still in the
                    // list, and a ListViewItem that already belongs to a list cannot be added
                    // again.
                    this.quickTestListView.Items.Clear();
                    this.quickTestListView.SmallImageList = this.quickTestImageList;
                    this.quickTestListView.Items.AddRange(addItems);

                    // Sub-item images live only in the native control, so they are drawn again
                    // after the new rows exist there.
                    this.quickTestListView.UpdateSubItemImages();
                    this.quickTestListView.EndUpdate();
                }
                else
                {
                    // An empty input just empties the list. The image list keeps all its images.
                    this.quickTestListView.Items.Clear();
                }
                this.UpdateCommandUI();
            }
        }

        private bool GetOhsListFocused()
        {
            return this.quickTestListView.Focused;
        }

        /// <summary>
        /// Items are collected from SelectedItems in that collection's order, and each Tag is cast
        /// to OnHandSetupItem.
        /// </summary>
        private OnHandSetupItemCollection GetSelectedItemCollection()
        {
            OnHandSetupItemCollection items = new OnHandSetupItemCollection();
            for (int i = 0; i < this.quickTestListView.SelectedItems.Count; i++)
            {
                items.Add((OnHandSetupItem)this.quickTestListView.SelectedItems[i].Tag);
            }
            return items;
        }

        private OnHandSetupItemCollection GetItemCollection()
        {
            OnHandSetupItemCollection items = new OnHandSetupItemCollection();
            for (int i = 0; i < this.quickTestListView.Items.Count; i++)
            {
                items.Add((OnHandSetupItem)this.quickTestListView.Items[i].Tag);
            }
            return items;
        }

        private void UpdateCommandUI()
        {

            // itemFocus runs first, so the edit and favorites states follow the current selection
            // count before the enablement is recomputed.
            if (this.Visible && this.quickTestListView.Focused)
            {
                this.itemFocus();
            }

            int totalItemsCount = this.quickTestListView.Items.Count;
            int selectedItemsCount = this.quickTestListView.SelectedItems.Count;
            bool itemExists = totalItemsCount > 0;
            bool itemSelected = selectedItemsCount > 0;
            bool unitSelected = selectedItemsCount == 1;
            // With three rows and only index 2 selected, notAtTop is true and notAtBottom is
            // false, so Up is enabled and Down is disabled. With two rows selected, both are
            // false.
            bool notAtTop = unitSelected && this.quickTestListView.SelectedIndices[0] != 0;
            bool notAtBottom = unitSelected && this.quickTestListView.SelectedIndices[0] != totalItemsCount - 1;

            this.selectAllButton.Enabled = itemExists;
            this.menuSelectAll.Enabled = itemExists;

            this.moveUpButton.Enabled = notAtTop;
            this.menuMoveUp.Enabled = notAtTop;

            this.moveDownButton.Enabled = notAtBottom;
            this.menuMoveDown.Enabled = notAtBottom;

            this.editRepeatButton.Enabled = unitSelected;
            this.menuEditRepeat.Enabled = unitSelected;

            this.recallButton.Enabled = unitSelected;
            this.menuRecall.Enabled = unitSelected;

            this.renameButton.Enabled = unitSelected;
            this.menuRename.Enabled = unitSelected;

            this.duplicateButton.Enabled = itemSelected;
            this.menuDuplicate.Enabled = itemSelected;

            this.deleteButton.Enabled = itemSelected;
            this.menuDelete.Enabled = itemSelected;

            this.flagCheckBox.Enabled = itemSelected;
            this.recordingCheckBox.Enabled = itemSelected;

            this.unlockButton.Enabled = itemSelected;


            // Without write access, every command shown in this branch is disabled and drop is
            // off. Recall keeps the enablement set above.
            if (!UserAccountControl.WriteAccess)//Write権限無し時は全てイネーブルにしない
            {
                this.quickTestListView.AllowDrop = false;

                this.selectAllButton.Enabled = false;
                this.menuSelectAll.Enabled = false;

                this.flagCheckBox.Enabled = false;
                this.recordingCheckBox.Enabled = false;

                this.editRepeatButton.Enabled = false;
                this.menuEditRepeat.Enabled = false;

                this.moveUpButton.Enabled = false;
                this.menuMoveUp.Enabled = false;

                this.moveDownButton.Enabled = false;
                this.menuMoveDown.Enabled = false;

                this.renameButton.Enabled = false;
                this.menuRename.Enabled = false;

                this.duplicateButton.Enabled = false;
                this.menuDuplicate.Enabled = false;

                this.deleteButton.Enabled = false;
                this.menuDelete.Enabled = false;

                this.menuUnlock.Enabled = false;
                this.unlockButton.Enabled = false;
            }
            else if (this.readOnly)//ReadOnlyの時は甘かったNO使用木とイネーブルにしない
            {
                // Read-only mode still allows Select All, the two toggle boxes, Edit Repeat and
                // Recall, but blocks dropping, moving, renaming, duplicating, deleting and
                // unlocking.
                this.quickTestListView.AllowDrop = false;

                this.moveUpButton.Enabled = false;
                this.menuMoveUp.Enabled = false;

                this.moveDownButton.Enabled = false;
                this.menuMoveDown.Enabled = false;

                this.renameButton.Enabled = false;
                this.menuRename.Enabled = false;

                this.duplicateButton.Enabled = false;
                this.menuDuplicate.Enabled = false;

                this.deleteButton.Enabled = false;
                this.menuDelete.Enabled = false;

                this.menuUnlock.Enabled = false;
                this.unlockButton.Enabled = false;
            }
            else//切り替え可能だったらLockStateによってイネーブルを切り替える
            {
                // With write access and no read-only mode, drop is always allowed, and Unlock is
                // enabled only while the lock state is set.
                if (this.lockState)
                {
                    this.quickTestListView.AllowDrop = true;
                    this.menuUnlock.Enabled = true;
                    this.unlockButton.Enabled = true;
                }
                else
                {
                    this.quickTestListView.AllowDrop = true;
                    this.menuUnlock.Enabled = false;
                    this.unlockButton.Enabled = false;

                }
            }


            // The favorites state is sent only while the control is visible. A hidden control
            // receives the initial favorites states from its VisibleChanged handler instead.
            if (this.Visible)
            {
                if (!UserAccountControl.WriteAccess || this.readOnly)
                {
                    this.changeFavoriteMenu(this.stateList.MenuFavoriteGroupInitState, this);
                }
                else
                {
                    this.changeFavoriteMenu(this.stateList.MenuFavoriteQuickTestState, this);
                }
            }

            // The toggle boxes are synced last, after their Enabled values have been settled.
            UpdateFlagCheckBox();
            UpdateRecordingCheckBox();
        }

        private void UpdateFlagCheckBox()
        {
            // The handler is detached while CheckState is set. Otherwise this change would raise
            // FlagCheckChanged and call UpdateCommandUI again, which calls this method again
            // without end.
            this.flagCheckBox.CheckedChanged -= new EventHandler(flagCheckBox_CheckedChanged);
            // For example, with three rows selected and two of them flagged, 2 is not 3, so the
            // box is unchecked. With no selection, 0 equals 0 and the box is checked.
            this.flagCheckBox.CheckState = (this.GetCountOfFlagsSelected() == this.quickTestListView.SelectedItems.Count) ? CheckState.Checked : CheckState.Unchecked;
            this.flagCheckBox.CheckedChanged += new EventHandler(flagCheckBox_CheckedChanged);
        }

        /// <summary>
        /// This counts flagged rows over the whole list, unlike GetCountOfFlagsSelected, which
        /// counts only the selection. Both read the flag cell's tag Enable value.
        /// </summary>
        private int GetCountOfFlags()
        {
            int count = 0;
            for (int i = 0; i < this.quickTestListView.Items.Count; i++)
            {
                if (((ImagedSubItemListView.IListViewSubItemTag)this.quickTestListView.Items[i].SubItems[this.flagColumnHeader.Index].Tag).Enable)
                {
                    count++;
                }
            }
            return count;
        }

        private int GetCountOfFlagsSelected()
        {
            int count = 0;
            for (int i = 0; i < this.quickTestListView.SelectedItems.Count; i++)
            {
                if (((ImagedSubItemListView.IListViewSubItemTag)this.quickTestListView.SelectedItems[i].SubItems[this.flagColumnHeader.Index].Tag).Enable)
                {
                    count++;
                }
            }
            return count;
        }

        private void UpdateRecordingCheckBox()
        {
            // The handler is detached for the same reason as in UpdateFlagCheckBox, and the same
            // rule applies: checked only when every selected row is recorded, or when none are
            // selected.
            this.recordingCheckBox.CheckedChanged -= new EventHandler(this.recordCheckBox_CheckedChanged);
            this.recordingCheckBox.CheckState = this.GetCountOfRecordedSelected() == this.quickTestListView.SelectedItems.Count ? CheckState.Checked : CheckState.Unchecked;
            this.recordingCheckBox.CheckedChanged += new EventHandler(this.recordCheckBox_CheckedChanged);
        }

        private int GetCountOfRecordedSelected()
        {
            int count = 0;
            for (int i = 0; i < this.quickTestListView.SelectedItems.Count; i++)
            {
                if (((ImagedSubItemListView.IListViewSubItemTag)this.quickTestListView.SelectedItems[i].SubItems[recordingColumnHeader.Index].Tag).Enable)
                {
                    count++;
                }
            }
            return count;
        }

        #region Control Event Handlers

        /// <summary>
        /// The first refresh on Load sets the buttons, the menus and the toggle boxes from the
        /// initial list.
        /// </summary>
        private void QuickTestSetupUI_Load(object sender, EventArgs e)
        {
            this.UpdateCommandUI();
        }

        private void quickTestListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateCommandUI();
        }

        /// <summary>
        /// The Delete key acts only when rows are selected, write access is granted, read-only mode
        /// is off and checkLocked passes. This path raises DeleteRequested without the
        /// AutoUnlockerHandler wrapper that the button uses.
        /// </summary>
        private void quickTestListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (this.quickTestListView.SelectedItems.Count > 0)
                {
                    // The previous cursor is restored in finally, so an exception thrown by a
                    // DeleteRequested handler does not leave the wait cursor showing.
                    Cursor cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        if (UserAccountControl.WriteAccess && !this.readOnly && !this.checkLocked())
                            this.deleteRequested(this, EventArgs.Empty);
                    }
                    finally
                    {
                        Cursor.Current = cursor;
                    }
                }
            }
        }

        /// <summary>
        /// Moving the focus to the list first lets a click from a button or menu leave the list
        /// focused. A cancelled password prompt returns before any unlock.
        /// </summary>
        private void menuMoveUp_Click(object sender, EventArgs e)
        {
            this.quickTestListView.Focus();

            if (this.checkLocked()) return;

            // The handler raises the event only when the temporary unlock succeeded, and the using
            // block disposes the unlocker even if the handler throws.
            using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
            {
                if (autoUnlocker.Unlocked)
                {
                    this.moveUpRequested(this, EventArgs.Empty);
                }
            }
        }
        private void menuMoveDown_Click(object sender, EventArgs e)
        {
            this.quickTestListView.Focus();

            if (this.checkLocked()) return;
            using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
            {
                if (autoUnlocker.Unlocked)
                {
                    this.moveDownRequested(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Recall raises its event directly, with no password prompt and no unlock wrapper.
        /// </summary>
        private void menuRecall_Click(object sender, EventArgs e)
        {
            this.recallRequested(this, EventArgs.Empty);
        }
        /// <summary>
        /// SelectedIndices[0] requires a selected row. UpdateCommandUI enables Rename only when
        /// exactly one row is selected.
        /// </summary>
        private void menuRename_Click(object sender, EventArgs e)
        {
            // The name cell is scrolled into view horizontally before the password prompt, so the
            // inline editor opens over a visible cell.
            this.quickTestListView.EnsureVisible(this.quickTestListView.Items[this.quickTestListView.SelectedIndices[0]], this.nameColumnHeader.Index);

            if (this.checkLocked()) return;
            using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
            {
                if (autoUnlocker.Unlocked)
                {
                    this.listViewEditCoord.BeginEdit(this.quickTestListView.SelectedIndices[0], this.nameColumnHeader.Index);
                }
            }
        }
        /// <summary>
        /// This works like rename but uses the repeat column. BeginCountEdit ends in
        /// AfterCountEdit, which is raised again as CountEditRequested.
        /// </summary>
        private void menuEditCount_Click(object sender, EventArgs e)
        {
            this.quickTestListView.EnsureVisible(this.quickTestListView.Items[this.quickTestListView.SelectedIndices[0]], this.testCountColumnHeader.Index);

            if (this.checkLocked()) return;
            using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
            {
                if (autoUnlocker.Unlocked)
                {
                    this.listViewEditCoord.BeginCountEdit(this.quickTestListView.SelectedIndices[0], this.testCountColumnHeader.Index);
                }
            }
        }
        /// <summary>
        /// The wait cursor covers only the Duplicate handlers, and finally restores the previous
        /// cursor.
        /// </summary>
        private void menuDuplicate_Click(object sender, EventArgs e)
        {
            this.quickTestListView.Focus();

            if (this.checkLocked()) return;

            using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
            {
                if (autoUnlocker.Unlocked)
                {
                    Cursor cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        this.duplicateRequested(this, EventArgs.Empty);
                    }
                    finally
                    {
                        Cursor.Current = cursor;
                    }
                }
            }
        }
        private void menuDelete_Click(object sender, EventArgs e)
        {
            this.quickTestListView.Focus();

            if (this.checkLocked()) return;

            using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
            {
                if (autoUnlocker.Unlocked)
                {
                    Cursor cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        this.deleteRequested(this, EventArgs.Empty);
                    }
                    finally
                    {
                        Cursor.Current = cursor;
                    }
                }
            }
        }
        /// <summary>
        /// Move/Copy skips the list focus and the password check and goes straight to the unlock
        /// wrapper.
        /// </summary>
        private void menuMoveAndCopy_Click(object sender, EventArgs e)
        {
            using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
            {
                if (autoUnlocker.Unlocked)
                {
                    this.moveAndCopyRequested(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// The subscriber does the selecting. UpdateCommandUI runs afterwards, so the enablement
        /// follows whatever selection results.
        /// </summary>
        private void menuSelectAll_Click(object sender, EventArgs e)
        {
            this.quickTestListView.Focus();
            this.selectAllItemsRequested(this, EventArgs.Empty);
            this.UpdateCommandUI();
        }
        /// <summary>
        /// AutoCheck is off, so a click does not toggle the box on its own. It is toggled here only
        /// after the password check and a successful unlock.
        /// </summary>
        private void flagCheckBox_Click(object sender, EventArgs e)
        {
            if (!this.checkLocked())
            {
                using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
                {
                    if (autoUnlocker.Unlocked)
                    {
                        // Setting Checked raises CheckedChanged, which runs
                        // flagCheckBox_CheckedChanged.
                        this.flagCheckBox.Checked = !this.flagCheckBox.Checked;
                    }
                }
            }
        }

        /// <summary>
        /// After FlagCheckChanged, UpdateCommandUI sets the box again from the rows' flag tags. The
        /// box therefore ends up showing whatever state the subscriber gave the selected rows.
        /// </summary>
        private void flagCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.quickTestListView.Focus();
            this.flagCheckChanged(this, e);
            this.UpdateCommandUI();
        }
        private void flagCheckBox_MouseEnter(object sender, System.EventArgs e)
        {
            // The tooltip appears just below the box, at an offset equal to its height, for 5000
            // ms.
            this.toolTip.Show("Execution", this.flagCheckBox, 0, this.flagCheckBox.Height, 5000);
        }
        private void flagCheckBox_MouseLeave(object sender, System.EventArgs e)
        {
            this.toolTip.Hide(this.flagCheckBox);
        }
        private void recordingCheckBox_Click(object sender, EventArgs e)
        {
            if (!this.checkLocked())
            {
                using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
                {
                    if (autoUnlocker.Unlocked)
                    {
                        this.recordingCheckBox.Checked = !this.recordingCheckBox.Checked;
                    }
                }
            }
        }

        /// <summary>
        /// Like the flag handler, this one refreshes after RecordingCheckChanged, so the box's
        /// final state comes from the selected rows' recording tags.
        /// </summary>
        private void recordCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.quickTestListView.Focus();
            this.recordingCheckChanged(this, e);
            this.UpdateCommandUI();
        }
        private void recordingCheckBox_MouseEnter(object sender, System.EventArgs e)
        {
            this.toolTip.Show("Recording", this.recordingCheckBox, 0, this.recordingCheckBox.Height, 5000);
        }
        private void recordingCheckBox_MouseLeave(object sender, System.EventArgs e)
        {
            this.toolTip.Hide(this.recordingCheckBox);
        }
        private void quickTestListView_GotFocus(object sender, EventArgs e)
        {
            this.gotFocusListView(this, EventArgs.Empty);
        }
        private void quickTestListView_LostFocus(object sender, EventArgs e)
        {
            this.lostFocusListView(this, EventArgs.Empty);
        }
        /// <summary>
        /// A drag starts only when exactly one row is selected, and it carries that ListViewItem
        /// with the Move effect.
        /// </summary>
        private void quickTestListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (this.quickTestListView.SelectedIndices.Count == 1)
            {
                this.quickTestListView.DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }
        private void quickTestListView_DragOver(object sender, DragEventArgs e)
        {
            // Move is accepted only for a ListViewItem payload when the source allows Move. Any
            // other payload leaves Effect as it was and stops at the check below.
            if (e.Data.GetDataPresent(typeof(ListViewItem)) && (e.AllowedEffect & DragDropEffects.Move) != 0)
            {
                e.Effect = DragDropEffects.Move;
            }
            if (!e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                return;
            }

            ListView myListView = (ListView)sender;
            using (Graphics g = myListView.CreateGraphics())
            {
                // The cursor position is in screen coordinates, so it is converted to list client
                // coordinates before the row under the pointer is looked up.
                Point pt = myListView.PointToClient(Cursor.Position);
                this.currentPointItem = myListView.GetItemAt(pt.X, pt.Y);
                // Marker drawing and timer stopping happen only when the pointer reaches a
                // different row. While it stays on the same row, the else branch starts
                // auto-scrolling.
                if (this.previousPointItem != this.currentPointItem)
                {
                    if (this.timerForScroll.Enabled)
                    {
                        this.timerForScroll.Stop();
                    }

                    Rectangle itemRectangle;
                    int fromIndex = ((ListViewItem)e.Data.GetData(typeof(ListViewItem))).Index;
                    if (this.previousPointItem != null)
                    {
                        // Invalidating the previous row's bounds makes it repaint, which erases
                        // the marker line drawn over it.
                        this.quickTestListView.Invalidate(this.previousPointItem.GetBounds(ItemBoundsPortion.Entire));
                    }

                    if (this.currentPointItem != null)
                    {
                        this.currentPointItem.EnsureVisible();
                        itemRectangle = this.currentPointItem.GetBounds(ItemBoundsPortion.Entire);
                        // For example, if row 4 is dragged over row 1, the 2-pixel line is drawn 2
                        // pixels below row 1's top edge. Over row 6 it is drawn near the bottom
                        // edge, and over row 4 itself no line is drawn.
                        if (this.currentPointItem.Index < fromIndex)
                        {
                            g.DrawLine(new Pen(SystemColors.ControlText, 2), itemRectangle.Left, itemRectangle.Top + 2, itemRectangle.Right, itemRectangle.Top + 2);
                        }
                        else if (this.currentPointItem.Index > fromIndex)
                        {
                            g.DrawLine(new Pen(SystemColors.ControlText, 2), itemRectangle.Left, itemRectangle.Bottom - 2, itemRectangle.Right, itemRectangle.Bottom - 2);
                        }
                        // previousPointItem changes only when the pointer is over a row, so moving
                        // onto empty space keeps the last row for later invalidation.
                        this.previousPointItem = this.currentPointItem;
                    }
                }
                else
                {
                    // The timer starts only when the pointer rests on a row. It is stopped
                    // whenever the row changes, on DragLeave and on the drop, so it runs only
                    // while currentPointItem is not null.
                    if (this.currentPointItem != null && !this.timerForScroll.Enabled)
                    {
                        this.timerForScroll.Start();
                    }
                }
            }
        }
        /// <summary>
        /// Stops auto-scroll and removes the drop marker when the drag leaves the list or ends.
        /// </summary>
        private void quickTestListView_DragLeave(object sender, EventArgs e)
        {
            this.timerForScroll.Stop();
            if (this.previousPointItem != null)
            {
                this.quickTestListView.Invalidate(this.previousPointItem.GetBounds(ItemBoundsPortion.Entire));
                this.previousPointItem = null;
            }
        }

        private void quickTestListView_DragDrop(object sender, DragEventArgs e)
        {
            if (this.timerForScroll.Enabled)
            {
                this.timerForScroll.Stop();
            }

            if (e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                ListView listview = ((ListView)sender);
                ListViewItem item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
                // DragEventArgs X and Y are screen coordinates and are converted before the hit
                // test.
                Point pt = listview.PointToClient(new Point(e.X, e.Y));
                ListViewItem targetItem = listview.GetItemAt(pt.X, pt.Y);

                if (this.previousPointItem != null)
                {
                    this.quickTestListView.Invalidate(this.previousPointItem.GetBounds(ItemBoundsPortion.Entire));
                    this.previousPointItem = null;
                }

                // A drop on empty space below the rows, where no row is hit, becomes a drop on the
                // last index. For example, in a five-row list toIndex becomes 4.
                int toIndex = targetItem == null ? listview.Items.Count - 1 : targetItem.Index;
                if (!this.checkLocked())
                {
                    using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
                    {
                        if (autoUnlocker.Unlocked)
                        {
                            // The event carries the inner Tag of the dragged item's
                            // OnHandSetupItem, with the source index and the target index. The
                            // rows stay where they are until the owner changes them.
                            this.dragAndDropped(this, new DragAndDropEventArgs(((OnHandSetupItem)item.Tag).Tag, item.Index, toIndex));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each tick scrolls both neighbours of the hovered row into view, so resting near the top
        /// or bottom edge keeps scrolling. At index 0 only the next row is brought into view, and
        /// at the last index only the previous one.
        /// </summary>
        private void timerForScroll_Tick(object sender, EventArgs e)
        {
            if (this.currentPointItem.Index < this.quickTestListView.Items.Count - 1)
            {
                this.quickTestListView.Items[this.currentPointItem.Index + 1].EnsureVisible();
            }
            if (this.currentPointItem.Index > 0)
            {
                this.quickTestListView.Items[this.currentPointItem.Index - 1].EnsureVisible();
            }
        }

        /// <summary>
        /// The coordinator's label-edit arguments are passed on unchanged, with this control as the
        /// sender.
        /// </summary>
        private void listViewEditCoord_AfterEdit(object sender, LabelEditEventArgs e)
        {
            this.renameRequested(this, e);
        }

        private void listViewEditCoord_AfterCountEdit(object sender, LabelEditEventArgs e)
        {
            this.countEditRequested(this, e);
        }

        /// <summary>
        /// Every command button shares these two handlers, which switch the edit menu to the
        /// button-select state and back to the initial state.
        /// </summary>
        private void button_Enter(object sender, EventArgs e)
        {
            this.changeMenu(stateList.MenuEditButtonSelectState, this);
        }
        private void button_Leave(object sender, EventArgs e)
        {
            this.changeMenu(stateList.MenuEditInitState, this);
        }

        /// <summary>
        /// Leaving the control sends the initial edit state and both initial favorites states.
        /// </summary>
        private void QuickTestSetupUI_Leave(object sender, System.EventArgs e)
        {
            this.changeMenu(stateList.MenuEditInitState, this);
            this.changeFavoriteMenu(stateList.MenuFavoriteInitState, this);
            this.changeFavoriteMenu(stateList.MenuFavoriteGroupInitState, this);
        }

        /// <summary>
        /// Unlike UpdateCommandUI, this check also takes the lock state into account: a locked list
        /// gets the group-initial favorites state when the group name box is entered.
        /// </summary>
        private void presetGroupName_Enter(object sender, EventArgs e)
        {
            if (!UserAccountControl.WriteAccess || this.readOnly || this.lockState)
            {
                this.changeFavoriteMenu(this.stateList.MenuFavoriteGroupInitState, this);
            }
            else
            {
                this.changeFavoriteMenu(this.stateList.MenuFavoriteQuickTestState, this);
            }
        }
        private void quickTestListView_Enter(object sender, EventArgs e)
        {
            this.itemFocus();
        }

        private void quickTestListView_Leave(object sender, EventArgs e)
        {
            this.changeMenu(stateList.MenuEditInitState, this);
        }

        /// <summary>
        /// Menu state requests from the inline editor and from the group name box are forwarded to
        /// the same menu delegates.
        /// </summary>
        private void listViewEditCoord_EditMenuChangeRequest(int[] list, IEditMenu menu)
        {
            this.changeMenu(list, menu);
        }

        /// <summary>
        /// When the control is hidden, all menu states are reset to their initial values. The
        /// visibility event is raised with the original sender for both hide and show.
        /// </summary>
        private void QuickTestSetupUI_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                this.changeMenu(stateList.MenuEditInitState, this);
                this.changeFavoriteMenu(stateList.MenuFavoriteInitState, this);
                this.changeFavoriteMenu(stateList.MenuFavoriteGroupInitState, this);
            }
            if (this.visibleChangedRequested != null)
                this.visibleChangedRequested(sender, e);
        }

        private void presetGroupName_FavoriteMenuChanged(int[] list, IFavoritesMenu menu)
        {
            this.changeFavoriteMenu(list, menu);
        }

        private void presetGroupName_EditMenuChangeRequestd(int[] list, IEditMenu menu)
        {
            this.changeMenu(list, menu);
        }
        #endregion
        #region private method

        /// <summary>
        /// itemFocus chooses menu states from the row count, the selection count, write access and
        /// read-only mode. For example, with five rows, two of them selected, write access granted
        /// and read-only off, it sends the multi-select edit state and the multi-select favorites
        /// state.
        /// </summary>
        private void itemFocus()
        {
            int totalCount = this.quickTestListView.Items.Count;
            int selectedCount = this.quickTestListView.SelectedItems.Count;

            if (totalCount > 0)
            {

                // Rows exist but none is selected: the no-selection edit state is sent, whatever
                // the access rights.
                if (selectedCount == 0)
                {
                    this.changeMenu(this.stateList.MenuEditNoDataSelectState, this);
                    this.changeFavoriteMenu(stateList.MenuFavoriteInitState, this);
                    return;
                }
                if (selectedCount == 1)
                {
                    if (!UserAccountControl.WriteAccess)
                    {
                        this.changeMenu(this.stateList.MenuEditInitState, this);
                        this.changeFavoriteMenu(stateList.MenuFavoriteInitState, this);
                        return;
                    }
                    // Read-only mode gives the restricted list edit state and the initial
                    // favorites state. The single-row and multi-row cases share this outcome.
                    if (this.readOnly)
                    {
                        this.changeMenu(stateList.MenuEditQuickListStintState, this);
                        this.changeFavoriteMenu(this.stateList.MenuFavoriteInitState, this);
                    }
                    else
                    {
                        this.changeMenu(this.stateList.MenuEditQuickListSelectState, this);
                        this.changeFavoriteMenu(stateList.MenuFavoriteQTestItemSelectState, this);

                    }
                    return;
                }
                if (selectedCount > 1)
                {
                    if (!UserAccountControl.WriteAccess)
                    {
                        this.changeMenu(this.stateList.MenuEditInitState, this);
                        this.changeFavoriteMenu(stateList.MenuFavoriteInitState, this);
                        return;
                    }
                    if (this.readOnly)
                    {
                        this.changeMenu(stateList.MenuEditQuickListStintState, this);
                        this.changeFavoriteMenu(this.stateList.MenuFavoriteInitState, this);
                    }
                    else
                    {
                        this.changeMenu(this.stateList.MenuEditQuickListMultiSelectState, this);
                        this.changeFavoriteMenu(stateList.MenuFavoriteQTestItemMultiSelectState, this);
                    }
                    return;
                }
            }
            else
            {
                // An empty list gives the initial states for both menus.
                this.changeMenu(this.stateList.MenuEditInitState, this);
                this.changeFavoriteMenu(stateList.MenuFavoriteInitState, this);
            }
        }

        /// <summary>
        /// The menu delegates are not seeded with Fallback, so a null check guards each raise.
        /// </summary>
        private void changeMenu(int[] list, IEditMenu menu)
        {
            if (this.editMenuChangeRequest != null)
                this.editMenuChangeRequest(list, menu);
        }

        private void changeFavoriteMenu(int[] list, IFavoritesMenu menu)
        {
            if (this.favoriteMenuChangeRequest != null)
                this.favoriteMenuChangeRequest(list, menu);
        }

        /// <summary>
        /// The overloads differ only in their argument types. Each `new` delegate expression in the
        /// constructor picks the overload that matches its delegate type.
        /// </summary>
        private static void Fallback(object sender, EventArgs e) { }
        private static void Fallback(object sender, ItemCheckEventArgs e) { }
        private static void Fallback(object sender, DragAndDropEventArgs args) { }
        private static void Fallback(object sender, LabelEditEventArgs args) { }
        #endregion

        #region IEditMenu メンバ
        /// <summary>
        /// This IEditMenu member and the other empty members below do nothing for this control.
        /// </summary>
        public void Cut()
        {
        }

        public void Copy()
        {
        }

        public void Paste()
        {
        }

        /// <summary>
        /// Rename behaves like the rename button without the horizontal scroll, and it also
        /// requires a selected row.
        /// </summary>
        public void Rename()
        {
            if (this.checkLocked()) return;
            using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
            {
                if (autoUnlocker.Unlocked)
                {
                    this.listViewEditCoord.BeginEdit(this.quickTestListView.SelectedIndices[0], this.nameColumnHeader.Index);
                }
            }
        }

        public void Delete()
        {
            this.quickTestListView.Focus();

            if (this.checkLocked()) return;

            using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
            {
                if (autoUnlocker.Unlocked)
                {
                    Cursor cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        this.deleteRequested(this, EventArgs.Empty);
                    }
                    finally
                    {
                        Cursor.Current = cursor;
                    }
                }
            }
        }

        public void DeleteAll()
        {
        }

        /// <summary>
        /// Select runs the command of whichever button has the focus. At most one of these controls
        /// can be focused, so at most one branch runs.
        /// </summary>
        void IEditMenu.Select()
        {
            if (this.selectAllButton.Focused)
            {
                this.SelectAll();
            }
            if (this.moveUpButton.Focused)
            {
                this.menuMoveUp_Click(this, EventArgs.Empty);
            }
            if (this.moveDownButton.Focused)
            {
                this.menuMoveDown_Click(this, EventArgs.Empty);
            }
            if (this.recallButton.Focused)
            {
                this.recallRequested(this, EventArgs.Empty);
            }
            if (this.editRepeatButton.Focused)
            {
                this.menuEditCount_Click(this, EventArgs.Empty);
            }
            if (this.renameButton.Focused)
            {
                this.Rename();
            }
            if (this.duplicateButton.Focused)
            {
                this.Duplicate();
            }
            if (this.deleteButton.Focused)
            {
                this.Delete();
            }
        }

        #region IEditMenu
        /// <summary>
        /// SelectAll behaves like the Select All button: focus the list, raise the request, then
        /// refresh.
        /// </summary>
        public void SelectAll()
        {
            this.quickTestListView.Focus();
            this.selectAllItemsRequested(this, EventArgs.Empty);
            this.UpdateCommandUI();
        }

        public void UnSelectAll()
        {
        }

        public void Extended()
        {
        }

        public void RemarkFlag()
        {
        }

        public void Save()
        {
        }

        public void Recall()
        {
        }


        /// <summary>
        /// Duplicate behaves like the duplicate button: focus the list, check the password, unlock,
        /// and show the wait cursor while the event is handled.
        /// </summary>
        public void Duplicate()
        {
            this.quickTestListView.Focus();

            if (this.checkLocked()) return;

            using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
            {
                if (autoUnlocker.Unlocked)
                {
                    Cursor cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        this.duplicateRequested(this, EventArgs.Empty);
                    }
                    finally
                    {
                        Cursor.Current = cursor;
                    }
                }
            }
        }

        #region IFavoritesMenu メンバ

        public void Import()
        {
        }

        public void Export()
        {
        }

        public void GroupNew()//グループ新規管理
        {
        }

        public void GroupRename()//グループ名の変更
        {
        }

        /// <summary>
        /// The group commands use the unlock wrapper without a password check and hand the work to
        /// the group name control.
        /// </summary>
        public void GroupDuplicate()//グループ複製
        {
            using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
            {
                if (autoUnlocker.Unlocked)
                {
                    this.presetGroupName.GroupDuplicate();
                }
            }
        }

        public void GroupDelete()//グループ削除
        {
        }

        public void GroupImport()//グループインポート
        {
            using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
            {
                if (autoUnlocker.Unlocked)
                {
                    this.presetGroupName.GroupImport();
                }
            }
        }

        public void GroupExport()//グループエクスポート
        {
            using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
            {
                if (autoUnlocker.Unlocked)
                {
                    this.presetGroupName.GroupExport();
                }
            }
        }
        public void GroupOrganize()
        {
            using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
            {
                if (autoUnlocker.Unlocked)
                {
                    this.presetGroupName.GroupOrganize();
                }
            }
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Unlock runs without a password check. UnlockRequested receives the original sender and
        /// arguments, not this control.
        /// </summary>
        private void menuUnlock_Click(object sender, EventArgs e)
        {
            using (var autoUnlocker = new AutoUnlockerHandler(this.temporaryUnlock, this.lockAgain, this, EventArgs.Empty))
            {
                if (autoUnlocker.Unlocked)
                {
                    if (this.unlockRequested != null)
                        this.unlockRequested(sender, e);
                }
            }
        }

        /// <summary>
        /// The password stored here is what checkLocked compares against. The lock state and
        /// password are also forwarded to the group name control before the refresh.
        /// </summary>
        public void SetLockState(bool lockState, string password)
        {
            this.lockState = lockState;
            this.password = password;
            this.presetGroupName.SetLockState(lockState, password);
            this.UpdateCommandUI();
        }

        /// <summary>
        /// Read-only mode is forwarded to the group name control, and UpdateCommandUI then disables
        /// the editing commands.
        /// </summary>
        public void SetReadOnlyState(bool value)
        {
            this.readOnly = value;
            this.presetGroupName.SetReadOnlyState(this.readOnly);
            this.UpdateCommandUI();
        }

        /// <summary>
        /// A return value of true means the caller must stop. The prompt appears only when a
        /// password is set and the user is not in the administrator class. Closing it with a false
        /// result counts as locked, and an empty password always passes.
        /// </summary>
        private bool checkLocked()
        {
            if (this.password != string.Empty && !UserAccountControl.IsAdministratorClass)
            {
                bool ret = this.passwordInputController.ShowGuiAsModal(this.password, string.Empty);
                if (!ret)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The handlers are detached before the coordinators are disposed. components holds the
            // tooltip, the image list and the scroll timer.
            if (disposing)
            {
                this.presetGroupName.EditMenuChangeRequest -= new EditMenuChangeRequestEventHandler(this.presetGroupName_EditMenuChangeRequestd);
                this.listViewEditCoord.AfterCountEdit -= new LabelEditEventHandler(this.listViewEditCoord_AfterCountEdit);
                this.listViewEditCoord.AfterEdit -= new LabelEditEventHandler(this.listViewEditCoord_AfterEdit);
                this.listViewEditCoord.Dispose();
                this.listViewCoord.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickTestSetupUI));
            this.basePanel = new System.Windows.Forms.Panel();
            this.presetGroupName = new QuickTestSetupGroupNameUI();
            this.listPanel = new System.Windows.Forms.Panel();
            this.shiftButton = new Agilent.B1500.GuiModels.ShiftKey();
            this.ctrlButton = new Agilent.B1500.GuiModels.ControlKey();
            this.listOpePanel = new System.Windows.Forms.Panel();
            this.quickTestOpeGroupBox = new System.Windows.Forms.GroupBox();
            this.editRepeatButton = new System.Windows.Forms.Button();
            this.executionBase = new System.Windows.Forms.GroupBox();
            this.recordingCheckBox = new QuickTestSetupUI.NonSelectableCheckBox();
            this.quickTestImageList = new System.Windows.Forms.ImageList(this.components);
            this.flagCheckBox = new QuickTestSetupUI.NonSelectableCheckBox();
            this.moveBase = new System.Windows.Forms.GroupBox();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.unlockButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.recallButton = new System.Windows.Forms.Button();
            this.duplicateButton = new System.Windows.Forms.Button();
            this.renameButton = new System.Windows.Forms.Button();
            this.selectAllButton = new System.Windows.Forms.Button();
            this.quickTestListView = new QuickTestSetupUI.ImagedSubItemListView();
            this.iconColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.flagColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.recordingColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.testCountColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.quickTestMenu = new System.Windows.Forms.ContextMenu();
            this.menuCancel = new System.Windows.Forms.MenuItem();
            this.menuCancelSplit = new System.Windows.Forms.MenuItem();
            this.menuRecall = new System.Windows.Forms.MenuItem();
            this.menuRecallSplitter = new System.Windows.Forms.MenuItem();
            this.menuEditRepeat = new System.Windows.Forms.MenuItem();
            this.menuRename = new System.Windows.Forms.MenuItem();
            this.menuDuplicate = new System.Windows.Forms.MenuItem();
            this.menuDelete = new System.Windows.Forms.MenuItem();
            this.menuDeleteSplitter = new System.Windows.Forms.MenuItem();
            this.menuSelectAll = new System.Windows.Forms.MenuItem();
            this.menuUnselectSplitter = new System.Windows.Forms.MenuItem();
            this.menuMoveUp = new System.Windows.Forms.MenuItem();
            this.menuMoveDown = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuUnlock = new System.Windows.Forms.MenuItem();
            this.timerForScroll = new System.Windows.Forms.Timer(this.components);
            this.basePanel.SuspendLayout();
            this.listPanel.SuspendLayout();
            this.listOpePanel.SuspendLayout();
            this.quickTestOpeGroupBox.SuspendLayout();
            this.executionBase.SuspendLayout();
            this.moveBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            this.basePanel.Controls.Add(this.presetGroupName);
            this.basePanel.Controls.Add(this.listPanel);
            this.basePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePanel.Location = new System.Drawing.Point(0, 0);
            this.basePanel.Name = "basePanel";
            this.basePanel.Size = new System.Drawing.Size(795, 566);
            this.basePanel.TabIndex = 0;
            // 
            // presetGroupName
            // 
            this.presetGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.presetGroupName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.presetGroupName.Font = new System.Drawing.Font("MS UI Gothic", 8.25F);
            this.presetGroupName.Location = new System.Drawing.Point(8, 0);
            this.presetGroupName.Name = "presetGroupName";
            this.presetGroupName.Size = new System.Drawing.Size(779, 56);
            this.presetGroupName.TabIndex = 0;
            this.presetGroupName.Enter += new System.EventHandler(this.presetGroupName_Enter);
            // 
            // listPanel
            // 
            this.listPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listPanel.Controls.Add(this.shiftButton);
            this.listPanel.Controls.Add(this.ctrlButton);
            this.listPanel.Controls.Add(this.listOpePanel);
            this.listPanel.Controls.Add(this.quickTestListView);
            this.listPanel.Location = new System.Drawing.Point(8, 56);
            this.listPanel.Name = "listPanel";
            this.listPanel.Size = new System.Drawing.Size(787, 510);
            this.listPanel.TabIndex = 35;
            // 
            // shiftButton
            // 
            this.shiftButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.shiftButton.BackColor = System.Drawing.SystemColors.Window;
            this.shiftButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.shiftButton.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.shiftButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.shiftButton.Location = new System.Drawing.Point(568, 432);
            this.shiftButton.Name = "shiftButton";
            this.shiftButton.Size = new System.Drawing.Size(48, 24);
            this.shiftButton.TabIndex = 11;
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
            this.ctrlButton.Location = new System.Drawing.Point(512, 432);
            this.ctrlButton.Name = "ctrlButton";
            this.ctrlButton.Size = new System.Drawing.Size(48, 24);
            this.ctrlButton.TabIndex = 10;
            this.ctrlButton.Text = "Ctrl";
            this.ctrlButton.UseVisualStyleBackColor = false;
            this.ctrlButton.Visible = false;
            // 
            // listOpePanel
            // 
            this.listOpePanel.AutoScroll = true;
            this.listOpePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.listOpePanel.Controls.Add(this.quickTestOpeGroupBox);
            this.listOpePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.listOpePanel.Location = new System.Drawing.Point(659, 0);
            this.listOpePanel.Name = "listOpePanel";
            this.listOpePanel.Size = new System.Drawing.Size(128, 510);
            this.listOpePanel.TabIndex = 9;
            // 
            // quickTestOpeGroupBox
            // 
            this.quickTestOpeGroupBox.Controls.Add(this.editRepeatButton);
            this.quickTestOpeGroupBox.Controls.Add(this.executionBase);
            this.quickTestOpeGroupBox.Controls.Add(this.moveBase);
            this.quickTestOpeGroupBox.Controls.Add(this.unlockButton);
            this.quickTestOpeGroupBox.Controls.Add(this.deleteButton);
            this.quickTestOpeGroupBox.Controls.Add(this.recallButton);
            this.quickTestOpeGroupBox.Controls.Add(this.duplicateButton);
            this.quickTestOpeGroupBox.Controls.Add(this.renameButton);
            this.quickTestOpeGroupBox.Controls.Add(this.selectAllButton);
            this.quickTestOpeGroupBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.quickTestOpeGroupBox.Location = new System.Drawing.Point(3, 8);
            this.quickTestOpeGroupBox.Name = "quickTestOpeGroupBox";
            this.quickTestOpeGroupBox.Size = new System.Drawing.Size(120, 496);
            this.quickTestOpeGroupBox.TabIndex = 14;
            this.quickTestOpeGroupBox.TabStop = false;
            this.quickTestOpeGroupBox.Text = "Quick Test List";
            // 
            // editRepeatButton
            // 
            this.editRepeatButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editRepeatButton.Enabled = false;
            this.editRepeatButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.editRepeatButton.Location = new System.Drawing.Point(17, 287);
            this.editRepeatButton.Name = "editRepeatButton";
            this.editRepeatButton.Size = new System.Drawing.Size(86, 32);
            this.editRepeatButton.TabIndex = 107;
            this.editRepeatButton.Text = "Edit Repeat";
            this.editRepeatButton.UseVisualStyleBackColor = true;
            this.editRepeatButton.Click += new System.EventHandler(this.menuEditCount_Click);
            this.editRepeatButton.Enter += new System.EventHandler(this.button_Enter);
            this.editRepeatButton.Leave += new System.EventHandler(this.button_Leave);
            // 
            // executionBase
            // 
            this.executionBase.Controls.Add(this.recordingCheckBox);
            this.executionBase.Controls.Add(this.flagCheckBox);
            this.executionBase.Location = new System.Drawing.Point(10, 61);
            this.executionBase.Name = "executionBase";
            this.executionBase.Size = new System.Drawing.Size(104, 64);
            this.executionBase.TabIndex = 18;
            this.executionBase.TabStop = false;
            // 
            // recordingCheckBox
            // 
            this.recordingCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.recordingCheckBox.AutoCheck = false;
            this.recordingCheckBox.Enabled = false;
            this.recordingCheckBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.recordingCheckBox.ImageIndex = 1;
            this.recordingCheckBox.ImageList = this.quickTestImageList;
            this.recordingCheckBox.Location = new System.Drawing.Point(56, 16);
            this.recordingCheckBox.Name = "recordingCheckBox";
            this.recordingCheckBox.Size = new System.Drawing.Size(40, 40);
            this.recordingCheckBox.TabIndex = 3;
            this.recordingCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.recordingCheckBox.CheckedChanged += new System.EventHandler(this.recordCheckBox_CheckedChanged);
            this.recordingCheckBox.Click += new System.EventHandler(this.recordingCheckBox_Click);
            // 
            // quickTestImageList
            // 
            this.quickTestImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("quickTestImageList.ImageStream")));
            this.quickTestImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.quickTestImageList.Images.SetKeyName(0, "FlagImage");
            this.quickTestImageList.Images.SetKeyName(1, "RecordingImage");
            // 
            // flagCheckBox
            // 
            this.flagCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.flagCheckBox.AutoCheck = false;
            this.flagCheckBox.Enabled = false;
            this.flagCheckBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.flagCheckBox.ImageIndex = 0;
            this.flagCheckBox.ImageList = this.quickTestImageList;
            this.flagCheckBox.Location = new System.Drawing.Point(8, 16);
            this.flagCheckBox.Name = "flagCheckBox";
            this.flagCheckBox.Size = new System.Drawing.Size(40, 40);
            this.flagCheckBox.TabIndex = 2;
            this.flagCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.flagCheckBox.CheckedChanged += new System.EventHandler(this.flagCheckBox_CheckedChanged);
            this.flagCheckBox.Click += new System.EventHandler(this.flagCheckBox_Click);
            // 
            // moveBase
            // 
            this.moveBase.Controls.Add(this.moveDownButton);
            this.moveBase.Controls.Add(this.moveUpButton);
            this.moveBase.Location = new System.Drawing.Point(10, 131);
            this.moveBase.Name = "moveBase";
            this.moveBase.Size = new System.Drawing.Size(104, 112);
            this.moveBase.TabIndex = 17;
            this.moveBase.TabStop = false;
            // 
            // moveDownButton
            // 
            this.moveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.moveDownButton.Enabled = false;
            this.moveDownButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.moveDownButton.Location = new System.Drawing.Point(9, 64);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(86, 32);
            this.moveDownButton.TabIndex = 5;
            this.moveDownButton.Text = "Down";
            this.moveDownButton.Click += new System.EventHandler(this.menuMoveDown_Click);
            this.moveDownButton.Enter += new System.EventHandler(this.button_Enter);
            this.moveDownButton.Leave += new System.EventHandler(this.button_Leave);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.moveUpButton.Enabled = false;
            this.moveUpButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.moveUpButton.Location = new System.Drawing.Point(9, 16);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(86, 32);
            this.moveUpButton.TabIndex = 4;
            this.moveUpButton.Text = "Up";
            this.moveUpButton.Click += new System.EventHandler(this.menuMoveUp_Click);
            this.moveUpButton.Enter += new System.EventHandler(this.button_Enter);
            this.moveUpButton.Leave += new System.EventHandler(this.button_Leave);
            // 
            // unlockButton
            // 
            this.unlockButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.unlockButton.Enabled = false;
            this.unlockButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.unlockButton.Location = new System.Drawing.Point(17, 439);
            this.unlockButton.Name = "unlockButton";
            this.unlockButton.Size = new System.Drawing.Size(86, 32);
            this.unlockButton.TabIndex = 111;
            this.unlockButton.Text = "Unlock";
            this.unlockButton.Click += new System.EventHandler(this.menuUnlock_Click);
            this.unlockButton.Enter += new System.EventHandler(this.button_Enter);
            this.unlockButton.Leave += new System.EventHandler(this.button_Leave);
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteButton.Enabled = false;
            this.deleteButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.deleteButton.Location = new System.Drawing.Point(17, 401);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(86, 32);
            this.deleteButton.TabIndex = 110;
            this.deleteButton.Text = "Delete";
            this.deleteButton.Click += new System.EventHandler(this.menuDelete_Click);
            this.deleteButton.Enter += new System.EventHandler(this.button_Enter);
            this.deleteButton.Leave += new System.EventHandler(this.button_Leave);
            // 
            // recallButton
            // 
            this.recallButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.recallButton.Enabled = false;
            this.recallButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.recallButton.Location = new System.Drawing.Point(17, 249);
            this.recallButton.Name = "recallButton";
            this.recallButton.Size = new System.Drawing.Size(86, 32);
            this.recallButton.TabIndex = 106;
            this.recallButton.Text = "Recall";
            this.recallButton.Click += new System.EventHandler(this.menuRecall_Click);
            this.recallButton.Enter += new System.EventHandler(this.button_Enter);
            this.recallButton.Leave += new System.EventHandler(this.button_Leave);
            // 
            // duplicateButton
            // 
            this.duplicateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.duplicateButton.Enabled = false;
            this.duplicateButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.duplicateButton.Location = new System.Drawing.Point(17, 363);
            this.duplicateButton.Name = "duplicateButton";
            this.duplicateButton.Size = new System.Drawing.Size(86, 32);
            this.duplicateButton.TabIndex = 109;
            this.duplicateButton.Text = "Duplicate";
            this.duplicateButton.Click += new System.EventHandler(this.menuDuplicate_Click);
            this.duplicateButton.Enter += new System.EventHandler(this.button_Enter);
            this.duplicateButton.Leave += new System.EventHandler(this.button_Leave);
            // 
            // renameButton
            // 
            this.renameButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.renameButton.Enabled = false;
            this.renameButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.renameButton.Location = new System.Drawing.Point(17, 325);
            this.renameButton.Name = "renameButton";
            this.renameButton.Size = new System.Drawing.Size(86, 32);
            this.renameButton.TabIndex = 108;
            this.renameButton.Text = "Rename";
            this.renameButton.Click += new System.EventHandler(this.menuRename_Click);
            this.renameButton.Enter += new System.EventHandler(this.button_Enter);
            this.renameButton.Leave += new System.EventHandler(this.button_Leave);
            // 
            // selectAllButton
            // 
            this.selectAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.selectAllButton.Enabled = false;
            this.selectAllButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.selectAllButton.Location = new System.Drawing.Point(17, 23);
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.Size = new System.Drawing.Size(86, 32);
            this.selectAllButton.TabIndex = 1;
            this.selectAllButton.Text = "Select All";
            this.selectAllButton.Click += new System.EventHandler(this.menuSelectAll_Click);
            this.selectAllButton.Enter += new System.EventHandler(this.button_Enter);
            this.selectAllButton.Leave += new System.EventHandler(this.button_Leave);
            // 
            // quickTestListView
            // 
            this.quickTestListView.AllowDrop = true;
            this.quickTestListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.quickTestListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.iconColumnHeader,
            this.nameColumnHeader,
            this.flagColumnHeader,
            this.recordingColumnHeader,
            this.testCountColumnHeader});
            this.quickTestListView.ContextMenu = this.quickTestMenu;
            this.quickTestListView.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.quickTestListView.FullRowSelect = true;
            this.quickTestListView.GridLines = true;
            this.quickTestListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.quickTestListView.HideSelection = false;
            this.quickTestListView.Location = new System.Drawing.Point(0, 0);
            this.quickTestListView.Name = "quickTestListView";
            this.quickTestListView.Size = new System.Drawing.Size(656, 510);
            this.quickTestListView.SmallImageList = this.quickTestImageList;
            this.quickTestListView.TabIndex = 0;
            this.quickTestListView.UseCompatibleStateImageBehavior = false;
            this.quickTestListView.View = System.Windows.Forms.View.Details;
            this.quickTestListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.quickTestListView_ItemDrag);
            this.quickTestListView.SelectedIndexChanged += new System.EventHandler(this.quickTestListView_SelectedIndexChanged);
            this.quickTestListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.quickTestListView_DragDrop);
            this.quickTestListView.DragOver += new System.Windows.Forms.DragEventHandler(this.quickTestListView_DragOver);
            this.quickTestListView.Enter += new System.EventHandler(this.quickTestListView_Enter);
            this.quickTestListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.quickTestListView_KeyDown);
            this.quickTestListView.Leave += new System.EventHandler(this.quickTestListView_Leave);
            // 
            // iconColumnHeader
            // 
            this.iconColumnHeader.Text = "";
            this.iconColumnHeader.Width = 20;
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "Setup Name";
            this.nameColumnHeader.Width = 500;
            // 
            // flagColumnHeader
            // 
            this.flagColumnHeader.Text = "";
            this.flagColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.flagColumnHeader.Width = 20;
            // 
            // recordingColumnHeader
            // 
            this.recordingColumnHeader.Text = "";
            this.recordingColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.recordingColumnHeader.Width = 20;
            // 
            // testCountColumnHeader
            // 
            this.testCountColumnHeader.Text = "Repeat";
            this.testCountColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // quickTestMenu
            // 
            this.quickTestMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuCancel,
            this.menuCancelSplit,
            this.menuRecall,
            this.menuRecallSplitter,
            this.menuEditRepeat,
            this.menuRename,
            this.menuDuplicate,
            this.menuDelete,
            this.menuDeleteSplitter,
            this.menuSelectAll,
            this.menuUnselectSplitter,
            this.menuMoveUp,
            this.menuMoveDown,
            this.menuItem2,
            this.menuUnlock});
            // 
            // menuCancel
            // 
            this.menuCancel.Index = 0;
            this.menuCancel.Text = "&Cancel";
            // 
            // menuCancelSplit
            // 
            this.menuCancelSplit.Index = 1;
            this.menuCancelSplit.Text = "-";
            // 
            // menuRecall
            // 
            this.menuRecall.Index = 2;
            this.menuRecall.Text = "&Recall";
            this.menuRecall.Click += new System.EventHandler(this.menuRecall_Click);
            // 
            // menuRecallSplitter
            // 
            this.menuRecallSplitter.Index = 3;
            this.menuRecallSplitter.Text = "-";
            // 
            // menuEditRepeat
            // 
            this.menuEditRepeat.Index = 4;
            this.menuEditRepeat.Text = "&Edit Repeat";
            this.menuEditRepeat.Click += new System.EventHandler(this.menuEditCount_Click);
            // 
            // menuRename
            // 
            this.menuRename.Index = 5;
            this.menuRename.Text = "Re&name";
            this.menuRename.Click += new System.EventHandler(this.menuRename_Click);
            // 
            // menuDuplicate
            // 
            this.menuDuplicate.Index = 6;
            this.menuDuplicate.Text = "D&uplicate";
            this.menuDuplicate.Click += new System.EventHandler(this.menuDuplicate_Click);
            // 
            // menuDelete
            // 
            this.menuDelete.Index = 7;
            this.menuDelete.Text = "&Delete";
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            // 
            // menuDeleteSplitter
            // 
            this.menuDeleteSplitter.Index = 8;
            this.menuDeleteSplitter.Text = "-";
            // 
            // menuSelectAll
            // 
            this.menuSelectAll.Index = 9;
            this.menuSelectAll.Text = "&Select All";
            this.menuSelectAll.Click += new System.EventHandler(this.menuSelectAll_Click);
            // 
            // menuUnselectSplitter
            // 
            this.menuUnselectSplitter.Index = 10;
            this.menuUnselectSplitter.Text = "-";
            // 
            // menuMoveUp
            // 
            this.menuMoveUp.Index = 11;
            this.menuMoveUp.Text = "Up";
            this.menuMoveUp.Click += new System.EventHandler(this.menuMoveUp_Click);
            // 
            // menuMoveDown
            // 
            this.menuMoveDown.Index = 12;
            this.menuMoveDown.Text = "Down";
            this.menuMoveDown.Click += new System.EventHandler(this.menuMoveDown_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 13;
            this.menuItem2.Text = "-";
            // 
            // menuUnlock
            // 
            this.menuUnlock.Index = 14;
            this.menuUnlock.Text = "Unlock";
            this.menuUnlock.Click += new System.EventHandler(this.menuUnlock_Click);
            // 
            // timerForScroll
            // 
            this.timerForScroll.Interval = 250;
            this.timerForScroll.Tick += new System.EventHandler(this.timerForScroll_Tick);
            // 
            // QuickTestSetupUI
            // 
            this.Controls.Add(this.basePanel);
            this.Name = "QuickTestSetupUI";
            this.Size = new System.Drawing.Size(795, 566);
            this.Load += new System.EventHandler(this.QuickTestSetupUI_Load);
            this.VisibleChanged += new System.EventHandler(this.QuickTestSetupUI_VisibleChanged);
            this.Leave += new System.EventHandler(this.QuickTestSetupUI_Leave);
            this.basePanel.ResumeLayout(false);
            this.listPanel.ResumeLayout(false);
            this.listOpePanel.ResumeLayout(false);
            this.quickTestOpeGroupBox.ResumeLayout(false);
            this.executionBase.ResumeLayout(false);
            this.moveBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// These explicit members expose the control's own Enabled, ParentForm and PointToScreen
        /// through IQuickTestSetupUI.
        /// </summary>
        bool IQuickTestSetupUI.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        Form IQuickTestSetupUI.ParentForm
        {
            get { return this.ParentForm; }
        }

        #region class ImagedSubItemListView
        /// <summary>
        /// This list view subclass turns on native sub-item images and draws the flag and recording
        /// icons into cells with list-view messages. It also scrolls horizontally so that a chosen
        /// cell becomes visible.
        /// </summary>
        private class ImagedSubItemListView : ScrollNoticeListView
        {

            /// <summary>
            /// LVM_SCROLL is the list-view message base plus 20. It scrolls the view by the pixel
            /// amounts given in its parameters.
            /// </summary>
            private const int LVM_FIRST = 0x1000;      // ListView messages
            private const int LVM_SCROLL = LVM_FIRST + 20;

            /// <summary>
            /// scrollBarMargin is the number of pixels kept between a scrolled-to cell and the
            /// control's left and right edges.
            /// </summary>
            private const int scrollBarMargin = 20;

            [DllImport("user32", CharSet = CharSet.Auto)]
            private static extern IntPtr SendMessage(IntPtr Handle, int msg, IntPtr wParam, IntPtr lParam);

            public ImagedSubItemListView()
                : base()
            {
            }

            /// <summary>
            /// A positive amount scrolls the content left to reveal columns on the right, and a
            /// negative amount scrolls back. The vertical amount is always zero.
            /// </summary>
            private void ScrollHorizontal(int pixelsToScroll)
            {
                if (!base.Disposing && !base.IsDisposed)
                {
                    // Reading Handle creates the native window if it does not exist yet, so the
                    // message below is sent to a real window.
                    IntPtr handle = this.Handle;
                    SendMessage(this.Handle, LVM_SCROLL, (IntPtr)pixelsToScroll, IntPtr.Zero);
                }
            }

            /// <summary>
            /// A null item, or an index past the last sub-item, throws ArgumentException. The row
            /// is first scrolled into view vertically, and then the cell is scrolled into view
            /// horizontally.
            /// </summary>
            public void EnsureVisible(ListViewItem item, int subItemIndex)
            {
                if (item == null || subItemIndex > item.SubItems.Count - 1)
                {
                    throw new ArgumentException();
                }

                item.EnsureVisible();

                Rectangle visibleSubItemBounds = item.SubItems[subItemIndex].Bounds;
                // The sub-item's width is replaced by its column's width before the scroll amount
                // is worked out.
                visibleSubItemBounds.Width = Columns[subItemIndex].Width;

                ScrollToRectangle(visibleSubItemBounds);
            }

            private void ScrollToRectangle(Rectangle bounds)
            {
                // For example, with a cell at X 600 that is 60 wide in a list 656 wide, 600 + 60 +
                // 20 = 680, so the view scrolls 24 pixels. A cell at X 10 gives 10 − 20 = −10, so
                // the view scrolls 10 pixels back.
                int rightOverBounds = bounds.X + bounds.Width + scrollBarMargin;
                if (rightOverBounds > this.Bounds.Width)
                {
                    ScrollHorizontal(rightOverBounds - this.Bounds.Width);
                }
                else
                {
                    int leftOverBounds = bounds.X - scrollBarMargin;
                    if (leftOverBounds < 0)
                    {
                        ScrollHorizontal(leftOverBounds);
                    }
                }
            }


            /// <summary>
            /// Each row's Selected flag is set in turn. The SelectAllItemsRequested event plays no
            /// part here.
            /// </summary>
            public void SelectAllItems()
            {
                for (int i = 0; i < this.Items.Count; i++)
                {
                    this.Items[i].Selected = true;
                }
            }

            /// <summary>
            /// The tag returned here is the only IListViewSubItemTag implementation in this class.
            /// UpdateSubItemImage and UpdateSubItemImages draw only cells whose tag is this type.
            /// </summary>
            public IListViewSubItemTag CreateListViewSubItemTag(int imageIndex)
            {
                return new SubItemTag(imageIndex);
            }

            public void UpdateSubItemImage(int itemIndex, int subItemIndex)
            {
                if (!base.Disposing && !base.IsDisposed)
                {
                    // Reading Handle here creates the native control if needed. A disposing or
                    // disposed list returns without drawing.
                    IntPtr handle = this.Handle;
                }
                else
                {
                    return;
                }
                // A cell without a SubItemTag, such as the name or repeat cell, is skipped.
                SubItemTag sITag = this.Items[itemIndex].SubItems[subItemIndex].Tag as SubItemTag;
                if (sITag != null)
                {
                    sITag.DrawImage(this.Handle, itemIndex, subItemIndex);
                }
            }

            public void UpdateSubItemImages()
            {
                if (!base.Disposing && !base.IsDisposed)
                {
                    IntPtr handle = this.Handle;
                }
                else
                {
                    return;
                }
                // Every cell of every row with a SubItemTag is drawn, so a full refresh costs one
                // message per tagged cell.
                for (int i = 0; i < this.Items.Count; i++)
                {
                    ListViewItem item = this.Items[i];
                    for (int j = 0; j < item.SubItems.Count; j++)
                    {
                        SubItemTag sITag = item.SubItems[j].Tag as SubItemTag;
                        if (sITag != null)
                        {
                            sITag.DrawImage(this.Handle, i, j);
                        }
                    }
                }
            }

            /// <summary>
            /// The sub-item image style is switched on as soon as the native control exists.
            /// Without it, the images set on cells would not be shown.
            /// </summary>
            protected override void OnCreateControl()
            {
                base.OnCreateControl();
                this.SetExtendedSubItemImagesStyle();
            }

            private void SetExtendedSubItemImagesStyle()
            {
                if (!base.IsDisposed && !base.Disposing)
                {
                    IntPtr handle = this.Handle;
                    // The first parameter is the mask of styles to change and the second is their
                    // new value, so only LVS_EX_SUBITEMIMAGES is turned on and no other extended
                    // style changes.
                    Win32.SendMessage(base.Handle, Win32.LVM_SETEXTENDEDLISTVIEWSTYLE, new IntPtr(Win32.LV_EX_SUBITEMIMAGES), new IntPtr(Win32.LV_EX_SUBITEMIMAGES));
                }
            }

            public interface IListViewSubItemTag
            {
                bool Enable
                {
                    get;
                    set;
                }
            }

            /// <summary>
            /// Each cell tag keeps its image index, its Enable state and one reusable LVITEM whose
            /// mask names only the image member.
            /// </summary>
            private class SubItemTag : IListViewSubItemTag
            {
                private int imageIndex;
                private bool enable;
                private Win32.LVITEM item;

                public SubItemTag(int imageIndex)
                {
                    this.imageIndex = imageIndex;
                    this.item = new Win32.LVITEM();
                    this.item.mask = Win32.LVIF_IMAGE;
                    this.item.iImage = imageIndex;
                }

                public bool Enable
                {
                    get { return this.enable; }
                    set { this.enable = value; }
                }

                /// <summary>
                /// The row and cell indices are set just before each send, so one tag can be drawn
                /// at any row after a move.
                /// </summary>
                internal void DrawImage(IntPtr hWnd, int itemIndex, int subItemIndex)
                {
                    item.iItem = itemIndex;
                    item.iSubItem = subItemIndex;
                    // When the tag is enabled, its image index is sent; when disabled, −1 is sent
                    // in its place.
                    item.iImage = this.enable ? imageIndex : -1;
                    Win32.SendMessage(hWnd, Win32.LVM_SETITEM, IntPtr.Zero, ref item);
                }
            }

            private class Win32
            {
                private const int LVM_FIRST = 0x1000;
                private const int LVM_SETITEMA = LVM_FIRST + 6;
                private const int LVM_SETITEMW = LVM_FIRST + 76;
                /// <summary>
                /// LVM_SETITEM is chosen by the platform's default character size: ANSI when it is
                /// one byte, otherwise the wide-character form.
                /// </summary>
                public static readonly int LVM_SETITEM
                    = Marshal.SystemDefaultCharSize == 1 ? LVM_SETITEMA : LVM_SETITEMW;
                public const int LVM_SETEXTENDEDLISTVIEWSTYLE = LVM_FIRST + 54;

                /// <summary>
                /// The field order follows the native LVITEM layout. With LVIF_IMAGE as the mask,
                /// the receiver reads only iItem, iSubItem and iImage.
                /// </summary>
                [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
                public struct LVITEM
                {
                    public uint mask;
                    public int iItem;
                    public int iSubItem;
                    public uint state;
                    public uint stateMask;
                    [MarshalAs(UnmanagedType.LPStr)]
                    public string pszText;
                    public int ccTextMax;
                    public int iImage;
                    public IntPtr lParam;
                }

                [DllImport("user32.dll", CharSet = CharSet.Auto)]
                public static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
                [DllImport("user32.dll", CharSet = CharSet.Auto)]
                public static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref LVITEM lParam);

                public const uint LVIF_TEXT = 0x00000001;
                public const uint LVIF_IMAGE = 0x00000002;
                public const int LV_EX_SUBITEMIMAGES = 0x00000002;

            }

        }
        #endregion

        #region class  NonSelectableCheckBox
        /// <summary>
        /// Because the check box cannot be selected, clicking it does not move the focus to it. The
        /// list keeps the focus that the menu state logic relies on.
        /// </summary>
        private class NonSelectableCheckBox : CheckBox
        {
            public NonSelectableCheckBox()
            {
                SetStyle(ControlStyles.Selectable, false);
            }
        }
        #endregion

        /// <summary>
        /// These delegate types carry AddRangeOfItems and GetOhsListFocused across BeginInvoke and
        /// Invoke.
        /// </summary>
        private delegate void AddRangeMethod(OnHandSetupItemCollection items);
        private delegate bool GetStatusMethod();

        System.Drawing.Point IQuickTestSetupUI.PointToScreen(System.Drawing.Point point)
        {
            return this.PointToScreen(point);
        }
    }
}
