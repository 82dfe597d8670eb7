/*
 * SaveFolderEventArgs carries a folder path, a file name base, an extension and a record
 * collection, all fixed at construction and exposed read-only. TestResultRecordControlUI wraps a
 * single check box, which starts checked. It exposes the check box's checked state as Recordable.
 * It raises RecordableChanged whenever the check box's CheckedChanged fires, whether the user
 * clicks it or code sets Recordable to a different value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Operation {
	/// <summary>
	///    Available information when you save folder at the end of test
	/// </summary>
	public class SaveFolderEventArgs : EventArgs {
		private string folderPath;
		private string fileNameBase;
		private string extension;
		private Products.ServiceInterface.TestRecordCollection bundle;
		public SaveFolderEventArgs( string imagePath, string fileNameBase, string extension,
			Products.ServiceInterface.TestRecordCollection bundle) {
			// The imagePath argument is what FolderPath later returns.
			this.folderPath		= imagePath;
			this.fileNameBase	= fileNameBase;
			this.extension		= extension;
			this.bundle			= bundle;
		}
		public string FolderPath {
			get { return this.folderPath; }
		}
		public string FileNameBase {
			get { return this.fileNameBase; }
		}
		public string Extension {
			get { return this.extension; }
		}
		public Products.ServiceInterface.TestRecordCollection Bundle {
			get { return this.bundle; }
		}
	}
	/// <summary>
	/// Check box control that switches automatic recording of test result data.
	/// </summary>
	public class TestResultRecordControlUI : System.Windows.Forms.UserControl
	{
		#region Windows Forms Controls
		private System.Windows.Forms.CheckBox dataRecordCheckBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		private EventHandler onRecordableChanged;

		#region Constructor, Destructor
		public TestResultRecordControlUI() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.onRecordableChanged += new EventHandler( Fallback);
		}
		#endregion
		#region Data Member for External Constractur
		/// <summary>
		/// Outside handlers are chained onto the same delegate that already holds Fallback, so
		/// removing every outside handler still leaves it callable.
		/// </summary>
		public event EventHandler RecordableChanged {
			add {
				this.onRecordableChanged += value;
			}
			remove {
				this.onRecordableChanged -= value;
			}
		}
		public bool Recordable {
			get { 
				return this.dataRecordCheckBox.Checked; 
			}
			set {
				this.dataRecordCheckBox.Checked = value;
			}
		}
		#endregion

		#region UI Handler
		private void dataRecordCheckBox_CheckedChanged(object sender, System.EventArgs  args)
		{
			// The sender is this control, not the inner check box, and no state is passed;
			// handlers read Recordable to learn the new value.
			this.onRecordableChanged(
				this,
				EventArgs.Empty
			);
		}
		#endregion
		#region fallback method
		private static void Fallback( object sender, EventArgs args) {
		}
		#endregion
		#region Clean up any resources being used.
		/// <summary>
		/// The check box is owned through Controls and is disposed by the base call; components is
		/// only disposed when it was created.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dataRecordCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// dataRecordCheckBox
			// 
			this.dataRecordCheckBox.Checked = true;
			this.dataRecordCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.dataRecordCheckBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dataRecordCheckBox.Location = new System.Drawing.Point(0, 0);
			this.dataRecordCheckBox.Name = "dataRecordCheckBox";
			this.dataRecordCheckBox.Size = new System.Drawing.Size(232, 18);
			this.dataRecordCheckBox.TabIndex = 9;
			this.dataRecordCheckBox.Text = "Record Test Result Data Automatically";
			this.dataRecordCheckBox.CheckedChanged += new System.EventHandler(this.dataRecordCheckBox_CheckedChanged);
			// 
			// TestResultRecordControl
			// 
			this.Controls.Add(this.dataRecordCheckBox);
			this.Font = new System.Drawing.Font("Tahoma", 10F);
			this.Name = "TestResultRecordControlUI";
			this.Size = new System.Drawing.Size(232, 16);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
