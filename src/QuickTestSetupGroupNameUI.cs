/*
 * Builds a Windows Forms pane with a preset group combo box and a "My Favorite Setup" banner, and
 * uses the banner to open a context menu of group actions. The menu handlers and the
 * IFavoritesMenu methods do not change presets themselves. They raise events (duplicate, delete,
 * organize, import, export and export path query) that the owner subscribes to. The constructor
 * fills those six fields with no-op Fallback delegates, so they can be invoked without a null
 * check. Several actions first call checkLocked, which prompts for the stored password unless it
 * is empty or the user is administrator class. The menu handlers also wrap the action in an
 * AutoUnlockerHandler built from the unlock and relock events. Focus changes report edit menu
 * states through EditMenuChangeRequest.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// QuickTestSetupGroupNameUI の概要の説明です。
	/// </summary>
	public class QuickTestSetupGroupNameUI : Agilent.B1500.GuiModels.Composition.TitledParamEditPane, Agilent.B1500.Test.Operation.IQuickTestSetupGroupNameUI, Agilent.B1500.GuiModels.IEditMenu, Agilent.B1500.GuiModels.IFavoritesMenu
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label ohsGroupLabel;
		private Agilent.B1500.GuiModels.ComboBoxDescriptorField ohsGroupComboBox;
		private System.Windows.Forms.ContextMenu presetGroupMenu;
		private System.Windows.Forms.MenuItem menuImport;
		private System.Windows.Forms.MenuItem menuExport;
		private System.Windows.Forms.OpenFileDialog importDialog;
		private System.Windows.Forms.SaveFileDialog exportDialog;
		private System.Windows.Forms.MenuItem menuExportSplitter;
		private System.Windows.Forms.MenuItem menuOrganize;
		private System.Windows.Forms.MenuItem menuGroupCancelSplit;
		private System.Windows.Forms.MenuItem menuGroupCancel;
		/// <summary>
		/// Docked into the caption bar; clicking it, or calling IEditMenu.Select while it has
		/// focus, shows presetGroupMenu at its top-left corner.
		/// </summary>
		private QuickTestSetupGroupNameUI.Banner myFavoriteSetupLabel;
		private System.Windows.Forms.MenuItem menuDuplicateSplit;
		private System.Windows.Forms.MenuItem menuDuplicate;

		// Preset duplicate button pushed event handler.
		private EventHandler onDuplicateGroup;
		// Preset delete button pushed event handler.
		private EventHandler onDeleteGroup;
		// Preset organize button pushed event handler.
		private EventHandler onOrganizeGroup;
		// Unlock button pushed event handler.
		private EventHandler onTemporaryUnlock;
		// Lock button pushed event handler.
		private EventHandler onLockAgain;
		// Preset import button pushed event handler.
		private Agilent.B1500.GuiModels.Applications.FileOp.EventHandler onImportGroup;
		// Query export path event handler.
		private Agilent.B1500.GuiModels.Applications.FileOp.EventHandler queryGroupExportPath;
		// Preset export button pushed event handler.
		private Agilent.B1500.GuiModels.Applications.FileOp.EventHandler onExportGroup;

		bool lockState;													// init preset lock state
		/// <summary>
		/// An empty string means no password check; SetLockState stores it and checkLocked compares
		/// it against string.Empty.
		/// </summary>
		string password;												// init preset password
		bool readOnly;													// init preset readOnly state
		/// <summary>
		/// The dialog and its controller are created once in the constructor and reused for every
		/// prompt.
		/// </summary>
		private OnHandSetupPasswordInputDialog passwordInputForm;		// password input dialog form
		private OnHandSetupPasswordInput passwordInputController;		// password input dialog controller

		/// <summary>
		/// Unlike the action delegates, this field gets no Fallback and stays null until someone
		/// subscribes, so every raise checks it first.
		/// </summary>
		private event Agilent.B1500.GuiModels.EditMenuChangeRequestEventHandler editMenuChangeRequest;
		/// <summary>
		/// Supplies the state values handed to EditMenuChangeRequest when focus enters or leaves
		/// the banner, the combo box or the pane.
		/// </summary>
		private Agilent.B1500.GuiModels.MenuStateList stateList = new Agilent.B1500.GuiModels.MenuStateList();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public QuickTestSetupGroupNameUI()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			
			// Fallback nothing process.
			onDuplicateGroup = new EventHandler(Fallback);
			onDeleteGroup = new EventHandler(Fallback);
			onOrganizeGroup = new EventHandler(Fallback);
			// The FileOp-typed overload of Fallback is picked here because the target delegate
			// takes FileOp.EventArgs.
			onImportGroup = new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(Fallback);
			queryGroupExportPath = new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(Fallback);
			onExportGroup = new Agilent.B1500.GuiModels.Applications.FileOp.EventHandler(Fallback);
		
			// Preset Files load, save start directory setup
			if( Agilent.B1500.GuiModels.Applications.FileOp.Hints.UserDataDirectory.Available )
			{
				// Both dialogs start in the user data directory only when it is available;
				// otherwise they keep their default start folder.
				importDialog.InitialDirectory = Agilent.B1500.GuiModels.Applications.FileOp.Hints.UserDataDirectory.FullPath;
				exportDialog.InitialDirectory = Agilent.B1500.GuiModels.Applications.FileOp.Hints.UserDataDirectory.FullPath;
			}
			// OnHandSetupPasswordInputControler creation
			passwordInputForm = new OnHandSetupPasswordInputDialog();
			// The dialog is built once here and reused by every checkLocked prompt.
			passwordInputController = new OnHandSetupPasswordInput(passwordInputForm, null);

			// With an empty password, checkLocked lets every action through until SetLockState
			// supplies one.
			lockState = false;
			password = string.Empty;
			readOnly = false;
		}

		/// <summary>
		/// Duplicate button pushed event.
		/// </summary>
		public event EventHandler DuplicateGroupRequested
		{
			add{
				// Subscribers are combined with the Fallback already in the field, so the no-op
				// runs first and removing every subscriber leaves the field non-null. The
				// accessors for the other action events work the same way.
				this.onDuplicateGroup += value;
			}
			remove{
				this.onDuplicateGroup -= value;
			}
		}
		
		/// <summary>
		/// Delete button pushed event.
		/// </summary>
		public event EventHandler DeleteGroupRequested
		{
			add{
				this.onDeleteGroup += value;
			}
			remove{
				this.onDeleteGroup -= value;
			}
		}
		
		/// <summary>
		/// Organize button pushed event.
		/// </summary>
		public event EventHandler OrganizeGroupRequested
		{
			add{
				this.onOrganizeGroup += value;
			}
			remove{
				this.onOrganizeGroup -= value;
			}
		}
		
		/// <summary>
		/// Import button pushed event.
		/// </summary>
		public event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler ImportGroupRequested
		{
			add{
				this.onImportGroup += value;
			}
			remove{
				this.onImportGroup -= value;
			}
		}
		
		/// <summary>
		/// Query export path event.
		/// </summary>
		public event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler QueryGroupExportPath
		{
			add{
				this.queryGroupExportPath += value;
			}
			remove{
				this.queryGroupExportPath -= value;
			}
		}
		
		/// <summary>
		/// Export button pushed event.
		/// </summary>
		public event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler ExportGroupRequested
		{
			add{
				this.onExportGroup += value;
			}
			remove{
				this.onExportGroup -= value;
			}
		}
		
		/// <summary>
		/// Edit Menu change request event.
		/// </summary>
		public event Agilent.B1500.GuiModels.EditMenuChangeRequestEventHandler EditMenuChangeRequest
		{
			add{
				// This add and remove act on an event field that starts null, unlike the action
				// delegates above.
				this.editMenuChangeRequest += value;
			}
			remove{
				this.editMenuChangeRequest -= value;
			}
		}
		
		/// <summary>
		/// Unlock event.
		/// </summary>
		public event EventHandler TemporaryUnlockRequest
		{
			add{
				// onTemporaryUnlock and onLockAgain have no Fallback and are passed to
				// AutoUnlockerHandler as they are, possibly null.
				this.onTemporaryUnlock += value;
			}
			remove{
				this.onTemporaryUnlock -= value;
			}
		}
		
		/// <summary>
		/// Lock event.
		/// </summary>
		public event EventHandler LockAgainRequest
		{
			add{
				this.onLockAgain += value;
			}
			remove{
				this.onLockAgain -= value;
			}
		}
		
		/// <summary>
		/// Preset group coordinator.
		/// </summary>
		public Agilent.B1500.GuiModels.IDescriptorFieldCoordinator GroupCoordinator
		{
			get{
				// Exposes the combo box's coordinator so the owner can drive the group list shown
				// in it.
				return this.ohsGroupComboBox.Coordinator;
			}
		}
		
		/// <summary>
		/// 使用しているすべてのリソースに対してクリーンアップを実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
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
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickTestSetupGroupNameUI));
			this.ohsGroupLabel = new System.Windows.Forms.Label();
			this.ohsGroupComboBox = new Agilent.B1500.GuiModels.ComboBoxDescriptorField();
			this.presetGroupMenu = new System.Windows.Forms.ContextMenu();
			this.menuGroupCancel = new System.Windows.Forms.MenuItem();
			this.menuGroupCancelSplit = new System.Windows.Forms.MenuItem();
			this.menuDuplicate = new System.Windows.Forms.MenuItem();
			this.menuDuplicateSplit = new System.Windows.Forms.MenuItem();
			this.menuImport = new System.Windows.Forms.MenuItem();
			this.menuExport = new System.Windows.Forms.MenuItem();
			this.menuExportSplitter = new System.Windows.Forms.MenuItem();
			this.menuOrganize = new System.Windows.Forms.MenuItem();
			this.importDialog = new System.Windows.Forms.OpenFileDialog();
			this.exportDialog = new System.Windows.Forms.SaveFileDialog();
			this.myFavoriteSetupLabel = new QuickTestSetupGroupNameUI.Banner();
			this.label_Caption.SuspendLayout();
			this.basepanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_Caption
			// 
			this.label_Caption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(195)), ((System.Byte)(194)), ((System.Byte)(185)));
			this.label_Caption.Controls.Add(this.myFavoriteSetupLabel);
			this.label_Caption.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Bold);
			this.label_Caption.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label_Caption.Size = new System.Drawing.Size(764, 22);
			this.label_Caption.Text = "";
			// 
			// basepanel
			// 
			this.basepanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(250)), ((System.Byte)(250)), ((System.Byte)(250)));
			this.basepanel.Controls.Add(this.ohsGroupComboBox);
			this.basepanel.Controls.Add(this.ohsGroupLabel);
			this.basepanel.Size = new System.Drawing.Size(764, 32);
			// 
			// ohsGroupLabel
			// 
			this.ohsGroupLabel.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Bold);
			this.ohsGroupLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ohsGroupLabel.Location = new System.Drawing.Point(30, 3);
			this.ohsGroupLabel.Name = "ohsGroupLabel";
			this.ohsGroupLabel.Size = new System.Drawing.Size(114, 20);
			this.ohsGroupLabel.TabIndex = 34;
			this.ohsGroupLabel.Text = "Preset Group :";
			this.ohsGroupLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ohsGroupComboBox
			// 
			this.ohsGroupComboBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.ohsGroupComboBox.DrawMode = System.Windows.Forms.DrawMode.Normal;
			this.ohsGroupComboBox.Font = new System.Drawing.Font("Tahoma", 9f);
			this.ohsGroupComboBox.Items = new object[0];
			this.ohsGroupComboBox.Location = new System.Drawing.Point(150, 3);
			this.ohsGroupComboBox.MinimumSize = new System.Drawing.Size(250, 0);
			this.ohsGroupComboBox.Name = "ohsGroupComboBox";
			this.ohsGroupComboBox.SelectedIndex = -1;
			this.ohsGroupComboBox.SelectionLength = 0;
			this.ohsGroupComboBox.SelectionOnly = false;
			this.ohsGroupComboBox.SelectionStart = 0;
			this.ohsGroupComboBox.Size = new System.Drawing.Size(250, 20);
			this.ohsGroupComboBox.TabIndex = 2;
			this.ohsGroupComboBox.Enter += new System.EventHandler(this.ohsGroupComboBox_Enter);
			// 
			// presetGroupMenu
			// 
			this.presetGroupMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuGroupCancel,
																							 this.menuGroupCancelSplit,
																							 this.menuDuplicate,
																							 this.menuDuplicateSplit,
																							 this.menuImport,
																							 this.menuExport,
																							 this.menuExportSplitter,
																							 this.menuOrganize});
			// 
			// menuGroupCancel
			// 
			this.menuGroupCancel.Index = 0;
			this.menuGroupCancel.Text = "Cancel";
			// 
			// menuGroupCancelSplit
			// 
			this.menuGroupCancelSplit.Index = 1;
			this.menuGroupCancelSplit.Text = "-";
			// 
			// menuDuplicate
			// 
			this.menuDuplicate.Index = 2;
			this.menuDuplicate.Text = "Du&plicate...";
			this.menuDuplicate.Click += new System.EventHandler(this.menuDuplicate_Click);
			// 
			// menuDuplicateSplit
			// 
			this.menuDuplicateSplit.Index = 3;
			this.menuDuplicateSplit.Text = "-";
			// 
			// menuImport
			// 
			this.menuImport.Index = 4;
			this.menuImport.Text = "&Import...";
			this.menuImport.Click += new System.EventHandler(this.menuImport_Click);
			// 
			// menuExport
			// 
			this.menuExport.Index = 5;
			this.menuExport.Text = "&Export...";
			this.menuExport.Click += new System.EventHandler(this.menuExport_Click);
			// 
			// menuExportSplitter
			// 
			this.menuExportSplitter.Index = 6;
			this.menuExportSplitter.Text = "-";
			// 
			// menuOrganize
			// 
			this.menuOrganize.Index = 7;
			this.menuOrganize.Text = "&Organize...";
			this.menuOrganize.Click += new System.EventHandler(this.menuOrganize_Click);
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
			// myFavoriteSetupLabel
			// 
			this.myFavoriteSetupLabel.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.myFavoriteSetupLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(195)), ((System.Byte)(194)), ((System.Byte)(185)));
			this.myFavoriteSetupLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.myFavoriteSetupLabel.DisabledLinkColor = System.Drawing.SystemColors.ControlText;
			this.myFavoriteSetupLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.myFavoriteSetupLabel.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Bold);
			this.myFavoriteSetupLabel.Image = ((System.Drawing.Image)(resources.GetObject("myFavoriteSetupLabel.Image")));
			this.myFavoriteSetupLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.myFavoriteSetupLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.myFavoriteSetupLabel.LinkArea = new System.Windows.Forms.LinkArea(0, 17);
			this.myFavoriteSetupLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.myFavoriteSetupLabel.LinkColor = System.Drawing.SystemColors.ControlText;
			this.myFavoriteSetupLabel.Location = new System.Drawing.Point(0, 0);
			this.myFavoriteSetupLabel.Name = "myFavoriteSetupLabel";
			this.myFavoriteSetupLabel.Size = new System.Drawing.Size(151, 20);
			this.myFavoriteSetupLabel.TabIndex = 24;
			this.myFavoriteSetupLabel.TabStop = true;
			this.myFavoriteSetupLabel.Text = "My Favorite Setup";
			this.myFavoriteSetupLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myFavoriteSetupLabel.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.myFavoriteSetupLabel.Enter += new System.EventHandler(this.myFavoriteSetupLabel_Enter);
			this.myFavoriteSetupLabel.Leave += new System.EventHandler(this.myFavoriteSetupLabel_Leave);
			this.myFavoriteSetupLabel.Click += new System.EventHandler(this.myFavoriteSetupLabel_Click);
			// 
			// QuickTestSetupGroupNameUI
			// 
			this.ContextMenu = this.presetGroupMenu;
			this.Font = new System.Drawing.Font("MS UI Gothic", 8.25f);
			this.Name = "QuickTestSetupGroupNameUI";
			this.Size = new System.Drawing.Size(764, 56);
			this.Leave += new System.EventHandler(this.QuickTestSetupGroupNameUI_Leave);
			this.label_Caption.ResumeLayout(false);
			this.basepanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Preset Group export path query.
		/// </summary>
		private void PresetExportPath()
		{
			// The current dialog file name seeds the arguments, and the query subscriber may
			// replace Path before it is written back into the dialog.
			Agilent.B1500.GuiModels.Applications.FileOp.EventArgs arg =
				new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(this.exportDialog.FileName);

			//Query export path event fire.
			this.queryGroupExportPath(this, arg);
			// An exception thrown by a query subscriber propagates to menuExport_Click or
			// GroupExport, which then open the dialog with an empty file name.
			exportDialog.FileName = arg.Path;
		}

		/// <summary>
		/// Duplicate button pushed event handler.
		/// </summary>
		private void menuDuplicate_Click(object sender, System.EventArgs e)
		{
			// check password locked
			if( this.checkLocked() )
				return;

			// Duplicate
			using( Agilent.B1500.Profile.AutoUnlockerHandler handler =
				new Agilent.B1500.Profile.AutoUnlockerHandler(
					this.onTemporaryUnlock, this.onLockAgain, this, EventArgs.Empty, false) )
			{
				// The duplicate event fires only when the handler reports Unlocked; the using
				// block disposes the handler whether or not the action ran.
				if( handler.Unlocked )
					this.onDuplicateGroup(this, EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// Delete button pushed event handler.
		/// </summary>
		private void menuDelete_Click(object sender, System.EventArgs e)
		{
			// check password locked
			if( this.checkLocked() )
				return;

			// Runs only the password check before raising delete, with no AutoUnlockerHandler
			// around it.
			this.onDeleteGroup(this, EventArgs.Empty);
		}
		
		/// <summary>
		/// Organize button pushed event handler.
		/// </summary>
		private void menuOrganize_Click(object sender, System.EventArgs e)
		{
			// The previous cursor is saved so it can be put back after organize returns or throws.
			Cursor preCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// Organize
			using( Agilent.B1500.Profile.AutoUnlockerHandler handler =
				new Agilent.B1500.Profile.AutoUnlockerHandler(
					this.onTemporaryUnlock, this.onLockAgain, this, EventArgs.Empty, false) )
			{
				if( handler.Unlocked )
				{
					try
					{
						this.onOrganizeGroup(this, EventArgs.Empty);
					}
					finally
					{
						Cursor.Current = preCursor;
					}
				}
			}
		}
		
		/// <summary>
		/// Import button pushed event handler.
		/// </summary>
		private void menuImport_Click(object sender, System.EventArgs e)
		{
			// Import
			using( Agilent.B1500.Profile.AutoUnlockerHandler handler =
				new Agilent.B1500.Profile.AutoUnlockerHandler(
					this.onTemporaryUnlock, this.onLockAgain, this, EventArgs.Empty, false) )
			{
				// There is no checkLocked step here; the chosen file is handled in
				// importDialog_FileOk, which runs when the user presses OK.
				if( handler.Unlocked )
					importDialog.ShowDialog();
			}
		}
		
		/// <summary>
		/// Export button pushed event handler.
		/// </summary>
		private void menuExport_Click(object sender, System.EventArgs e)
		{
			// check password locked
			if( this.checkLocked() )
				return;

			// Export
			using( Agilent.B1500.Profile.AutoUnlockerHandler handler =
				new Agilent.B1500.Profile.AutoUnlockerHandler(
					this.onTemporaryUnlock, this.onLockAgain, this, EventArgs.Empty, false) )
			{
				if( handler.Unlocked )
				{
					// The first attempt uses the path from the query event; if the query or the
					// dialog throws, the file name is cleared and the dialog is shown once more.
					try{
						PresetExportPath();
						exportDialog.ShowDialog();
					}
					catch{
						exportDialog.FileName = string.Empty;
						exportDialog.ShowDialog();
					}
				}
			}
		}

		/// <summary>
		/// FileOk runs while the dialog is still open, and e is passed inside the event arguments
		/// so a subscriber can set Cancel to keep the dialog open.
		/// </summary>
		private void importDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Import
			Cursor preCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try{
				this.onImportGroup(this,
					new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(importDialog.FileName, e));

				// The chosen folder is kept for next time only when no subscriber cancelled the
				// import.
				if( !e.Cancel )
					Agilent.B1500.GuiModels.Applications.FileOp.PreserveCurrentDirectory(importDialog);
			}
			finally{ Cursor.Current = preCursor; }
		}

		/// <summary>
		/// Mirrors importDialog_FileOk: the export subscriber receives the chosen name and may
		/// cancel through e.
		/// </summary>
		private void exportDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Export
			Cursor preCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try{
				this.onExportGroup(this,
					new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(exportDialog.FileName, e));

				if( !e.Cancel )
					Agilent.B1500.GuiModels.Applications.FileOp.PreserveCurrentDirectory(exportDialog);
			}
			finally{ Cursor.Current = preCursor; }
		}

		/// <summary>
		/// Menu item state is recomputed each time the banner is clicked, so it overrides whatever
		/// SetGroupMenuEnabled set earlier.
		/// </summary>
		private void myFavoriteSetupLabel_Click(object sender, System.EventArgs e)
		{
			// "Cancel Menu" is always show menu.
			this.menuGroupCancel.Enabled = true;
			// others depend on administrator priviledge class or not.
			bool mentSw = Agilent.B1500.Profile.UserAccountControl.WriteAccess;
			// The chained assignment gives all four action items the same WriteAccess value; only
			// Cancel stays enabled for every user.
			this.menuDuplicate.Enabled =
				this.menuImport.Enabled = this.menuExport.Enabled = this.menuOrganize.Enabled = mentSw;
			// Context Menu Open.
			this.presetGroupMenu.Show(this.myFavoriteSetupLabel, new Point(0, 0));
		}

		/// <summary>
		/// Leaving the whole pane resets the edit menu to its initial state and names the combo box
		/// as the target.
		/// </summary>
		private void QuickTestSetupGroupNameUI_Leave(object sender, System.EventArgs e)
		{
			// Edit Menu State
			if( this.editMenuChangeRequest != null )
				this.editMenuChangeRequest(stateList.MenuEditInitState, ohsGroupComboBox);
		}

		/// <summary>
		/// Focus on the banner reports the button-selected state with the pane itself as target, so
		/// IEditMenu calls land on this object.
		/// </summary>
		private void myFavoriteSetupLabel_Enter(object sender, System.EventArgs e)
		{
			// Edit Menu State
			if( this.editMenuChangeRequest != null )
				this.editMenuChangeRequest(stateList.MenuEditButtonSelectState, this);
		}

		/// <summary>
		/// Leaving the banner returns the edit menu to its initial state, still targeting the pane.
		/// </summary>
		private void myFavoriteSetupLabel_Leave(object sender, System.EventArgs e)
		{
			// Edit Menu State
			if( this.editMenuChangeRequest != null )
				this.editMenuChangeRequest(stateList.MenuEditInitState, this);		
		}

		/// <summary>
		/// Entering the combo box reports the box-selected state with the combo box as target.
		/// </summary>
		private void ohsGroupComboBox_Enter(object sender, System.EventArgs e)
		{
			// Edit Menu State
			if( this.editMenuChangeRequest != null )
				this.editMenuChangeRequest(stateList.MenuEditVariousBoxSelectState, ohsGroupComboBox);
		}

		// Fallback nothing preocess.
		private static void Fallback(object sender, System.EventArgs args)
		{ /*nop*/ }
		/// <summary>
		/// This overload matches the FileOp delegate type used by the import, export and path query
		/// fields.
		/// </summary>
		private static void Fallback(object sender, Agilent.B1500.GuiModels.Applications.FileOp.EventArgs args)
		{ /*nop*/ }

		#region Edit Menu interface
		/// <summary>
		/// IEditMenu Cut
		/// </summary>
		public void Cut(){}
		
		/// <summary>
		/// IEditMenu Copy
		/// </summary>
		public void Copy(){}
		
		/// <summary>
		/// IEditMenu Paste
		/// </summary>
		public void Paste(){}
		
		/// <summary>
		/// IEditMenu Rename
		/// </summary>
		public void Rename(){}
		
		/// <summary>
		/// IEditMenu Delete
		/// </summary>
		public void Delete(){}
		
		/// <summary>
		/// IEditMenu DeleteAll
		/// </summary>
		public void DeleteAll(){}

		// IEditMenu.Select
		void Agilent.B1500.GuiModels.IEditMenu.Select()
		{
			// Opens the group menu only when the banner has keyboard focus, so the edit menu
			// command does nothing elsewhere in the pane.
			if( this.myFavoriteSetupLabel.Focused )
			{
				this.presetGroupMenu.Show(this.myFavoriteSetupLabel, new Point(0, 0));
			}
		}
		
		/// <summary>
		/// IEditMenu SelectAll
		/// </summary>
		public void SelectAll(){}
		
		/// <summary>
		/// IEditMenu UnselectAll
		/// </summary>
		public void UnSelectAll(){}
		
		/// <summary>
		/// IEditMenu Extended
		/// </summary>
		public void Extended(){}
		
		/// <summary>
		/// IEditMenu RemarkFlag
		/// </summary>
		public void RemarkFlag(){}
		
		
		/// <summary>
		/// IEditMenu Save
		/// </summary>
		public void Save(){}

		/// <summary>
		/// IEditMenu Recall
		/// </summary>
		public void Recall(){}
		
		/// <summary>
		/// IEditMenu Import
		/// </summary>
		public void Import(){}
		
		/// <summary>
		/// IEditMenu Export
		/// </summary>
		public void Export(){}
		
		/// <summary>
		/// IEditMenu Duplicate
		/// </summary>
		public void Duplicate(){}
		
		#endregion

		#region Preset Favorite Edit Menu interface
		/// <summary>
		/// IFavoritesMenu GroupNew
		/// </summary>
		public void GroupNew(){}
		
		/// <summary>
		/// IFavoritesMenu GroupRename
		/// </summary>
		public void GroupRename(){}
		
		/// <summary>
		/// IFavoritesMenu GroupDuplicate
		/// </summary>
		public void GroupDuplicate()
		{
			// check password locked
			if( this.checkLocked() )
				return;

			// Unlike menuDuplicate_Click, this path raises duplicate after the password check
			// without going through AutoUnlockerHandler.
			this.onDuplicateGroup(this, EventArgs.Empty);
		}			
		
		/// <summary>
		/// IFavoritesMenu GroupDelete
		/// </summary>
		public void GroupDelete(){ /*nop*/ }
		
		/// <summary>
		/// IFavoritesMenu GroupImport
		/// </summary>
		public void GroupImport()
		{
			// Opens the import dialog directly, with no password check and no AutoUnlockerHandler.
			importDialog.ShowDialog();
		}
		
		/// <summary>
		/// IFavoritesMenu GroupExport
		/// </summary>
		public void GroupExport()
		{
			// check password locked
			if( this.checkLocked() )
				return;

			// Uses the same fallback as menuExport_Click: if the path query or the first dialog
			// throws, the name is cleared and the dialog is shown again.
			try{
				PresetExportPath();
				exportDialog.ShowDialog();
			}
			catch{
				exportDialog.FileName = string.Empty;
				exportDialog.ShowDialog();
			}
		}
		
		/// <summary>
		/// IFavoritesMenu GroupOrganize
		/// </summary>
		public void GroupOrganize()
		{
			// The wait cursor is restored in finally, so an exception from the organize subscriber
			// still puts the old cursor back.
			Cursor preCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// Organize
			try{
				this.onOrganizeGroup(this, EventArgs.Empty);
			}
			finally{
				Cursor.Current = preCursor;
			}
		}

		#endregion
		
		#region Password Lock State
		/// <summary>
		/// menu items enabled explicitly.
		/// </summary>
		private void SetGroupMenuEnabled()
		{
			// All five items are enabled no matter what lock or read-only value was passed in; the
			// banner click later sets four of them from WriteAccess.
			bool value = true;
			this.menuGroupCancel.Enabled = value;
			this.menuDuplicate.Enabled = value;
			this.menuImport.Enabled = value; 
			this.menuExport.Enabled = value; 
			this.menuOrganize.Enabled = value;
		}

		/// <summary>
		/// The stored password takes effect on the next checkLocked call; passing an empty string
		/// turns the prompt off.
		/// </summary>
		public void SetLockState(bool lockState, string password)
		{
			this.lockState = lockState;
			this.password = password;
			this.SetGroupMenuEnabled();
		}

		public void SetReadOnlyState(bool value)
		{
			this.readOnly = value;
			this.SetGroupMenuEnabled();
		} //QuickTestSetupGroupNameUI.SetReadOnlyState

		/// <summary>
		/// Returns true to tell the caller to abort. With a non-empty password and a
		/// non-administrator user, a false result from the modal prompt yields true and the action
		/// is skipped; an empty password or an administrator returns false without a prompt.
		/// </summary>
		private bool checkLocked()
		{
			// check password locked
			if( this.password != string.Empty &&
				!Agilent.B1500.Profile.UserAccountControl.IsAdministratorClass )
			{
				if( !passwordInputController.ShowGuiAsModal( this.password, string.Empty ) )
					return true;
			}

			return false;
		}
		#endregion

		/// <summary>
		/// Our banner.
		/// </summary>
		private class Banner : System.Windows.Forms.LinkLabel
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			public Banner()
			{
				// Every link color is ControlText, so the banner looks like plain caption text in
				// every link state.
				this.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
				this.Cursor = System.Windows.Forms.Cursors.Default;
				this.DisabledLinkColor = System.Drawing.SystemColors.ControlText;
				this.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
				this.LinkColor = System.Drawing.SystemColors.ControlText;
				this.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			}

			protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
			{
				// After the base handler runs, OverrideCursor is reset to Default so hovering over
				// the link area does not switch to the hand cursor.
				base.OnMouseMove(e);
				// don't change cursor even though mouse over.
				this.OverrideCursor = Cursors.Default;
			}
		}
	}
}
