/*
 * A fixed-border dialog without a control box that hosts three option controls supplied by the
 * caller. The designer places placeholder instances of the same types. The constructor swaps each
 * placeholder for the caller's control, copying its Location and TabIndex so that position and tab
 * order follow the designer layout. The placeholder is then removed and disposed. Clicking Close
 * ends the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.Analysis.Operation;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation {
	public class RunOptionDialog : AutoForm {
		public RunOptionDialog( TestResultRecordControlUI dataRecordUI, DataDisplayAllocationUI displayAllocationUI, TestResultEditorVisibleControlUI resutlEditorVisibleUI ) {
			this.InitializeComponent();
			// Layout is suspended so the three swaps cause one layout pass at ResumeLayout instead
			// of one per change.
			this.SuspendLayout();

			// Placement is copied before the placeholder is removed and disposed, while its values
			// are still at hand.
			dataRecordUI.Location = this.dummyTestResultRecordControlUI.Location;
			dataRecordUI.TabIndex = this.dummyTestResultRecordControlUI.TabIndex;
			this.Controls.Remove( this.dummyTestResultRecordControlUI );
			// As a child of the form, the caller's control is disposed along with this dialog.
			this.Controls.Add( dataRecordUI );
			this.dummyTestResultRecordControlUI.Dispose();

			resutlEditorVisibleUI.Location = this.dummyTestResultEditorVisibleControlUI.Location;
			resutlEditorVisibleUI.TabIndex = this.dummyTestResultEditorVisibleControlUI.TabIndex;
			this.Controls.Remove( this.dummyTestResultEditorVisibleControlUI );
			this.Controls.Add( resutlEditorVisibleUI );
			this.dummyTestResultEditorVisibleControlUI.Dispose();

			displayAllocationUI.Location = this.dummyDataDisplayAllocationUI.Location;
			displayAllocationUI.TabIndex = this.dummyDataDisplayAllocationUI.TabIndex;
			this.Controls.Remove( this.dummyDataDisplayAllocationUI );
			this.Controls.Add( displayAllocationUI );
			this.dummyDataDisplayAllocationUI.Dispose();

			this.ResumeLayout();
		}

		/// <summary>
		/// Replaces the Cancel result that the designer gives the Close button, so closing through
		/// the button returns OK.
		/// </summary>
		private void button_Close_Click( object sender, EventArgs args ) {
			this.DialogResult = DialogResult.OK;
		}

		#region Designer variables
		//
		// Designer variables
		//
		private System.Windows.Forms.Button button_Close;
		private DataDisplayAllocationUI dummyDataDisplayAllocationUI;
		private Operation.TestResultRecordControlUI dummyTestResultRecordControlUI;
		private Operation.TestResultEditorVisibleControlUI dummyTestResultEditorVisibleControlUI;
		#endregion

		#region Congenital methods
		//
		// Congenital methods
		//
		private System.ComponentModel.Container components = null;					// Required by designer
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer windows
		//
		// Designer windows
		//
		private void InitializeComponent() {
			this.button_Close = new System.Windows.Forms.Button();
			this.dummyDataDisplayAllocationUI = new Agilent.B1500.Analysis.Operation.DataDisplayAllocationUI();
			this.dummyTestResultRecordControlUI = new Agilent.B1500.Test.Operation.TestResultRecordControlUI();
			this.dummyTestResultEditorVisibleControlUI = new Agilent.B1500.Test.Operation.TestResultEditorVisibleControlUI();
			this.SuspendLayout();
			// 
			// button_Close
			// 
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Close.Location = new System.Drawing.Point( 88, 91 );
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size( 86, 24 );
			this.button_Close.TabIndex = 101;
			this.button_Close.Text = "Close";
			this.button_Close.Click += new System.EventHandler( this.button_Close_Click );
			// 
			// dummyDataDisplayAllocationUI
			// 
			this.dummyDataDisplayAllocationUI.Font = new System.Drawing.Font( "Tahoma", 10F );
			this.dummyDataDisplayAllocationUI.Location = new System.Drawing.Point( 15, 62 );
			this.dummyDataDisplayAllocationUI.Multiple = false;
			this.dummyDataDisplayAllocationUI.Name = "dummyDataDisplayAllocationUI";
			this.dummyDataDisplayAllocationUI.Size = new System.Drawing.Size( 245, 16 );
			this.dummyDataDisplayAllocationUI.TabIndex = 3;
			// 
			// dummyTestResultRecordControlUI
			// 
			this.dummyTestResultRecordControlUI.Font = new System.Drawing.Font( "Tahoma", 10F );
			this.dummyTestResultRecordControlUI.Location = new System.Drawing.Point( 15, 12 );
			this.dummyTestResultRecordControlUI.Name = "dummyTestResultRecordControlUI";
			this.dummyTestResultRecordControlUI.Recordable = true;
			this.dummyTestResultRecordControlUI.Size = new System.Drawing.Size( 232, 16 );
			this.dummyTestResultRecordControlUI.TabIndex = 1;
			// 
			// dummyTestResultEditorVisibleControlUI
			// 
			this.dummyTestResultEditorVisibleControlUI.Font = new System.Drawing.Font( "Tahoma", 10F );
			this.dummyTestResultEditorVisibleControlUI.Location = new System.Drawing.Point( 37, 39 );
			this.dummyTestResultEditorVisibleControlUI.Name = "dummyTestResultEditorVisibleControlUI";
			this.dummyTestResultEditorVisibleControlUI.Recordable = true;
			this.dummyTestResultEditorVisibleControlUI.Size = new System.Drawing.Size( 223, 16 );
			this.dummyTestResultEditorVisibleControlUI.TabIndex = 2;
			// 
			// RunOptionDialog
			// 
			this.CancelButton = this.button_Close;
			this.ClientSize = new System.Drawing.Size( 262, 127 );
			this.ControlBox = false;
			this.Controls.Add( this.dummyTestResultEditorVisibleControlUI );
			this.Controls.Add( this.dummyTestResultRecordControlUI );
			this.Controls.Add( this.dummyDataDisplayAllocationUI );
			this.Controls.Add( this.button_Close );
			this.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RunOptionDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Run Options";
			this.ResumeLayout( false );
		}
		#endregion
		#endregion
	}
}
