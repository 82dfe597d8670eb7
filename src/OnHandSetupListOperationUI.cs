/*
 * Shows the on-hand setups in a details list view and turns user actions into events for an owning
 * object, which changes the data and pushes the result back through Refresh, ReplaceListItem and
 * RemoveListItems. Every outgoing delegate starts as a no-op Fallback, so handlers raise them
 * without null checks. CheckLockedState gates every action that would change the list: rename,
 * duplicate, delete and drag reorder. Any change to the list or selection raises
 * UpdateButtonsRequested, and the owner answers by calling UpdateButtonsEnabled. Dragging draws an
 * insertion line over the hovered item and uses a timer to scroll neighbouring items into view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// List of the on-hand setups with rename, duplicate, delete and reorder operations.
    /// </summary>
    public class OnHandSetupListOperationUI : UserControl, IOnHandSetupListOpeUI
    {
        /// <summary>
        /// Returns true when the list is locked; each rename, duplicate, delete, drag and drop
        /// handler returns early on true.
        /// </summary>
        public delegate bool CheckLockedStateDelegate();

        /// <summary>
        /// Backing fields for the public events below; the constructor seeds each with a Fallback
        /// method, so invoking them never meets a null delegate.
        /// </summary>
        private EventHandler selectedIndexChanged;
        private EventHandler renameStarted;
        private LabelEditEventHandler renameRequested;
        private EventHandler duplicateRequested;
        private EventHandler deleteRequested;
        private EventHandler listFocused;
        private DragAndDropEventHandler dragAndDropped;
        private EventHandler updateButtonsRequested;
        private ListViewOperationCoordinator listViewCoord;
        private ListViewEditCoordinator listViewEditCoord;
        /// <summary>
        /// Defaults to the parameterless Fallback, which returns false, so the list counts as
        /// unlocked until an owner assigns a delegate.
        /// </summary>
        private CheckLockedStateDelegate checkLockedState;

        private IContainer components;
        private GroupBox groupBox;
        private Button selectAllButton;
        private Button unselectAllButton;
        private Label presetGroupLabel;
        private Button deleteButton;
        private ComboBoxDescriptorField presetGroupComboBox;
        private ScrollNoticeListView onHandSetupListView;
        private ImageList ohsImageList;
        private Timer timerForScroll;
        private Button duplicateButton;
        private Button renameButton;
        private ShiftKey shiftButton;
        private ControlKey ctrlButton;
        /// <summary>
        /// Drag-over state: previousPointItem is the item that last got an insertion line, and
        /// currentPointItem is the item now under the pointer; timerForScroll_Tick also reads
        /// currentPointItem.
        /// </summary>
        private ListViewItem previousPointItem;
        private ListViewItem currentPointItem;
        private ContextMenu testSetupMenu;
        private MenuItem menuCancel;
        private MenuItem menuCancelSplit;
        private MenuItem menuRename;
        private MenuItem menuDuplicate;
        private MenuItem menuDelete;
        private MenuItem menuDeleteSplitter;
        private MenuItem menuSelectAll;
        private MenuItem menuUnselectAll;
        private ColumnHeader iconColumnHeader;
        private ColumnHeader nameColumnHeader;

        public OnHandSetupListOperationUI()
        {
            InitializeComponent();

            // The no-op targets let every handler raise these events directly, whether or not the
            // owner has subscribed.
            selectedIndexChanged = new EventHandler(Fallback);
            renameStarted = new EventHandler(Fallback);
            renameRequested = new LabelEditEventHandler(Fallback);
            duplicateRequested = new EventHandler(Fallback);
            deleteRequested = new EventHandler(Fallback);
            listFocused = new EventHandler(Fallback);
            dragAndDropped = new DragAndDropEventHandler(Fallback);
            updateButtonsRequested = new EventHandler(Fallback);
            checkLockedState = new CheckLockedStateDelegate(Fallback);

            // These two subscriptions are made here rather than in InitializeComponent; both only
            // ask the owner to re-evaluate button states.
            presetGroupComboBox.Enter += new EventHandler(presetGroupComboBox_Enter);
            onHandSetupListView.GotFocus += new EventHandler(onHandSetupListView_GotFocus);

            // Gets the hidden Ctrl and Shift key buttons plus an empty NonSelectableButton array.
            listViewCoord = new ListViewOperationCoordinator(onHandSetupListView,
                new ModifierKey[] { ctrlButton, shiftButton }, new NonSelectableButton[0]);
            // Edit begin and end are forwarded outward as RenameStarted and RenameRequested, so
            // the owner decides whether a new name is accepted.
            listViewEditCoord = new ListViewEditCoordinator(groupBox, onHandSetupListView);
            listViewEditCoord.BeforeEdit += new EventHandler(listViewEditCoord_BeforeEdit);
            listViewEditCoord.AfterEdit += new LabelEditEventHandler(listViewEditCoord_AfterEdit);
        }

        /// <summary>
        /// Each accessor combines the subscriber with the backing delegate, which already holds
        /// Fallback.
        /// </summary>
        public event EventHandler SelectedIndexChanged
        {
            add { selectedIndexChanged += value; }
            remove { selectedIndexChanged -= value; }
        }

        public event EventHandler RenameStarted
        {
            add { renameStarted += value; }
            remove { renameStarted -= value; }
        }

        public event LabelEditEventHandler RenameRequested
        {
            add { renameRequested += value; }
            remove { renameRequested -= value; }
        }

        public event EventHandler DuplicateRequested
        {
            add { duplicateRequested += value; }
            remove { duplicateRequested -= value; }
        }

        public event EventHandler DeleteRequested
        {
            add { deleteRequested += value; }
            remove { deleteRequested -= value; }
        }

        public event EventHandler ListFocused
        {
            add { listFocused += value; }
            remove { listFocused -= value; }
        }

        public event DragAndDropEventHandler DragAndDrop
        {
            add { dragAndDropped += value; }
            remove { dragAndDropped -= value; }
        }

        public event EventHandler UpdateButtonsRequested
        {
            add { updateButtonsRequested += value; }
            remove { updateButtonsRequested -= value; }
        }

        /// <summary>
        /// Write-only; the stored delegate is invoked directly by the handlers.
        /// </summary>
        public CheckLockedStateDelegate CheckLockedState
        {
            set { checkLockedState = value; }
        }

        public IDescriptorFieldCoordinator GroupCoordinator
        {
            get { return presetGroupComboBox.Coordinator; }
        }

        /// <summary>
        /// Explicit interface member mapped onto Control.Enabled, so disabling through the
        /// interface disables every child control.
        /// </summary>
        bool IOnHandSetupListOpeUI.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        /// <summary>
        /// Rebuilds the list in the order of ohsList and reuses an existing ListViewItem wherever
        /// IndexOfTestTag finds a match. For example, with current items [A, B] and ohsList [B, C],
        /// the result is the existing B item followed by a new C item. An empty ohsList just clears
        /// the list. Both paths end by requesting a button update.
        /// </summary>
        public void Refresh(OnHandSetupItemCollection ohsList)
        {
            if (ohsList.Count > 0)
            {
                OnHandSetupItemCollection currentItems = GetItemCollection();
                ListViewItem[] items = new ListViewItem[ohsList.Count];
                for (int index = 0; index < items.Length; index++)
                {
                    // The index found in currentItems is also a list view index, because
                    // GetItemCollection copies the Tags in display order.
                    int existingIndex = currentItems.IndexOfTestTag(ohsList[index]);
                    if (existingIndex >= 0)
                    {
                        items[index] = onHandSetupListView.Items[existingIndex];
                    }
                    else
                    {
                        // Images.Add returns the index of the icon it appends, and the new row
                        // uses that index.
                        int imageIndex = ohsImageList.Images.Add(ohsList[index].Icon, Color.Empty);
                        // The first column holds only the icon, so its text is empty; the name
                        // goes in the second column.
                        ListViewItem item = new ListViewItem(new string[] { string.Empty, ohsList[index].Name }, imageIndex);
                        item.Tag = ohsList[index];
                        items[index] = item;
                    }
                }
                // BeginUpdate and EndUpdate wrap the clear and the add, so the list repaints once
                // rather than for each item.
                onHandSetupListView.BeginUpdate();
                onHandSetupListView.Items.Clear();
                onHandSetupListView.SmallImageList = ohsImageList;
                onHandSetupListView.Items.AddRange(items);
                onHandSetupListView.EndUpdate();
            }
            else
            {
                onHandSetupListView.Items.Clear();
            }
            updateButtonsRequested(this, EventArgs.Empty);
        }

        /// <summary>
        /// Updates one row in place without rebuilding the list; index must be a valid row index.
        /// Unlike Refresh, this raises no button-update request.
        /// </summary>
        public void ReplaceListItem(OnHandSetupItem ohs, int index)
        {
            int imageIndex = ohsImageList.Images.Add(ohs.Icon, Color.Empty);
            onHandSetupListView.Items[index].ImageIndex = imageIndex;
            // SubItems[1] is the name column; SubItems[0] is the icon column.
            onHandSetupListView.Items[index].SubItems[1].Text = ohs.Name;
            onHandSetupListView.Items[index].Tag = ohs;
        }

        /// <summary>
        /// Walks the array from its end. For ascending indices such as {1, 3}, removing 3 first
        /// leaves index 1 still pointing at the intended item.
        /// </summary>
        public void RemoveListItems(int[] indices)
        {
            onHandSetupListView.BeginUpdate();
            for (int index = indices.Length - 1; index >= 0; index--)
            {
                onHandSetupListView.Items.RemoveAt(indices[index]);
            }
            onHandSetupListView.EndUpdate();
            updateButtonsRequested(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each deselection can fire the list's SelectedIndexChanged, which forwards
        /// SelectedIndexChanged and UpdateButtonsRequested to the owner.
        /// </summary>
        public void ClearSelection()
        {
            foreach (ListViewItem item in onHandSetupListView.SelectedItems)
            {
                item.Selected = false;
            }
        }

        public int GetSelectedCount()
        {
            return onHandSetupListView.SelectedItems.Count;
        }

        public int GetItemCount()
        {
            return onHandSetupListView.Items.Count;
        }

        /// <summary>
        /// Copies the selected indices into a plain array, in the order the list view reports them.
        /// </summary>
        public int[] GetSelectedIndices()
        {
            int count = onHandSetupListView.SelectedIndices.Count;
            int[] indices = new int[count];
            for (int index = 0; index < count; index++)
            {
                indices[index] = onHandSetupListView.SelectedIndices[index];
            }
            return indices;
        }

        /// <summary>
        /// Applies the owner's decisions as given. The context menu computes its own states in
        /// testSetupMenu_Popup.
        /// </summary>
        public void UpdateButtonsEnabled(bool bSelectAll, bool bUnselectAll, bool bRename, bool bDuplicate, bool bDelete)
        {
            selectAllButton.Enabled = bSelectAll;
            unselectAllButton.Enabled = bUnselectAll;
            renameButton.Enabled = bRename;
            duplicateButton.Enabled = bDuplicate;
            deleteButton.Enabled = bDelete;
        }

        /// <summary>
        /// Passes the itemizer to the edit coordinator, which handles in-place name editing.
        /// </summary>
        public void SetItemizer(IItemizer itemizer)
        {
            listViewEditCoord.SetItemizer(itemizer);
        }

        /// <summary>
        /// Builds a collection from the row Tags in display order; every Tag must be an
        /// OnHandSetupItem or the cast throws.
        /// </summary>
        private OnHandSetupItemCollection GetItemCollection()
        {
            OnHandSetupItemCollection collection = new OnHandSetupItemCollection();
            for (int index = 0; index < onHandSetupListView.Items.Count; index++)
            {
                collection.Add((OnHandSetupItem)onHandSetupListView.Items[index].Tag);
            }
            return collection;
        }

        /// <summary>
        /// Forwards the selection change first, then asks for button states that match the new
        /// selection.
        /// </summary>
        private void onHandSetupListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedIndexChanged(this, EventArgs.Empty);
            updateButtonsRequested(this, EventArgs.Empty);
        }

        /// <summary>
        /// DoubleClick carries no coordinates, so the current mouse position is mapped into the
        /// list to find the row; a double-click on empty space does nothing.
        /// </summary>
        private void onHandSetupListView_DoubleClick(object sender, EventArgs e)
        {
            if (checkLockedState())
            {
                return;
            }
            Point point = onHandSetupListView.PointToClient(Control.MousePosition);
            ListViewItem item = onHandSetupListView.GetItemAt(point.X, point.Y);
            if (item == null)
            {
                return;
            }
            listViewEditCoord.BeginEdit(item.Index, nameColumnHeader.Index);
        }

        /// <summary>
        /// Delete with a non-empty selection acts like the Delete button. The finally block
        /// restores the cursor even if a handler throws.
        /// </summary>
        private void onHandSetupListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && onHandSetupListView.SelectedItems.Count > 0)
            {
                if (checkLockedState())
                {
                    return;
                }
                Cursor previousCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    deleteRequested(this, EventArgs.Empty);
                }
                finally
                {
                    Cursor.Current = previousCursor;
                }
            }
        }

        /// <summary>
        /// Dragging starts only with exactly one selected row. The dragged ListViewItem itself is
        /// the drag payload, and only Move is offered.
        /// </summary>
        private void onHandSetupListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (onHandSetupListView.SelectedIndices.Count == 1)
            {
                if (checkLockedState())
                {
                    return;
                }
                onHandSetupListView.DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Ignores data that is not a ListViewItem. Otherwise it shows the insertion point by
        /// drawing straight onto the control and later erases the line by invalidating that item's
        /// bounds.
        /// </summary>
        private void onHandSetupListView_DragOver(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                return;
            }
            if ((e.AllowedEffect & DragDropEffects.Move) != 0)
            {
                e.Effect = DragDropEffects.Move;
            }
            // A fresh Graphics is created on each call and disposed at the end of the method.
            ListView listView = (ListView)sender;
            Graphics graphics = listView.CreateGraphics();
            Point point = listView.PointToClient(Control.MousePosition);
            currentPointItem = listView.GetItemAt(point.X, point.Y);
            // Redraws only when the pointer reaches a different item: it stops auto-scroll, erases
            // the old line and draws the new one.
            if (previousPointItem != currentPointItem)
            {
                if (timerForScroll.Enabled)
                {
                    timerForScroll.Stop();
                }
                Rectangle bounds;
                // Read again on each item change, because its index decides which side of the
                // target the line goes on.
                ListViewItem draggedItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
                int draggedIndex = draggedItem.Index;
                if (previousPointItem != null)
                {
                    onHandSetupListView.Invalidate(previousPointItem.GetBounds(ItemBoundsPortion.Entire));
                }
                if (currentPointItem != null)
                {
                    currentPointItem.EnsureVisible();
                    bounds = currentPointItem.GetBounds(ItemBoundsPortion.Entire);
                    // Line at the top of the target when the target lies before the dragged item
                    // or the dragged item is not in this list, and at the bottom when it lies
                    // after. Dragging index 4 over index 2 marks the top of row 2, and over row 6
                    // marks its bottom. Hovering over the dragged row itself draws nothing. The
                    // 2-pixel inset keeps the 2-pixel pen inside the row.
                    if (!onHandSetupListView.Items.Contains(draggedItem) || currentPointItem.Index < draggedIndex)
                    {
                        graphics.DrawLine(new Pen(SystemColors.ControlText, 2f), bounds.Left, bounds.Top + 2, bounds.Right, bounds.Top + 2);
                    }
                    else if (currentPointItem.Index > draggedIndex)
                    {
                        graphics.DrawLine(new Pen(SystemColors.ControlText, 2f), bounds.Left, bounds.Bottom - 2, bounds.Right, bounds.Bottom - 2);
                    }
                    previousPointItem = currentPointItem;
                }
            }
            else if (currentPointItem != null && !timerForScroll.Enabled)
            {
                // The pointer is still on the same item, so the timer starts (250 ms interval) and
                // scrolls the neighbouring rows into view.
                timerForScroll.Start();
            }
            graphics.Dispose();
        }

        /// <summary>
        /// e.X and e.Y are screen coordinates and are mapped into the list. Dropping on empty space
        /// targets index Count, which means after the last row.
        /// </summary>
        private void onHandSetupListView_DragDrop(object sender, DragEventArgs e)
        {
            if (timerForScroll.Enabled)
            {
                timerForScroll.Stop();
            }
            if (e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                ListView listView = (ListView)sender;
                ListViewItem draggedItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
                Point point = listView.PointToClient(new Point(e.X, e.Y));
                ListViewItem targetItem = listView.GetItemAt(point.X, point.Y);
                // The marker is erased before the lock check, so a locked list still loses its
                // insertion line.
                if (previousPointItem != null)
                {
                    onHandSetupListView.Invalidate(previousPointItem.GetBounds(ItemBoundsPortion.Entire));
                    previousPointItem = null;
                }
                if (!checkLockedState())
                {
                    // The list is not reordered here. The owner gets the item's inner Tag, the
                    // source index and the target index, and updates the list itself.
                    int targetIndex = targetItem == null ? listView.Items.Count : targetItem.Index;
                    dragAndDropped(this, new DragAndDropEventArgs(((OnHandSetupItem)draggedItem.Tag).Tag, draggedItem.Index, targetIndex));
                    // Clamped to the last row: with 5 rows and a drop below them, targetIndex is 5
                    // and row 4 is shown. An empty list gives -1 and is skipped.
                    int visibleIndex = Math.Min(targetIndex, onHandSetupListView.Items.Count - 1);
                    if (visibleIndex >= 0)
                    {
                        onHandSetupListView.Items[visibleIndex].EnsureVisible();
                        onHandSetupListView.Items[visibleIndex].Focused = true;
                    }
                }
            }
        }

        /// <summary>
        /// Resets both drag-tracking fields and erases any insertion line when the pointer leaves
        /// the list.
        /// </summary>
        private void onHandSetupListView_DragLeave(object sender, EventArgs e)
        {
            if (timerForScroll.Enabled)
            {
                timerForScroll.Stop();
            }
            currentPointItem = null;
            if (previousPointItem != null)
            {
                onHandSetupListView.Invalidate(previousPointItem.GetBounds(ItemBoundsPortion.Entire));
                previousPointItem = null;
            }
        }

        /// <summary>
        /// Also handles the context menu's Rename item. It uses the first selected row, so at least
        /// one row must be selected; the menu enables Rename only for exactly one.
        /// </summary>
        private void renameButton_Click(object sender, EventArgs e)
        {
            if (checkLockedState())
            {
                return;
            }
            listViewEditCoord.BeginEdit(onHandSetupListView.SelectedIndices[0], nameColumnHeader.Index);
        }

        /// <summary>
        /// Also handles the menu's Duplicate item. The wait cursor is restored in finally even if
        /// the owner's handler throws.
        /// </summary>
        private void duplicateButton_Click(object sender, EventArgs e)
        {
            if (checkLockedState())
            {
                return;
            }
            Cursor previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                duplicateRequested(this, EventArgs.Empty);
            }
            finally
            {
                Cursor.Current = previousCursor;
            }
        }

        /// <summary>
        /// Also handles the menu's Delete item; it is guarded and shows a wait cursor the same way
        /// as the Delete key path.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (checkLockedState())
            {
                return;
            }
            Cursor previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                deleteRequested(this, EventArgs.Empty);
            }
            finally
            {
                Cursor.Current = previousCursor;
            }
        }

        /// <summary>
        /// The list's handler is detached while rows are selected, so the owner gets one
        /// SelectedIndexChanged and one button request instead of one per row. Both are raised by
        /// hand after the handler is re-attached.
        /// </summary>
        private void selectAllButton_Click(object sender, EventArgs e)
        {
            onHandSetupListView.Focus();
            onHandSetupListView.SelectedIndexChanged -= new EventHandler(onHandSetupListView_SelectedIndexChanged);
            foreach (ListViewItem item in onHandSetupListView.Items)
            {
                item.Selected = true;
            }
            onHandSetupListView.SelectedIndexChanged += new EventHandler(onHandSetupListView_SelectedIndexChanged);
            selectedIndexChanged(this, EventArgs.Empty);
            updateButtonsRequested(this, EventArgs.Empty);
        }

        /// <summary>
        /// Same detach, act and re-attach pattern as Select All, with a single notification at the
        /// end.
        /// </summary>
        private void unselectAllButton_Click(object sender, EventArgs e)
        {
            onHandSetupListView.Focus();
            onHandSetupListView.SelectedIndexChanged -= new EventHandler(onHandSetupListView_SelectedIndexChanged);
            foreach (ListViewItem item in onHandSetupListView.SelectedItems)
            {
                item.Selected = false;
            }
            onHandSetupListView.SelectedIndexChanged += new EventHandler(onHandSetupListView_SelectedIndexChanged);
            selectedIndexChanged(this, EventArgs.Empty);
            updateButtonsRequested(this, EventArgs.Empty);
        }

        private void presetGroupComboBox_Enter(object sender, EventArgs e)
        {
            updateButtonsRequested(this, EventArgs.Empty);
        }

        /// <summary>
        /// Focusing the list refreshes the buttons first and then tells the owner through
        /// ListFocused.
        /// </summary>
        private void onHandSetupListView_GotFocus(object sender, EventArgs e)
        {
            updateButtonsRequested(this, EventArgs.Empty);
            listFocused(this, EventArgs.Empty);
        }

        private void listViewEditCoord_BeforeEdit(object sender, EventArgs e)
        {
            renameStarted(this, e);
        }

        private void listViewEditCoord_AfterEdit(object sender, LabelEditEventArgs e)
        {
            renameRequested(this, e);
        }

        /// <summary>
        /// Menu states come from the selection at the moment the menu opens. With 3 rows all
        /// selected, Select All is disabled and Unselect All, Duplicate and Delete are enabled;
        /// Rename needs exactly one selected row.
        /// </summary>
        private void testSetupMenu_Popup(object sender, EventArgs e)
        {
            int selectedCount = onHandSetupListView.SelectedIndices.Count;
            menuSelectAll.Enabled = onHandSetupListView.Items.Count > 0 && selectedCount != onHandSetupListView.Items.Count;
            menuUnselectAll.Enabled = selectedCount > 0;
            menuRename.Enabled = selectedCount == 1;
            menuDuplicate.Enabled = selectedCount > 0;
            menuDelete.Enabled = selectedCount > 0;
        }

        /// <summary>
        /// Each tick makes the rows just below and just above the hovered row visible, so holding
        /// the pointer near the edge of the view keeps scrolling; the first and last rows skip the
        /// missing neighbour.
        /// </summary>
        private void timerForScroll_Tick(object sender, EventArgs e)
        {
            if (currentPointItem != null)
            {
                if (currentPointItem.Index < onHandSetupListView.Items.Count - 1)
                {
                    onHandSetupListView.Items[currentPointItem.Index + 1].EnsureVisible();
                }
                if (currentPointItem.Index > 0)
                {
                    onHandSetupListView.Items[currentPointItem.Index - 1].EnsureVisible();
                }
            }
        }

        /// <summary>
        /// No-op targets that stand in for unsubscribed events.
        /// </summary>
        private static void Fallback(object sender, EventArgs e)
        {
        }

        private static void Fallback(object sender, ItemCheckEventArgs e)
        {
        }

        private static void Fallback(object sender, DragAndDropEventArgs args)
        {
        }

        private static void Fallback(object sender, LabelEditEventArgs args)
        {
        }

        /// <summary>
        /// Default lock check: reports the list as unlocked.
        /// </summary>
        private static bool Fallback()
        {
            return false;
        }

        /// <summary>
        /// The edit coordinator is not part of components, so it is disposed separately.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                listViewEditCoord.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: all controls sit in a group box that fills the control, and the Ctrl
        /// and Shift key buttons are hidden. The context menu items reuse the button click
        /// handlers, the small icons are 16x16 at 8-bit depth, and the scroll timer ticks every 250
        /// ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.groupBox = new GroupBox();
            this.shiftButton = new ShiftKey();
            this.ctrlButton = new ControlKey();
            this.renameButton = new Button();
            this.duplicateButton = new Button();
            this.presetGroupComboBox = new ComboBoxDescriptorField();
            this.selectAllButton = new Button();
            this.unselectAllButton = new Button();
            this.onHandSetupListView = new ScrollNoticeListView();
            this.iconColumnHeader = new ColumnHeader();
            this.nameColumnHeader = new ColumnHeader();
            this.testSetupMenu = new ContextMenu();
            this.menuCancel = new MenuItem();
            this.menuCancelSplit = new MenuItem();
            this.menuRename = new MenuItem();
            this.menuDuplicate = new MenuItem();
            this.menuDelete = new MenuItem();
            this.menuDeleteSplitter = new MenuItem();
            this.menuSelectAll = new MenuItem();
            this.menuUnselectAll = new MenuItem();
            this.ohsImageList = new ImageList(this.components);
            this.presetGroupLabel = new Label();
            this.deleteButton = new Button();
            this.timerForScroll = new Timer(this.components);
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBox
            //
            this.groupBox.Controls.Add(this.shiftButton);
            this.groupBox.Controls.Add(this.ctrlButton);
            this.groupBox.Controls.Add(this.renameButton);
            this.groupBox.Controls.Add(this.duplicateButton);
            this.groupBox.Controls.Add(this.presetGroupComboBox);
            this.groupBox.Controls.Add(this.selectAllButton);
            this.groupBox.Controls.Add(this.unselectAllButton);
            this.groupBox.Controls.Add(this.onHandSetupListView);
            this.groupBox.Controls.Add(this.presetGroupLabel);
            this.groupBox.Controls.Add(this.deleteButton);
            this.groupBox.Dock = DockStyle.Fill;
            this.groupBox.Location = new Point(0, 0);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new Size(300, 370);
            this.groupBox.TabIndex = 21;
            this.groupBox.TabStop = false;
            //
            // shiftButton
            //
            this.shiftButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.shiftButton.BackColor = SystemColors.Window;
            this.shiftButton.FlatStyle = FlatStyle.Flat;
            this.shiftButton.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.shiftButton.ForeColor = SystemColors.ControlText;
            this.shiftButton.Location = new Point(215, 264);
            this.shiftButton.Name = "shiftButton";
            this.shiftButton.Size = new Size(48, 24);
            this.shiftButton.TabIndex = 4;
            this.shiftButton.Text = "Shift";
            this.shiftButton.UseVisualStyleBackColor = false;
            this.shiftButton.Visible = false;
            //
            // ctrlButton
            //
            this.ctrlButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ctrlButton.BackColor = SystemColors.Window;
            this.ctrlButton.FlatStyle = FlatStyle.Flat;
            this.ctrlButton.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlButton.ForeColor = SystemColors.ControlText;
            this.ctrlButton.Location = new Point(159, 264);
            this.ctrlButton.Name = "ctrlButton";
            this.ctrlButton.Size = new Size(48, 24);
            this.ctrlButton.TabIndex = 3;
            this.ctrlButton.Text = "Ctrl";
            this.ctrlButton.UseVisualStyleBackColor = false;
            this.ctrlButton.Visible = false;
            //
            // renameButton
            //
            this.renameButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.renameButton.Enabled = false;
            this.renameButton.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.renameButton.Location = new Point(16, 338);
            this.renameButton.Name = "renameButton";
            this.renameButton.Size = new Size(86, 24);
            this.renameButton.TabIndex = 103;
            this.renameButton.Text = "Rename";
            this.renameButton.Click += new EventHandler(this.renameButton_Click);
            //
            // duplicateButton
            //
            this.duplicateButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.duplicateButton.Enabled = false;
            this.duplicateButton.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.duplicateButton.Location = new Point(108, 338);
            this.duplicateButton.Name = "duplicateButton";
            this.duplicateButton.Size = new Size(86, 24);
            this.duplicateButton.TabIndex = 104;
            this.duplicateButton.Text = "Duplicate";
            this.duplicateButton.Click += new EventHandler(this.duplicateButton_Click);
            //
            // presetGroupComboBox
            //
            this.presetGroupComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.presetGroupComboBox.DrawMode = DrawMode.Normal;
            this.presetGroupComboBox.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.presetGroupComboBox.Items = new object[0];
            this.presetGroupComboBox.Location = new Point(16, 36);
            this.presetGroupComboBox.Name = "presetGroupComboBox";
            this.presetGroupComboBox.SelectedIndex = -1;
            this.presetGroupComboBox.SelectionLength = 0;
            this.presetGroupComboBox.SelectionOnly = false;
            this.presetGroupComboBox.SelectionStart = 0;
            this.presetGroupComboBox.Size = new Size(270, 22);
            this.presetGroupComboBox.TabIndex = 1;
            //
            // selectAllButton
            //
            this.selectAllButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.selectAllButton.Enabled = false;
            this.selectAllButton.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.selectAllButton.Location = new Point(16, 308);
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.Size = new Size(86, 24);
            this.selectAllButton.TabIndex = 101;
            this.selectAllButton.Text = "Select All";
            this.selectAllButton.Click += new EventHandler(this.selectAllButton_Click);
            //
            // unselectAllButton
            //
            this.unselectAllButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.unselectAllButton.Enabled = false;
            this.unselectAllButton.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.unselectAllButton.Location = new Point(108, 308);
            this.unselectAllButton.Name = "unselectAllButton";
            this.unselectAllButton.Size = new Size(86, 24);
            this.unselectAllButton.TabIndex = 102;
            this.unselectAllButton.Text = "Unselect All";
            this.unselectAllButton.Click += new EventHandler(this.unselectAllButton_Click);
            //
            // onHandSetupListView
            //
            this.onHandSetupListView.AllowDrop = true;
            this.onHandSetupListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.onHandSetupListView.Columns.AddRange(new ColumnHeader[] { this.iconColumnHeader, this.nameColumnHeader });
            this.onHandSetupListView.ContextMenu = this.testSetupMenu;
            this.onHandSetupListView.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.onHandSetupListView.FullRowSelect = true;
            this.onHandSetupListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.onHandSetupListView.HideSelection = false;
            this.onHandSetupListView.Location = new Point(16, 64);
            this.onHandSetupListView.Name = "onHandSetupListView";
            this.onHandSetupListView.Size = new Size(270, 238);
            this.onHandSetupListView.SmallImageList = this.ohsImageList;
            this.onHandSetupListView.TabIndex = 2;
            this.onHandSetupListView.UseCompatibleStateImageBehavior = false;
            this.onHandSetupListView.View = View.Details;
            this.onHandSetupListView.ItemDrag += new ItemDragEventHandler(this.onHandSetupListView_ItemDrag);
            this.onHandSetupListView.SelectedIndexChanged += new EventHandler(this.onHandSetupListView_SelectedIndexChanged);
            this.onHandSetupListView.DragDrop += new DragEventHandler(this.onHandSetupListView_DragDrop);
            this.onHandSetupListView.DragOver += new DragEventHandler(this.onHandSetupListView_DragOver);
            this.onHandSetupListView.DragLeave += new EventHandler(this.onHandSetupListView_DragLeave);
            this.onHandSetupListView.DoubleClick += new EventHandler(this.onHandSetupListView_DoubleClick);
            this.onHandSetupListView.KeyDown += new KeyEventHandler(this.onHandSetupListView_KeyDown);
            //
            // iconColumnHeader
            //
            this.iconColumnHeader.Text = "";
            this.iconColumnHeader.Width = 20;
            //
            // nameColumnHeader
            //
            this.nameColumnHeader.Text = "Setup Name";
            this.nameColumnHeader.Width = 177;
            //
            // testSetupMenu
            //
            this.testSetupMenu.MenuItems.AddRange(new MenuItem[] {
                this.menuCancel,
                this.menuCancelSplit,
                this.menuRename,
                this.menuDuplicate,
                this.menuDelete,
                this.menuDeleteSplitter,
                this.menuSelectAll,
                this.menuUnselectAll });
            this.testSetupMenu.Popup += new EventHandler(this.testSetupMenu_Popup);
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
            // menuRename
            //
            this.menuRename.Index = 2;
            this.menuRename.Text = "Re&name";
            this.menuRename.Click += new EventHandler(this.renameButton_Click);
            //
            // menuDuplicate
            //
            this.menuDuplicate.Index = 3;
            this.menuDuplicate.Text = "D&uplicate";
            this.menuDuplicate.Click += new EventHandler(this.duplicateButton_Click);
            //
            // menuDelete
            //
            this.menuDelete.Index = 4;
            this.menuDelete.Text = "&Delete";
            this.menuDelete.Click += new EventHandler(this.deleteButton_Click);
            //
            // menuDeleteSplitter
            //
            this.menuDeleteSplitter.Index = 5;
            this.menuDeleteSplitter.Text = "-";
            //
            // menuSelectAll
            //
            this.menuSelectAll.Index = 6;
            this.menuSelectAll.Text = "&Select All";
            this.menuSelectAll.Click += new EventHandler(this.selectAllButton_Click);
            //
            // menuUnselectAll
            //
            this.menuUnselectAll.Index = 7;
            this.menuUnselectAll.Text = "&Unselect All";
            this.menuUnselectAll.Click += new EventHandler(this.unselectAllButton_Click);
            //
            // ohsImageList
            //
            this.ohsImageList.ColorDepth = ColorDepth.Depth8Bit;
            this.ohsImageList.ImageSize = new Size(16, 16);
            this.ohsImageList.TransparentColor = Color.Transparent;
            //
            // presetGroupLabel
            //
            this.presetGroupLabel.Font = new Font("Tahoma", 10f, FontStyle.Bold);
            this.presetGroupLabel.Location = new Point(16, 16);
            this.presetGroupLabel.Name = "presetGroupLabel";
            this.presetGroupLabel.Size = new Size(120, 20);
            this.presetGroupLabel.TabIndex = 15;
            this.presetGroupLabel.Text = "Preset Group :";
            //
            // deleteButton
            //
            this.deleteButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.deleteButton.Enabled = false;
            this.deleteButton.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.deleteButton.Location = new Point(200, 338);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new Size(86, 24);
            this.deleteButton.TabIndex = 105;
            this.deleteButton.Text = "Delete";
            this.deleteButton.Click += new EventHandler(this.deleteButton_Click);
            //
            // timerForScroll
            //
            this.timerForScroll.Interval = 250;
            this.timerForScroll.Tick += new EventHandler(this.timerForScroll_Tick);
            //
            // OnHandSetupListOperationUI
            //
            this.Controls.Add(this.groupBox);
            this.Name = "OnHandSetupListOperationUI";
            this.Size = new Size(300, 370);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
