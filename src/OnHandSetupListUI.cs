/*
 * Shows a list of on-hand setup items as a ListView with icons, renaming, delete-key handling,
 * drag-to-reorder and a right-click target, and reports user actions to its owner through events
 * rather than changing the data itself. Callers fill the list with AddRangeListItems, adjust it
 * with MoveListItem, ReplaceListItem and RemoveListItemAt, and read the OnHandSetupItem objects
 * back from each ListViewItem's Tag. Renaming and drag-and-drop first ask the owner to unlock
 * through TemporaryUnlockRequest and LockAgainRequest. Drag feedback shares the previousPointItem
 * and currentPointItem fields with a 250 ms scroll timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Agilent.B1500.Profile;

namespace Agilent.B1500.Test.Operation
{
	public class OnHandSetupListUI : UserControl, IOnHandSetupListUI
	{	
        /// <summary>
        /// Each backing delegate below starts as an empty Fallback in the constructor, so the
        /// handlers can invoke them without a null check even when nobody has subscribed.
        /// </summary>
        protected EventHandler onSelectIndexChanged;
        protected EventHandler onRecall;
        protected LabelEditEventHandler onRename;
        protected EventHandler onDelete;
        protected EventHandler onSelectChanged;
        protected DragAndDropEventHandler onDragAndDrop;
        /// <summary>
        /// The item that was last marked with an insertion line during a drag, so that its area can
        /// be repainted to clear the mark. It is null when nothing is marked.
        /// </summary>
        private ListViewItem previousPointItem;
        /// <summary>
        /// The item under the mouse during the most recent DragOver. timerForScroll_Tick scrolls
        /// relative to it.
        /// </summary>
        private ListViewItem currentPointItem;
        /// <summary>
        /// Set by a right-button MouseDown and read through ClickItem. It is null when the click
        /// fell on empty space.
        /// </summary>
        private OnHandSetupItem clickItem;
        /// <summary>
        /// These two delegates start out null, unlike the ones above. They are passed to the
        /// unlocker handlers instead of being invoked here.
        /// </summary>
        private EventHandler onTemporaryUnlock;
        private EventHandler onLockAgain;
        /// <summary>
        /// Created in BeforeLabelEdit and kept so that AfterLabelEdit can restore the lock once
        /// editing ends.
        /// </summary>
        private ManualUnlockerHandler manualuh;
		
        /// <summary>
        /// ShowScrollBar is called from the Layout handler with wBar 0 (SB_HORZ) and bShow 0, which
        /// hides the horizontal scroll bar.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32")]
        public static extern int ShowScrollBar(IntPtr handle, int wBar, int bShow); 
        [System.Runtime.InteropServices.DllImport("comctl32.dll")]
        static extern int ImageList_SetOverlayImage(IntPtr himl, int iImage, int iOverlay);

        /// <summary>
        /// The image lists are empty when InitializeComponent returns, so the lock image added
        /// below lands at index 0 of each list. SetOverlayImage then registers image 0 as overlay
        /// 1, which ListViewOverlay can show on top of an item icon.
        /// </summary>
        public OnHandSetupListUI()
        {
            this.InitializeComponent();

            this.onRecall  = new EventHandler(Fallback);
            this.onRename  = new LabelEditEventHandler(Fallback);
            this.onDelete  = new EventHandler(Fallback);
            this.onSelectChanged = new EventHandler(Fallback);
            this.onSelectIndexChanged = new EventHandler(Fallback);
            this.onDragAndDrop = new DragAndDropEventHandler(Fallback);

            //OverLayの設定
            onHandSetupListView.LargeImageList.Images.Add(Agilent.B1500.Test.Operation.Properties.Resources.Lock32x32);
            // Icons that AddRangeOfItems and ReplaceListItem add later get indices from 1 upward,
            // so they never displace the lock image.
            NativeMethods.ImageList_SetOverlayImage(onHandSetupListView.LargeImageList.Handle, 0, 1);
            onHandSetupListView.SmallImageList.Images.Add(Agilent.B1500.Test.Operation.Properties.Resources.Lock16x16);
            NativeMethods.ImageList_SetOverlayImage(onHandSetupListView.SmallImageList.Handle, 0, 1);

            //選択変更推移による機能追添
            onHandSetupListView.SelectedIndexChanged += new EventHandler(onHandSetupListView_SelectedIndexChanged);

            //ListViewSelectedItemHighlighterでOther WindowにFocusをもっていかれた時に選択色が変わるのを防ぐ
            GuiModels.ListViewSelectedItemHighlighter.ApplyIfNeeded(onHandSetupListView);

        }

		//--------------------------------------------------
		#region Event

        public event EventHandler RecallRequested
        {
            add    { this.onRecall += value; }
            remove { this.onRecall -= value; }
        }

        public event LabelEditEventHandler RenameRequested
        {
            add    { this.onRename += value; }
            remove { this.onRename -= value; }
        }

        public event EventHandler DeleteRequested 
        {
            add    { this.onDelete += value; }
            remove { this.onDelete -= value; }
        }
        
        public event EventHandler SelectChanged 
        {
            add    { this.onSelectChanged += value; }
            remove { this.onSelectChanged -= value; }
        }
        
        public event DragAndDropEventHandler DragAndDrop 
        {
            add    { this.onDragAndDrop+= value; }
            remove { this.onDragAndDrop-= value; }
        }

        //Alllock解除の要求(ManualSourceEditUIを表示するイベント)
        public event EventHandler TemporaryUnlockRequest
        {
            add { this.onTemporaryUnlock += value; }
            remove { this.onTemporaryUnlock -= value; }
        }

        //Alllockへ戻す要求(ManualSourceEditUIを非表示にするイベント)
        public event EventHandler LockAgainRequest
        {
            add { this.onLockAgain += value; }
            remove { this.onLockAgain -= value; }
        }

		#endregion


		#region Property

        /// <summary>
        /// ListView上で右クリックされたOnHandSetupItemを返す
        /// </summary>
        public OnHandSetupItem ClickItem { get { return clickItem; } }

		#endregion

        public OnHandSetupItemCollection GetItems()
        {
            return GetItemCollection();
        }

        public OnHandSetupItemCollection GetSelectedItems()
        {
            return GetSelectedItemCollection();
        }

        /// <summary>
        /// BeginInvoke queues the work on the UI thread and returns at once. A caller on another
        /// thread therefore cannot expect the items to be present when this returns.
        /// </summary>
        public void AddRangeListItems(OnHandSetupItemCollection ohsList)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AddRangeMethod(AddRangeOfItems), new object[] { ohsList });
            }
            else
            {
                AddRangeOfItems(ohsList);
            }
        }

        delegate void AddRangeMethod(OnHandSetupItemCollection items);

        /// <summary>
        /// Rebuilds the whole ListView from ohsList in the order given. An entry whose test tag is
        /// already shown keeps its existing ListViewItem; any other entry gets a new item and new
        /// icons. The index that IndexOfTestTag returns is used directly against Items. This works
        /// because GetItemCollection builds 'current' in Items order. For example, if the list
        /// shows [A,B] and ohsList is [B,C], B reuses Items[1] and C is created, giving [B,C]. An
        /// empty ohsList just clears the view. SelectChanged is raised in both cases.
        /// </summary>
        private void AddRangeOfItems(OnHandSetupItemCollection ohsList)
        {
            if (ohsList.Count > 0)
            {
                OnHandSetupItemCollection current = GetItemCollection();

                ListViewItem[] lvList = new ListViewItem[ohsList.Count];

                for (int i = 0; i < lvList.Length; i++)
                {
                    int currentIdx = current.IndexOfTestTag(ohsList[i]);
                    
                    if (currentIdx >= 0)
                    {
                        lvList[i] = onHandSetupListView.Items[currentIdx];
                    }
                    else
                    {
                        // The icon is added to the large and the small list in the same order. A
                        // single ImageIndex then selects the matching icon in both views, so the
                        // two lists must always grow together.
                        int imgIndex = ohsImageList.Images.Add(ohsList[i].Icon, Color.Empty);
                        ohsSmallImageList.Images.Add(ohsList[i].Icon, Color.Empty);
                        ListViewItem lv = new ListViewItem(ohsList[i].Name, imgIndex);
                        onHandSetupListView.SmallImageList = ohsSmallImageList;
                        // Sets up one "Name" column as wide as the control, with its header
                        // hidden, so the Details view looks like a plain list.
                        onHandSetupListView.HeaderStyle = ColumnHeaderStyle.None;
                        onHandSetupListView.Columns.Clear();
                        onHandSetupListView.Columns.Add("Name", onHandSetupListView.Width);
                        lv.Tag = ohsList[i]; //ここのTagはTestのOnHandSetupItemが入っている
                        lvList[i] = lv;
                    }
                }

                //追加
                onHandSetupListView.BeginUpdate();
                // Reused ListViewItems are copied into lvList before Clear removes them, so they
                // can be added back straight away.
                onHandSetupListView.Items.Clear();
                onHandSetupListView.LargeImageList = ohsImageList;
                onHandSetupListView.Items.AddRange(lvList);
                
                onHandSetupListView.EndUpdate();
            }
            else
            {
                onHandSetupListView.Items.Clear();
            }

            //画面更新
            this.onSelectChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 'to' counts positions after the item has been removed. For example, moving from 0 to 2
        /// in [A,B,C] first gives [B,C] and then [B,C,A].
        /// </summary>
        public void MoveListItem(int from, int to)
        {
            ListViewItem lv = onHandSetupListView.Items[from];

            onHandSetupListView.BeginUpdate();

            onHandSetupListView.Items.RemoveAt(from);
            onHandSetupListView.Items.Insert(to, lv);

            onHandSetupListView.EndUpdate();
        }

        public void RemoveListItemAt(int index)
        {
            onHandSetupListView.Items.RemoveAt(index);
        }

        /// <summary>
        /// Registers a new icon pair instead of reusing the old index. The existing item then takes
        /// the new name, icon and OnHandSetupItem in place.
        /// </summary>
        public void ReplaceListItem(OnHandSetupItem ohs, int index)
        {
            int imgIndex = ohsImageList.Images.Add(ohs.Icon, Color.Empty);
            ohsSmallImageList.Images.Add(ohs.Icon, Color.Empty);
            onHandSetupListView.Items[index].ImageIndex = imgIndex;
            onHandSetupListView.Items[index].SubItems[0].Text = ohs.Name;
            onHandSetupListView.Items[index].Tag = ohs;
        }

        public void BeginEditSelected()
        {
            if (onHandSetupListView.SelectedItems.Count > 0)
            {
                onHandSetupListView.SelectedItems[0].BeginEdit();
            }
        }

        /// <summary>
        /// In the Details view the column does not follow the control's width by itself, so every
        /// column is stretched to the client width. The Resize handler does the same thing.
        /// </summary>
        public void SetViewStyle(View v)
        {
            this.onHandSetupListView.View = v;
            this.onHandSetupListView.Update();

            //When this.onHandSetupListView.View is Details, it is not resized. So set column width.
            if (this.onHandSetupListView.View == View.Details)
            {
                foreach (ColumnHeader c in onHandSetupListView.Columns)
                {
                    c.Width = this.onHandSetupListView.ClientSize.Width;
                }
            }
        }

        public void SelectAll()
        {
            foreach (ListViewItem lv in onHandSetupListView.Items)
            {
                lv.Selected = true;
            }
        }

        public void UnselectAll()
        {
            foreach (ListViewItem lv in onHandSetupListView.Items)
            {
                lv.Selected = false;
            }
        }

        public void ListViewLabelEdit(bool allowed)
        {
            onHandSetupListView.LabelEdit = allowed;
        }

        public void ListViewAllowDrop(bool allowed)
        {
            onHandSetupListView.AllowDrop = allowed;
        }

		#region Private Function

        /// <summary>
        /// Each Tag is cast straight to OnHandSetupItem, so every item in the view must carry one.
        /// AddRangeOfItems and ReplaceListItem both set it.
        /// </summary>
        private OnHandSetupItemCollection GetSelectedItemCollection()
        {
            OnHandSetupItemCollection items = new OnHandSetupItemCollection();
            
            for (int i = 0; i < onHandSetupListView.SelectedItems.Count; i++)
            {
                items.Add((OnHandSetupItem)onHandSetupListView.SelectedItems[i].Tag);
            }
            
            return items;
        }

        private OnHandSetupItemCollection GetItemCollection()
        {
            OnHandSetupItemCollection items = new OnHandSetupItemCollection();
            
            for (int i = 0; i < onHandSetupListView.Items.Count; i++)
            {
                items.Add((OnHandSetupItem)onHandSetupListView.Items[i].Tag);
            }
            
            return items;
        }

        private void onHandSetupListView_ItemActivate(object sender, EventArgs e)
        {
            this.onRecall(this, e);
        }

        private void onHandSetupListView_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key only raises DeleteRequested when something is selected and the
            // account has write access. Otherwise the key does nothing here.
            if (e.KeyCode == Keys.Delete && onHandSetupListView.SelectedItems.Count != 0)
            {
                if (UserAccountControl.WriteAccess)
                {
                    this.onDelete(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// SelectedIndexChanged is wired to two handlers: this one, added in the constructor, and
        /// onHandSetupListView_SelectedIndexChange, added by the designer. A single change
        /// therefore raises both SelectChanged and SelectIndexChanged.
        /// </summary>
        private void onHandSetupListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.onSelectChanged(this, e);
        }

        /// <summary>
        /// The ListViewItem itself is the drag payload. DragOver and DragDrop read it back by type,
        /// which only succeeds for drags that start in a ListView.
        /// </summary>
        private void onHandSetupListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Set the drag-and-drop as a move operation.
            onHandSetupListView.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        // Occurs when an item is dragged over the ListView control's client area.
        private void onHandSetupListView_DragOver(object sender, DragEventArgs e)
        {

            // Check that there is a valid ListViewItem format in the Data.
            if (e.Data.GetDataPresent(typeof(ListViewItem)))
            {

                // Check that the mouse cursor is dragging over a 
                // drop-enabled part of the ListView control.
                if ((e.AllowedEffect & (DragDropEffects.Move)) == DragDropEffects.Move)
                {

                    // Set the Drag-and-Drop effect to be a Move operation.
                    e.Effect = DragDropEffects.Move;
                }
            }
            else
            {
                // A drag that does not carry a ListViewItem gets no effect and no insertion mark.
                return;
            }

            //マウスのポイント位置のアイテムが変った時
            ListView ListView = (ListView)sender;
            //ドラッグしてるアイテムを探す
            Graphics g = ListView.CreateGraphics();

            // The position comes from Control.MousePosition and not from the event's coordinates,
            // but both are screen coordinates converted to client space.
            Point CP = ListView.PointToClient(Control.MousePosition);
            currentPointItem = ListView.GetItemAt(CP.X, CP.Y);

            // Marks are only redrawn when the hovered item changes. Hovering over the same item
            // starts the scroll timer instead, so holding still near an edge scrolls the list.
            if (previousPointItem != currentPointItem)
            {
                if (timerForScroll.Enabled)
                {     
                    timerForScroll.Stop();
                }

                //この行のindexを取得
                int tmpIndex = ((ListViewItem)e.Data.GetData(typeof(ListViewItem))).Index;

                //前回位置に印してあったものを消す
                if (previousPointItem != null)
                {
                    this.onHandSetupListView.Invalidate(previousPointItem.GetBounds(ItemBoundsPortion.Entire));
                }

                //上下を入れ替え
                if(currentPointItem != null)
                {
                    currentPointItem.EnsureVisible();
                    Rectangle r = currentPointItem.GetBounds(ItemBoundsPortion.Entire);
                    // The line is drawn on the side of the hovered item where the source would end
                    // up. An item above the source, say index 1 while dragging index 3, gets a
                    // line at its top. An item below the source gets a line at its bottom. The
                    // source itself gets no line.
                    if (currentPointItem.Index < tmpIndex)
                    {
                        g.DrawLine(
                            new Pen(SystemColors.ControlText, 2),
                            r.Left, r.Top + 2,
                            r.Right, r.Top + 2
                        );
                    }
                    else if (currentPointItem.Index > tmpIndex)
                    {
                        g.DrawLine(
                            new Pen(SystemColors.ControlText, 2),
                            r.Left, r.Bottom - 2,
                            r.Right, r.Bottom - 2
                        );
                    }

                    // previousPointItem only changes when the pointer is over an item. After
                    // passing over empty space the old mark is still known and can be cleared.
                    previousPointItem = currentPointItem;
                }
            }
            else
            {
                //現在ポイントしているアイテムがnullでなければ
                if (currentPointItem != null)
                {
                    if (!timerForScroll.Enabled)
                    {
                        timerForScroll.Start();
                    }
                }
            }

            g.Dispose();
        }

        // Occurs when a drag leaves the ListView control or is cancelled.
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

        // Occurs when an item is dropped on the ListView control.
        private void onHandSetupListView_DragDrop(object sender, DragEventArgs e)
        {
            if (timerForScroll.Enabled)
            {
                timerForScroll.Stop();
            }

            // Check that there is a valid ListViewItem format in the Data.
            if (e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                ListView ListView = (ListView)sender;
                // Retrieve the client coordinates of the drop location.
                Point targetPoint = ListView.PointToClient(new Point(e.X, e.Y));

                ListViewItem sourceItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
                ListViewItem targetItem = ListView.GetItemAt(targetPoint.X, targetPoint.Y);

                //前回位置に印してあった印を消す
                if (previousPointItem != null)
                {
                    this.onHandSetupListView.Invalidate(previousPointItem.GetBounds(ItemBoundsPortion.Entire));
                    previousPointItem = null;
                }

                // The owner is asked to unlock before the reorder is reported, and the lock is
                // restored when the using block disposes the handler. A drop onto empty space, or
                // one made while still locked, raises nothing. The control never moves the item
                // itself; it only reports the source item's Tag and both indices.
                using (AutoUnlockerHandler uh = new AutoUnlockerHandler(onTemporaryUnlock, onLockAgain, this, EventArgs.Empty, false))
                {
                    if (uh.Unlocked && targetItem != null)
                    {
                        this.onDragAndDrop(this, new DragAndDropEventArgs(((OnHandSetupItem)sourceItem.Tag).Tag, sourceItem.Index, targetItem.Index));
                    }
                }
            }
        }

        /// <summary>
        /// When the owner does not unlock, editing is cancelled and the lock is restored at once.
        /// When it does unlock, the handler stays in manualuh until AfterLabelEdit.
        /// </summary>
        private void onHandSetupListView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            //ラベル編集モード時にAllow Sweep/Measureが解除されていなかったらUIを開く
            manualuh = new ManualUnlockerHandler(onTemporaryUnlock, onLockAgain, this, EventArgs.Empty, false);
            if (!manualuh.Unlocked)
            {
                //編集を無効にする
                e.CancelEdit = true;

                // 編集モードで処理を中断した場合にはする事
                // 編集ボックスが開いたままになってしまうので、一旦Focusを外してから再度Focusを入れる
                this.onHandSetupListView.Items[e.Item].Focused = false;
                //再びFocusを当てに行き、編集を出来なくする
                this.onHandSetupListView.Items[e.Item].Focused = true;                
                manualuh.LockAgainHandler();
            }
        }

        private void onHandSetupListView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            //Rename操作時は編集後に通知する
            this.onRename(this, e);

            // A RenameRequested subscriber can reject the new name by setting CancelEdit. The edit
            // box is then reopened on the same item so the user can try again.
            if (e.CancelEdit == true)
            {
                this.onHandSetupListView.Items[e.Item].BeginEdit();
            }
            // The lock is restored after every edit, including a rejected one that is being
            // reopened.
            manualuh.LockAgainHandler();
        }

        /// <summary>
        /// 選択位置変更通知
        /// </summary>
        public event EventHandler SelectIndexChanged
        {
            add { this.onSelectIndexChanged += value; }
            remove { this.onSelectIndexChanged -= value; }
        }
        private void onHandSetupListView_SelectedIndexChange(object sender, EventArgs e)
        {
            this.onSelectIndexChanged(this, e);
        }
        /// <summary>
        /// Runs every 250 ms while the pointer stays on one item during a drag. It makes the items
        /// on both sides visible, so the list scrolls toward whichever neighbour is off screen.
        /// </summary>
        private void timerForScroll_Tick(object sender, EventArgs e)
        {
            if (currentPointItem.Index < this.onHandSetupListView.Items.Count - 1)
            {
                this.onHandSetupListView.Items[currentPointItem.Index + 1].EnsureVisible();
            }

            if (currentPointItem.Index > 0)
            {
                this.onHandSetupListView.Items[currentPointItem.Index - 1].EnsureVisible();
            }
        }
		#endregion

		#region Private Method/Member

        /// <summary>
        /// The three overloads match the delegate types they initialise and ignore their arguments.
        /// </summary>
        private static void Fallback(object sender, EventArgs args)
        {
        }
        private static void Fallback(object sender, DragAndDropEventArgs args)
        {
        }
        private static void Fallback(object sender, LabelEditEventArgs args)
        {
        }
		#endregion

        private void onHandSetupListView_Resize(object sender, EventArgs e)
        {
            if (this.onHandSetupListView.View == View.Details)
            {
                foreach (ColumnHeader c in onHandSetupListView.Columns)
                {
                    c.Width = this.onHandSetupListView.ClientSize.Width;
                }
            }
        }

        private void onHandSetupListView_Layout(object sender, LayoutEventArgs e)
        {           
            ShowScrollBar(this.onHandSetupListView.Handle, 0, 0);
        }
        /// <summary>
        /// Only the right button updates clickItem, so a left click keeps the earlier target.
        /// </summary>
        private void onHandSetupListView_MouseDown(object sender, MouseEventArgs e)
        {
            // 右クリック時に対象アイテムを取得し保持しておく
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem lvItem = this.onHandSetupListView.GetItemAt(e.X, e.Y);
                if (lvItem != null)
                {
                    int index = this.onHandSetupListView.Items.IndexOf(lvItem);
                    this.clickItem = (OnHandSetupItem)this.onHandSetupListView.Items[index].Tag;
                }
                else
                {
                    this.clickItem = null;
                }
            }
        }
        /// <summary>
        /// LVIS_OVERLAYMASK covers bits 8 to 11 of the item state, so the overlay number is shifted
        /// left by 8. For example, overlay 1 gives state 0x0100, which shows the lock image
        /// registered in the constructor. Overlay 0 clears the overlay.
        /// </summary>
        public static void ListViewOverlay(ListViewItem listItem, uint overlayIndex)
        {
            LVITEM lvi = new LVITEM();
            lvi.stateMask = 0x0F00; // LVIS_OVERLAYMASK
            lvi.state = overlayIndex << 8;

            NativeMethods.SendMessage(
                listItem.ListView.Handle,
                0x102B, // LVM_SETITEMSTATE
                listItem.Index, ref lvi);
        }
 

#region -- Windows フォーム デザイナで生成されたコード --

		/// <summary>
		/// デザイナで使用されます。
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.onHandSetupListView = new System.Windows.Forms.ListView();
            this.ohsImageList = new System.Windows.Forms.ImageList(this.components);
            this.timerForScroll = new System.Windows.Forms.Timer(this.components);
            this.ohsSmallImageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // onHandSetupListView
            // 
            this.onHandSetupListView.AllowDrop = true;
            this.onHandSetupListView.BackColor = System.Drawing.SystemColors.Window;
            this.onHandSetupListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.onHandSetupListView.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.onHandSetupListView.HideSelection = false;
            this.onHandSetupListView.LabelEdit = true;
            this.onHandSetupListView.LargeImageList = this.ohsImageList;
            this.onHandSetupListView.Location = new System.Drawing.Point(0, 0);
            this.onHandSetupListView.Name = "onHandSetupListView";
            this.onHandSetupListView.ShowItemToolTips = true;
            this.onHandSetupListView.Size = new System.Drawing.Size(134, 352);
            this.onHandSetupListView.SmallImageList = this.ohsSmallImageList;
            this.onHandSetupListView.TabIndex = 2;
            this.onHandSetupListView.UseCompatibleStateImageBehavior = false;
            this.onHandSetupListView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.onHandSetupListView_BeforeLabelEdit);
            this.onHandSetupListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.onHandSetupListView_AfterLabelEdit);
            this.onHandSetupListView.ItemActivate += new System.EventHandler(this.onHandSetupListView_ItemActivate);
            this.onHandSetupListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.onHandSetupListView_ItemDrag);
            this.onHandSetupListView.SelectedIndexChanged += new System.EventHandler(this.onHandSetupListView_SelectedIndexChange);
            this.onHandSetupListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.onHandSetupListView_DragDrop);
            this.onHandSetupListView.DragOver += new System.Windows.Forms.DragEventHandler(this.onHandSetupListView_DragOver);
            this.onHandSetupListView.DragLeave += new System.EventHandler(this.onHandSetupListView_DragLeave);
            this.onHandSetupListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.onHandSetupListView_KeyDown);
            this.onHandSetupListView.Layout += new System.Windows.Forms.LayoutEventHandler(this.onHandSetupListView_Layout);
            this.onHandSetupListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.onHandSetupListView_MouseDown);
            this.onHandSetupListView.Resize += new System.EventHandler(this.onHandSetupListView_Resize);
            // 
            // ohsImageList
            // 
            this.ohsImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ohsImageList.ImageSize = new System.Drawing.Size(32, 32);
            this.ohsImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // timerForScroll
            // 
            this.timerForScroll.Interval = 250;
            this.timerForScroll.Tick += new System.EventHandler(this.timerForScroll_Tick);
            // 
            // ohsSmallImageList
            // 
            this.ohsSmallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ohsSmallImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.ohsSmallImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // OnHandSetupListUI
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.onHandSetupListView);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "OnHandSetupListUI";
            this.Size = new System.Drawing.Size(134, 352);
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.ListView onHandSetupListView;
        private System.Windows.Forms.ImageList ohsImageList;
        private System.Windows.Forms.Timer timerForScroll;
        private System.Windows.Forms.ImageList ohsSmallImageList;

#endregion
	}
}
