/*
 * A window that shows a preview image stretched to fill it, under File, View and Recall menus.
 * Callers store a test record with SetTestRecord and set the picture through PreviewImage. The
 * Recall and Data Display clicks wrap the stored record in DisplayPreviewEventArgs and raise
 * RecallRequested or DisplayRequested. Exit closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Summary description for DisplayPreviewForm.
	/// </summary>
	public class DisplayPreviewForm : System.Windows.Forms.Form
	{
		#region EventHandler
		/// <summary>
		/// Carries the record to menu handlers. MissingTestRecord starts false and may be set by a
		/// handler, but this form never reads it back.
		/// </summary>
		public class DisplayPreviewEventArgs : EventArgs
			{
			private ITestRecord		record;
			private bool			missingTestRecord;

			public DisplayPreviewEventArgs(ITestRecord argRecord)
				{
				if(argRecord == null)
					throw new ArgumentNullException();

				record = argRecord;

				missingTestRecord = false;
				}


			public ITestRecord Record
				{
				get {return record;}
				}


            public bool MissingTestRecord
                {
                get
                    {
                    return missingTestRecord;
                    }
                set
                    {
                    missingTestRecord = value;
                    }
                }
			}

		public delegate void DisplayPreviewEventHandler(
		    object sender, DisplayPreviewEventArgs e);

		protected DisplayPreviewEventHandler onRecall;
		protected DisplayPreviewEventHandler onDisplay;
		#endregion

		#region Field
		private ITestRecord		record;
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox previewPictureBox;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuExit;
		private System.Windows.Forms.MenuItem menuView;
		private System.Windows.Forms.MenuItem menuDataDisplay;
		private System.Windows.Forms.MenuItem menuRecall;

	    public DisplayPreviewForm()
			{
			InitializeComponent();

			// Both delegates start with Fallback, so the click handlers can invoke them without
			// null checks.
			onRecall = new DisplayPreviewEventHandler(Fallback);
			onDisplay = new DisplayPreviewEventHandler(Fallback);
			}

        public event DisplayPreviewEventHandler RecallRequested
            {
            add
                {
                onRecall += value;
                }
            remove
                {
                onRecall -= value;
                }
            }


        public event DisplayPreviewEventHandler DisplayRequested
            {
            add
                {
                onDisplay += value;
                }
            remove
                {
                onDisplay -= value;
                }
            }


		public System.Drawing.Image PreviewImage
			{
			get
				{
				return previewPictureBox.Image;
				}
			set
				{
				previewPictureBox.Image = value;
				}
			}


		public void SetTestRecord(ITestRecord item)
			{
			record = item;
			}

		private void menuRecall_Click(object sender, System.EventArgs e)
			{
			// SetTestRecord must have been given a non-null record first, because the args
			// constructor throws ArgumentNullException on null.
			onRecall(sender,new DisplayPreviewEventArgs(record));
			}

		private void menuDataDispaly_Click(object sender, System.EventArgs e)
			{
			onDisplay(sender,new DisplayPreviewEventArgs(record));
			}

		private void menuExit_Click(object sender, System.EventArgs e)
			{
			Close();
			}

        private static void Fallback(object sender, EventArgs args)
            {
            }


        private static void Fallback(object sender, DisplayPreviewEventArgs e)
            {
            }


		/// <summary>
		/// Passing true enables the Recall menu and passing false disables it.
		/// </summary>
		public void LockRecall (bool running)
			{
			menuRecall.Enabled = running;
			}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Top-level menu order comes from the Index values: File 0, View 1, Recall 2.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.previewPictureBox = new System.Windows.Forms.PictureBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuExit = new System.Windows.Forms.MenuItem();
			this.menuView = new System.Windows.Forms.MenuItem();
			this.menuDataDisplay = new System.Windows.Forms.MenuItem();
			this.menuRecall = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// previewPictureBox
			// 
			this.previewPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewPictureBox.Location = new System.Drawing.Point(0, 0);
			this.previewPictureBox.Name = "previewPictureBox";
			this.previewPictureBox.Size = new System.Drawing.Size(384, 262);
			this.previewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.previewPictureBox.TabIndex = 1;
			this.previewPictureBox.TabStop = false;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuFile,
																					  this.menuView,
																					  this.menuRecall});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuExit});
			this.menuFile.Text = "&File";
			// 
			// menuExit
			// 
			this.menuExit.Index = 0;
			this.menuExit.Text = "&Exit";
			this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
			// 
			// menuView
			// 
			this.menuView.Index = 1;
			this.menuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuDataDisplay});
			this.menuView.Text = "&View";
			// 
			// menuDataDisplay
			// 
			this.menuDataDisplay.Index = 0;
			this.menuDataDisplay.Text = "&Data Display";
			this.menuDataDisplay.Click += new System.EventHandler(this.menuDataDispaly_Click);
			// 
			// menuRecall
			// 
			this.menuRecall.Index = 2;
			this.menuRecall.Text = "&Recall";
			this.menuRecall.Click += new System.EventHandler(this.menuRecall_Click);
			// 
			// DisplayPreviewForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 262);
			this.Controls.Add(this.previewPictureBox);
			this.Menu = this.mainMenu1;
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "DisplayPreviewForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DisplayPreviewForm";
			((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
