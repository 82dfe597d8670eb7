using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Operation.ApplicationTest
{
	/// <summary>
	/// Dialog that picks the folder into which several test definitions (favorite setups) are
	/// exported, one file each. The owner reads the folder through FolderPathUI and writes the
	/// files from its Triggered handler.
	/// </summary>
	public class TestDefinitionFolderExportForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Raised when Export is clicked. A handler sets Cancel to keep the dialog open.
		/// </summary>
		public event CancelEventHandler Triggered;

		public TestDefinitionFolderExportForm()
		{
			InitializeComponent();

			// Never null, so the raise site needs no check.
			Triggered += new CancelEventHandler(Fallback);

			folderPathUI.ExportPathNameChanged += new EventHandler(folderPathUI_ExportPathNameChanged);
			LockOkButton();
		}

		#region Public properties

		/// <summary>
		/// The destination folder part of the dialog.
		/// </summary>
		public ITestResultFolderPathUI FolderPathUI
		{
			get
			{
				return this.folderPathUI;
			}
		}

		#endregion

		#region Private methods

		private static void Fallback(object sender, CancelEventArgs e) { }

		// Export is offered only when a folder is given.
		private void LockOkButton()
		{
			buttonOK.Enabled = folderPathUI.ExportPathName != string.Empty;
		}

		private void folderPathUI_ExportPathNameChanged(object sender, EventArgs e)
		{
			LockOkButton();
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			CancelEventArgs cancel = new CancelEventArgs();

			// A folder typed or kept from an earlier export may be gone; make it again so the
			// files have somewhere to go.
			try
			{
				Directory.CreateDirectory(folderPathUI.ExportPathName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			this.Triggered(this, cancel);

			// Closed unless a handler cancelled; the instance is reused, so its folder is kept.
			if (!cancel.Cancel)
			{
				this.DialogResult = DialogResult.OK;
				this.Hide();
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Hide();
		}

		#endregion

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.folderPathUI = new Agilent.B1500.Test.Operation.TestResultFolderPathUI();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// folderPathUI
			// 
			this.folderPathUI.ExportPathName = "";
			this.folderPathUI.Location = new System.Drawing.Point(12, 8);
			this.folderPathUI.Name = "folderPathUI";
			this.folderPathUI.Size = new System.Drawing.Size(765, 83);
			this.folderPathUI.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
			this.buttonOK.Font = new System.Drawing.Font("Tahoma", 9F);
			this.buttonOK.Location = new System.Drawing.Point(587, 100);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(86, 24);
			this.buttonOK.TabIndex = 101;
			this.buttonOK.Text = "Export";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 9F);
			this.buttonCancel.Location = new System.Drawing.Point(691, 100);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(86, 24);
			this.buttonCancel.TabIndex = 102;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// TestDefinitionFolderExportForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(789, 136);
			this.Controls.Add(this.folderPathUI);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TestDefinitionFolderExportForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Test Definition Folder Export";
			this.ResumeLayout(false);
		}

		private Agilent.B1500.Test.Operation.TestResultFolderPathUI folderPathUI;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		#endregion
	}
}
