namespace Agilent.B1500.Test.Operation
{
    partial class TestOperationUI
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel = new System.Windows.Forms.Panel();
            this.testOperationSplitContainer = new System.Windows.Forms.SplitContainer();
            this.setupPanel = new Agilent.B1500.GuiModels.PanelInvokeSizeChanged();
            this.testSetupSplitContainer = new System.Windows.Forms.SplitContainer();
            this.setupOpPanel = new System.Windows.Forms.Panel();
            this.testSetupUI = new Agilent.B1500.Test.Operation.TestSetupUI();
            this.ohslPanel = new System.Windows.Forms.Panel();
            this.onHandSetupListSetUI = new Agilent.B1500.Test.Operation.OnHandSetupListSetUI();
            this.runPanel = new System.Windows.Forms.Panel();
            this.testExecutionUI = new Agilent.B1500.Test.Operation.TestExecutionUI();
            this.testTargetIdUI = new Agilent.B1500.Test.Operation.TestTargetIdUI();
            this.testResultListUI = new Agilent.B1500.Test.Operation.TestResultCheckBoxListUI();
            this.panel.SuspendLayout();
            this.testOperationSplitContainer.Panel1.SuspendLayout();
            this.testOperationSplitContainer.Panel2.SuspendLayout();
            this.testOperationSplitContainer.SuspendLayout();
            this.setupPanel.SuspendLayout();
            this.testSetupSplitContainer.Panel1.SuspendLayout();
            this.testSetupSplitContainer.Panel2.SuspendLayout();
            this.testSetupSplitContainer.SuspendLayout();
            this.setupOpPanel.SuspendLayout();
            this.ohslPanel.SuspendLayout();
            this.runPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.testOperationSplitContainer);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(952, 710);
            this.panel.TabIndex = 0;
            // 
            // testOperationSplitContainer
            // 
            this.testOperationSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testOperationSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.testOperationSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.testOperationSplitContainer.Name = "testOperationSplitContainer";
            this.testOperationSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // testOperationSplitContainer.Panel1
            // 
            this.testOperationSplitContainer.Panel1.Controls.Add(this.setupPanel);
            this.testOperationSplitContainer.Panel1MinSize = 176;
            // 
            // testOperationSplitContainer.Panel2
            // 
            this.testOperationSplitContainer.Panel2.Controls.Add(this.testResultListUI);
            this.testOperationSplitContainer.Size = new System.Drawing.Size(952, 710);
            this.testOperationSplitContainer.SplitterDistance = 567;
            this.testOperationSplitContainer.SplitterIncrement = 6;
            this.testOperationSplitContainer.SplitterWidth = 6;
            this.testOperationSplitContainer.TabIndex = 3;
            this.testOperationSplitContainer.TabStop = false;
            this.testOperationSplitContainer.DoubleClick += new System.EventHandler(this.testOperationSplitContainer_DoubleClick);
            // 
            // setupPanel
            // 
            this.setupPanel.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.setupPanel.Controls.Add(this.testSetupSplitContainer);
            this.setupPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.setupPanel.Location = new System.Drawing.Point(0, 0);
            this.setupPanel.Name = "setupPanel";
            this.setupPanel.Size = new System.Drawing.Size(952, 567);
            this.setupPanel.TabIndex = 0;
            // 
            // testSetupSplitContainer
            // 
            this.testSetupSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testSetupSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.testSetupSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.testSetupSplitContainer.Name = "testSetupSplitContainer";
            // 
            // testSetupSplitContainer.Panel1
            // 
            this.testSetupSplitContainer.Panel1.Controls.Add(this.setupOpPanel);
            this.testSetupSplitContainer.Panel1.Resize += new System.EventHandler(this.testSetupSplitContainer_Panel1_Resize);
            this.testSetupSplitContainer.Panel1MinSize = 465;
            // 
            // testSetupSplitContainer.Panel2
            // 
            this.testSetupSplitContainer.Panel2.Controls.Add(this.ohslPanel);
            this.testSetupSplitContainer.Panel2MinSize = 132;
            this.testSetupSplitContainer.Size = new System.Drawing.Size(952, 567);
            this.testSetupSplitContainer.SplitterDistance = 798;
            this.testSetupSplitContainer.SplitterIncrement = 3;
            this.testSetupSplitContainer.SplitterWidth = 6;
            this.testSetupSplitContainer.TabIndex = 2;
            this.testSetupSplitContainer.TabStop = false;
            this.testSetupSplitContainer.SplitterMoving += new System.Windows.Forms.SplitterCancelEventHandler(this.testSetupSplitContainer_SplitterMoving);
            this.testSetupSplitContainer.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.testSetupSplitContainer_MouseDoubleClick);
            this.testSetupSplitContainer.Resize += new System.EventHandler(this.testSetupSplitContainer_Resize);
            // 
            // setupOpPanel
            // 
            this.setupOpPanel.Controls.Add(this.testSetupUI);
            this.setupOpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.setupOpPanel.Location = new System.Drawing.Point(0, 0);
            this.setupOpPanel.Name = "setupOpPanel";
            this.setupOpPanel.Size = new System.Drawing.Size(798, 567);
            this.setupOpPanel.TabIndex = 0;
            // 
            // testSetupUI
            // 
            this.testSetupUI.AutoScroll = true;
            this.testSetupUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testSetupUI.Location = new System.Drawing.Point(0, 0);
            this.testSetupUI.Name = "testSetupUI";
            this.testSetupUI.Size = new System.Drawing.Size(798, 567);
            this.testSetupUI.TabControlEnabled = true;
            this.testSetupUI.TabIndex = 0;
            // 
            // ohslPanel
            // 
            this.ohslPanel.Controls.Add(this.onHandSetupListSetUI);
            this.ohslPanel.Controls.Add(this.runPanel);
            this.ohslPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ohslPanel.Location = new System.Drawing.Point(0, 0);
            this.ohslPanel.Name = "ohslPanel";
            this.ohslPanel.Size = new System.Drawing.Size(148, 567);
            this.ohslPanel.TabIndex = 1;
            // 
            // onHandSetupListSetUI
            // 
            this.onHandSetupListSetUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.onHandSetupListSetUI.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.onHandSetupListSetUI.Location = new System.Drawing.Point(0, 152);
            this.onHandSetupListSetUI.Name = "onHandSetupListSetUI";
            this.onHandSetupListSetUI.Size = new System.Drawing.Size(148, 415);
            this.onHandSetupListSetUI.TabIndex = 3;
            // 
            // runPanel
            // 
            this.runPanel.Controls.Add(this.testExecutionUI);
            this.runPanel.Controls.Add(this.testTargetIdUI);
            this.runPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.runPanel.Location = new System.Drawing.Point(0, 0);
            this.runPanel.Margin = new System.Windows.Forms.Padding(0);
            this.runPanel.Name = "runPanel";
            this.runPanel.Size = new System.Drawing.Size(148, 152);
            this.runPanel.TabIndex = 2;
            // 
            // testExecutionUI
            // 
            this.testExecutionUI.AbortButtonEnabled = false;
            this.testExecutionUI.AppendButtonEnabled = false;
            this.testExecutionUI.CounterEnabled = true;
            this.testExecutionUI.CounterResetButtonEnabled = true;
            this.testExecutionUI.Location = new System.Drawing.Point(1, -2);
            this.testExecutionUI.Name = "testExecutionUI";
            this.testExecutionUI.RepeatButtonEnabled = false;
            this.testExecutionUI.RunOptionButtonEnabled = true;
            this.testExecutionUI.SingleButtonEnabled = true;
            this.testExecutionUI.Size = new System.Drawing.Size(134, 110);
            this.testExecutionUI.TabIndex = 0;
            // 
            // testTargetIdUI
            // 
            this.testTargetIdUI.Location = new System.Drawing.Point(1, 110);
            this.testTargetIdUI.Name = "testTargetIdUI";
            this.testTargetIdUI.Size = new System.Drawing.Size(134, 40);
            this.testTargetIdUI.TabIndex = 1;
            // 
            // testResultListUI
            // 
            this.testResultListUI.AppendDataDisplayed = false;
            this.testResultListUI.ApplicationTestExpanded = false;
            this.testResultListUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testResultListUI.Location = new System.Drawing.Point(0, 0);
            this.testResultListUI.Name = "testResultListUI";
            this.testResultListUI.NonPreservedVisible = false;
            this.testResultListUI.Size = new System.Drawing.Size(952, 137);
            this.testResultListUI.TabIndex = 2;
            this.testResultListUI.TestResultListHandleVisible = false;
            // 
            // TestOperationUI
            // 
            this.Controls.Add(this.panel);
            this.Name = "TestOperationUI";
            this.Size = new System.Drawing.Size(952, 710);
            this.panel.ResumeLayout(false);
            this.testOperationSplitContainer.Panel1.ResumeLayout(false);
            this.testOperationSplitContainer.Panel2.ResumeLayout(false);
            this.testOperationSplitContainer.ResumeLayout(false);
            this.setupPanel.ResumeLayout(false);
            this.testSetupSplitContainer.Panel1.ResumeLayout(false);
            this.testSetupSplitContainer.Panel2.ResumeLayout(false);
            this.testSetupSplitContainer.ResumeLayout(false);
            this.setupOpPanel.ResumeLayout(false);
            this.ohslPanel.ResumeLayout(false);
            this.runPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
       
        private System.Windows.Forms.Panel panel;
        private TestSetupUI testSetupUI;
        private TestTargetIdUI testTargetIdUI;
        private OnHandSetupListSetUI onHandSetupListSetUI;
        private TestResultCheckBoxListUI testResultListUI;
        private TestExecutionUI testExecutionUI;
        private System.Windows.Forms.Panel setupOpPanel;
        private System.Windows.Forms.Panel ohslPanel;
        private GuiModels.PanelInvokeSizeChanged setupPanel;
        private System.Windows.Forms.Panel runPanel;
        private System.Windows.Forms.SplitContainer testOperationSplitContainer;
        private System.Windows.Forms.SplitContainer testSetupSplitContainer;

        System.Windows.Forms.Form ITestOperationUI.ParentForm
        {
            get { return this.ParentForm; }
        }
    }
}
