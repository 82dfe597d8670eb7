/*
 * A user control that holds a read-only folder path box, filled by the Browse dialog or emptied by
 * Clear. Every text change is forwarded through ExportPathNameChanged. The event's backing
 * delegate is seeded with a no-op and updated by lock-free compare-exchange loops, so raising it
 * needs no null check. ExportPathName and the text box's proxy getter both read the same trimmed
 * text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
	public class TestResultFolderPathUI : System.Windows.Forms.UserControl, ITestResultFolderPathUI
	{
        /// <summary>
        /// Holds Fallback plus any subscribers. Outside code cannot remove Fallback, so this is not
        /// null once the constructor has run.
        /// </summary>
        event EventHandler eb;

        public event EventHandler ExportPathNameChanged
        {
            add
            {
                EventHandler a, b;
                // Delegates are immutable, so each pass builds a new combined delegate and swaps
                // it in only if the field still holds the value read. If another thread changed
                // the field in between, the loop retries.
                do
                {
                    a = eb;
                    var d = (EventHandler)Delegate.Combine(a, value);
                    b = System.Threading.Interlocked.CompareExchange(ref eb, d, a);
                }
                while (!object.ReferenceEquals(b, a));
            }
            remove
            {
                EventHandler a, b;
                do
                {
                    a = eb;
                    // Delegate.Remove drops the last matching handler; if the handler is not
                    // present, the delegate is left unchanged.
                    var d = (EventHandler)Delegate.Remove(a, value);
                    b = System.Threading.Interlocked.CompareExchange(ref eb, d, a);
                }
                while (!object.ReferenceEquals(b, a));
            }
        }

        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.GroupBox exportFolderGroup;
        private System.Windows.Forms.Label folderPathLabel;
        private System.Windows.Forms.Button expotFolderBrowseButton;
        private Agilent.B1500.GuiModels.TextBoxStringField exportFolderTextBox;
        private System.Windows.Forms.FolderBrowserDialog exportFolderDialog;
        private System.Windows.Forms.Button expotFolderClearButton;
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public TestResultFolderPathUI()
        {
            InitializeComponent();

            // This must be set before the TextChanged handler is attached, because that handler
            // invokes eb without checking it.
            eb = Fallback;

            // The text is cleared before the handler is attached, so this initial reset raises no
            // ExportPathNameChanged.
            exportFolderTextBox.Text = string.Empty;
            exportFolderTextBox.TextChanged += new EventHandler(exportFolderTextBox_TextChanged);

            // Only the getter slot is supplied, so the field's coordinator reads the trimmed path
            // through GetExportFolderPath; the set, script and enumerating slots are passed as
            // null.
            exportFolderTextBox.Coordinator.Proxy = new StringProxy
                (
                  (StringProxy.SetValueMethod)null
                , GetExportFolderPath
                , (StringProxy.SetScriptMethod)null
                , (StringProxy.GetScriptMethod)null
                , (StringProxy.EnumeratingMethod)null
                );
        }

        public string ExportPathName
        {
            get
            {
                return GetExportFolderPath();
            }
            set
            {
                // A null value becomes an empty string and other values are trimmed before they
                // are stored.
                exportFolderTextBox.Text = (value == null) ? string.Empty : value.Trim();
            }
        }

        private string GetExportFolderPath()
        {
            // Surrounding whitespace is dropped, so text "  results  " is returned as "results".
            return exportFolderTextBox.Text.Trim();
        }

        private void expotFolderBrowseButton_Click(object sender, System.EventArgs e)
        {
            // If the dialog is cancelled, the current path is kept.
            if (exportFolderDialog.ShowDialog() == DialogResult.OK)
            {
                exportFolderTextBox.Text = exportFolderDialog.SelectedPath;
            }
        }

        private void exportFolderTextBox_TextChanged(object sender, EventArgs e)
        {
            // Subscribers receive the text box as sender, not this control.
            eb(sender, e);
        }

        /// <summary>
        /// A no-op seed that keeps the event delegate non-null.
        /// </summary>
        private static void Fallback(object sender, EventArgs e) { }

        private void expotFolderClearButton_Click(object sender, System.EventArgs e)
        {
            // The text box is read-only, so Browse and Clear are the only ways the user can change
            // the path.
            exportFolderTextBox.Text = string.Empty;
        }

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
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
            this.panel = new System.Windows.Forms.Panel();
            this.exportFolderGroup = new System.Windows.Forms.GroupBox();
            this.folderPathLabel = new System.Windows.Forms.Label();
            this.expotFolderBrowseButton = new System.Windows.Forms.Button();
            this.exportFolderTextBox = new Agilent.B1500.GuiModels.TextBoxStringField();
            this.exportFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.expotFolderClearButton = new System.Windows.Forms.Button();
            this.panel.SuspendLayout();
            this.exportFolderGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.exportFolderGroup);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(431, 80);
            this.panel.TabIndex = 0;
            // 
            // exportFolderGroup
            // 
            this.exportFolderGroup.Controls.Add(this.expotFolderClearButton);
            this.exportFolderGroup.Controls.Add(this.folderPathLabel);
            this.exportFolderGroup.Controls.Add(this.expotFolderBrowseButton);
            this.exportFolderGroup.Controls.Add(this.exportFolderTextBox);
            this.exportFolderGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportFolderGroup.Font = new System.Drawing.Font("Tahoma", 10F);
            this.exportFolderGroup.Location = new System.Drawing.Point(0, 0);
            this.exportFolderGroup.Name = "exportFolderGroup";
            this.exportFolderGroup.Size = new System.Drawing.Size(431, 80);
            this.exportFolderGroup.TabIndex = 2;
            this.exportFolderGroup.TabStop = false;
            this.exportFolderGroup.Text = "Destination for Export";
            // 
            // folderPathLabel
            // 
            this.folderPathLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.folderPathLabel.Location = new System.Drawing.Point(24, 22);
            this.folderPathLabel.Name = "folderPathLabel";
            this.folderPathLabel.Size = new System.Drawing.Size(106, 22);
            this.folderPathLabel.TabIndex = 0;
            this.folderPathLabel.Text = "Folder Path :";
            // 
            // expotFolderBrowseButton
            // 
            this.expotFolderBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.expotFolderBrowseButton.BackColor = System.Drawing.SystemColors.Control;
            this.expotFolderBrowseButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.expotFolderBrowseButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.expotFolderBrowseButton.Location = new System.Drawing.Point(240, 47);
            this.expotFolderBrowseButton.Name = "expotFolderBrowseButton";
            this.expotFolderBrowseButton.Size = new System.Drawing.Size(86, 24);
            this.expotFolderBrowseButton.TabIndex = 2;
            this.expotFolderBrowseButton.Text = "B&rowse...";
            this.expotFolderBrowseButton.UseVisualStyleBackColor = false;
            this.expotFolderBrowseButton.Click += new System.EventHandler(this.expotFolderBrowseButton_Click);
            // 
            // exportFolderTextBox
            // 
            this.exportFolderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.exportFolderTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.exportFolderTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportFolderTextBox.Location = new System.Drawing.Point(24, 47);
            this.exportFolderTextBox.Name = "exportFolderTextBox";
            this.exportFolderTextBox.PasswordChar = '\0';
            this.exportFolderTextBox.ReadOnly = true;
            this.exportFolderTextBox.Size = new System.Drawing.Size(210, 24);
            this.exportFolderTextBox.TabIndex = 1;
            // 
            // expotFolderClearButton
            // 
            this.expotFolderClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.expotFolderClearButton.BackColor = System.Drawing.SystemColors.Control;
            this.expotFolderClearButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.expotFolderClearButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.expotFolderClearButton.Location = new System.Drawing.Point(332, 47);
            this.expotFolderClearButton.Name = "expotFolderClearButton";
            this.expotFolderClearButton.Size = new System.Drawing.Size(86, 24);
            this.expotFolderClearButton.TabIndex = 3;
            this.expotFolderClearButton.Text = "C&lear";
            this.expotFolderClearButton.UseVisualStyleBackColor = false;
            this.expotFolderClearButton.Click += new System.EventHandler(this.expotFolderClearButton_Click);
            // 
            // TestResultFolderPathUI
            // 
            this.Controls.Add(this.panel);
            this.Name = "TestResultFolderPathUI";
            this.Size = new System.Drawing.Size(431, 80);
            this.panel.ResumeLayout(false);
            this.exportFolderGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

       
    }
}
