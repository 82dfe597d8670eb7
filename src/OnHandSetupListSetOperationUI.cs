/*
 * A Windows Forms user control that lists preset groups with an icon for each row and raises an
 * event for every button, leaving all changes to whoever handles those events. Every event starts
 * with a private do-nothing Fallback handler, so it is raised directly without a null check. Rows
 * arrive through Refresh, which moves itself onto the UI thread, fills the list and then raises
 * UpdateButtonsRequested; the handler answers by calling UpdateButtonsEnabled. Import and export
 * go through file dialogs whose FileOk handlers raise the request events, and export first asks
 * QueryExportPath for a default file name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using FileOp = Agilent.B1500.GuiModels.Applications.FileOp;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// The UI for On Hand Setup List Set Operation.
    /// </summary>
    public class OnHandSetupListSetOperationUI : System.Windows.Forms.UserControl, IOnHandSetupListSetOpeUI
    {
        #region Event Handlers

        /// <summary>
        /// Occurs when the Add button is clicked.
        /// </summary>
        public event EventHandler AddClicked;
        /// <summary>
        /// Occurs when the Rename button is clicked.
        /// </summary>
        public event EventHandler RenameClicked;
        /// <summary>
        /// Occurs when the Duplicate button is clicked.
        /// </summary>
        public event EventHandler DuplicateClicked;
        /// <summary>
        /// Occurs when the Delete button is clicked.
        /// </summary>
        public event EventHandler DeleteClicked;
        /// <summary>
        /// Occurs when the Import button is clicked and then OK is clicked in the file dialog.
        /// </summary>
        public event FileOp.EventHandler ImportRequested;
        /// <summary>
        /// Occurs when the Export button is clicked and before the file dialog is shown.
        /// </summary>
        /// <remarks>
        /// The file path is set the selected preset group before the file dialog is shown.
        /// </remarks>
        public event FileOp.EventHandler QueryExportPath;
        /// <summary>
        /// Occurs when the Export button is clicked, OK is clicked in the file dialog and the path is not empty.
        /// </summary>
        public event FileOp.EventHandler ExportRequested;
        /// <summary>
        /// Occurs when buttons should be updated by the UI item selection.
        /// </summary>
        public event global::System.EventHandler UpdateButtonsRequested;

        #endregion Event Handlers

        /// <summary>
        /// An instance of IOnHandSetupListSetOpeUI.
        /// </summary>
        public OnHandSetupListSetOperationUI()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Attaches dummy Event Handlers so that the events
            // can be raised without checking for an empty invoke list.
            AddClicked += new EventHandler(Fallback);
            RenameClicked += new EventHandler(Fallback);
            DuplicateClicked += new EventHandler(Fallback);
            DeleteClicked += new EventHandler(Fallback);
            ImportRequested += new FileOp.EventHandler(Fallback);
            QueryExportPath += new FileOp.EventHandler(Fallback);
            ExportRequested += new FileOp.EventHandler(Fallback);
            UpdateButtonsRequested += new System.EventHandler(Fallback);

            // The image order must match the attribute codes passed to Refresh (0 plain, 1
            // read-only, 2 locked, 3 locked and read-only), because each code is used directly as
            // the row's ImageIndex.
            ImageList il = new ImageList();
            il.Images.Add(Properties.Resources.NoAttribute27x20);
            il.Images.Add(Properties.Resources.ReadOnly27x20);
            il.Images.Add(Properties.Resources.Lock27x20);
            il.Images.Add(Properties.Resources.LockReadOnly27x20);
            // All four images are 27 by 20 pixels, and the same list serves both the large and the
            // small icon views.
            il.ImageSize = new Size(27, 20);
            this.presetGroupListView.LargeImageList =
                this.presetGroupListView.SmallImageList =
                il;
        }

        #region Interface models

        #region Views

        /// <summary>
        /// Replaces every row with the given names and attribute codes. attr is read at the same
        /// index as items, so it needs at least as many entries.
        /// </summary>
        public void Refresh(string[] items, int[] attr)
        {
            // Items may be supplied from another thread, but the list view is only touched on the
            // UI thread. Invoke runs this whole method on the UI thread, so the button update
            // below also runs there and sees the new list.
            if (this.InvokeRequired)
            {
                object[] args = { items, attr };
                // After Invoke re-enters this method on the UI thread, this return keeps the
                // calling thread from raising UpdateButtonsRequested a second time.
                this.Invoke(new SetItemsMethod(this.Refresh), args);
                return;
            }
            else
            {
                this.SetGroupItems(items, attr);
            }

            // Emit UpdateButtonsRequested event to update the enabled property of the Rename button
            // with the new selection that a new preset is added.
            UpdateButtonsRequested.Invoke(this, global::System.EventArgs.Empty);
        }

        /// <summary>
        /// MultiSelect is off, so at most one index is selected; -1 means no selection.
        /// </summary>
        public int GetSelectedIndex()
        {
            return this.presetGroupListView.SelectedIndices.Count > 0 ?
                this.presetGroupListView.SelectedIndices[0]:
                -1;
        }

        private delegate void SetItemsMethod(string[] items, int[] attr);

        /// <summary>
        /// Clearing first drops the old rows, and the selection with them, before the new rows are
        /// added in the order given.
        /// </summary>
        private void SetGroupItems(string[] items, int[] attr)
        {
            this.presetGroupListView.Items.Clear();

            for (int i = 0; i < items.Length; i++)
            {
                ListViewItem li = new ListViewItem(items[i]);
                li.ImageIndex = attr[i];
                this.presetGroupListView.Items.Add(li);
            }
        }

        /// <summary>
        /// This is the only place the Rename, Duplicate, Delete and Export buttons change state
        /// after start-up. The designer starts them disabled, while Add and Import stay enabled.
        /// </summary>
        public void UpdateButtonsEnabled(bool rename, bool duplicate, bool delete, bool export)
        {
            this.renameButton.Enabled = rename;
            this.duplicateButton.Enabled = duplicate;
            this.deleteButton.Enabled = delete;
            this.exportButton.Enabled = export;
        }

        /// <summary>
        /// Lets a QueryExportPath handler replace the dialog's current file name before the dialog
        /// opens; whatever Path holds afterwards becomes the new file name.
        /// </summary>
        private void PresetExportPath()
        {
            FileOp.EventArgs args = new FileOp.EventArgs(this.exportFileDialog.FileName);
            this.QueryExportPath(this, args);
            this.exportFileDialog.FileName = args.Path;
        }

        #endregion Views

        #region User Interface Events

        private void AddButton_Click(object sender, EventArgs e)
        {
            this.AddClicked(this, global::System.EventArgs.Empty);
        }

        private void renameButton_Click(object sender, EventArgs e)
        {
            this.RenameClicked(this, global::System.EventArgs.Empty);
        }

        private void duplicateButton_Click(object sender, EventArgs e)
        {
            this.DuplicateClicked(this, global::System.EventArgs.Empty);
        }

        /// <summary>
        /// The wait cursor is restored in finally, so an exception from a handler cannot leave it
        /// set.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.DeleteClicked(this, global::System.EventArgs.Empty);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// Only opens the dialog; the import itself is requested from importFileDialog_FileOk once
        /// the user confirms a file.
        /// </summary>
        private void importButton_Click(object sender, EventArgs e)
        {
            this.importFileDialog.ShowDialog();
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            // If presetting the name throws, the dialog still opens, with an empty file name.
            try
            {
                this.PresetExportPath();
                this.exportFileDialog.ShowDialog();
            }
            catch
            {
                this.exportFileDialog.FileName = string.Empty;
                this.exportFileDialog.ShowDialog();
            }
        }

        private void importFileDialog_FileOk(object sender, global::System.ComponentModel.CancelEventArgs e)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The dialog's CancelEventArgs is passed into args. The current directory is
                // preserved only when e is still not cancelled after the handlers have run.
                FileOp.EventArgs args = new FileOp.EventArgs(importFileDialog.FileName, e);
                this.ImportRequested(this, args);
                if (!e.Cancel)
                {
                    Agilent.B1500.GuiModels.Applications.FileOp.PreserveCurrentDirectory(importFileDialog);
                }
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        private void exportFileDialog_FileOk(object sender, global::System.ComponentModel.CancelEventArgs e)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                FileOp.EventArgs args = new FileOp.EventArgs(exportFileDialog.FileName, e);
                // Same pattern as import: ExportRequested runs while the dialog is still open, and
                // cancelling e keeps it open without preserving the directory.
                this.ExportRequested(this, args);
                if (!e.Cancel)
                {
                    Agilent.B1500.GuiModels.Applications.FileOp.PreserveCurrentDirectory(exportFileDialog);
                }
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        private void presetGroupListView_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key mirrors the Delete button, but only while that button is enabled and
            // a row is selected.
            if (this.deleteButton.Enabled && e.KeyCode == Keys.Delete)
            {
                if (this.presetGroupListView.SelectedItems.Count > 0)
                {
                    Cursor current = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        this.DeleteClicked(this, global::System.EventArgs.Empty);
                    }
                    finally
                    {
                        Cursor.Current = current;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the enabled property of buttons.
        /// </summary>
        /// <remarks>
        /// Emits UpdateButtonsRequested event to update the enabled property of buttons
        /// when the selected index is chagned by user operations.
        /// </remarks>
        private void presetGroupListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtonsRequested.Invoke(this, global::System.EventArgs.Empty);
        }

        #endregion User Interface

        /// <summary>
        /// Defines methods which does nothing as fallback of invokation.
        /// </summary>
        /// <param name="sender">The sender of the event to which event will be hooked.</param>
        /// <param name="args">the event arguments.</param>
        private static void Fallback(object sender, global::System.EventArgs args)
        {
        }

        /// <summary>
        /// Overload version of the above Fallback
        /// </summary>
        /// <param name="sender">A sender of an event.</param>
        /// <param name="args">Event arguments.</param>
        private static void Fallback(object sender, FileOp.EventArgs args)
        {
        }

        #endregion Interface models

        #region Component Designer generated code

        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button renameButton;
        private System.Windows.Forms.Button duplicateButton;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.GroupBox presetGroupBox;
        private System.Windows.Forms.OpenFileDialog importFileDialog;
        private System.Windows.Forms.SaveFileDialog exportFileDialog;
        /// <summary>
        /// A single-selection details view whose row order is the order of the names last given to
        /// Refresh.
        /// </summary>
        private System.Windows.Forms.ListView presetGroupListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;

        /// <summary>
        /// Releases the resources used by <see cref="OnHandSetupListSetOperationUI"/>
        /// </summary>
        /// <param name="disposing">true to release the managed and unmanaged resources, 
        /// false to only release the managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AddButton = new System.Windows.Forms.Button();
            this.renameButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.importButton = new System.Windows.Forms.Button();
            this.exportButton = new System.Windows.Forms.Button();
            this.presetGroupBox = new System.Windows.Forms.GroupBox();
            this.duplicateButton = new System.Windows.Forms.Button();
            this.presetGroupListView = new System.Windows.Forms.ListView();
            this.importFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.exportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.presetGroupBox.SuspendLayout();
            this.SuspendLayout();
            this.AddButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AddButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddButton.Location = new System.Drawing.Point(251, 23);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(86, 24);
            this.AddButton.TabIndex = 101;
            this.AddButton.Text = "Add";
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            this.renameButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.renameButton.Enabled = false;
            this.renameButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.renameButton.Location = new System.Drawing.Point(251, 52);
            this.renameButton.Name = "renameButton";
            this.renameButton.Size = new System.Drawing.Size(86, 24);
            this.renameButton.TabIndex = 102;
            this.renameButton.Text = "Rename";
            this.renameButton.Click += new System.EventHandler(this.renameButton_Click);
            this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteButton.Enabled = false;
            this.deleteButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deleteButton.Location = new System.Drawing.Point(251, 110);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(86, 24);
            this.deleteButton.TabIndex = 104;
            this.deleteButton.Text = "Delete";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            this.importButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.importButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importButton.Location = new System.Drawing.Point(251, 153);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(86, 24);
            this.importButton.TabIndex = 105;
            this.importButton.Text = "Import";
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            this.exportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.exportButton.Enabled = false;
            this.exportButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportButton.Location = new System.Drawing.Point(251, 183);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(86, 24);
            this.exportButton.TabIndex = 106;
            this.exportButton.Text = "Export";
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            this.presetGroupBox.Controls.Add(this.duplicateButton);
            this.presetGroupBox.Controls.Add(this.AddButton);
            this.presetGroupBox.Controls.Add(this.renameButton);
            this.presetGroupBox.Controls.Add(this.deleteButton);
            this.presetGroupBox.Controls.Add(this.importButton);
            this.presetGroupBox.Controls.Add(this.exportButton);
            this.presetGroupBox.Controls.Add(this.presetGroupListView);
            this.presetGroupBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.presetGroupBox.Location = new System.Drawing.Point(0, 0);
            this.presetGroupBox.Name = "presetGroupBox";
            this.presetGroupBox.Size = new System.Drawing.Size(355, 216);
            this.presetGroupBox.TabIndex = 7;
            this.presetGroupBox.TabStop = false;
            this.presetGroupBox.Text = "Preset Group List";
            this.duplicateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.duplicateButton.Enabled = false;
            this.duplicateButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.duplicateButton.Location = new System.Drawing.Point(251, 81);
            this.duplicateButton.Name = "duplicateButton";
            this.duplicateButton.Size = new System.Drawing.Size(86, 24);
            this.duplicateButton.TabIndex = 103;
            this.duplicateButton.Text = "Duplicate";
            this.duplicateButton.Click += new System.EventHandler(this.duplicateButton_Click);
            this.presetGroupListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.presetGroupListView.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presetGroupListView.FullRowSelect = true;
            this.presetGroupListView.LabelWrap = false;
            this.presetGroupListView.Location = new System.Drawing.Point(10, 23);
            this.presetGroupListView.MultiSelect = false;
            this.presetGroupListView.Name = "presetGroupListView";
            this.presetGroupListView.Size = new System.Drawing.Size(235, 184);
            this.presetGroupListView.TabIndex = 8;
            this.presetGroupListView.UseCompatibleStateImageBehavior = false;
            this.presetGroupListView.View = System.Windows.Forms.View.Details;
            this.presetGroupListView.SelectedIndexChanged += new System.EventHandler(this.presetGroupListView_SelectedIndexChanged);
            this.presetGroupListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.presetGroupListView_KeyDown);
            this.importFileDialog.DefaultExt = "xpg";
            this.importFileDialog.Filter = "EasyEXPERT Preset Group Files|*.xpg|XML Files|*.xml|All Files|*.*";
            this.importFileDialog.RestoreDirectory = true;
            this.importFileDialog.Title = "Preset Group Import";
            this.importFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.importFileDialog_FileOk);
            this.exportFileDialog.DefaultExt = "xpg";
            this.exportFileDialog.Filter = "EasyEXPERT Preset Group Files|*.xpg|XML Files|*.xml|All Files|*.*";
            this.exportFileDialog.RestoreDirectory = true;
            this.exportFileDialog.Title = "Preset Group Export";
            this.exportFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.exportFileDialog_FileOk);
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 200;
            this.Controls.Add(this.presetGroupBox);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OnHandSetupListSetOperationUI";
            this.Size = new System.Drawing.Size(355, 216);
            this.presetGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Explicit interface implementation that forwards to Control.PointToScreen. With (0, 0) it
        /// yields the control's top-left corner in screen coordinates, which the editor uses to
        /// place its name-input dialogs.
        /// </summary>
        System.Drawing.Point IOnHandSetupListSetOpeUI.PointToScreen(System.Drawing.Point p)
        {
            return this.PointToScreen(p);
        }
    }
}
