/*
 * Implements the My Favorite panel: a banner button, a group combo box, the setup list, a register
 * strip and a lock icon, with one context menu that switches between group commands and setup
 * commands. The control stores nothing itself. Menu items and the public command methods raise
 * request events, and the host does the rename, delete, import, export or property work; many of
 * these commands first pass checkLocked or a temporary unlock. Focus and selection changes are
 * turned into menu states and pushed to the application menus through EditMenuChangeRequest and
 * FavoriteMenuChangeRequest. The host pushes lock, read-only and password state in through
 * SetAttribute, and those fields together with the user's write access decide what is enabled. The
 * typeIndex field is shared state: the popup, import and export entry points set it before a
 * dialog opens, and FileOk handlers and Properties branch on it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;

using System.Windows.Forms;

using Agilent.B1500.Nls;
using Agilent.B1500.Conversion;

using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;

using Agilent.B1500.Profile;

using Agilent.B1500.Compression.Zip;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// OnHandSetupListSetUI の概要の説明
    /// IEditMenu インターフェイスを実装。
    ///  EasyEXPERTGUIのメニューコマンドを実装。
    /// </summary>
	public class OnHandSetupListSetUI : System.Windows.Forms.UserControl, IOnHandSetupListSetUI, IEditMenu, IFavoritesMenu
	{
        /// <summary>
        /// EditMenuChangeRequestイベント
        /// </summary>
        event EditMenuChangeRequestEventHandler editMenuChangeRequest;
		/// <summary>
		/// Add and remove forward to the private editMenuChangeRequest field. The focus handlers
		/// and controlFocus raise it with a MenuStateList state and the control that state refers
		/// to, usually this control or groupComboBox.
		/// </summary>
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
		{
			add{ this.editMenuChangeRequest += value; }
			remove{ this.editMenuChangeRequest -= value; }
		}

        /// <summary>
        /// My Favoriteメニューイベント
        /// </summary>
		event FavoriteMenuChangeRequestEventHandler favoriteMenuChangeRequest;
		/// <summary>
		/// Same forwarding for the favorite-menu event. controlFocus, GroupFocus, lostFocus, the
		/// Leave handler and the VisibleChanged handler raise it with item or group states from
		/// stateList.
		/// </summary>
		public event FavoriteMenuChangeRequestEventHandler FavoriteMenuChangeRequest
		{
			add{ this.favoriteMenuChangeRequest += value; }
			remove{ this.favoriteMenuChangeRequest -= value; }
		}

        /// <summary>
        /// IEditMenu が IMainMenu の状態を操作するときの状態です。
        /// </summary>
        private MenuStateList stateList = new MenuStateList();

        /// <summary>
        /// インポート／エクスポートの対象種別
        /// </summary>
        private ImportExportSelect typeIndex;
        /// <summary>
        /// 複数選択時のフォルダエクスポートフォーム
        /// </summary>
        private Agilent.B1500.Test.Operation.ApplicationTest.TestDefinitionFolderExportForm exportForm;

        /// <summary>
        /// ロック状態
        /// </summary>
        private bool lockState;
        /// <summary>
        /// ReadOnly状態
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// パスワード
        /// </summary>
        private string password;
        /// <summary>
        /// パスワード入力ダイアログ
        /// </summary>
        private OnHandSetupPasswordInputDialog passwordInputForm;
        /// <summary>
        /// パスワード入力コントローラ
        /// </summary>
        private OnHandSetupPasswordInput passwordInputController;

        #region コンストラクタ
        /// <summary>
        /// OnHandSetupListSetUI  のコンストラクタです。初期化操作を行います。
        /// </summary>
        public OnHandSetupListSetUI()
            : base()
        {
            // Must run before everything below, because the following lines use importDialog,
            // exportDialog, onHandSetupListUI, groupComboBox and the menu items that it creates.
            InitializeComponent();

            //イベント登録
            onOrganize = new System.EventHandler(Fallback);
            // This and the neighbouring assignments give each request event a do-nothing Fallback
            // delegate, so the menu handlers can invoke these fields directly even when the host
            // never subscribed. Handlers added later through the public add accessors are combined
            // with it, and the Fallback stays in the invocation list.
            onRename = new System.EventHandler(Fallback);
            onDuplicate = new System.EventHandler(Fallback);
            onDelete = new System.EventHandler(Fallback);
            onDeleteAll = new System.EventHandler(Fallback);
            onDeleteGroup = new System.EventHandler(Fallback);
            onAddGroup = new System.EventHandler(Fallback);
            onRenameGroup = new System.EventHandler(Fallback);
            onDuplicateGroup = new System.EventHandler(Fallback);
            onPasswordSetting = new System.EventHandler(Fallback);
            onReadOnly = new System.EventHandler(Fallback);
            onPasswordUnlock = new System.EventHandler(Fallback);
            // The three file-operation events use the FileOp.EventHandler delegate type, so this
            // resolves to the Fallback overload that takes FileOp.EventArgs.
            onPresetGroupImport = new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(Fallback);
            queryPresetGroupExportPath = new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(Fallback);
            onPresetGroupExport = new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(Fallback);
            onGroupProperties = new System.EventHandler(Fallback);
            onSetupProperties = new System.EventHandler(Fallback);
            onViewLargeIcons = new System.EventHandler(Fallback);
            onViewSmallIcons = new System.EventHandler(Fallback);

            // One folder-export form is created here and reused for every multi-item export, so a
            // folder the user picked stays in its path field between exports; exportTestSetup
            // fills it only while it is empty.
            exportForm = new Agilent.B1500.Test.Operation.ApplicationTest.TestDefinitionFolderExportForm();
            exportForm.Text = "Favorite TestSetup Folder Export";
            // The form's Triggered event runs exportForm_Triggered, which builds the file list and
            // raises ExportRequest, passing the form's CancelEventArgs on to the host.
            exportForm.Triggered += new System.ComponentModel.CancelEventHandler(exportForm_Triggered);

            // The password dialog and its controller are built once; checkLocked shows the dialog
            // through the controller whenever a command needs the stored password.
            passwordInputForm = new OnHandSetupPasswordInputDialog();
            passwordInputController = new OnHandSetupPasswordInput(passwordInputForm, null);

            //import / exportファイルダイレクトリを設定
            if (FileOp.Hints.UserDataDirectory.Available)
            {
                // Both dialogs start in the user data folder only when the hint reports it
                // available; otherwise their InitialDirectory keeps its default.
                this.importDialog.InitialDirectory = FileOp.Hints.UserDataDirectory.FullPath;
                this.exportDialog.InitialDirectory = FileOp.Hints.UserDataDirectory.FullPath;
            }

            //選択リストが変更時のイベント登録
            this.onHandSetupListUI.SelectIndexChanged += new EventHandler(onHandSetupListUI_SelectIndexChanged);
            //グループリストの変更時のイベント登録
            this.groupComboBox.ComboBoxSelectIndexChanged += new EventHandler(groupComboBox_ComboBoxSelectIndexChanged);
            //コントロールにフォーカスがセットされた時、フォーカスを失った時のイベント登録
            setFocusCallbacks(this);

            // Starts in large-icon view, which also checks the Large Icons menu item and unchecks
            // Small Icons.
            setViewStyle( true );

            // Initial state is unlocked, writable and without a password, so checkLocked lets
            // every command through until SetAttribute supplies a non-empty password.
            this.lockState = false;
            this.readOnly = false;
            this.password = string.Empty;

        }
        /// <summary>
        /// グループが変更された時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void groupComboBox_ComboBoxSelectIndexChanged(object sender, System.EventArgs e)
        {
            // GroupFocus raises the favorite event, so the group menu state is refreshed only
            // after a host has subscribed to FavoriteMenuChangeRequest.
            if (this.favoriteMenuChangeRequest != null)
            {
                this.GroupFocus();
            }
        }
        /// <summary>
        /// 選択リストの選択状態が変更された時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void onHandSetupListUI_SelectIndexChanged(object sender, System.EventArgs e)
        {
            // A selection change can move the counts between none, one, several and all, so the
            // menu state is recomputed from the new counts.
            this.controlFocus();
        }
        /// <summary>
        /// コントロールにフォーカスがセットされた時とフォーカスを失った時のイベント設定
        /// </summary>
        /// <param name="parent"></param>
        private void setFocusCallbacks(Control parent)
        {
            // recursively set the callbacks for each child control
            foreach (Control control in parent.Controls)
            {
                // Recursion puts the handlers on every descendant at any depth, children before
                // their parent. Controls added to the tree after the constructor's call get no
                // handlers.
                if (control.Controls != null)
                {
                    setFocusCallbacks(control);
                }

                // Each control's Enter and Leave both feed this class, so focus moving between
                // parts of the panel raises both a reset in lostFocus and a new state in gotFocus.
                control.Enter += new System.EventHandler(gotFocus);
                control.Leave += new System.EventHandler(lostFocus);
            }
        }
        /// <summary>
        /// コントロールにフォーカスがセットされた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gotFocus(object sender, System.EventArgs e)
        {
            // Chooses the edit-menu state by which part got focus: the setup list defers to
            // controlFocus for selection-based states, the group combo box gets the various-box
            // state aimed at itself, and the register strip gets the initial state.
            if (sender is OnHandSetupListUI)
            {
                this.controlFocus();
            }
            else if (sender is ComboBoxDescriptorField)
            {
                this.editMenuChangeRequest(stateList.MenuEditVariousBoxSelectState, this.groupComboBox);
            }
            else if (sender is OnHandSetupRegisterUI)
            {
                this.editMenuChangeRequest(stateList.MenuEditInitState, this);
            }
            else if (sender is Button)
            {
                Button b = (Button)sender;
                // Among buttons, only the banner changes the edit state, matched by Name; any
                // other button falls through to GroupFocus alone.
                if ((onHandSetupAreaBanner.Name.Equals(b.Name)))
                {
                    this.editMenuChangeRequest(stateList.MenuEditButtonSelectState, this);
                }
            }

            // Runs for every sender, so the group commands in the favorite menu are recomputed on
            // any focus entry inside the panel.
            this.GroupFocus();
        }
        /// <summary>
        /// コントロールのフォーカスが失われた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lostFocus(object sender, System.EventArgs e)
        {
            // Losing focus resets both menus to their initial states; the subscriber checks let
            // this run before a host has attached.
            if (this.editMenuChangeRequest != null)
            {
                this.editMenuChangeRequest(stateList.MenuEditInitState, this);
            }

            if (this.favoriteMenuChangeRequest != null)
            {
                this.favoriteMenuChangeRequest(stateList.MenuFavoriteInitState, this);
            }
        }
        /// <summary>
        /// OnHandSetupListSetUI移動時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHandSetupListSetUI_Enter(object sender, System.EventArgs e)
        {
            // The control's own Enter handler tests each part's focus flag instead of the sender,
            // since the sender here is the control itself; each test that matches sends its own
            // state.
            if (this.groupComboBox.Focused == true)
            {
                this.editMenuChangeRequest(stateList.MenuEditVariousBoxSelectState, this.groupComboBox);
            }
            if (this.onHandSetupListUI.ContainsFocus == true)
            {
                this.controlFocus();
            }
            // The banner and register strip are tested with Focused on the control itself, while
            // the list uses ContainsFocus so that focus on a child inside the list still counts.
            if (this.onHandSetupAreaBanner.Focused)
            {
                this.editMenuChangeRequest(stateList.MenuEditButtonSelectState, this);
            }
            if (this.onHandSetupRegisterUI.Focused)
            {
                this.editMenuChangeRequest(stateList.MenuEditInitState, this);
            }

            // As in gotFocus, the group state is refreshed whichever part has focus.
            this.GroupFocus();
        }
        /// <summary>
        /// OnHandSetupListSetUI離脱時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHandSetupListSetUI_Leave(object sender, System.EventArgs e)
        {
            // Leaving the whole control resets the edit menu with groupComboBox as the target
            // control, whereas lostFocus passes this control.
            if (this.editMenuChangeRequest != null)
            {
                editMenuChangeRequest(this.stateList.MenuEditInitState, this.groupComboBox);
            }
            if (this.favoriteMenuChangeRequest != null)
            {
                // Both the item and the group favorite states are reset here, while lostFocus
                // resets only the item state.
                this.favoriteMenuChangeRequest(stateList.MenuFavoriteInitState, this);
                this.favoriteMenuChangeRequest(stateList.MenuFavoriteGroupInitState, this);
            }
        }
        #endregion

        #region メニューの表示設定
        /// <summary>
        /// OnHandSetupUIにフォーカスが遷移された時のメニューの状態を設定します。
        /// </summary>
        private void controlFocus()
        {
            // Reads the total and selected counts once; the branches below test them in order, so
            // the first match wins.
            int count = this.onHandSetupListUI.GetItems().Count;
            int selectCount = this.onHandSetupListUI.GetSelectedItems().Count;

            // Exactly one item selected: full single-item editing unless one of the guards below
            // applies. With one item in the list and it selected, this branch is taken even though
            // selectCount also equals count.
            if (selectCount == 1)
            {
                // The guards run in a fixed order: no write access, then read-only, then lock.
                // Each leads to the same operator state and favorite init state, so their order
                // does not change the result.
                if (UserAccountControl.WriteAccess == false)
                {
                    //ユーザー権限がReadOnlyの時、編集以外を有効にします。
                    this.editMenuChangeRequest(stateList.MenuEditTestOperatorMultiSelectState, this);
                    this.favoriteMenuChangeRequest(stateList.MenuFavoriteInitState, this);
                    return;
                }
                if (this.readOnly == true)
                {
                    //設定済みがReadOnlyの時、編集以外を有効にします。
                    this.editMenuChangeRequest(stateList.MenuEditTestOperatorMultiSelectState, this);
                    this.favoriteMenuChangeRequest(stateList.MenuFavoriteInitState, this);
                    return;
                }
                if (this.lockState == true)
                {
                    //ユーザーがUnlockしていない時、編集以外を有効にします。
                    this.editMenuChangeRequest(stateList.MenuEditTestOperatorMultiSelectState, this);
                    this.favoriteMenuChangeRequest(stateList.MenuFavoriteInitState, this);
                    return;
                }

                // Reached only with write access, not read-only and not locked.
                this.editMenuChangeRequest(stateList.MenuEditListSelectState, this);
                this.favoriteMenuChangeRequest(stateList.MenuFavoriteItemSelectState, this);
            }
            else if (selectCount == count)
            {
                // All items selected. An empty list also lands here, since 0 selected equals a
                // count of 0, so the guards and the all-select states apply to it too.
                if (UserAccountControl.WriteAccess == false)
                {
                    this.editMenuChangeRequest(stateList.MenuEditTestOperatorAllSelectState, this);
                    this.favoriteMenuChangeRequest(stateList.MenuFavoriteInitState, this);
                    return;
                }
                if (this.readOnly == true)
                {
                    this.editMenuChangeRequest(stateList.MenuEditTestOperatorAllSelectState, this);
                    this.favoriteMenuChangeRequest(stateList.MenuFavoriteInitState, this);
                    return;
                }
                if (this.lockState == true)
                {
                    this.editMenuChangeRequest(stateList.MenuEditTestOperatorAllSelectState, this);
                    this.favoriteMenuChangeRequest(stateList.MenuFavoriteInitState, this);
                    return;
                }

                // For example, 4 items with 4 selected and no guard active send the all-select
                // edit state and the multi-select favorite state.
                this.editMenuChangeRequest(stateList.MenuEditTestAllSelectState, this);
                this.favoriteMenuChangeRequest(stateList.MenuFavoriteItemMultiSelectState, this);
            }
            else if (selectCount >= 2)
            {
                // Two or more selected but not all, for example 4 items with 2 selected.
                if (UserAccountControl.WriteAccess == false)
                {
                    this.editMenuChangeRequest(stateList.MenuEditTestOperatorMultiSelectState, this);
                    this.favoriteMenuChangeRequest(stateList.MenuFavoriteInitState, this);
                    return;
                }
                if (this.readOnly == true)
                {
                    this.editMenuChangeRequest(stateList.MenuEditTestOperatorMultiSelectState, this);
                    this.favoriteMenuChangeRequest(stateList.MenuFavoriteInitState, this);
                    return;
                }
                if (this.lockState == true)
                {
                    this.editMenuChangeRequest(stateList.MenuEditTestOperatorMultiSelectState, this);
                    this.favoriteMenuChangeRequest(stateList.MenuFavoriteInitState, this);
                    return;
                }

                // Multi-select editing allowed; the favorite menu uses the same multi-select state
                // as the all-selected case.
                this.editMenuChangeRequest(stateList.MenuEditTestMultiSelectState, this);
                this.favoriteMenuChangeRequest(stateList.MenuFavoriteItemMultiSelectState, this);
            }
            else
            {
                // Nothing selected in a non-empty list; no guard is checked because the
                // no-selection states are sent for every user and lock state.
                this.editMenuChangeRequest(stateList.MenuEditTestNotSelectState, this);
                this.favoriteMenuChangeRequest(stateList.MenuFavoriteNoItemState, this);
            }
        }
        /// <summary>
        /// グループに対するメニューの状態を設定します。
        /// </summary>
        private void GroupFocus()
        {
            // Passed to both list switches at the end. It ends true only when the lock branch or
            // the unrestricted branch runs, and stays false for no write access or read-only.
            bool listlocked = false;

            // More than one group decides between the plurality and only-one group states; the
            // restriction checks inside follow the same order as controlFocus.
            if (this.groupComboBox.Items.Length > 1)
            {
                if (UserAccountControl.WriteAccess == false)
                {
                    //ユーザー権限がReadOnlyの時、編集以外を有効にします。
                    this.favoriteMenuChangeRequest(stateList.MenuFavoriteGroupInitState, this);
                }
                else if (this.readOnly == true)
                {
                    //設定済みがReadOnlyの時、編集以外を有効にします。
                    this.favoriteMenuChangeRequest(stateList.MenuFavoriteGroupReadOnlyState, this);
                }
                else if (this.lockState == true)
                {
                    //ユーザーがUnlockしていない時、編集以外を有効にします。
                    this.favoriteMenuChangeRequest(stateList.MenuFavoriteGroupReadOnlyState, this);
                    listlocked = true;
                }
                else
                {
                    // Unrestricted with several groups: the plurality state, matching
                    // SetOnHandSetupMenuEnabled, which enables group delete only when there is
                    // more than one group.
                    this.favoriteMenuChangeRequest(stateList.MenuFavoriteGroupPluralityState, this);
                    listlocked = true;
                }
            }
            else
            {
                if (UserAccountControl.WriteAccess == false)
                {
                    //ユーザー権限がReadOnlyの時、編集以外を有効にします。
                    this.favoriteMenuChangeRequest(stateList.MenuFavoriteGroupInitState, this);
                }
                else if (this.readOnly == true)
                {
                    //設定済みがReadOnlyの時、編集以外を有効にします。
                    this.favoriteMenuChangeRequest(stateList.MenuFavoriteGroupReadOnlyState, this);
                }
                else if (this.lockState == true)
                {
                    //ユーザーがUnlockしていない時、編集以外を有効にします。
                    this.favoriteMenuChangeRequest(stateList.MenuFavoriteGroupReadOnlyState, this);
                    listlocked = true;
                }
                else
                {
                    // Unrestricted with a single group: a separate state from the plural case,
                    // paralleling menuDeleteGroup being enabled only for more than one group.
                    this.favoriteMenuChangeRequest(this.stateList.MenuFavoriteGroupOnlyOneState, this);
                    listlocked = true;
                }
            }


            // Label editing and drag-drop on the list follow listlocked, so every GroupFocus call
            // overwrites whatever SetAttribute last set on the list.
            this.onHandSetupListUI.ListViewLabelEdit(listlocked);
            this.onHandSetupListUI.ListViewAllowDrop(listlocked);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// onOrganizeイベント
        /// </summary>
        protected System.EventHandler onOrganize;
        /// <summary>
        /// Raised by menuOrganizeGroup_Click and GroupOrganize under a wait cursor, with no
        /// checkLocked gate.
        /// </summary>
        public event EventHandler OrganizationRequested
        {
            add { this.onOrganize += value; }
            remove { this.onOrganize -= value; }
        }
        /// <summary>
        /// onRenameイベント
        /// </summary>
        protected System.EventHandler onRename;
        /// <summary>
        /// Raised by menuRename_Click and Rename after checkLocked lets the command through.
        /// </summary>
        public event EventHandler RenameRequested
        {
            add{ this.onRename += value; }
            remove{ this.onRename -= value; }
        }
        /// <summary>
        /// onDuplicateイベント
        /// </summary>
        protected System.EventHandler onDuplicate;
        /// <summary>
        /// Raised by menuDuplicate_Click and Duplicate after checkLocked, under a wait cursor.
        /// </summary>
        public event EventHandler DuplicateRequested
        {
            add{ this.onDuplicate += value; }
            remove{ this.onDuplicate -= value; }
        }
        /// <summary>
        /// onDeleteイベント
        /// </summary>
        protected System.EventHandler onDelete;
        /// <summary>
        /// Raised by menuDelete_Click and Delete after checkLocked, under a wait cursor.
        /// </summary>
        public event EventHandler DeleteRequested
        {
            add{ this.onDelete += value; }
            remove{ this.onDelete -= value; }
        }
        /// <summary>
        /// onDeleteAllイベント
        /// </summary>
        protected System.EventHandler onDeleteAll;
        /// <summary>
        /// Raised by menuDeleteAll_Click and DeleteAll after checkLocked; the menu item is enabled
        /// only while the list holds at least one item.
        /// </summary>
        public event EventHandler DeleteAllRequested
        {
            add{ this.onDeleteAll += value; }
            remove{ this.onDeleteAll -= value; }
        }
        /// <summary>
        /// onDeleteGroupイベント
        /// </summary>
        protected System.EventHandler onDeleteGroup;
        /// <summary>
        /// Raised by menuDeleteGroup_Click and GroupDelete after checkLocked; the menu item needs
        /// more than one group.
        /// </summary>
        public event EventHandler DeleteGroupRequested
        {
            add{ this.onDeleteGroup += value; }
            remove{ this.onDeleteGroup -= value; }
        }
        /// <summary>
        /// onAddGroupイベント
        /// </summary>
        protected System.EventHandler onAddGroup;
        /// <summary>
        /// Raised by menuAddGroup_Click and GroupNew without a lock check.
        /// </summary>
        public event EventHandler AddGroupRequested
        {
            add{ this.onAddGroup += value; }
            remove{ this.onAddGroup -= value; }
        }
        /// <summary>
        /// onRenameGroupイベント
        /// </summary>
        protected System.EventHandler onRenameGroup;
        /// <summary>
        /// Raised by menuRenameGroup_Click and GroupRename after checkLocked.
        /// </summary>
        public event EventHandler RenameGroupRequested
        {
            add{ this.onRenameGroup += value; }
            remove{ this.onRenameGroup -= value; }
        }
        /// <summary>
        /// onDuplicateGroupイベント
        /// </summary>
        protected System.EventHandler onDuplicateGroup;
        /// <summary>
        /// Raised by menuDuplicateGroup_Click and GroupDuplicate after checkLocked.
        /// </summary>
        public event EventHandler DuplicateGroupRequested
        {
            add{ this.onDuplicateGroup += value; }
            remove{ this.onDuplicateGroup -= value; }
        }
        /// <summary>
        /// PasswordSettingイベント
        /// </summary>
        protected EventHandler onPasswordSetting;
        /// <summary>
        /// Raised from menuPasswordSetting_Click inside an AutoUnlockerHandler block, followed by a
        /// refresh of both menu states.
        /// </summary>
        public event EventHandler PasswordSettingRequested
        {
            add { this.onPasswordSetting += value; }
            remove { this.onPasswordSetting -= value; }
        }
        /// <summary>
        /// ReadOnlyイベント
        /// </summary>
        protected EventHandler onReadOnly;
        /// <summary>
        /// Raised from menuReadOnly_Click after checkLocked; in this class the readOnly field
        /// itself changes only through SetAttribute.
        /// </summary>
        public event EventHandler ReadOnlyRequested
        {
            add { this.onReadOnly += value; }
            remove { this.onReadOnly -= value; }
        }
        /// <summary>
        /// PasswordUnlockイベント
        /// </summary>
        protected EventHandler onPasswordUnlock;
        /// <summary>
        /// Raised from menuPasswordUnlock_Click inside an AutoUnlockerHandler block; the menu item
        /// is enabled only while lockState is true.
        /// </summary>
        public event EventHandler PasswordUnlockRequested
        {
            add { this.onPasswordUnlock += value; }
            remove { this.onPasswordUnlock -= value; }
        }

        /// <summary>
        /// onPresetGroupImportイベント
        /// </summary>
        protected Agilent.B1500.GuiModels.Applications.FileOp.EventHandler onPresetGroupImport;
        /// <summary>
        /// Raised from importDialog_FileOk in preset-group mode with the single chosen file name
        /// and the dialog's CancelEventArgs.
        /// </summary>
        public event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler PresetGroupImportRequested
        {
            add { this.onPresetGroupImport += value; }
            remove { this.onPresetGroupImport -= value; }
        }
        /// <summary>
        /// queryPresetGroupExportPathイベント
        /// </summary>
        protected Agilent.B1500.GuiModels.Applications.FileOp.EventHandler queryPresetGroupExportPath;
        /// <summary>
        /// Raised by presetExportPath before the export dialog opens. A handler may replace Path in
        /// the args, which is then sanitized and used as the suggested file name.
        /// </summary>
        public event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler QueryPresetGroupExportPath
        {
            add { this.queryPresetGroupExportPath += value; }
            remove { this.queryPresetGroupExportPath -= value; }
        }
        /// <summary>
        /// onPresetGroupExportイベント
        /// </summary>
        protected Agilent.B1500.GuiModels.Applications.FileOp.EventHandler onPresetGroupExport;
        /// <summary>
        /// Raised from exportDialog_FileOk in preset-group mode with the chosen file name.
        /// </summary>
        public event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler PresetGroupExportRequested
        {
            add { this.onPresetGroupExport += value; }
            remove { this.onPresetGroupExport -= value; }
        }

        /// <summary>
        /// Export選択時のイベント
        /// </summary>
        protected OnHandSetupFileOpEventHandler onExport;
        /// <summary>
        /// Raised in two shapes: from exportForm_Triggered with parallel lists of items and .xts
        /// paths, and from exportDialog_FileOk with the first selected item and one path.
        /// </summary>
        public event OnHandSetupFileOpEventHandler ExportRequest
        {
            add { this.onExport += value; }
            remove { this.onExport -= value; }
        }
        /// <summary>
        /// Import選択時のイベント
        /// </summary>
        protected Agilent.B1500.GuiModels.Applications.FileOp.EventHandler onImport;
        /// <summary>
        /// Raised from importDialog_FileOk in test-setup mode with every chosen file, since the
        /// dialog allows multiple selection in that mode.
        /// </summary>
        public event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler ImportRequest
        {
            add { this.onImport += value; }
            remove { this.onImport -= value; }
        }
        /// <summary>
        /// Properties選択時のイベント
        /// </summary>
        protected System.EventHandler onGroupProperties;
        /// <summary>
        /// Raised by menuProperties_Click when typeIndex is PresetGroup.
        /// </summary>
        public event EventHandler GroupPropertiesRequest
        {
            add { this.onGroupProperties += value; }
            remove { this.onGroupProperties -= value; }
        }
        /// <summary>
        /// Properties選択時のイベント
        /// </summary>
        protected System.EventHandler onSetupProperties;
        /// <summary>
        /// Raised by menuProperties_Click when typeIndex is TestSetup; in that mode the menu item
        /// needs at least one selected item.
        /// </summary>
        public event EventHandler SetupPropertiesRequest
        {
            add { this.onSetupProperties += value; }
            remove { this.onSetupProperties -= value; }
        }

        /// <summary>
        /// ViewLargeIcons選択時のイベント
        /// </summary>
        protected System.EventHandler onViewLargeIcons;
        /// <summary>
        /// Raised by the Large Icons menu item before the list changes view, with the menu item's
        /// own sender and args.
        /// </summary>
        public event EventHandler ViewLargeIconsRequest
        {
            add { this.onViewLargeIcons += value; }
            remove { this.onViewLargeIcons -= value; }
        }
        /// <summary>
        /// ViewSmallIcons選択時のイベント
        /// </summary>
        protected System.EventHandler onViewSmallIcons;
        /// <summary>
        /// Raised by the Small Icons menu item before the list switches to Details view.
        /// </summary>
        public event EventHandler ViewSmallIconsRequest
        {
            add { this.onViewSmallIcons += value; }
            remove { this.onViewSmallIcons -= value; }
        }

        /// <summary>
        /// Unlock要求のイベント
        /// </summary>
        private EventHandler onTemporaryUnlock;
        /// <summary>
        /// Passed with onLockAgain to each AutoUnlockerHandler created here; the handler's Unlocked
        /// result decides whether the import, export or password command goes on.
        /// </summary>
        public event EventHandler TemporaryUnlockRequest
        {
            add { this.onTemporaryUnlock += value; }
            remove { this.onTemporaryUnlock -= value; }
        }
        /// <summary>
        /// Relock要求のイベント
        /// </summary>
        private EventHandler onLockAgain;
        /// <summary>
        /// Relock要求のイベント
        /// </summary>
        public event EventHandler LockAgainRequest
        {
            // The relock counterpart handed to AutoUnlockerHandler together with
            // onTemporaryUnlock.
            add { this.onLockAgain += value; }
            remove { this.onLockAgain -= value; }
        }

        /// <summary>
        /// グループ名プロパティ
        /// </summary>
        public string GroupName
        {
            // The combo box's current Text, which is the group name the user sees.
            get { return this.groupComboBox.Text; }
        }
        /// <summary>
        /// グループリストプロパティ
        /// </summary>
        public IDescriptorFieldCoordinator GroupCoordinator
        {
            get { return this.groupComboBox.Coordinator; }
        }
        /// <summary>
        /// HandSetupListUIプロパティ
        /// </summary>
        public IOnHandSetupListUI SetupListUI
        {
            get{ return this.onHandSetupListUI; }
        }
        /// <summary>
        /// OHSRegisterUIプロパティ
        /// </summary>
        public IOnHandSetupRegisterUI OHSRegisterUI
        {
            get{ return this.onHandSetupRegisterUI; }
        }
        #endregion

        #region イベント

        /// <summary>
        /// 選択状況に応じてメニューの表示を切り替えます。
        /// </summary>
        private void SetOnHandSetupMenuEnabled()
        {
            // Recomputed on every popup: first a baseline from the counts, then read-only and then
            // missing write access switch items off. Later assignments win, so the restriction
            // blocks must stay after the baseline.
            int itemCount = this.onHandSetupListUI.GetItems().Count;
            int selectCount = onHandSetupListUI.GetSelectedItems().Count;


            // Cancel and the group commands start enabled; the restriction blocks below may
            // disable them again.
            menuCancel.Enabled = 
            menuAddGroup.Enabled = menuRenameGroup.Enabled = menuDuplicateGroup.Enabled = menuExportGroup.Enabled = menuImportGroup.Enabled = menuOrganizeGroup.Enabled = true;

            // Deleting a group needs at least two groups, so the last group cannot be deleted from
            // this menu.
            menuDeleteGroup.Enabled = this.groupComboBox.Items.Length > 1;

            // Rename works on exactly one item; Duplicate, Delete and Export need at least one;
            // Delete All needs a non-empty list. With 3 items and 2 selected, Rename is off and
            // the others are on.
            menuRename.Enabled = selectCount == 1;

            menuDuplicate.Enabled =  menuDelete.Enabled = selectCount >= 1;

            menuDeleteAll.Enabled = itemCount >= 1;

            menuExport.Enabled = selectCount >= 1;

            menuImport.Enabled = true;

            this.menuPasswordSetting.Enabled = true;

            this.menuReadOnly.Enabled = true;
            // The Read Only item shows the current flag as a check mark.
            this.menuReadOnly.Checked = this.readOnly;

            // Properties for setups needs a selection; for groups it is always available.
            if (this.typeIndex == ImportExportSelect.TestSetup)
            {
                this.menuProperties.Enabled = selectCount >= 1;
            }
            else
            {
                this.menuProperties.Enabled = true;
            }

            // Unlock is offered only while locked.
            if (this.lockState == true)
            {
                this.menuPasswordUnlock.Enabled = true;
            }
            else
            {
                this.menuPasswordUnlock.Enabled = false;
            }

            // Read-only disables editing and import and turns off Store on the register strip;
            // export, properties and the lock items stay as set above.
            if (this.readOnly == true)
            {
                this.menuRenameGroup.Enabled = false;
                this.menuDeleteGroup.Enabled = false;

                this.menuRename.Enabled = false;
                this.menuDelete.Enabled = false;
                this.menuDuplicate.Enabled = false;

                this.menuDeleteAll.Enabled = false;

                // This only turns Store off; SetRegisterUIStoreEnabled is where it can be turned
                // back on.
                this.OHSRegisterUI.StoreEnabled = false;

                this.menuImport.Enabled = false;
            }
            // Missing write access removes every command that changes data, including export and
            // both password items, leaving Cancel, Read Only, View and Properties as set above.
            if (UserAccountControl.WriteAccess == false)
            {
                this.menuAddGroup.Enabled = this.menuRenameGroup.Enabled = this.menuDuplicateGroup.Enabled = this.menuExportGroup.Enabled = this.menuImportGroup.Enabled = this.menuOrganizeGroup.Enabled = false;

                this.menuDeleteGroup.Enabled = false;

                this.menuRename.Enabled = false;
                this.menuDelete.Enabled = false;
                this.menuDuplicate.Enabled = false;

                this.menuDeleteAll.Enabled = false;

                this.OHSRegisterUI.StoreEnabled = false;

                this.menuImport.Enabled = false;
                this.menuExport.Enabled = false;

                this.menuPasswordSetting.Enabled = false;
                this.menuPasswordUnlock.Enabled = false;
            }
        }
        /// <summary>
        /// 選択されたメニューに応じてメニューの表示・非表示を切り替えます。
        /// </summary>
        private void setupMenuVisible()
        {
            // Group mode: records PresetGroup so that Properties and the dialogs act on groups,
            // shows the group items and hides the setup items and the View submenu.
            this.typeIndex = ImportExportSelect.PresetGroup;

            // menuPreset and menuPresetSplit are in neither list, so they keep the hidden state
            // the designer gave them.
            this.menuAddGroup.Visible = this.menuRenameGroup.Visible = this.menuDuplicateGroup.Visible =  this.menuDeleteGroup.Visible = this.menuDeletePresetSplit.Visible = this.menuImportGroup.Visible = this.menuExportGroup.Visible = this.menuExportSplit.Visible = this.menuOrganizeGroup.Visible = true;
            this.menuRename.Visible = this.menuDuplicate.Visible = this.menuDelete.Visible = this.menuDeleteAll.Visible = this.menuImportSplit.Visible = this.menuImport.Visible = this.menuExport.Visible = this.menuViewSplit.Visible = this.menuView.Visible = false;
        }
        /// <summary>
        /// 選択されたメニューに応じてメニューの表示・非表示を切り替えます。
        /// </summary>
        private void setTestSetupMenuVisible()
        {
            // Setup mode: the mirror image of setupMenuVisible, recording TestSetup.
            this.typeIndex = ImportExportSelect.TestSetup;

            this.menuAddGroup.Visible = this.menuRenameGroup.Visible = this.menuDuplicateGroup.Visible =  this.menuDeleteGroup.Visible = this.menuDeletePresetSplit.Visible = this.menuImportGroup.Visible = this.menuExportGroup.Visible = this.menuExportSplit.Visible = this.menuOrganizeGroup.Visible = false;
            this.menuRename.Visible = this.menuDuplicate.Visible = this.menuDelete.Visible = this.menuDeleteAll.Visible = this.menuImportSplit.Visible = this.menuImport.Visible = this.menuExport.Visible = this.menuViewSplit.Visible = this.menuView.Visible = true;
        }
        /// <summary>
        /// コントロールが読み込まれたときのイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, and the banner is restyled afterwards.
            base.OnLoad(e);

            BannerTraits bt = new BannerTraits();
            bt.ApplyTo(this.onHandSetupAreaBanner);
            // Assigned after ApplyTo, so this font replaces any font ApplyTo set on the banner.
            this.onHandSetupAreaBanner.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
        }
        /// <summary>
        /// 編集メニューを表示します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onHandSetupAreaBanner_Click(object sender, System.EventArgs e)
        {
            // Opens the menu 105 pixels to the left of the banner's left edge; the Popup handler
            // then sets the mode again from the mouse position before the menu appears.
            this.setupMenuVisible();
            this.onHandSetupMenu.Show(this.onHandSetupAreaBanner, new System.Drawing.Point(-105, 0));
        }
        /// <summary>
        /// Renameがクリックされたときのイベント
        /// </summary>
        private void menuRename_Click(object sender, EventArgs e)
        {
            // checkLocked returns false when no password is set, the user is in the administrator
            // class, or the password prompt succeeded.
            if ( checkLocked() ) return;

            this.onRename(this, EventArgs.Empty);
        }
        /// <summary>
        /// Duplicateをクリックされたときのイベント
        /// </summary>
        private void menuDuplicate_Click(object sender, EventArgs e)
        {
            if ( checkLocked() ) return;

            // The wait cursor is restored in finally, so an exception from a handler does not
            // leave it showing.
            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.onDuplicate(this, EventArgs.Empty);
            }
            finally
            {
                Cursor.Current = saveCursor;
            }
        }
        /// <summary>
        /// Deleteがクリックされたときのイベント
        /// </summary>
        private void menuDelete_Click(object sender, EventArgs e)
        {
            if ( checkLocked() ) return;

            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.onDelete(this, EventArgs.Empty);
            }
            finally
            {
                Cursor.Current = saveCursor;
            }
        }
        /// <summary>
        /// Delete Allがクリックされたときのイベント
        /// </summary>
        private void menuDeleteAll_Click(object sender, EventArgs e)
        {
            if ( checkLocked() ) return;

            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.onDeleteAll(this, EventArgs.Empty);
            }
            finally
            {
                Cursor.Current = saveCursor;
            }
        }
        /// <summary>
        /// ファイル名チェック
        /// </summary>
        /// <returns></returns>
        private bool fileNameCheck()
        {
            // Lists every selected item whose name cannot be used as a file name and reports them
            // together in one message box.
            string name;
            string errorText = String.Empty;

            // The platform's set of characters that file names may not contain, including the path
            // separators.
            char[] checkFileName = Path.GetInvalidFileNameChars();

            //ファイル名として使用できない名前を収集
            for (int i = 0; i < this.onHandSetupListUI.GetSelectedItems().Count; i++)
            {
                // GetSelectedItems is called on every pass; each name with a forbidden character
                // is appended on its own line.
                name = this.onHandSetupListUI.GetSelectedItems()[i].Name;

                if (name.IndexOfAny(checkFileName) >= 0)
                {
                    errorText += (name + "\n");
                }
            }

            // An empty errorText means every selected name is usable; otherwise the names are
            // listed under the localized message, and the result is false once the box closes with
            // OK.
            if (errorText.Length > 0)
            {
                if (MessageBox.Show(resources.GetString("InvalidFilename.NlsMessage") + "\n" + errorText, "Favorite Setup Folder Export", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1)
                    == DialogResult.OK)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// ファイル名として使用できない文字を替える
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string fileNameReplace(string str)
        {
            // Replaces each forbidden character with an underscore, one character kind at a time;
            // for example "IdVg:1" becomes "IdVg_1". The length never changes, and an empty string
            // stays empty.
            string name = str;
            char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
            foreach (char i in invalidFileNameChars)
            {
                name = name.Replace(i, '_');
            }

            return name;
        }
        /// <summary>
        /// Exportがクリックされたときのイベント
        /// </summary>
        private void menuExport_Click(object sender, EventArgs e)
        {
            // The password prompt comes first; if it blocks the command, no AutoUnlockerHandler is
            // created.
            if ( checkLocked() ) return;

            // The handler receives both the unlock and relock events and is disposed when the
            // block ends, however the export finishes; the export runs only if it reports
            // Unlocked.
            using (AutoUnlockerHandler autoUnlock = new AutoUnlockerHandler(onTemporaryUnlock, onLockAgain, this, System.EventArgs.Empty))
            {
                if (autoUnlock.Unlocked == true)
                {
                    this.exportTestSetup();
                }
            }
        }
        /// <summary>
        /// Favorite Setupをexportします。
        /// </summary>
        private void exportTestSetup()
        {
            // Two or more selected items go to the folder form, which writes one file per item; a
            // single item uses the save dialog with a suggested name.
            if (this.onHandSetupListUI.GetSelectedItems().Count >= 2)
            {
                //複数選択は、フォルダ選択形式
                if (this.exportForm.FolderPathUI.ExportPathName == string.Empty)
                {
                    // Defaults the folder to the user data folder only while the field is empty,
                    // so a folder chosen earlier is kept.
                    this.exportForm.FolderPathUI.ExportPathName = FileOp.Hints.UserDataDirectory.FullPath;
                }

                // The export itself runs in exportForm_Triggered, raised by the form.
                this.exportForm.ShowDialog();
                return;
            }

            // typeIndex must be TestSetup before the dialog opens, because exportDialog_FileOk
            // branches on it.
            this.typeIndex = ImportExportSelect.TestSetup;
            try
            {
                // setExportType reads the first selected item for the suggested name; if that or
                // the dialog throws, the catch shows the dialog again with an empty name.
                setExportType(this.typeIndex);
                this.exportDialog.ShowDialog();
            }
            catch
            {
                this.exportDialog.FileName = string.Empty;
                this.exportDialog.ShowDialog();
            }
        }
        /// <summary>
        /// ファイル名として使用できない文字を置き換えキャンセルなし用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void exportForm_Triggered(object sender, CancelEventArgs e)
        {
            // Takes the selection once. Items and paths are collected in two parallel lists in the
            // same order, so index i of one matches index i of the other.
            OnHandSetupItemCollection selections = this.onHandSetupListUI.GetSelectedItems();
            string disableQueryname = string.Empty;
            string fullPathFname = string.Empty;

            ArrayList filenames = new ArrayList();

            OnHandSetupItem item;

            ArrayList onHandSetupItemes = new ArrayList();

            for (int i = 0; i < selections.Count; i++)
            {
                item = selections[i];
                // A null entry stops the whole export before any event is raised, including for
                // entries already accepted.
                if (item == null)
                {
                    return;
                }

                //有効なファイル名に変更
                disableQueryname = fileNameReplace(selections[i].Name);

                //フルパスファイル名
                fullPathFname = exportForm.FolderPathUI.ExportPathName + Path.DirectorySeparatorChar + disableQueryname + ".xts";
                // Each path is the folder, the directory separator, the sanitized name and .xts;
                // with folder F and item "Id:Vg" the file is Id_Vg.xts inside F.
                if (File.Exists(fullPathFname))
                {
                    // An existing file needs confirmation, with Cancel as the default button; a
                    // declined file is left out while the other files are still exported.
                    if (MessageBox.Show(disableQueryname + ".xts " + resources.GetString("OverwritingOnhandSetupMessage.NlsMessage"), "Favorite Setup Folder Export", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2)
                        == DialogResult.OK)
                    {
                        //上書き保存する場合は、ファイル名リストに追加
                        filenames.Add(fullPathFname);
                        onHandSetupItemes.Add(item);
                    }
                }
                else
                {
                    //ファイルが存在しない場合は、ファイル名リストに追加
                    filenames.Add(fullPathFname);
                    onHandSetupItemes.Add(item);
                }
            }

            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // If every file was declined or nothing was selected, no export event is raised.
                if (filenames.Count > 0)
                {
                    // The form's CancelEventArgs goes to the host inside the args, and the current
                    // directory is preserved only when the host did not set Cancel.
                    this.onExport(this, new OnHandSetupFileOpEventArgs(onHandSetupItemes, (string[])filenames.ToArray(typeof(string)), e));
                    if (e.Cancel == false)
                    {
                        // Records the directory through exportDialog, as the single-file path
                        // does.
                        FileOp.PreserveCurrentDirectory(this.exportDialog);
                    }
                }
            }
            finally
            {
                Cursor.Current = saveCursor;
            }
        }
        /// <summary>
        /// Import..がクリックされたときのイベント
        /// </summary>
        private void menuImport_Click(object sender, EventArgs e)
        {
            if ( checkLocked() ) return;

            using (AutoUnlockerHandler autoUnlock = new AutoUnlockerHandler(onTemporaryUnlock, onLockAgain, this, System.EventArgs.Empty))
            {
                if (autoUnlock.Unlocked == true)
                {
                    // Sets the mode before preparing the dialog, because setImportType and
                    // importDialog_FileOk both read typeIndex.
                    this.typeIndex = ImportExportSelect.TestSetup;
                    setImportType(this.typeIndex);
                    // Chosen files are handled in importDialog_FileOk, which the dialog raises
                    // while it is still open, so the import runs inside this unlock block.
                    this.importDialog.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Organize..がクリックされたときのイベント
        /// </summary>
        private void menuOrganizeGroup_Click(object sender, EventArgs e)
        {
            // Organize has no password prompt; only the wait cursor surrounds the host's handler.
            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.onOrganize(this, EventArgs.Empty);
            }
            finally
            {
                Cursor.Current = saveCursor;
            }
        }
        /// <summary>
        /// Deleteがクリックされたときのイベント
        /// </summary>
        private void menuDeleteGroup_Click(object sender, EventArgs e)
        {
            if ( checkLocked() ) return;

            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.onDeleteGroup(this, EventArgs.Empty);
            }
            finally
            {
                Cursor.Current = saveCursor;
            }
        }
        /// <summary>
        /// New..がクリックされたときのイベント
        /// </summary>
        private void menuAddGroup_Click(object sender, EventArgs e)
        {
            // Creating a group needs no password, so there is no checkLocked call here.
            this.onAddGroup(this, EventArgs.Empty);
        }
        /// <summary>
        /// Rename..がクリックされたときのイベント
        /// </summary>
        private void menuRenameGroup_Click(object sender, EventArgs e)
        {
            if ( checkLocked() ) return;

            this.onRenameGroup(this, EventArgs.Empty);
        }
        /// <summary>
        /// Duplicate..がクリックされたときのイベント
        /// </summary>
        private void menuDuplicateGroup_Click(object sender, EventArgs e)
        {
            if ( checkLocked() ) return;

            this.onDuplicateGroup(this, EventArgs.Empty);
        }
        /// <summary>
        /// onHandSetupMenuが表示されるときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onHandSetupMenu_Popup(object sender, EventArgs e)
        {
            // The mouse position at popup time is converted into the banner's client coordinates,
            // and both rectangles below are expressed in the same space, so they can be compared
            // directly.
            Point mousePosition = onHandSetupAreaBanner.PointToClient(Control.MousePosition);
            Rectangle favoriteButtonWindowrectangle = getFavoriteButtonWindowRectangle();
            Rectangle favoriteListWindowrectangle = getFavoriteListWindowRectangle();

            // Over the banner: group commands. Over the list: setup commands. Anywhere else, such
            // as the combo box or the register strip, the menu keeps the mode and typeIndex from
            // its last use.
            if ( favoriteButtonWindowrectangle.Contains(mousePosition))
            {
                this.setupMenuVisible();
            }
            else if(favoriteListWindowrectangle.Contains(mousePosition))
            {
                this.setTestSetupMenuVisible();
            }

            // Enablement is recomputed after the mode is chosen, because the Properties rule
            // depends on typeIndex.
            this.SetOnHandSetupMenuEnabled();
        }
        /// <summary>
        /// 親Windowから見たボタンのRectangleを返します。
        /// </summary>
        /// <returns></returns>
        private Rectangle getFavoriteButtonWindowRectangle()
        {
            // The banner's Bounds are in its parent's coordinates; converting them through screen
            // coordinates into the banner's client space gives the origin that the mouse position
            // is measured from.
            Point parentWindowPoint = this.onHandSetupAreaBanner.Parent.PointToScreen(this.onHandSetupAreaBanner.Bounds.Location);
            Point thisWindowPoint = this.onHandSetupAreaBanner.PointToClient(parentWindowPoint);
            Rectangle favoriteButtonWindowrectangle = new Rectangle(thisWindowPoint, this.onHandSetupAreaBanner.Bounds.Size);

            return favoriteButtonWindowrectangle;
        }

        /// <summary>
        /// 親Windowから見たリストのRectangleを返します。
        /// </summary>
        /// <returns></returns>
        private Rectangle getFavoriteListWindowRectangle()
        {
            // Same round trip as for the banner, giving the list's rectangle in the banner's
            // client space, where the mouse position is measured.
            Point parentWindowPoint = this.onHandSetupListUI.Parent.PointToScreen(this.onHandSetupListUI.Bounds.Location);
            Point thisWindowPoint = this.onHandSetupAreaBanner.PointToClient(parentWindowPoint);
            Rectangle favoriteListWindowrectangle = new Rectangle(thisWindowPoint, this.onHandSetupListUI.Bounds.Size);
            return favoriteListWindowrectangle;
        }
        /// <summary>
        /// PresetGroup Import selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuImportGroup_Click(object sender, EventArgs e)
        {
            // Importing a group has no checkLocked step; only the temporary unlock wraps it.
            using (AutoUnlockerHandler autoUnlock = new AutoUnlockerHandler(onTemporaryUnlock, onLockAgain, this, System.EventArgs.Empty))
            {
                if (autoUnlock.Unlocked == true)
                {
                    this.typeIndex = ImportExportSelect.PresetGroup;
                    setImportType(this.typeIndex);
                    this.importDialog.ShowDialog();
                }
            }
        }
        /// <summary>
        /// OKボタンクリック時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void importDialog_FileOk(object sender, CancelEventArgs e)
        {
            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Dispatches on the mode set before the dialog opened; any other typeIndex raises
                // nothing.
                switch (this.typeIndex)
                {
                    case ImportExportSelect.TestSetup:
                        // Test setups use FileNames because the dialog is multi-select in this
                        // mode. e.Cancel is checked after the handler, and a Cancel set in a
                        // FileOk handler keeps the file dialog open.
                        this.onImport(this, new FileOp.EventArgs(this.importDialog.FileNames, e));
                        if (e.Cancel == false)
                        {
                            FileOp.PreserveCurrentDirectory(this.importDialog);
                        }
                        break;
                    case ImportExportSelect.PresetGroup:
                        // Preset groups use the single FileName, because the dialog is not
                        // multi-select in this mode.
                        this.onPresetGroupImport(this, new FileOp.EventArgs(this.importDialog.FileName, e));
                        if (e.Cancel == false)
                        {
                            FileOp.PreserveCurrentDirectory(this.importDialog);
                        }
                        break;
                }
            }
            finally
            {
                Cursor.Current = saveCursor;
            }

        }
        /// <summary>
        /// 有効なプリセットグループファイル名を取得
        /// </summary>
        /// <returns></returns>
        private string presetExportPath()
        {
            // Starts the query from the dialog's current FileName; a QueryPresetGroupExportPath
            // handler can change Path in these args.
            Agilent.B1500.GuiModels.Applications.FileOp.EventArgs e = new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(this.exportDialog.FileName);
            this.queryPresetGroupExportPath(this, e);

            //有効なファイル名
            return fileNameReplace(e.Path);
        }
        /// <summary>
        /// PresetGroup export selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuExportGroup_Click(object sender, EventArgs e)
        {
            if ( checkLocked() ) return;

            using (AutoUnlockerHandler autoUnlock = new AutoUnlockerHandler(onTemporaryUnlock, onLockAgain, this, System.EventArgs.Empty))
            {
                if (autoUnlock.Unlocked == true)
                {
                    this.exportGroup();
                }
            }
        }
        /// <summary>
        /// プリセットグループをexportします。
        /// </summary>
        private void exportGroup()
        {
            if ( checkLocked() ) return;

            // The mode and dialog settings come before the suggested name, because setExportType
            // in group mode leaves FileName alone.
            this.typeIndex = ImportExportSelect.PresetGroup;
            setExportType(this.typeIndex);
            try
            {
                // If the query or the sanitizing throws, the catch opens the dialog with an empty
                // name instead.
                this.exportDialog.FileName = presetExportPath();
                this.exportDialog.ShowDialog();
            }
            catch
            {
                this.exportDialog.FileName = string.Empty;
                this.exportDialog.ShowDialog();
            }
        }
        /// <summary>
        /// OKボタンクリック時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exportDialog_FileOk(object sender, CancelEventArgs e)
        {
            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Same dispatch as on the import side; exportTestSetup or exportGroup set the mode
                // before opening the dialog.
                switch (this.typeIndex)
                {
                    case ImportExportSelect.TestSetup:

                        //選択リストを取得
                        OnHandSetupItemCollection selections = this.onHandSetupListUI.GetSelectedItems();
                        //選択リストの先頭を取得
                        OnHandSetupItem item = selections[0];
                        // Only the first selected item is exported from this dialog, since
                        // multiple selections go through the folder form. A null first entry ends
                        // the handler with nothing raised, and finally still restores the cursor.
                        if (item == null)
                        {
                            return;
                        }

                        this.onExport(this, new OnHandSetupFileOpEventArgs(item, this.exportDialog.FileName, e));
                        if (e.Cancel == false)
                        {
                            FileOp.PreserveCurrentDirectory(this.exportDialog);
                        }
                        break;
                    case ImportExportSelect.PresetGroup:
                        this.onPresetGroupExport(this, new FileOp.EventArgs(this.exportDialog.FileName, e));
                        if (e.Cancel == false)
                        {
                            FileOp.PreserveCurrentDirectory(this.exportDialog);
                        }
                        break;
                }
            }
            finally
            {
                Cursor.Current = saveCursor;
            }
        }

        /// <summary>
        /// No-op target for the EventHandler-typed request events, assigned in the constructor.
        /// </summary>
        private static void Fallback(object sender, System.EventArgs args)
        {
            // really... do nothing
        }
        /// <summary>
        /// Overload for the FileOp.EventHandler events; the delegate type at each assignment
        /// decides which overload is used.
        /// </summary>
        private static void Fallback(object sender, Agilent.B1500.GuiModels.Applications.FileOp.EventArgs args)
        {
            // really... do nothing
        }

        /// <summary>
        /// BasePanelの大きさに応じて描画を調整
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void basePanel_Resize(object sender, System.EventArgs e)
        {
            // Register strip and list share one vertical band below the combo box. With the
            // designer's combo bottom of 43 (top 23, height 20) and a client height of 500, both
            // get Top 43 and Height 457.
            this.onHandSetupRegisterUI.Top = this.onHandSetupListUI.Top = this.groupComboBox.Bottom;
            this.onHandSetupRegisterUI.Height = this.onHandSetupListUI.Height = this.basePanel.ClientSize.Height - this.groupComboBox.Bottom;
        }

        /// <summary>
        /// 表示状態のセット
        /// </summary>
        /// <param name="bLarge">true:大きい表示、false:小さい表示</param>
        public void setViewStyle( bool bLarge)
        {
            // The two View items act as a pair with exactly one checked; large maps to LargeIcon
            // view and small to Details.
            this.menuViewLargeIcons.Checked = bLarge;
            this.menuViewSmallIcons.Checked = !bLarge;
            this.onHandSetupListUI.SetViewStyle(bLarge ? View.LargeIcon : View.Details);
        }
        /// <summary>
        /// 大きい表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuViewLargeIcons_Click(object sender, System.EventArgs e)
        {
            // Raises the host event first, then applies the view, passing the menu's own sender
            // and args through.
            this.onViewLargeIcons(sender, e);
            this.setViewStyle( true );
        }
        /// <summary>
        /// 小さい表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuViewSmallIcons_Click(object sender, System.EventArgs e)
        {
            this.onViewSmallIcons(sender, e);
            this.setViewStyle( false );
        }

        /// <summary>
        /// Visleプロパティが無効になったとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHandSetupListSetUI_VisibleChanged(object sender, System.EventArgs e)
        {
            if ( this.Visible == false)
            {
                //group edit ui と処理がかぶるのでOHSLSetUI表示時は実行しない。
                this.favoriteMenuChangeRequest(stateList.MenuFavoriteGroupInitState, this);
            }
        }

        /// <summary>
        /// エクスポートのタイプに応じた設定。
        /// </summary>
        /// <param name="typeIndex"></param>
        private void setExportType(ImportExportSelect typeIndex)
        {
            // Test-setup mode suggests the first selected item's name with forbidden characters
            // replaced.
            switch (typeIndex)
            {
                case ImportExportSelect.TestSetup:
                    this.exportDialog.Title = "Favorite Setup Export";
                    this.exportDialog.Filter = "EasyEXPERT Test Setup Files|*.xts|XML Files|*.xml|All Files|*.*";
                    this.exportDialog.DefaultExt = "xts";
                    this.exportDialog.FileName = fileNameReplace(this.onHandSetupListUI.GetSelectedItems()[0].Name);
                    break;
                // Group mode leaves FileName for exportGroup, which sets it from presetExportPath.
                case ImportExportSelect.PresetGroup:
                    this.exportDialog.DefaultExt = "xpg";
                    this.exportDialog.Filter = "EasyEXPERT Preset Group Files|*.xpg|XML Files|*.xml|All Files|*.*";
                    this.exportDialog.RestoreDirectory = true;
                    this.exportDialog.Title = "Preset Group Export";
                    break;
            }
        }
        /// <summary>
        /// インポートのタイプに応じた設定。
        /// </summary>
        /// <param name="type"></param>
        private void setImportType(ImportExportSelect type)
        {
            // Switches on the field rather than the parameter; every caller in this class assigns
            // typeIndex just before the call and passes that same value, so both agree.
            switch(this.typeIndex)
            {
                case ImportExportSelect.TestSetup:
                    // Multi-select is on only in test-setup mode, matching importDialog_FileOk's
                    // use of FileNames here and of FileName for groups.
                    this.importDialog.Multiselect = true;
                    this.importDialog.Title = "Favorite Setup Import";
                    this.importDialog.Filter = "EasyEXPERT Test Setup Files|*.xts|XML Files|*.xml|All Files|*.*";
                    this.importDialog.DefaultExt = "xts";
                    break;
                case ImportExportSelect.PresetGroup:
                    this.importDialog.Multiselect = false;
                    this.importDialog.DefaultExt = "xpg";
                    this.importDialog.Filter = "EasyEXPERT Preset Group Files|*.xpg|XML Files|*.xml|All Files|*.*";
                    this.importDialog.RestoreDirectory = true;
                    this.importDialog.Title = "Preset Group Import";
                    break;
            }
        }
        #endregion
        #region ソフトキーメニューコマンドの実行

        /// <summary>
        /// Cutコマンドを実行します。
        /// </summary>
        public void Cut()
        {

        }

        /// <summary>
        /// Copyコマンドを実行します。
        /// </summary>
        public void Copy()
        {

        }

        /// <summary>
        /// Pasteコマンドを実行します。
        /// </summary>
        public void Paste()
        {


        }

        /// <summary>
        /// Renameコマンドを実行します。
        /// </summary>
        public void Rename()
        {
            // Same path as menuRename_Click, for the application's Rename command.
            if ( checkLocked() ) return;

            this.onRename(this, EventArgs.Empty);
        }
        /// <summary>
        /// Deleteコマンドを実行します。
        /// </summary>
        public void Delete()
        {
            if ( checkLocked() ) return;

            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.onDelete(this, EventArgs.Empty);
            }
            finally
            {
                Cursor.Current = saveCursor;
            }
        }
        /// <summary>
        /// Delete Allコマンドを実行します。
        /// </summary>
        public void DeleteAll()
        {
            if ( checkLocked() ) return;

            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.onDeleteAll(this, EventArgs.Empty);
            }
            finally
            {
                Cursor.Current = saveCursor;
            }
        }
        /// <summary>
        /// Selectコマンドを実行します。
        /// </summary>
        void IEditMenu.Select()
        {
            // Same as a banner click: group mode first, then the menu opens at the same offset.
            this.setupMenuVisible();
            this.onHandSetupMenu.Show(this.onHandSetupAreaBanner, new System.Drawing.Point(-105, 0));
        }
        /// <summary>
        /// SelectAllコマンドを実行します。
        /// </summary>
        public void SelectAll()
        {
            this.onHandSetupListUI.SelectAll();
        }
        /// <summary>
        /// UnSelect Allコマンドを実行します。
        /// </summary>
        public void UnSelectAll()
        {
            this.onHandSetupListUI.UnselectAll();
        }
        /// <summary>
        /// Extendedコマンドを実行します。
        /// </summary>
        public void Extended()
        {


        }
        /// <summary>
        /// Remark Flagコマンドを実行します。
        /// </summary>
        public void RemarkFlag()
        {


        }
        /// <summary>
        /// Saveコマンドを実行します。
        /// </summary>
        public void Save()
        {

        }
        /// <summary>
        /// Recallコマンドを実行します。
        /// </summary>
        public void Recall()
        {

        }
        /// <summary>
        /// Impoprtコマンドを実行します。
        /// </summary>
        public void Import()
        {
            // Same sequence as menuImport_Click: password check, temporary unlock, then a
            // test-setup import.
            if ( checkLocked() ) return;

            using (AutoUnlockerHandler autoUnlock = new AutoUnlockerHandler(onTemporaryUnlock, onLockAgain, this, System.EventArgs.Empty))
            {
                if (autoUnlock.Unlocked == true)
                {
                    this.typeIndex = ImportExportSelect.TestSetup;
                    setImportType(this.typeIndex);
                    this.importDialog.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Exportコマンドを実行します。
        /// </summary>
        public void Export()
        {
            // Same sequence as menuExport_Click: password check, temporary unlock, then
            // exportTestSetup.
            if ( checkLocked() ) return;

            using (AutoUnlockerHandler autoUnlock = new AutoUnlockerHandler(onTemporaryUnlock, onLockAgain, this, System.EventArgs.Empty))
            {
                if (autoUnlock.Unlocked == true)
                {
                    this.exportTestSetup();
                }
            }
        }
        /// <summary>
        /// Duplicateコマンドを実行します。
        /// </summary>
        public void Duplicate()
        {
            if ( checkLocked() ) return;

            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.onDuplicate(this, EventArgs.Empty);
            }
            finally
            {
                Cursor.Current = saveCursor;
            }
        }
        /// <summary>
        /// New コマンドを実行します。
        /// </summary>
        public void GroupNew()
        {
            // Like menuAddGroup_Click, with no lock check.
            this.onAddGroup(this, EventArgs.Empty);
        }
        /// <summary>
        /// Rename コマンドを実行します。
        /// </summary>
        public void GroupRename()
        {
            if ( checkLocked() ) return;

            this.onRenameGroup(this, EventArgs.Empty);
        }
        /// <summary>
        /// Duplicate コマンドを実行します。
        /// </summary>
        public void GroupDuplicate()
        {
            if ( checkLocked() ) return;

            this.onDuplicateGroup(this, EventArgs.Empty);
        }
        /// <summary>
        /// Delete コマンドを実行します。
        /// </summary>
        public void GroupDelete()
        {
            if ( checkLocked() ) return;

            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.onDeleteGroup(this, EventArgs.Empty);
            }
            finally
            {
                Cursor.Current = saveCursor;
            }
        }
        /// <summary>
        /// Import コマンドを実行します。
        /// </summary>
        public void GroupImport()
        {
            // Like menuImportGroup_Click, with no checkLocked before the temporary unlock.
            using (AutoUnlockerHandler autoUnlock = new AutoUnlockerHandler(onTemporaryUnlock, onLockAgain, this, System.EventArgs.Empty))
            {
                if (autoUnlock.Unlocked == true)
                {
                    this.typeIndex = ImportExportSelect.PresetGroup;
                    setImportType(this.typeIndex);
                    this.importDialog.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Export コマンドを実行します。
        /// </summary>
        public void GroupExport()
        {
            // Same sequence as menuExportGroup_Click.
            if ( checkLocked() ) return;

            using (AutoUnlockerHandler autoUnlock = new AutoUnlockerHandler(onTemporaryUnlock, onLockAgain, this, System.EventArgs.Empty))
            {
                if (autoUnlock.Unlocked == true)
                {
                    this.exportGroup();
                }
            }
        }
        /// <summary>
        /// Organize コマンドを実行します。
        /// </summary>
        public void GroupOrganize()
        {
            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.onOrganize(this, EventArgs.Empty);
            }
            finally
            {
                Cursor.Current = saveCursor;
            }
        }
        /// <summary>
        /// Propertiesコマンドを実行します。
        /// </summary>
        private void menuProperties_Click(object sender, EventArgs e)
        {
            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // typeIndex comes from the last popup mode or import/export command, so Properties
                // acts on groups or on setups accordingly.
                switch (this.typeIndex)
                {
                    case ImportExportSelect.PresetGroup:
                        this.onGroupProperties(sender, e);
                        break;
                    case ImportExportSelect.TestSetup:
                        this.onSetupProperties(sender, e);
                        break;
                }
            }
            finally
            {
                Cursor.Current = saveCursor;
            }
        }
        /// <summary>
        /// Runs the lock-setting request inside a temporary unlock without a checkLocked prompt,
        /// then re-evaluates both menu states from lockState and readOnly, which a handler may
        /// change through SetAttribute.
        /// </summary>
        private void menuPasswordSetting_Click(object sender, System.EventArgs e)
        {
            using (AutoUnlockerHandler autoUnlock = new AutoUnlockerHandler(onTemporaryUnlock, onLockAgain, this, System.EventArgs.Empty))
            {
                if (autoUnlock.Unlocked == true)
                {
                    onPasswordSetting(this, System.EventArgs.Empty);
                    controlFocus();
                    GroupFocus();
                }
            }
        }

        /// <summary>
        /// Returns true to block a command. The prompt appears only when a password is set and the
        /// user is not in the administrator class, and the command is blocked when ShowGuiAsModal
        /// returns false. For example, a set password with an ordinary user shows the prompt, while
        /// an administrator gets false with no prompt.
        /// </summary>
        private bool checkLocked()
        {
            if ( this.password != string.Empty )
            {
                if ( ! Agilent.B1500.Profile.UserAccountControl.IsAdministratorClass )
                {
                    if ( ! this.passwordInputController.ShowGuiAsModal( this.password, string.Empty ) ) return true ;
                }
            }

            return false;
        }

        /// <summary>
        /// Host entry point for lock state: replaces the lock icon, stores the three values read by
        /// controlFocus, GroupFocus, SetOnHandSetupMenuEnabled and checkLocked, and refreshes the
        /// menu items.
        /// </summary>
        public void SetAttribute(bool locked, bool readOnly, string password)
        {
            // The previous icon is disposed before a new one is chosen, so an unlocked, writable
            // state leaves the picture box empty.
            if (this.passwordLockPictureBox.Image != null)
            {
                this.passwordLockPictureBox.Image.Dispose();
                this.passwordLockPictureBox.Image = null;
            }

            this.lockState = locked;
            this.readOnly = readOnly;
            this.password = password;

            this.menuReadOnly.Checked = readOnly;

            // List editing and drag-drop follow only the read-only flag here; the next GroupFocus
            // call sets them again from its own rules.
            this.onHandSetupListUI.ListViewLabelEdit(!readOnly);
            this.onHandSetupListUI.ListViewAllowDrop(!readOnly);

            //OnHandSetupListSetMenuが表示されているときでの更新用
            SetOnHandSetupMenuEnabled();

            // Icon choice: locked and read-only gives LockReadOnly, locked alone gives Lock,
            // read-only alone gives ReadOnly, and neither gives no icon.
            if (locked == true)
            {
                if (readOnly == true)
                {
                    this.passwordLockPictureBox.Image = Agilent.B1500.Test.Operation.Properties.Resources.LockReadOnly27x20;
                }
                else
                {
                    this.passwordLockPictureBox.Image = Agilent.B1500.Test.Operation.Properties.Resources.Lock27x20;
                }
            }
            else
            {
                if (readOnly == true)
                {
                    this.passwordLockPictureBox.Image = Agilent.B1500.Test.Operation.Properties.Resources.ReadOnly27x20;
                }
            }
        }
        /// <summary>
        /// Toggles read-only through the host after the password check, then refreshes both menus.
        /// </summary>
        private void menuReadOnly_Click(object sender, System.EventArgs e)
        {
            if ( checkLocked() ) return;

            onReadOnly(this, System.EventArgs.Empty);
            controlFocus();
            GroupFocus();
        }
        /// <summary>
        /// Unlock runs inside a temporary unlock without checkLocked, then both menus are
        /// refreshed.
        /// </summary>
        private void menuPasswordUnlock_Click(object sender, System.EventArgs e)
        {
            using (AutoUnlockerHandler autoUnlock = new AutoUnlockerHandler(onTemporaryUnlock, onLockAgain, this, System.EventArgs.Empty))
            {
                if (autoUnlock.Unlocked == true)
                {
                    onPasswordUnlock(this, System.EventArgs.Empty);
                    controlFocus();
                    GroupFocus();
                }
            }
        }

        /// <summary>
        /// Sets list drag-drop, then refreshes the menus; controlFocus runs only when focus is
        /// inside the list, while GroupFocus always runs.
        /// </summary>
        public void SetListViewAllowDrop(bool allowed)
        {
            this.onHandSetupListUI.ListViewAllowDrop(allowed);
            if (this.onHandSetupListUI.ContainsFocus == true)
            {
                this.controlFocus();
            }
            this.GroupFocus();
        }

        public void SetRegisterUIStoreEnabled(bool value)
        {
            // Lock or read-only forces Store off whatever value is passed; for example, true with
            // lockState true still leaves it false.
            if (readOnly == true || lockState == true)
            {
                this.onHandSetupRegisterUI.StoreEnabled = false;
            }
            else
            {
                this.onHandSetupRegisterUI.StoreEnabled = value;
            }
            if (this.onHandSetupListUI.ContainsFocus == true)
            {
                this.controlFocus();
            }
            this.GroupFocus();
        }
        #endregion

        #region #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Group selector; its item count drives the plurality or only-one group states and whether
        /// group delete is enabled.
        /// </summary>
        private GuiModels.ComboBoxDescriptorField groupComboBox;
        /// <summary>
        /// The setup list; its selected and total counts drive controlFocus and
        /// SetOnHandSetupMenuEnabled.
        /// </summary>
        private Agilent.B1500.Test.Operation.OnHandSetupListUI onHandSetupListUI;
        /// <summary>
        /// One context menu for both modes; setupMenuVisible and setTestSetupMenuVisible decide
        /// which items show.
        /// </summary>
        private System.Windows.Forms.ContextMenu onHandSetupMenu;
        private System.Windows.Forms.MenuItem menuDelete;
        private System.Windows.Forms.MenuItem menuDeleteAll;
        private System.Windows.Forms.MenuItem menuCancel;
        /// <summary>
        /// One open dialog for both modes, reconfigured by setImportType before each use.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog importDialog;
        /// <summary>
        /// One save dialog for both modes, reconfigured by setExportType before each use.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog exportDialog;
        private System.Windows.Forms.MenuItem menuPreset;
        private System.Windows.Forms.MenuItem menuAddGroup;
        private System.Windows.Forms.MenuItem menuRenameGroup;
        private System.Windows.Forms.MenuItem menuDeleteGroup;
        private System.Windows.Forms.Panel basePanel;
        /// <summary>
        /// The banner button; clicking it opens the menu in group mode.
        /// </summary>
        private System.Windows.Forms.Button onHandSetupAreaBanner;
        private System.Windows.Forms.MenuItem menuCancelSplit;
        private System.Windows.Forms.MenuItem menuPresetSplit;
        private System.Windows.Forms.MenuItem menuImportGroup;
        private System.Windows.Forms.MenuItem menuDeletePresetSplit;
        private System.Windows.Forms.MenuItem menuExportGroup;
        private System.Windows.Forms.MenuItem menuExportSplit;
        private System.Windows.Forms.MenuItem menuOrganizeGroup;
        private System.Windows.Forms.MenuItem menuDuplicate;
        private System.Windows.Forms.MenuItem menuRename;
        private System.Windows.Forms.MenuItem menuDuplicateGroup;
        private Agilent.B1500.Test.Operation.OnHandSetupRegisterUI onHandSetupRegisterUI;
        private System.Windows.Forms.MenuItem menuImportSplit;
        private System.Windows.Forms.MenuItem menuView;
        private System.Windows.Forms.MenuItem menuViewLargeIcons;
        private System.Windows.Forms.MenuItem menuViewSmallIcons;
        private System.Windows.Forms.MenuItem menuExport;
        private System.Windows.Forms.MenuItem menuImport;
        private System.Windows.Forms.MenuItem menuViewSplit;
        private System.Windows.Forms.MenuItem menuViewSeparator;
        private System.Windows.Forms.MenuItem menuProperties;
        /// <summary>
        /// Shows the lock or read-only icon chosen in SetAttribute.
        /// </summary>
        private System.Windows.Forms.PictureBox passwordLockPictureBox;
        private System.Windows.Forms.MenuItem menuPropertiesSeparator;
        private System.Windows.Forms.MenuItem menuPasswordSetting;
        private System.Windows.Forms.MenuItem menuReadOnly;
        private System.Windows.Forms.MenuItem menuPasswordUnlock;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Components are released only when disposing is true; base.Dispose then releases the
			// control and its children.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード
        /// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnHandSetupListSetUI));
            this.onHandSetupMenu = new System.Windows.Forms.ContextMenu();
            this.menuCancel = new System.Windows.Forms.MenuItem();
            this.menuCancelSplit = new System.Windows.Forms.MenuItem();
            this.menuAddGroup = new System.Windows.Forms.MenuItem();
            this.menuRenameGroup = new System.Windows.Forms.MenuItem();
            this.menuDuplicateGroup = new System.Windows.Forms.MenuItem();
            this.menuDeleteGroup = new System.Windows.Forms.MenuItem();
            this.menuDeletePresetSplit = new System.Windows.Forms.MenuItem();
            this.menuImportGroup = new System.Windows.Forms.MenuItem();
            this.menuExportGroup = new System.Windows.Forms.MenuItem();
            this.menuExportSplit = new System.Windows.Forms.MenuItem();
            this.menuOrganizeGroup = new System.Windows.Forms.MenuItem();
            this.menuPreset = new System.Windows.Forms.MenuItem();
            this.menuPresetSplit = new System.Windows.Forms.MenuItem();
            this.menuRename = new System.Windows.Forms.MenuItem();
            this.menuDuplicate = new System.Windows.Forms.MenuItem();
            this.menuDelete = new System.Windows.Forms.MenuItem();
            this.menuDeleteAll = new System.Windows.Forms.MenuItem();
            this.menuImportSplit = new System.Windows.Forms.MenuItem();
            this.menuImport = new System.Windows.Forms.MenuItem();
            this.menuExport = new System.Windows.Forms.MenuItem();
            this.menuViewSplit = new System.Windows.Forms.MenuItem();
            this.menuView = new System.Windows.Forms.MenuItem();
            this.menuViewLargeIcons = new System.Windows.Forms.MenuItem();
            this.menuViewSmallIcons = new System.Windows.Forms.MenuItem();
            this.menuViewSeparator = new System.Windows.Forms.MenuItem();
            this.menuPasswordSetting = new System.Windows.Forms.MenuItem();
            this.menuPasswordUnlock = new System.Windows.Forms.MenuItem();
            this.menuReadOnly = new System.Windows.Forms.MenuItem();
            this.menuPropertiesSeparator = new System.Windows.Forms.MenuItem();
            this.menuProperties = new System.Windows.Forms.MenuItem();
            this.importDialog = new System.Windows.Forms.OpenFileDialog();
            this.exportDialog = new System.Windows.Forms.SaveFileDialog();
            this.basePanel = new System.Windows.Forms.Panel();
            this.passwordLockPictureBox = new System.Windows.Forms.PictureBox();
            this.onHandSetupRegisterUI = new Agilent.B1500.Test.Operation.OnHandSetupRegisterUI();
            this.onHandSetupAreaBanner = new System.Windows.Forms.Button();
            this.groupComboBox = new Agilent.B1500.GuiModels.ComboBoxDescriptorField();
            this.onHandSetupListUI = new Agilent.B1500.Test.Operation.OnHandSetupListUI();
            this.basePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passwordLockPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // onHandSetupMenu
            // 
            this.onHandSetupMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuCancel,
            this.menuCancelSplit,
            this.menuAddGroup,
            this.menuRenameGroup,
            this.menuDuplicateGroup,
            this.menuDeleteGroup,
            this.menuDeletePresetSplit,
            this.menuImportGroup,
            this.menuExportGroup,
            this.menuExportSplit,
            this.menuOrganizeGroup,
            this.menuPreset,
            this.menuPresetSplit,
            this.menuRename,
            this.menuDuplicate,
            this.menuDelete,
            this.menuDeleteAll,
            this.menuImportSplit,
            this.menuImport,
            this.menuExport,
            this.menuViewSplit,
            this.menuView,
            this.menuViewSeparator,
            this.menuPasswordSetting,
            this.menuPasswordUnlock,
            this.menuReadOnly,
            this.menuPropertiesSeparator,
            this.menuProperties});
            this.onHandSetupMenu.Popup += new System.EventHandler(this.onHandSetupMenu_Popup);
            // 
            // menuCancel
            // 
            this.menuCancel.Index = 0;
            this.menuCancel.Text = "Cancel";
            // 
            // menuCancelSplit
            // 
            this.menuCancelSplit.Index = 1;
            this.menuCancelSplit.Text = "-";
            // 
            // menuAddGroup
            // 
            this.menuAddGroup.Index = 2;
            this.menuAddGroup.Text = "&New...";
            this.menuAddGroup.Visible = false;
            this.menuAddGroup.Click += new System.EventHandler(this.menuAddGroup_Click);
            // 
            // menuRenameGroup
            // 
            this.menuRenameGroup.Index = 3;
            this.menuRenameGroup.Text = "Rena&me...";
            this.menuRenameGroup.Visible = false;
            this.menuRenameGroup.Click += new System.EventHandler(this.menuRenameGroup_Click);
            // 
            // menuDuplicateGroup
            // 
            this.menuDuplicateGroup.Index = 4;
            this.menuDuplicateGroup.Text = "Du&plicate...";
            this.menuDuplicateGroup.Visible = false;
            this.menuDuplicateGroup.Click += new System.EventHandler(this.menuDuplicateGroup_Click);
            // 
            // menuDeleteGroup
            // 
            this.menuDeleteGroup.Index = 5;
            this.menuDeleteGroup.Text = "&Delete";
            this.menuDeleteGroup.Visible = false;
            this.menuDeleteGroup.Click += new System.EventHandler(this.menuDeleteGroup_Click);
            // 
            // menuDeletePresetSplit
            // 
            this.menuDeletePresetSplit.Index = 6;
            this.menuDeletePresetSplit.Text = "-";
            this.menuDeletePresetSplit.Visible = false;
            // 
            // menuImportGroup
            // 
            this.menuImportGroup.Index = 7;
            this.menuImportGroup.Text = "&Import...";
            this.menuImportGroup.Visible = false;
            this.menuImportGroup.Click += new System.EventHandler(this.menuImportGroup_Click);
            // 
            // menuExportGroup
            // 
            this.menuExportGroup.Index = 8;
            this.menuExportGroup.Text = "&Export...";
            this.menuExportGroup.Visible = false;
            this.menuExportGroup.Click += new System.EventHandler(this.menuExportGroup_Click);
            // 
            // menuExportSplit
            // 
            this.menuExportSplit.Index = 9;
            this.menuExportSplit.Text = "-";
            this.menuExportSplit.Visible = false;
            // 
            // menuOrganizeGroup
            // 
            this.menuOrganizeGroup.Index = 10;
            this.menuOrganizeGroup.Text = "&Organize...";
            this.menuOrganizeGroup.Visible = false;
            this.menuOrganizeGroup.Click += new System.EventHandler(this.menuOrganizeGroup_Click);
            // 
            // menuPreset
            // 
            this.menuPreset.Index = 11;
            this.menuPreset.Text = "&Preset Group";
            this.menuPreset.Visible = false;
            // 
            // menuPresetSplit
            // 
            this.menuPresetSplit.Index = 12;
            this.menuPresetSplit.Text = "-";
            this.menuPresetSplit.Visible = false;
            // 
            // menuRename
            // 
            this.menuRename.Index = 13;
            this.menuRename.Text = "&Rename";
            this.menuRename.Click += new System.EventHandler(this.menuRename_Click);
            // 
            // menuDuplicate
            // 
            this.menuDuplicate.Index = 14;
            this.menuDuplicate.Text = "D&uplicate";
            this.menuDuplicate.Click += new System.EventHandler(this.menuDuplicate_Click);
            // 
            // menuDelete
            // 
            this.menuDelete.Index = 15;
            this.menuDelete.Text = "&Delete";
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            // 
            // menuDeleteAll
            // 
            this.menuDeleteAll.Enabled = false;
            this.menuDeleteAll.Index = 16;
            this.menuDeleteAll.Text = "Delete &All";
            this.menuDeleteAll.Click += new System.EventHandler(this.menuDeleteAll_Click);
            // 
            // menuImportSplit
            // 
            this.menuImportSplit.Index = 17;
            this.menuImportSplit.Text = "-";
            // 
            // menuImport
            // 
            this.menuImport.Index = 18;
            this.menuImport.Text = "Import...";
            this.menuImport.Click += new System.EventHandler(this.menuImport_Click);
            // 
            // menuExport
            // 
            this.menuExport.Index = 19;
            this.menuExport.Text = "Export...";
            this.menuExport.Click += new System.EventHandler(this.menuExport_Click);
            // 
            // menuViewSplit
            // 
            this.menuViewSplit.Index = 20;
            this.menuViewSplit.Text = "-";
            // 
            // menuView
            // 
            this.menuView.Index = 21;
            this.menuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuViewLargeIcons,
            this.menuViewSmallIcons});
            this.menuView.Text = "&View";
            // 
            // menuViewLargeIcons
            // 
            this.menuViewLargeIcons.Index = 0;
            this.menuViewLargeIcons.Text = "&Large Icons";
            this.menuViewLargeIcons.Click += new System.EventHandler(this.menuViewLargeIcons_Click);
            // 
            // menuViewSmallIcons
            // 
            this.menuViewSmallIcons.Index = 1;
            this.menuViewSmallIcons.Text = "&Small Icons";
            this.menuViewSmallIcons.Click += new System.EventHandler(this.menuViewSmallIcons_Click);
            // 
            // menuViewSeparator
            // 
            this.menuViewSeparator.Index = 22;
            this.menuViewSeparator.Text = "-";
            // 
            // menuPasswordSetting
            // 
            this.menuPasswordSetting.Index = 23;
            this.menuPasswordSetting.Text = "Lock...";
            this.menuPasswordSetting.Click += new System.EventHandler(this.menuPasswordSetting_Click);
            // 
            // menuPasswordUnlock
            // 
            this.menuPasswordUnlock.Index = 24;
            this.menuPasswordUnlock.Text = "Unlock...";
            this.menuPasswordUnlock.Click += new System.EventHandler(this.menuPasswordUnlock_Click);
            // 
            // menuReadOnly
            // 
            this.menuReadOnly.Index = 25;
            this.menuReadOnly.Text = "Read Only";
            this.menuReadOnly.Click += new System.EventHandler(this.menuReadOnly_Click);
            // 
            // menuPropertiesSeparator
            // 
            this.menuPropertiesSeparator.Index = 26;
            this.menuPropertiesSeparator.Text = "-";
            // 
            // menuProperties
            // 
            this.menuProperties.Index = 27;
            this.menuProperties.Text = "&Properties...";
            this.menuProperties.Click += new System.EventHandler(this.menuProperties_Click);
            // 
            // importDialog
            // 
            this.importDialog.DefaultExt = "xpg";
            this.importDialog.Filter = "EasyEXPERT Preset Group Files|*.xpg|XML Files|*.xml|All Files|*.*";
            this.importDialog.RestoreDirectory = true;
            this.importDialog.Title = "Preset Group Import";
            this.importDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.importDialog_FileOk);
            // 
            // exportDialog
            // 
            this.exportDialog.DefaultExt = "xpg";
            this.exportDialog.Filter = "EasyEXPERT Preset Group Files|*.xpg|XML Files|*.xml|All Files|*.*";
            this.exportDialog.RestoreDirectory = true;
            this.exportDialog.Title = "Preset Group Export";
            this.exportDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.exportDialog_FileOk);
            // 
            // basePanel
            // 
            this.basePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.basePanel.Controls.Add(this.passwordLockPictureBox);
            this.basePanel.Controls.Add(this.onHandSetupRegisterUI);
            this.basePanel.Controls.Add(this.onHandSetupAreaBanner);
            this.basePanel.Controls.Add(this.groupComboBox);
            this.basePanel.Controls.Add(this.onHandSetupListUI);
            this.basePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePanel.Location = new System.Drawing.Point(0, 0);
            this.basePanel.Name = "basePanel";
            this.basePanel.Size = new System.Drawing.Size(136, 505);
            this.basePanel.TabIndex = 6;
            this.basePanel.Resize += new System.EventHandler(this.basePanel_Resize);
            // 
            // passwordLockPictureBox
            // 
            this.passwordLockPictureBox.Location = new System.Drawing.Point(0, 23);
            this.passwordLockPictureBox.Name = "passwordLockPictureBox";
            this.passwordLockPictureBox.Size = new System.Drawing.Size(27, 20);
            this.passwordLockPictureBox.TabIndex = 4;
            this.passwordLockPictureBox.TabStop = false;
            // 
            // onHandSetupRegisterUI
            // 
            this.onHandSetupRegisterUI.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.onHandSetupRegisterUI.Location = new System.Drawing.Point(0, 44);
            this.onHandSetupRegisterUI.Name = "onHandSetupRegisterUI";
            this.onHandSetupRegisterUI.RecallEnabled = false;
            this.onHandSetupRegisterUI.Size = new System.Drawing.Size(27, 370);
            this.onHandSetupRegisterUI.StoreEnabled = false;
            this.onHandSetupRegisterUI.TabIndex = 2;
            // 
            // onHandSetupAreaBanner
            // 
            this.onHandSetupAreaBanner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.onHandSetupAreaBanner.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.onHandSetupAreaBanner.Image = ((System.Drawing.Image)(resources.GetObject("onHandSetupAreaBanner.Image")));
            this.onHandSetupAreaBanner.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.onHandSetupAreaBanner.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.onHandSetupAreaBanner.Location = new System.Drawing.Point(0, 0);
            this.onHandSetupAreaBanner.Name = "onHandSetupAreaBanner";
            this.onHandSetupAreaBanner.Size = new System.Drawing.Size(132, 23);
            this.onHandSetupAreaBanner.TabIndex = 0;
            this.onHandSetupAreaBanner.Text = "My Favorite";
            this.onHandSetupAreaBanner.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.onHandSetupAreaBanner.Click += new System.EventHandler(this.onHandSetupAreaBanner_Click);
            // 
            // groupComboBox
            // 
            this.groupComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupComboBox.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.groupComboBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupComboBox.Items = new object[0];
            this.groupComboBox.Location = new System.Drawing.Point(27, 23);
            this.groupComboBox.Name = "groupComboBox";
            this.groupComboBox.SelectedIndex = -1;
            this.groupComboBox.SelectionLength = 0;
            this.groupComboBox.SelectionOnly = false;
            this.groupComboBox.SelectionStart = 0;
            this.groupComboBox.Size = new System.Drawing.Size(107, 20);
            this.groupComboBox.TabIndex = 1;
            // 
            // onHandSetupListUI
            // 
            this.onHandSetupListUI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.onHandSetupListUI.AutoScroll = true;
            this.onHandSetupListUI.Font = new System.Drawing.Font("Tahoma", 9F);
            this.onHandSetupListUI.Location = new System.Drawing.Point(27, 44);
            this.onHandSetupListUI.Name = "onHandSetupListUI";
            this.onHandSetupListUI.Size = new System.Drawing.Size(107, 372);
            this.onHandSetupListUI.TabIndex = 3;
            // 
            // OnHandSetupListSetUI
            // 
            this.ContextMenu = this.onHandSetupMenu;
            this.Controls.Add(this.basePanel);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Name = "OnHandSetupListSetUI";
            this.Size = new System.Drawing.Size(136, 505);
            this.VisibleChanged += new System.EventHandler(this.OnHandSetupListSetUI_VisibleChanged);
            this.Enter += new System.EventHandler(this.OnHandSetupListSetUI_Enter);
            this.Leave += new System.EventHandler(this.OnHandSetupListSetUI_Leave);
            this.basePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.passwordLockPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		#endregion

#region IOnHandSetupListSetUI メンバ

		/// <summary>
		/// Explicit interface members pass straight through to the UserControl base, so callers
		/// that use the interface get the ordinary Visible, ParentForm and PointToScreen behaviour.
		/// </summary>
		bool IOnHandSetupListSetUI.Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		System.Windows.Forms.Form IOnHandSetupListSetUI.ParentForm
		{
			get
			{
				return base.ParentForm;
			}
		}

		System.Drawing.Point IOnHandSetupListSetUI.PointToScreen(System.Drawing.Point location)
		{
			return base.PointToScreen(location);
		}

#endregion
        /// <summary>
        /// EasyEXPERTのMenu表示を設定するためのLocalization対応リソース
        /// </summary>
        private static readonly System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof(OnHandSetupListSetUI));
    }
}
