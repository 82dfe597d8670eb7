/*
 * Keeps a list view of quick test setups in step with the effective setup list of an
 * IOnhandSetupListSet, and turns gestures in that view into changes on the list. The constructor
 * wires every view and group-name event to a handler, then ends with a forced
 * UpdateOnHandSetupList. That call rebuilds the local items collection from
 * EffectiveList.Sequence, pushes it to the view, applies lock and read-only state and raises
 * TestSetupChanged. The reorder handlers apply one move to the local items, the view and the
 * sequence so the three keep the same order, and most edits run under the sync lock. Switching,
 * duplicating or importing a group is bracketed by PresetGroupChangeRequested and
 * PresetGroupChanged, and the group combo box reads and writes the effective list through a
 * DescriptorProxy.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using Agilent.B1500.Nls;
using Agilent.B1500.DataModels;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Transport.ServiceInterface;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.Profile;

using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation {
    
    /**
     * OHS一覧ビューの内容を管理するクラスです。
     * <p>
     * セットアップグループ名表示コンボボックスは表示されているテスト系の数だけ用意されます。
     * </p>
     * <p>
     * セットアップグループ名表示コンボボックスをアクティブにするなどしてGUIを操作すると、ローカルファイ
     * ルに保存されているセットアップが読み込まれるタイミングについては、以下の説明を参照ください。
     * </p>
     * <p>
     * <dl>
     * <dt>OHS一覧ビューが可視状態に変化した際</dt>
     * <dd>UpdateOnHandSetupListメソッドが呼びだされます。</dd>
     * </dl>
     * <dl>
     * <dt>新規グループ名を入力するコンボボックスで実施</dt>
     * <dd>ユーザ定義ファイルの情報に変更がなければ一切読みませんが、<br />
     * ユーザ定義ファイルの情報に変更があればククィックセットアップ情報を読み直し<br />
     * コンボボックスに名前が登録されていることを確認し、内部で選択項目とします。<br />
     * OHS一覧ビュー内に表示される項目もあれば再構成を行います。</dd>
     * </dl>
     * <dl>
     * <dt>編集したクイックセットアップファイルの名前を入力するコンボボックスで実施</dt>
     * <dd>すべてのファイルを読み込んで、新規項目内容と石k銅足の一致を行い<br />
     * OHS一覧ビュー内に表示される項目もあれば再構成を行います。</dd>
     * </dl>
     * <dl>
     * <dt>その他</dt>
     * <dd>OHS一覧ビュー内に表示される項目があれば再構成を行います。</dd>
     * </dl>
     */
    public class QuickTestSetupCoordinator : SingleAutoRefHolder, IItemizing, IMessaging {

        /** リソース */
        private static readonly ResourceManager resources = new ResourceManager(typeof(QuickTestSetupCoordinator));

        /** クイックセットアップグループの集合 */
        IOnhandSetupListSet abs;
        /** グループ候補の参照保持 */
        AutoRefBox candidates;
        /** OHS一覧の項目 */
        OnHandSetupItemCollection items;
        /** ビュー */
        IQuickTestSetupUI gui;
        /** 同期オブジェクト */
        object sync;
        /** アイテムマネージャー */
        IItemizer itemizer;
        /** 通知プロトコル作用素 */
        IMessenger messenger;
        /** 破棄済みならば true */
        bool disposed;

        /** パスワード入力に利用するフォーム */
        OnHandSetupPasswordInputDialog passwordInputForm;
        /** パスワード入力に利用するフォームの制御クラス */
        OnHandSetupPasswordInput passwordInputController;
        
        #region event handler fields

        /// <summary>
        /// Backing delegates for the public events below. FallbackEventHandlers seeds each one with
        /// a no-op delegate, so the class raises them directly without a null check. Removing every
        /// outside handler still leaves the no-op in place.
        /// </summary>
        System.EventHandler TestSetupChanged__;
        System.EventHandler RecallTestItemRequested__;
        SoftKeyEventHandler RunTestItemRequested__;
        System.EventHandler PresetGroupChangeRequested__;
        System.EventHandler PresetGroupChanged__;
        System.EventHandler MoveAndCopyDialogRequested__;
        System.EventHandler OrganizationDialogRequested__;

        #endregion

        #region event handlers

        /**
         * <summary>Occurs when a test setup is changed</summary>
         */
        public event EventHandler TestSetupChanged {
            // The custom accessors only combine into or remove from the backing field. A handler
            // added twice is called twice and must be removed twice.
            add { this.TestSetupChanged__ += value; }
            remove { this.TestSetupChanged__ -= value; }
        }

        /**
         * <summary>Occurs when a test setup is requested to be recalled</summary>
         */
        public event EventHandler RecallTestItemRequested {
            add { this.RecallTestItemRequested__ += value; }
            remove { this.RecallTestItemRequested__ -= value; }
        }

        /**
         * <summary>Occurs when a test is requested to be run</summary>
         */
        public event SoftKeyEventHandler RunTestItemRequested {
            add { this.RunTestItemRequested__ += value; }
            remove { this.RunTestItemRequested__ -= value; }
        }

        /**
         * <summary>Occurs when a test setup is requested to be recalled</summary>
         */
        public event EventHandler PresetGroupChangeRequested {
            add { this.PresetGroupChangeRequested__ += value; }
            remove { this.PresetGroupChangeRequested__ -= value; }
        }

        /**
         * <summary>Occurs when a test setup is changed</summary>
         */
        public event EventHandler PresetGroupChanged {
            add { this.PresetGroupChanged__ += value; }
            remove { this.PresetGroupChanged__ -= value; }
        }

        /**
         * <summary>Occurs when the move and copy dialogue is requested to be displayed</summary>
         */
        public event System.EventHandler MoveAndCopyDialogRequested {
            add { this.MoveAndCopyDialogRequested__ += value; }
            remove { this.MoveAndCopyDialogRequested__ -= value; }
        }

        /**
         * <summary>Occurs when the organization dialogue is requested to be displayed</summary>
         */
        public event System.EventHandler OrganizationDialogRequested {
            add { this.OrganizationDialogRequested__ += value; }
            remove { this.OrganizationDialogRequested__ -= value; }
        }

        /**
         * 上記オブジェクトのイベントを空で埋めます
         */
        void FallbackEventHandlers() {
            // This assigns rather than combines, so it replaces whatever the field held and must
            // run before anyone subscribes. The constructor calls it before the first
            // UpdateOnHandSetupList raises TestSetupChanged__.
            this.TestSetupChanged__ = new System.EventHandler(delegate(object sender, EventArgs args) { ;/* none */ });
            this.RecallTestItemRequested__ = new EventHandler(delegate(object sender, EventArgs args) { ;/* none */ });
            this.RunTestItemRequested__ = new SoftKeyEventHandler(delegate(object sender, SoftKeyEventArgs args) { ;/* none */ });
            this.PresetGroupChangeRequested__ = new EventHandler(delegate(object sender, EventArgs args) { ;/* none */ });
            this.PresetGroupChanged__ = new EventHandler(delegate(object sender, EventArgs args) { ;/* none */ });
            this.MoveAndCopyDialogRequested__ = new EventHandler(delegate(object sender, EventArgs args) { ;/* none */ });
            this.OrganizationDialogRequested__ = new EventHandler(delegate(object sender, EventArgs args) { ;/* none */ });
        }
        #endregion

        #region constructor & destructor

        /**
         * オブジェクトを初期化します
         */
        public QuickTestSetupCoordinator(IOnhandSetupListSet abs, IQuickTestSetupUI gui) : base(abs) {

            /* 先に初期化を終わらせておく。これは、直後に UpdateOnHandSetupLs()が呼ばれる可能性があるため。 */
            this.abs = abs;
            // Starts as an AutoRefBox over a null array. GetGroupListCandidates replaces it with a
            // box over the enumerated lists each time the combo box asks for candidates, and
            // Dispose releases the last one.
            this.candidates = new AutoRefBox((object[])null);
            this.items = new OnHandSetupItemCollection();
            this.gui = gui;
            // Private lock object shared by the list-editing handlers and UpdateOnHandSetupList.
            // Monitor locks are reentrant, so a handler that already holds the lock can still call
            // UpdateOnHandSetupList on the same thread.
            this.sync = new object();
            // Every subscription made here is mirrored by a removal in Dispose, so a new view
            // event has to be added in both places.
            this.gui.RecordingCheckChanged += new EventHandler(this.RecordingCheckChanged);
            this.gui.FlagCheckChanged += new EventHandler(this.FlagCheckChanged);
            this.gui.RecallRequested += new EventHandler(this.gui_RecallRequested);
            this.gui.MoveUpRequested += new EventHandler(this.gui_MoveUpRequested);
            this.gui.MoveDownRequested += new EventHandler(this.gui_MoveDownRequested);
            this.gui.RenameRequested += new LabelEditEventHandler(this.gui_RenameRequested);
            this.gui.CountEditRequested += new LabelEditEventHandler(this.gui_CountEditRequested);
            this.gui.DuplicateRequested += new EventHandler(this.gui_DuplicateRequested);
            this.gui.DeleteRequested += new EventHandler(this.gui_DeleteRequested);
            this.gui.MoveAndCopyRequested += new EventHandler(this.gui_MoveAndCopyRequested);
            this.gui.SelectAllItemsRequested += new EventHandler(this.gui_SelectAllItemsRequested);
            this.gui.GotFocusOhsList += new EventHandler(this.gui_GotFocusOhsList);
            this.gui.LostFocusOhsList += new EventHandler(this.gui_LostFocusOhsList);
            this.gui.DragAndDrop += new DragAndDropEventHandler(this.DragAndDropItem);
            this.gui.UnlockRequested += new EventHandler(this.gui_UnlockRequested);
            this.gui.VisibleChangedRequested += new EventHandler(this.gui_VisibleChanged);

            /* グループ名表示の初期化 */
            this.gui.GroupName.GroupCoordinator.Proxy = new DescriptorProxy(
                this.SetGroupListValue, this.GetGroupListValue,
                null, null, GetGroupListCandidates);
            // Import, export-path query and export use the FileOp event signature. Its args carry
            // a Path in and a Cancel flag out.
            this.gui.GroupName.DuplicateGroupRequested += new EventHandler(this.GroupName_DuplicateGroupRequested);
            this.gui.GroupName.OrganizeGroupRequested += new EventHandler(this.GroupName_OrganizeGroupRequested);
            this.gui.GroupName.ImportGroupRequested += new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(this.GroupName_ImportGroupRequested);
            this.gui.GroupName.QueryGroupExportPath += new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(this.GroupName_QueryGroupExportPath);
            this.gui.GroupName.ExportGroupRequested += new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(this.GroupName_ExportGroupRequested);

            /* イベントハンドラーの初期化 */
            this.FallbackEventHandlers();
            
            /* ユーザー定義のクイックセットアップを読み込む */
            this.itemizer = new ItemizerBase();
            // These defaults keep itemizer and messenger from being null. SetItemizer and
            // SetMessenger replace them later, and each handler uses whichever instance is current
            // when it runs.
            this.messenger = new MessageDialog();
            this.disposed = false;

            /* パスワードに関する初期化 */
            this.passwordInputForm = new OnHandSetupPasswordInputDialog();
            // The password dialog and its controller are created once here and reused by every
            // unlock request.
            this.passwordInputController = new OnHandSetupPasswordInput(this.passwordInputForm, null);

            // This runs last, after every field and the fallback handlers are set, because it
            // reads abs, items, gui and itemizer and raises TestSetupChanged__. Handlers that the
            // caller attaches after construction do not see this first notification.
            this.UpdateOnHandSetupList(true);
        }

        /**
         * <summary>
         * オブジェクトを破棄する。
         * </summary>
         */
        protected override void Dispose(bool disposing) {
            // Only an explicit Dispose detaches from the view and frees the items. A finalizer
            // call (disposing false) goes straight to the base.
            if (disposing) {
                
                /* イベントリスナの登録解除 */
                this.gui.RecordingCheckChanged -= new EventHandler(this.RecordingCheckChanged);
                // Removing with a freshly created delegate works because delegate equality
                // compares target and method, not the delegate instance.
                this.gui.FlagCheckChanged -= new EventHandler(this.FlagCheckChanged);
                this.gui.RecallRequested -= new EventHandler(this.gui_RecallRequested);
                this.gui.MoveUpRequested -= new EventHandler(this.gui_MoveUpRequested);
                this.gui.MoveDownRequested -= new EventHandler(this.gui_MoveDownRequested);
                this.gui.RenameRequested -= new LabelEditEventHandler(this.gui_RenameRequested);
                this.gui.CountEditRequested -= new LabelEditEventHandler(this.gui_CountEditRequested);
                this.gui.DuplicateRequested -= new EventHandler(this.gui_DuplicateRequested);
                this.gui.DeleteRequested -= new EventHandler(this.gui_DeleteRequested);
                this.gui.MoveAndCopyRequested -= new EventHandler(this.gui_MoveAndCopyRequested);
                this.gui.SelectAllItemsRequested -= new EventHandler(this.gui_SelectAllItemsRequested);
                this.gui.GotFocusOhsList -= new EventHandler(this.gui_GotFocusOhsList);
                this.gui.LostFocusOhsList -= new EventHandler(this.gui_LostFocusOhsList);
                this.gui.DragAndDrop -= new DragAndDropEventHandler(this.DragAndDropItem);
                this.gui.UnlockRequested -= new EventHandler(this.gui_UnlockRequested);
                this.gui.VisibleChangedRequested -= new EventHandler(this.gui_VisibleChanged);

                /* グループ名表示の解除 */
                this.gui.GroupName.GroupCoordinator.Proxy = null;
                this.gui.GroupName.DuplicateGroupRequested -= new EventHandler(this.GroupName_DuplicateGroupRequested);
                this.gui.GroupName.OrganizeGroupRequested -= new EventHandler(this.GroupName_OrganizeGroupRequested);
                this.gui.GroupName.ImportGroupRequested -= new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(this.GroupName_ImportGroupRequested);
                this.gui.GroupName.QueryGroupExportPath -= new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(this.GroupName_QueryGroupExportPath);
                this.gui.GroupName.ExportGroupRequested -= new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(this.GroupName_ExportGroupRequested);

                /* リソースの解放 */
                for (int i = 0; i < this.items.Count; i++) {
                    // Each OnHandSetupItem is disposed before the collection is cleared. The
                    // disposed flag set below makes gui_RenameRequested ignore label edits that
                    // arrive late.
                    items[i].Dispose();
                }
                this.items.Clear();
                this.candidates.Dispose();

                this.disposed = true;
            }

            // The base is disposed on both paths, after this class has released its own parts.
            base.Dispose(disposing);
            
        }
        #endregion

        #region IItemizer

        /** 内容物へのポインターを与える (IItemizing) */
        public void SetItemizer(IItemizer itemizer) {
            ((ITextFieldCoordinator)this.gui.GroupName.GroupCoordinator).Itemizer = itemizer;
            // The same itemizer goes to the group combo box coordinator, to this field and to the
            // view, so all three work on one instance.
            this.itemizer = itemizer;
            this.gui.SetItemizer(itemizer);
        }
        #endregion

        #region IMessenger

        /** 通知プロトコル作用素へのポインターを与える */
        public void SetMessenger(IMessenger messenger) {
            ((ITextFieldCoordinator)this.gui.GroupName.GroupCoordinator).Messenger = messenger;
            // Unlike SetItemizer, this does not give the messenger to the view; only the group
            // coordinator and this class use it.
            this.messenger = messenger;
        }
        #endregion


        #region methods

        /**
         * <seealso cref="Agilent.B1500.Test.Operation.IOnHandSetupCoordinator" />
         */
        public OnHandSetupItemCollection GetSelectedItems() {
            // The selection comes straight from the view. Each returned item carries its
            // ITestSetupSequenceItem in Tag, which the handlers below cast back.
            return this.gui.GetSelectedItems();
        }
        
        /**
         * <seealso cref="Agilent.B1500.Test.Operation.IOnHandSetupCoordinator" />
         */
        public void ShowTestInformation() {
            OnHandSetupItemCollection selecteds = this.gui.GetSelectedItems();
            // Only a single selection opens the dialog; zero or several selected items do nothing.
            // The dialog is modal and is disposed once ShowDialog returns.
            if (selecteds.Count == 1) {
                ITestSetupSequenceItem setup0 = (ITestSetupSequenceItem)selecteds[0].Tag;
                DescriptionDialog dialogue = new DescriptionDialog(this.gui.ParentForm);
                // The title uses the test profile name, while the body shows the setup profile's
                // description.
                dialogue.Title = "About " + setup0.Profile.TestProfile.Name;
                dialogue.Description = setup0.Profile.Description;
                dialogue.ShowDialog();
                dialogue.Dispose();
            }
            
        }
        /**
         * <seealso cref="Agilent.B1500.Test.Operation.IQuickTestSetupCoordinator" />
         */
        public void Refresh() {
            ((IDescriptorProxyManip)this.gui.GroupName.GroupCoordinator.Proxy).AssertCandidatesChange();
            ((IDescriptorProxyManip)this.gui.GroupName.GroupCoordinator.Proxy).AssertValueChange();

            // After the combo box proxy is told that both its candidates and its value may have
            // changed, the list is rebuilt only if TestConsistency finds it out of date.
            this.UpdateOnHandSetupList(false);
        }

        /**
         * <seealso cref="Agilent.B1500.Test.Operation.IQuickTestSetupCoordinator" />
         */
        public void LockCurrentSetup(bool running) {
            // Disabling the whole view blocks every view gesture until UnlockCurrentSetup enables
            // it again.
            this.gui.Enabled = false;
        }

        /**
         * <seealso cref="Agilent.B1500.Test.Operation.IQuickTestSetupCoordinator" />
         */
        public void UnlockCurrentSetup() {
            this.gui.Enabled = true;
        }

        /**
         * <summary>OHS一覧のエントリを更新する</summary>
         * <param name="coercive">
         * 項目が変わらないとしても強制的に一覧を更新するならば true、 <br />
         * 変わる可能性があるならば <c>false</c>
         * </param>
         */
        void UpdateOnHandSetupList(bool coercive) {
            // These are declared outside the lock, so the itemizer sync and the event that follows
            // run without holding sync.
            ITestSetupSequenceItem[] setups;
            int i;
            string password;
            bool locking;

            lock (this.sync) {

                /* 現在登録されているクイックセットアップ一式を読み込む */
                setups = this.abs.EffectiveList.Sequence.ToArray();
                // The snapshot array is held in an AutoRefBox during the rebuild. The box is
                // disposed when the block ends, before the lock is released.
                using (AutoRefBox keep0 = new AutoRefBox(setups)) {

                    /* コンボボックスの更新が必要ない限りは再描画しない */
                    if (coercive || !this.TestConsistency(setups)) {
                        // This rebuild path runs when forced or when TestConsistency reports a
                        // difference. Example: three setups against two items is a length
                        // mismatch, so items is cleared and refilled with three new
                        // OnHandSetupItem wrappers in sequence order.
                        this.items.Clear();
                        for (i = 0; i < setups.Length; i++) {
                            this.items.Add(new OnHandSetupItem(setups[i]));
                        }
                        this.gui.AddRangeListItems(this.items);

                        password = this.abs.EffectiveList.GetPassword();
                        // A non-empty password marks the group as locked, and gui_UnlockRequested
                        // clears the password to string.Empty to unlock it. Lock and read-only
                        // state are refreshed only on this rebuild path.
                        locking = (password != string.Empty);
                        this.gui.SetLockState(locking, password);
                        this.gui.SetReadOnlyState(this.abs.EffectiveList.GetReadOnly());
                    }
                }
            }

            /* ここでアイテムマネージャーの同期を行う */
            if (this.gui.OhsListFocused) {
                // The itemizer mirrors items only while the list has focus, matching
                // ActivateItemizer and InActivateItemizer. This sync, and the TestSetupChanged
                // event after it, happen on every call, whether or not a rebuild happened.
                this.itemizer.Items = items.ToArray();
            }

            /* TestSetupChanged イベントを発生させる */
            this.TestSetupChanged__(this, System.EventArgs.Empty);
        }

        /**
         * <summary>OHS一覧の項目をチェックする</summary>
         * <remarks>
         * OHS の情報 <paramref name="setups" /> と、現在セットアップとして用意されている OHS 一覧の
         * 情報が一致するか否かを確認します
         * </remarks>
         * <param name="setups">OHS 一覧、あるいはそれに同じ</param>
         * <returns>一致するならば <c>true</c>、しないならば <c>false</c></returns>
         */
        bool TestConsistency(ITestSetupSequenceItem[] setups) {
            // The cheap length check comes first. Equal lengths are then compared position by
            // position, so the same setups in a different order count as a change.
            if (setups.Length != this.items.Count) {
                return false;
            } else {
                for (int i = 0; i < setups.Length; i++) {
                    ITestSetupSequenceItem setup = setups[i];
                    // Tag must be the very same object, while Subjected, name and Key are compared
                    // by value. Recording and the repeat count are not compared, so changing only
                    // those never forces a rebuild here.
                    if (setup != this.items[i].Tag || // by reference
                        setup.Subjected != this.items[i].Subjected || // by value
                        setup.Profile.Name != this.items[i].Name || // by value
                        setup.Key != this.items[i].Key) { // by value
                        return false;
                    }
                }
                return true;
            }
        }

        #region field accessor

        /** アイテムマネージャーと同期する */
        private void ActivateItemizer() {
            // The page is reset to 1 and the current items are handed over before subscribing, so
            // selections refer to this list.
            this.itemizer.CurrentPage = 1;
            this.itemizer.Items = this.items.ToArray();
            this.itemizer.ItemSelected += this.Itemizer_ItemSelected;
        }

        /** アイテムマネージャーとの内容物の取り扱いを止める */
        private void InActivateItemizer() {
            // Unsubscribes first, then clears Items, so the itemizer keeps nothing from this list
            // while the list lacks focus.
            this.itemizer.ItemSelected -= this.Itemizer_ItemSelected;
            this.itemizer.Items = null;
        }

        /** グループリスト情報を与える */
        void SetGroupListValue(IDescriptor item) {

            // The wait cursor is restored in finally, even when switching lists or rebuilding
            // throws.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try {
                
                /* 現在設定されているグループ名の解除を通知 */
                this.PresetGroupChangeRequested__(this, System.EventArgs.Empty);

                /* 新規グループ名に変更 */
                this.abs.EffectiveList = (IOnhandSetupList)item;
                // Listeners get PresetGroupChangeRequested before the switch and
                // PresetGroupChanged after the forced rebuild, so they see the new list already
                // loaded.
                this.UpdateOnHandSetupList(true);
                
                /* 新規設定されたグループ名を通知 */
                this.PresetGroupChanged__(this, System.EventArgs.Empty);

                this.gui.SetReadOnlyState(this.abs.EffectiveList.GetReadOnly());
            }
            finally {
                Cursor.Current = oldCursor;
            }
        }

        /** テスト名称一覧情報を得る */
        IDescriptor GetGroupListValue() {
            // Gives the combo box its current value; SetGroupListValue is the matching setter.
            return this.abs.EffectiveList;
        }

        /** テスト名称一覧候補情報を列挙する (Software push) */
        IDescriptorSet GetGroupListCandidates() {
            // The lists are enumerated fresh on every call.
            IOnhandSetupList[] setups = this.abs.Enumerate();
            // The using statement captures the old box before the assignment inside it. The
            // previous candidates box is therefore disposed, and the field keeps the new one for
            // Dispose to release.
            using (this.candidates) {
                this.candidates = new AutoRefBox(setups);
            }

            DescriptorSet basket = new DescriptorSet();
            for (int i = 0; i < setups.Length; i++) {
                // Every enumerated list is added with ForceAdd, in enumeration order.
                basket.ForceAdd(setups[i]);
            }

            return basket;
        }

        #endregion

        /**
         * <summary>
         * 単項目指定の削除を確認する
         * </summary>
         * <param name="group">グループ名</param>
         * <param name="name">削除する項目の名称</param>
         * <returns>削除するならば <c>true</c>、キャンセルするならば <c>false</c></returns>
         */
        bool ConfirmDeletingSingleItem(string group, string name) {
            // The title is shared with the plural confirmation. The single-item template gets the
            // group name as {0} and the item name as {1}.
            string title = resources.GetString("InstructionForDeletingSelectedItems");
            // このメッセージは、キー挿入部を二つ持つ
            string template = resources.GetString("ConfirmationForDeletingSingleItem");
            return this.Confirm(title, string.Format(template, group, name));
        }

        /**
         * <summary>
         * 複数項目指定の削除を確認する
         * </summary>
         * <param name="group">グループ名</param>
         * <param name="number">削除する項目数</param>
         * <returns>削除するならば <c>true</c>、キャンセルするならば <c>false</c></returns>
         */
        bool ConfirmDeletingPluralItems(string group, int number) {
            string title = resources.GetString("InstructionForDeletingSelectedItems");
            // このメッセージは、キー挿入部を二つ持つ
            string template = resources.GetString("ConfirmationForDeletingPluralItems");
            // The argument order differs from the single-item case: {0} is the count and {1} the
            // group name, so the resource text has to place them that way.
            return this.Confirm(title, string.Format(template, number, group));
        }

        /**
         * <summary>
         * 削除の確認を行うダイアログを開く
         * </summary>
         * <param name="instruction">ダイアログ画面上部の説明文章</param>
         * <param name="message">ダイアログ画面中央の確認文章</param>
         * <returns>削除するならば <c>true</c>、キャンセルするならば <c>false</c></returns>
         */
        bool Confirm(string instruction, string message) {
            // The buttons are OK and Cancel, with Cancel (Button2) as the default, so pressing
            // Enter cancels. Only an explicit OK returns true.
            DialogResult result = MessageBox.Show(
                message, instruction,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation,
                MessageBoxDefaultButton.Button2);
            return result == DialogResult.OK;
        }
        #endregion

        #region event handlers

        /** OHS一覧のチェックの付け外しの変更が要求されたとき */
        void RecordingCheckChanged(object sender, System.EventArgs e) {
            OnHandSetupItemCollection itemsAtRightClick;
            bool allocationTarget;
            int index;
            // Writes the view's Recording check state into both the local item and the underlying
            // setup of each selected item. The closing UpdateOnHandSetupList(false) runs while
            // sync is still held, which the reentrant lock allows. Because Recording is not part
            // of TestConsistency, that call resyncs the itemizer and raises TestSetupChanged
            // without rebuilding for this change.
            lock (this.sync) {
                /* 選択した項目を得る */
                itemsAtRightClick = this.gui.GetSelectedItems();

                /* 配置するか否か（「する」ならば <c>true</c>「しない」ならば <c>false</c>） */
                allocationTarget = this.gui.RecordingChecked;

                /* チェックを反映させる */
                foreach (OnHandSetupItem item in itemsAtRightClick) {
                    // IndexOfTestTag finds the local item that matches the selected one by its
                    // test tag. On a miss (-1), the setup below is still updated but the view row
                    // is not.
                    index = items.IndexOfTestTag(item);
                    if (index >= 0) {
                        items[index].Recording = allocationTarget;
                        this.gui.ReplaceListItem(items[index], index);
                    }
                    ((ITestSetupSequenceItem)item.Tag).Recording = allocationTarget;
                }
                
                /* クイックセットアップを更新 */
                this.UpdateOnHandSetupList(false);
            }
        }

        /** Subject to Flag Measurement check box value is changed by user */
        void FlagCheckChanged(object sender, System.EventArgs e) {
            OnHandSetupItemCollection selecteds;
            bool subjected;
            int index;
            // Same flow as RecordingCheckChanged, but for the Subjected flag. The local item and
            // the setup receive the same value, so when every selected item was found,
            // TestConsistency sees them as equal and the final update does not rebuild.
            lock (this.sync) {
                /* 選択した項目を得る */
                selecteds = this.gui.GetSelectedItems();

                /* プロパティの値 */
                subjected = this.gui.FlagChecked;

                /* チェックを反映させる */
                foreach (OnHandSetupItem item in selecteds) {
                    index = items.IndexOfTestTag(item);
                    if (index >= 0) {
                        items[index].Subjected = subjected;
                        this.gui.ReplaceListItem(items[index], index);
                    }
                    ((ITestSetupSequenceItem)item.Tag).Subjected = subjected;
                }

                /* クイックセットアップを更新 */
                this.UpdateOnHandSetupList(false);
            }
        }

        /** 項目の上移動が要求されたとき */
        void gui_MoveUpRequested(object sender, System.EventArgs e) {
            int selecteds;
            OnHandSetupItem onhandSetup;

            lock (this.sync) {

                // GetSelectedIndex gives a single index, so only one item moves. An index of -1
                // (nothing selected) or 0 (already at the top) falls through.
                selecteds = this.gui.GetSelectedIndex();
                if (selecteds > 0) {

                    // バックアップを取る
                    onhandSetup = items[selecteds];

                    // お引越し
                    items.RemoveAt(selecteds);
                    // Example: index 2 is removed and reinserted at 1. The view and
                    // EffectiveList.Sequence then get the same move, so all three keep one order.
                    items.Insert(selecteds - 1, onhandSetup);

                    // View にお引越しを要求
                    this.gui.MoveListItem(selecteds, selecteds - 1);
                    this.abs.EffectiveList.Sequence.Move(selecteds, selecteds - 1);
                }
            }
        }

        /** 項目の下移動が要求されたとき */
        void gui_MoveDownRequested(object sender, System.EventArgs e) {
            int selecteds;
            OnHandSetupItem onhandSetup;

            lock (this.sync) {

                selecteds = this.gui.GetSelectedIndex();
                // Example with 5 items: index 3 moves to 4, while index 4 (the last) and -1 are
                // skipped.
                if (selecteds >= 0 && selecteds < this.items.Count - 1) {

                    // バックアップを取る
                    onhandSetup = items[selecteds];

                    // お引越し
                    items.RemoveAt(selecteds);
                    items.Insert(selecteds + 1, onhandSetup);

                    // View にお引越しを要求
                    this.gui.MoveListItem(selecteds, selecteds + 1);
                    this.abs.EffectiveList.Sequence.Move(selecteds, selecteds + 1);
                }
            }
        }

        /** テストが実行要求を受けて報知する */
        void gui_RecallRequested(object sender, EventArgs e) {
            // Forwards the request with this coordinator as the sender; the selection itself is
            // not passed along.
            this.RecallTestItemRequested__(this, System.EventArgs.Empty);
        }

        /** Itemizerの submenu でユーザーが選択したとき */
        void Itemizer_ItemSelected(object sender, System.EventArgs e) {
            // Only the first selected entry's name goes into the SoftKeyEventArgs for
            // RunTestItemRequested.
            if (this.itemizer.SelectedItems != null) {
                this.RunTestItemRequested__(
                    this, new SoftKeyEventArgs(
                        ((OnHandSetupItem)this.itemizer.SelectedItems[0]).Name));
            }
        }

        /** クイックセットアップ名称の交代が要求されたとき */
        void gui_RenameRequested(object sender, LabelEditEventArgs e) {
            // Label edits that arrive after Dispose are dropped.
            if (disposed) return;

            lock (this.sync) {
                // A null Label means the edit ended without new text, so nothing changes.
                if (e.Label != null) {
                    if (e.Item < items.Count) {
                        try {
                            ((IOnhandSetupList)this.abs.EffectiveList).RenameSetup(
                                ((ITestSetupSequenceItem)items[e.Item].Tag).Profile, e.Label);
                            // After the rename, the local item is replaced by a new wrapper built
                            // from the sequence entry at the same index, so its name and tag
                            // reflect the renamed setup.
                            items[e.Item] = new OnHandSetupItem(((IOnhandSetupList)this.abs.EffectiveList).Sequence[e.Item]);
                            this.gui.ReplaceListItem(items[e.Item], e.Item);
                            
                        } catch (NlsException ex) {
                            // An NlsException from RenameSetup is reported through the messenger
                            // and the edit is cancelled, so the view keeps the old label.
                            this.messenger.Notify(ex);
                            e.CancelEdit = true;
                        }
                    }
                }
            }
        }

        /** クイックセットアップの連続測定回数が要求されたとき */
        void gui_CountEditRequested(object sender, LabelEditEventArgs e) {
            lock (this.sync) {
                if (e.Label != null) {
                    if (e.Item < items.Count) {
                        // The label text is parsed as Int32. "5" sets a repeat count of 5, while
                        // "abc" raises FormatException and "99999999999" raises OverflowException;
                        // both exceptions cancel the edit.
                        try {
                            ((ITestSetupSequenceItem)items[e.Item].Tag).TestRepeatCount = Convert.ToInt32(e.Label);
                            this.gui.ReplaceListItem(items[e.Item], e.Item);
                        }
                        catch (FormatException) {
                            e.CancelEdit = true;
                        }
                        catch (OverflowException) {
                            e.CancelEdit = true;
                        }
                    }
                }
            }
        }

        /** クイックセットアップの複製が要求されたとき */
        void gui_DuplicateRequested(object sender, EventArgs e) {
            OnHandSetupItemCollection itemsAtRightClick;
            lock (this.sync) {
                // Each selected setup's profile is copied into the current list. This handler
                // changes only the list, not items or the view.
                itemsAtRightClick = this.gui.GetSelectedItems();
                foreach (OnHandSetupItem onhandSetup in itemsAtRightClick) {
                    ((IOnhandSetupList)this.abs.EffectiveList).CopySetup(
                        ((ITestSetupSequenceItem)onhandSetup.Tag).Profile);
                }
            }
        }

        /** クイックセットアップの削除が要求されたとき */
        void gui_DeleteRequested(object sender, EventArgs e) {
            OnHandSetupItemCollection selecteds;
            int index;
            lock (this.sync) {
                selecteds = this.gui.GetSelectedItems();
                // && binds tighter than ||, so the single-item dialog appears only for one
                // selection and the plural dialog only for several. An empty selection shows no
                // dialog and deletes nothing.
                if (selecteds.Count == 1 && this.ConfirmDeletingSingleItem(this.abs.EffectiveList.Name, selecteds[0].Name) ||
                    selecteds.Count > 1 && this.ConfirmDeletingPluralItems(this.abs.EffectiveList.Name, selecteds.Count)) {
                    foreach (OnHandSetupItem onhandSetup in selecteds) {
                        // Only selections still found in items are removed, through the sequence
                        // of the current list. Items and the view are not touched here.
                        index = items.IndexOfTestTag(onhandSetup);
                        if (index >= 0) {
                            ((IOnhandSetupList)this.abs.EffectiveList).Sequence.Remove((ITestSetupSequenceItem)onhandSetup.Tag);
                        }
                    }
                }
            }
        }

        /** OHS一覧の可視フラグが変更されたとき */
        void gui_VisibleChanged(object sender, System.EventArgs e) {
            // Becoming visible or hidden always forces a full rebuild, which also reapplies the
            // lock and read-only state.
            this.UpdateOnHandSetupList(true);
        }

        /** 項目の移動複製が要求されたとき */
        void gui_MoveAndCopyRequested(object sender, System.EventArgs e) {
            // Opening the dialog is left to whoever subscribes to MoveAndCopyDialogRequested.
            this.MoveAndCopyDialogRequested__(this, System.EventArgs.Empty);
        }

        /** OHS一覧がフォーカスを得たとき */
        void gui_GotFocusOhsList(object sender, System.EventArgs e) {
            // Gaining focus hands the items to the itemizer and listens for its selections; losing
            // focus reverses both.
            this.ActivateItemizer();
        }

        /** OHS一覧がフォーカスを失ったとき */
        void gui_LostFocusOhsList(object sender, System.EventArgs e) {
            this.InActivateItemizer();
        }

        /** OHS一覧の全選択が要求されたとき */
        void gui_SelectAllItemsRequested(object sender, System.EventArgs e) {
            lock (this.sync) {
                // Taken under sync so that select-all cannot interleave with a list rebuild or
                // move done by the other locked handlers.
                this.gui.SelectAllListItems();
            }
        }

        /** Unlock が要求されたとき */
        void gui_UnlockRequested(object sender, System.EventArgs e) {
            string password;
            password = ((IOnhandSetupList)this.abs.EffectiveList).GetPassword();
            // A non-administrator account needs a true result from the modal password dialog,
            // which is given the stored password; administrators skip the dialog. In both cases
            // unlocking clears the password to string.Empty and tells the view it is unlocked.
            if (!UserAccountControl.IsAdministratorClass) {
                if (this.passwordInputController.ShowGuiAsModal(password, string.Empty)) {
                    ((IOnhandSetupList)this.abs.EffectiveList).SetPassword(string.Empty);
                    this.gui.SetLockState(false, string.Empty);
                }
            } else {
                ((IOnhandSetupList)this.abs.EffectiveList).SetPassword(string.Empty);
                this.gui.SetLockState(false, string.Empty);
            }
        }

        /** OHS一覧の項目を移動するとき */
        void DragAndDropItem(object sender, DragAndDropEventArgs e) {
            int sourceIndex, targetIndex;
            OnHandSetupItem onhandSetup;
            lock (this.sync) {
                // Only drags whose source is a test setup move anything; any other drag source is
                // ignored.
                if (e.Source is ITestSetupSequenceItem) {
                    sourceIndex = e.SourceIndex;
                    targetIndex = e.TargetIndex;
                    // Indices follow remove-then-insert: moving 0 to 3 in [A,B,C,D,E] gives
                    // [B,C,D,A,E]. The view and the sequence get the same move, and equal indices
                    // do nothing.
                    if (sourceIndex != targetIndex) {
                        // バックアップを取る
                        onhandSetup = items[sourceIndex];
                        // お引越し
                        items.RemoveAt(sourceIndex);
                        items.Insert(targetIndex, onhandSetup);
                        // View にお引越しを要求
                        this.gui.MoveListItem(sourceIndex, targetIndex);
                        this.abs.EffectiveList.Sequence.Move(sourceIndex, targetIndex);
                    }
                }
            }
        }
        #endregion

        #region Quick Test Setup Group Name Handlers

        /** グループ名称の作成が要求されたとき */
        void GroupName_AddGroupRequested(object sender, System.EventArgs e) {
            OnHandSetupAddNameInputEditor editor;
            Point screen;

            /* 設定される前のグループ名の解除の通知 */
            this.PresetGroupChangeRequested__(this, System.EventArgs.Empty);

            /* 着手 */
            editor = new OnHandSetupAddNameInputEditor(this.abs);
            editor.SetItemizer(this.itemizer);
            editor.SetMessenger(this.messenger);

            /* 実行 */
            screen = gui.PointToScreen(new Point(0, 0));
            editor.Run(new Point(screen.X, screen.Y)/*レガシーからの継承*/);

            /* 実行結果が Completed ならば、OHS一覧を一旦クリアする */
            if (editor.Completed) {

                /* グループ名の変更 */
                this.abs.EffectiveList = editor.OnHandSetupList;
                ((IDescriptorProxyManip)this.gui.GroupName.GroupCoordinator.Proxy).AssertCandidatesChange();
                ((IDescriptorProxyManip)this.gui.GroupName.GroupCoordinator.Proxy).AssertValueChange();

                /* ビューの再構成を要求して、クイックセットアップ変更と新規グループ名設定を通知
                 * 順序が逆でないと、再描画の処理の際にオーバーランする */
                this.UpdateOnHandSetupList(true);
                this.PresetGroupChanged__(this, System.EventArgs.Empty);

                /* リードオンリーの取り扱いに関する */
                this.gui.SetReadOnlyState(this.abs.EffectiveList.GetReadOnly());

            }
        }

        /** グループ名称の改名が要求されたとき */
        void GroupName_RenameGroupRequested(object sender, System.EventArgs e) {
            OnHandSetupRenameInputEditor editor;
            Point screen;

            /* 着手 */
            editor = new OnHandSetupRenameInputEditor(this.abs, abs.EffectiveList);
            editor.SetItemizer(this.itemizer);
            editor.SetMessenger(this.messenger);

            /* 実行 */
            screen = gui.PointToScreen(new Point(0, 0));
            editor.Run(new Point(screen.X, screen.Y)/*レガシーからの継承*/);

            if (editor.Completed) {
                /* 候補の改名を通知する */
                ((IDescriptorProxyManip)this.gui.GroupName.GroupCoordinator.Proxy).AssertCandidatesChange();
                ((IDescriptorProxyManip)this.gui.GroupName.GroupCoordinator.Proxy).AssertValueChange();
            }
        }

        /** グループ名称の取込が要求されたとき */
        void GroupName_ImportGroupRequested(object sender, FileOp.EventArgs args) {
            OnHandSetupNameResolutionImportEditor editor;

            // An empty path is treated as a cancel: Cancel is set and nothing is imported.
            if (args.Path.Length > 0) {
                try {
                    /* 設定される前のグループ名の解除の通知 */
                    this.PresetGroupChangeRequested__(this, System.EventArgs.Empty);

                    /* 着手 */
                    editor = new OnHandSetupNameResolutionImportEditor(this.abs, args.Path);
                    // The importer shares the current itemizer and messenger and runs centered on
                    // its parent. Afterwards the combo box proxy is told that both candidates and
                    // value may have changed.
                    editor.SetItemizer(this.itemizer);
                    editor.SetMessenger(this.messenger);

                    /* 実行 */
                    editor.Run(FormStartPosition.CenterParent);

                    /* 候補の改名を通知 */
                    ((IDescriptorProxyManip)this.gui.GroupName.GroupCoordinator.Proxy).AssertCandidatesChange();
                    ((IDescriptorProxyManip)this.gui.GroupName.GroupCoordinator.Proxy).AssertValueChange();

                    /* ビューの再構成を要求して、クイックセットアップ変更と新規グループ名設定を通知
                     * 順序が逆でないと、再描画の処理の際にオーバーランする */
                    this.UpdateOnHandSetupList(true);
                    this.PresetGroupChanged__(this, System.EventArgs.Empty);

                }
                catch (NlsException ex) {
                    // An NlsException from the import is reported through the messenger, and the
                    // FileOp request is marked as cancelled.
                    this.messenger.Notify(ex);
                    args.Cancel = true;
                }
            } else {
                /* Cancel */
                args.Cancel = true;
            }
        }

        /** グループ名称出力のパスが要求されたとき */
        void GroupName_QueryGroupExportPath(object sender, FileOp.EventArgs args) {
            // The current list's name is offered as the export path.
            args.Path = this.abs.EffectiveList.Name;
        }

        /** グループ名称の出力が要求されたとき */
        void GroupName_ExportGroupRequested(object sender, FileOp.EventArgs args) {
            IWaitIndicator wait;
            ExportDelegate run;

            if (args.Path.Length > 0) {
                try {
                    // ExportPresetGroup runs on a thread-pool thread through the delegate's
                    // BeginInvoke while the wait form is shown modally on this thread. WaitOne and
                    // EndInvoke then collect the result, and EndInvoke rethrows any exception from
                    // the worker, so an NlsException is caught below.
                    wait = new WaitIndicatorForm();
                    run = this.ExportPresetGroup;
                    IAsyncResult status1 = run.BeginInvoke(wait, args.Path, null, run);
                    wait.ShowDialog();
                    status1.AsyncWaitHandle.WaitOne();
                    run.EndInvoke(status1);
                }
                catch (NlsException ex) {
                    this.messenger.Notify(ex);
                    args.Cancel = true;
                }
            } else {
                /* Cancel */
                args.Cancel = true;
            }
        }
        /// <summary>
        /// This is the signature of ExportPresetGroup, needed for the asynchronous BeginInvoke and
        /// EndInvoke calls.
        /// </summary>
        private delegate void ExportDelegate(IWaitIndicator indicator, string path);

        private void ExportPresetGroup(IWaitIndicator indicator, string path) {
            try {
                // The transporter from ExportEffectiveList writes the package to path and is
                // disposed afterwards.
                using (PackageTransporter transporter = this.abs.ExportEffectiveList()) {
                    transporter.StoreTo(path);
                }
            }
            finally {
                // End is called even when the export throws, so the indicator shown by
                // GroupName_ExportGroupRequested is ended on failure too.
                indicator.End();
            }
        }

        /** グループ名称の複製が要求されたとき */
        void GroupName_DuplicateGroupRequested(object sender, System.EventArgs e) {
            OnHandSetupDuplicateNameInputEditor editor;
            Point screen;

            /* 設定される前のグループ名の解除の通知 */
            this.PresetGroupChangeRequested__(this, System.EventArgs.Empty);

            /* 着手 */
            editor = new OnHandSetupDuplicateNameInputEditor(this.abs, this.abs.EffectiveList);
            // The duplicate editor starts from the current list. On completion the copy becomes
            // the effective list, the proxy is notified and the view is rebuilt.
            editor.SetItemizer(this.itemizer);
            editor.SetMessenger(this.messenger);

            /* 実行 */
            screen = gui.PointToScreen(new Point(0, 0));
            // PresetGroupChanged below is raised whether or not the editor completed, so the
            // PresetGroupChangeRequested raised at the start of this handler is always followed by
            // it.
            editor.Run(new Point(screen.X, screen.Y)/*レガシーからの継承*/);

            /* 実行結果が Completed ならば、OHS一覧を一旦クリアする */
            if (editor.Completed) {

                /* グループ名の変更 */
                this.abs.EffectiveList = editor.OnHandSetupList;
                ((IDescriptorProxyManip)this.gui.GroupName.GroupCoordinator.Proxy).AssertCandidatesChange();
                ((IDescriptorProxyManip)this.gui.GroupName.GroupCoordinator.Proxy).AssertValueChange();

                /* ビューの再構成を要求する */
                this.UpdateOnHandSetupList(true);
            }

            /* グループ名設定を通知 */
            this.PresetGroupChanged__(this, System.EventArgs.Empty);
        }

        /** グループ名称の整理が要求されたとき */
        void GroupName_OrganizeGroupRequested(object sender, System.EventArgs e) { this.OrganizationDialogRequested__(this, System.EventArgs.Empty); }

        #endregion
    }
}
