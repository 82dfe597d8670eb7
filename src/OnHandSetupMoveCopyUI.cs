/*
 * Places two on-hand setup lists side by side with a centre panel that holds move-left and
 * move-right buttons and a Copy check box. Button clicks and check changes are passed on as events
 * to the owner, which does the moving or copying. The owner reaches the lists through OhsListLeft
 * and OhsListRight, and uses the Enabled properties to turn the controls on or off. Both buttons
 * start disabled and Copy starts checked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
	public class OnHandSetupMoveCopyUI : UserControl, IOnHandSetupMoveCopyUI
	{	
		/// <summary>
		/// Each delegate starts as an empty Fallback in the constructor, so the click and check
		/// handlers can invoke it without a null check.
		/// </summary>
		private EventHandler moveToLeftClicked;
		private EventHandler moveToRightClicked;
		private EventHandler copyCheckedChanged;

		#region Constructor

		public OnHandSetupMoveCopyUI()
		{
			this.InitializeComponent();

			this.moveToLeftClicked = new EventHandler(Fallback);
			this.moveToRightClicked = new EventHandler(Fallback);
			this.copyCheckedChanged = new EventHandler(Fallback);
        }

		#endregion

		#region Event

		public event EventHandler MoveRightClicked 
		{
			add    { this.moveToRightClicked += value; }
			remove { this.moveToRightClicked -= value; }
		}

		public event EventHandler MoveLeftClicked 
		{
			add    { this.moveToLeftClicked += value; }
			remove { this.moveToLeftClicked-= value; }
		}

		public event EventHandler CopyCheckedChanged 
		{
			add    { this.copyCheckedChanged += value; }
			remove { this.copyCheckedChanged -= value; }
        }

		#endregion


		#region Property

		public bool CopyChecked
		{
			get { return this.copyCheckBox.Checked; }
		}

        public bool CopyCheckEnabled
        {
            get { return this.copyCheckBox.Enabled; }
            set { this.copyCheckBox.Enabled = value; }
        }

		public bool MoveRightEnabled
		{
			get { return this.moveRightButton.Enabled; }
			set { this.moveRightButton.Enabled = value; }
		}

		public bool MoveLeftEnabled
		{
			get { return this.moveLeftButton.Enabled; }
			set { this.moveLeftButton.Enabled = value; }
        }

        public IOnHandSetupListOpeUI OhsListRight 
        {
            get { return this.onHandSetupListR; }
        }
        public IOnHandSetupListOpeUI OhsListLeft
        {
            get { return this.onHandSetupListL; }
        }
		#endregion

        /// <summary>
        /// Both lists receive the same itemizer instance.
        /// </summary>
        public void SetItemizer(IItemizer itemizer)
        {
            onHandSetupListL.SetItemizer(itemizer);
            onHandSetupListR.SetItemizer(itemizer);
        }

		#region Protected Method

        /// <summary>
        /// Splits the width between the two list panels so that the centre panel keeps its designer
        /// width. For example, with a width of 747 and a centre panel of 104, the left panel
        /// becomes 321 wide, the centre panel starts at 321, and the right panel starts at 425 and
        /// is 322 wide. Any odd pixel goes to the right panel.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            listPanelL.Width = (this.Width - operationPanel.Width) / 2;
            operationPanel.Left = listPanelL.Right;
            listPanelR.Left = operationPanel.Right;
            listPanelR.Width = this.Width - listPanelR.Left;
        
        }

		#endregion

		#region Private Function

        /// <summary>
        /// Shows the wait cursor while subscribers run, and the finally block restores the previous
        /// cursor even if a handler throws. The button, not this control, is passed on as the
        /// sender.
        /// </summary>
        private void moveRightButton_Click(object sender, EventArgs e)
        {
            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.moveToRightClicked(sender, EventArgs.Empty);
            }
            finally
            {
                Cursor.Current = cur;
            }
        }

        private void moveLeftButton_Click(object sender, EventArgs e)
        {
            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.moveToLeftClicked(sender, EventArgs.Empty);
            }
            finally
            {
                Cursor.Current = cur;
            }
        }

		#endregion

		#region Private Method

        private static void Fallback(object sender, EventArgs e)
		{
		}

		#endregion

        /// <summary>
        /// The check box is forwarded as the sender. Subscribers can read the new state through
        /// CopyChecked.
        /// </summary>
        private void copyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.copyCheckedChanged(sender, e);
        }

#region -- Windows フォーム デザイナで生成されたコード --

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnHandSetupMoveCopyUI));
            this.moveLeftButton = new System.Windows.Forms.Button();
            this.buttonsImageList = new System.Windows.Forms.ImageList(this.components);
            this.moveRightButton = new System.Windows.Forms.Button();
            this.copyCheckBox = new System.Windows.Forms.CheckBox();
            this.onHandSetupListL = new Agilent.B1500.Test.Operation.OnHandSetupListOperationUI();
            this.onHandSetupListR = new Agilent.B1500.Test.Operation.OnHandSetupListOperationUI();
            this.listPanelL = new System.Windows.Forms.Panel();
            this.operationPanel = new System.Windows.Forms.Panel();
            this.listPanelR = new System.Windows.Forms.Panel();
            this.listPanelL.SuspendLayout();
            this.operationPanel.SuspendLayout();
            this.listPanelR.SuspendLayout();
            this.SuspendLayout();
            // 
            // moveLeftButton
            // 
            this.moveLeftButton.Enabled = false;
            this.moveLeftButton.ImageIndex = 1;
            this.moveLeftButton.ImageList = this.buttonsImageList;
            this.moveLeftButton.Location = new System.Drawing.Point(9, 226);
            this.moveLeftButton.Name = "moveLeftButton";
            this.moveLeftButton.Size = new System.Drawing.Size(86, 32);
            this.moveLeftButton.TabIndex = 13;
            this.moveLeftButton.Click += new System.EventHandler(this.moveLeftButton_Click);
            // 
            // buttonsImageList
            // 
            this.buttonsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonsImageList.ImageStream")));
            this.buttonsImageList.TransparentColor = System.Drawing.Color.White;
            this.buttonsImageList.Images.SetKeyName(0, "");
            this.buttonsImageList.Images.SetKeyName(1, "");
            // 
            // moveRightButton
            // 
            this.moveRightButton.Enabled = false;
            this.moveRightButton.ImageIndex = 0;
            this.moveRightButton.ImageList = this.buttonsImageList;
            this.moveRightButton.Location = new System.Drawing.Point(9, 188);
            this.moveRightButton.Name = "moveRightButton";
            this.moveRightButton.Size = new System.Drawing.Size(86, 32);
            this.moveRightButton.TabIndex = 12;
            this.moveRightButton.Click += new System.EventHandler(this.moveRightButton_Click);
            // 
            // copyCheckBox
            // 
            this.copyCheckBox.Checked = true;
            this.copyCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.copyCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.copyCheckBox.Location = new System.Drawing.Point(9, 158);
            this.copyCheckBox.Name = "copyCheckBox";
            this.copyCheckBox.Size = new System.Drawing.Size(86, 24);
            this.copyCheckBox.TabIndex = 11;
            this.copyCheckBox.Text = "Copy";
            this.copyCheckBox.CheckedChanged += new System.EventHandler(this.copyCheckBox_CheckedChanged);
            // 
            // onHandSetupListL
            // 
            this.onHandSetupListL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.onHandSetupListL.Location = new System.Drawing.Point(8, 20);
            this.onHandSetupListL.Name = "onHandSetupListL";
            this.onHandSetupListL.Size = new System.Drawing.Size(299, 376);
            this.onHandSetupListL.TabIndex = 21;
            // 
            // onHandSetupListR
            // 
            this.onHandSetupListR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.onHandSetupListR.Location = new System.Drawing.Point(8, 20);
            this.onHandSetupListR.Name = "onHandSetupListR";
            this.onHandSetupListR.Size = new System.Drawing.Size(300, 376);
            this.onHandSetupListR.TabIndex = 22;
            // 
            // listPanelL
            // 
            this.listPanelL.Controls.Add(this.onHandSetupListL);
            this.listPanelL.Location = new System.Drawing.Point(0, 0);
            this.listPanelL.Name = "listPanelL";
            this.listPanelL.Size = new System.Drawing.Size(315, 416);
            this.listPanelL.TabIndex = 23;
            // 
            // operationPanel
            // 
            this.operationPanel.Controls.Add(this.moveLeftButton);
            this.operationPanel.Controls.Add(this.copyCheckBox);
            this.operationPanel.Controls.Add(this.moveRightButton);
            this.operationPanel.Location = new System.Drawing.Point(318, 0);
            this.operationPanel.Name = "operationPanel";
            this.operationPanel.Size = new System.Drawing.Size(104, 416);
            this.operationPanel.TabIndex = 24;
            // 
            // listPanelR
            // 
            this.listPanelR.Controls.Add(this.onHandSetupListR);
            this.listPanelR.Location = new System.Drawing.Point(426, 0);
            this.listPanelR.Name = "listPanelR";
            this.listPanelR.Size = new System.Drawing.Size(316, 416);
            this.listPanelR.TabIndex = 25;
            // 
            // OnHandSetupMoveCopyUI
            // 
            this.Controls.Add(this.listPanelR);
            this.Controls.Add(this.operationPanel);
            this.Controls.Add(this.listPanelL);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OnHandSetupMoveCopyUI";
            this.Size = new System.Drawing.Size(747, 416);
            this.listPanelL.ResumeLayout(false);
            this.operationPanel.ResumeLayout(false);
            this.listPanelR.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        private System.Windows.Forms.Button moveLeftButton;
        private System.Windows.Forms.Button moveRightButton;
        private System.Windows.Forms.CheckBox copyCheckBox;
        private System.Windows.Forms.ImageList buttonsImageList;
        private OnHandSetupListOperationUI onHandSetupListL;
        private OnHandSetupListOperationUI onHandSetupListR;
        private System.Windows.Forms.Panel listPanelL;
        private System.Windows.Forms.Panel operationPanel;
        private System.Windows.Forms.Panel listPanelR;

#endregion


	}
}
