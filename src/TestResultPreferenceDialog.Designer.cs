namespace Agilent.B1500.Test.Operation
{
    partial class TestResultPreferenceDialog
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.factoryDefaultButton = new System.Windows.Forms.Button();
            this.setupPanel = new System.Windows.Forms.Panel();
            this.testResultPreferenceUIPanel = new System.Windows.Forms.Panel();
            this.registerPanel = new System.Windows.Forms.Panel();
            this.applyButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.testResultPreferenceUI = new Agilent.B1500.Test.Operation.TestResultPreferenceUI();
            this.setupPanel.SuspendLayout();
            this.testResultPreferenceUIPanel.SuspendLayout();
            this.registerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // factoryDefaultButton
            // 
            this.factoryDefaultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.factoryDefaultButton.Location = new System.Drawing.Point(313,377);
            this.factoryDefaultButton.Margin = new System.Windows.Forms.Padding(3,2,3,2);
            this.factoryDefaultButton.Name = "factoryDefaultButton";
            this.factoryDefaultButton.Size = new System.Drawing.Size(168,24);
            this.factoryDefaultButton.TabIndex = 205;
            this.factoryDefaultButton.Text = "Reset to Factory Default ";
            this.factoryDefaultButton.UseVisualStyleBackColor = true;
            this.factoryDefaultButton.Click += new System.EventHandler(this.factoryDefaultButton_Click);
            // 
            // setupPanel
            // 
            this.setupPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.setupPanel.Controls.Add(this.factoryDefaultButton);
            this.setupPanel.Controls.Add(this.testResultPreferenceUIPanel);
            this.setupPanel.Location = new System.Drawing.Point(0,-1);
            this.setupPanel.Margin = new System.Windows.Forms.Padding(5,0,5,0);
            this.setupPanel.Name = "setupPanel";
            this.setupPanel.Size = new System.Drawing.Size(497,410);
            this.setupPanel.TabIndex = 208;
            // 
            // testResultPreferenceUIPanel
            // 
            this.testResultPreferenceUIPanel.Controls.Add(this.testResultPreferenceUI);
            this.testResultPreferenceUIPanel.Location = new System.Drawing.Point(8,10);
            this.testResultPreferenceUIPanel.Margin = new System.Windows.Forms.Padding(0);
            this.testResultPreferenceUIPanel.Name = "testResultPreferenceUIPanel";
            this.testResultPreferenceUIPanel.Size = new System.Drawing.Size(478,352);
            this.testResultPreferenceUIPanel.TabIndex = 2;
            // 
            // registerPanel
            // 
            this.registerPanel.Controls.Add(this.applyButton);
            this.registerPanel.Controls.Add(this.cancelButton);
            this.registerPanel.Controls.Add(this.okButton);
            this.registerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.registerPanel.Location = new System.Drawing.Point(0,412);
            this.registerPanel.Margin = new System.Windows.Forms.Padding(5,3,5,3);
            this.registerPanel.Name = "registerPanel";
            this.registerPanel.Size = new System.Drawing.Size(497,43);
            this.registerPanel.TabIndex = 209;
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.Location = new System.Drawing.Point(397,7);
            this.applyButton.Margin = new System.Windows.Forms.Padding(5,3,5,3);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(86,24);
            this.applyButton.TabIndex = 104;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(301,7);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(5,3,5,3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(86,24);
            this.cancelButton.TabIndex = 103;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(205,7);
            this.okButton.Margin = new System.Windows.Forms.Padding(5,3,5,3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(86,24);
            this.okButton.TabIndex = 102;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // testResultPreferenceUI
            // 
            this.testResultPreferenceUI.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.testResultPreferenceUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testResultPreferenceUI.Location = new System.Drawing.Point(0,0);
            this.testResultPreferenceUI.Margin = new System.Windows.Forms.Padding(0);
            this.testResultPreferenceUI.Name = "testResultPreferenceUI";
            this.testResultPreferenceUI.Size = new System.Drawing.Size(478,352);
            this.testResultPreferenceUI.TabIndex = 0;
            // 
            // TestResultPreferenceDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(497,455);
            this.Controls.Add(this.registerPanel);
            this.Controls.Add(this.setupPanel);
            this.Font = new System.Drawing.Font("MS UI Gothic",9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3,2,3,2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestResultPreferenceDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "";
            this.Text = "Test Result List Preference";
            this.setupPanel.ResumeLayout(false);
            this.testResultPreferenceUIPanel.ResumeLayout(false);
            this.registerPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        
        private System.Windows.Forms.Button factoryDefaultButton;
        private System.Windows.Forms.Panel setupPanel;
        private Agilent.B1500.Test.Operation.TestResultPreferenceUI testResultPreferenceUI;
        private System.Windows.Forms.Panel testResultPreferenceUIPanel;
        private System.Windows.Forms.Panel registerPanel;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
    }
}
