namespace Agilent.B1500.Test.Operation
{
    partial class TestResultExportConfirmForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelInstruction = new System.Windows.Forms.Label();
            this.radioButtonUseFolderExport = new System.Windows.Forms.RadioButton();
            this.radioButtonExportIntoOneFile = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(260, 152);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.buttonCancel.TabIndex = 20;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOK.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(140, 152);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.buttonOK.TabIndex = 19;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelInstruction
            // 
            this.labelInstruction.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelInstruction.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelInstruction.Location = new System.Drawing.Point(40, 20);
            this.labelInstruction.Name = "labelInstruction";
            this.labelInstruction.Size = new System.Drawing.Size(400, 40);
            this.labelInstruction.TabIndex = 18;
            this.labelInstruction.Text = "You are exporting multiple test results into one file.\r\nYou can use Folder Export" +
                " function for multiple test results.";
            // 
            // radioButtonUseFolderExport
            // 
            this.radioButtonUseFolderExport.AutoSize = true;
            this.radioButtonUseFolderExport.Checked = true;
            this.radioButtonUseFolderExport.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.radioButtonUseFolderExport.Location = new System.Drawing.Point(66, 75);
            this.radioButtonUseFolderExport.Name = "radioButtonUseFolderExport";
            this.radioButtonUseFolderExport.Size = new System.Drawing.Size(279, 20);
            this.radioButtonUseFolderExport.TabIndex = 21;
            this.radioButtonUseFolderExport.TabStop = true;
            this.radioButtonUseFolderExport.Text = "Use Folder Export function. (Recommended)";
            this.radioButtonUseFolderExport.UseVisualStyleBackColor = true;
            // 
            // radioButtonExportIntoOneFile
            // 
            this.radioButtonExportIntoOneFile.AutoSize = true;
            this.radioButtonExportIntoOneFile.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.radioButtonExportIntoOneFile.Location = new System.Drawing.Point(66, 101);
            this.radioButtonExportIntoOneFile.Name = "radioButtonExportIntoOneFile";
            this.radioButtonExportIntoOneFile.Size = new System.Drawing.Size(137, 20);
            this.radioButtonExportIntoOneFile.TabIndex = 22;
            this.radioButtonExportIntoOneFile.Text = "Export into one file.";
            this.radioButtonExportIntoOneFile.UseVisualStyleBackColor = true;
            // 
            // TestResultExportConfirmForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 188);
            this.Controls.Add(this.radioButtonExportIntoOneFile);
            this.Controls.Add(this.radioButtonUseFolderExport);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelInstruction);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TestResultExportConfirmForm";
            this.Text = "Test Result Export Confirmation";
            this.Load += new System.EventHandler(this.TestResultExportConfirmForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelInstruction;
        private System.Windows.Forms.RadioButton radioButtonUseFolderExport;
        private System.Windows.Forms.RadioButton radioButtonExportIntoOneFile;
    }
}
