/*
 * Dialog that edits two integer settings of a test record heap: the frame size (viewable record
 * count) and the grace (recycle box limit). Each numeric text box is bound through a NumericProxy
 * to a get/set pair that reads and writes the heap directly, clamping writes to int range. The
 * grace present when the heap is attached is kept in qdMaxSizeOld. On close, a lowered grace is
 * walked down in batches on a thread pool thread while a modal progress dialog is shown; otherwise
 * the heap discards once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.DataModels;
using Agilent.B1500.Nls;

namespace Agilent.B1500.Test.Operation {
	/// <summary>
	/// Settings dialog for the test result record heap.
	/// </summary>
	public class TestResultSettingsForm : AutoForm, IMessaging {
		private Products.ServiceInterface.ITestRecordHeap abs;
		private IMessenger messenger;
		private ProgressIndicatorForm progressForm;
		/// <summary>
		/// Batch size for shrinking the grace, in records.
		/// </summary>
		private const int deleteUnit = 100;

		private	IntegralQualifiedDouble			qdMaxSize = new IntegralQualifiedDouble();
		private	IntegralQualifiedDouble			qdViewableCount = new IntegralQualifiedDouble();

		/// <summary>
		/// Grace at the time the heap was attached, compared against the current grace on close.
		/// </summary>
		private		IntegralQualifiedDouble		qdMaxSizeOld = new IntegralQualifiedDouble();

		/// <summary>
		/// Both limits equal int.MaxValue, so the (int) casts in the setters cannot overflow.
		/// </summary>
		private double maxViewSize=2147483647;
		private double maxGrace=2147483647;
		#region Windows Forms Controls
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Label maxSizeLabel;
		private TextBoxNumericField graceTextBox;
		private System.Windows.Forms.GroupBox nonPresevedGroupBox;
		private System.Windows.Forms.GroupBox viewableCountGroupBox;
		private TextBoxNumericField frameSizeTextBox;
		private System.Windows.Forms.Label viewableCountLabel;
		// Required designer variable.
		private System.ComponentModel.Container components = null;

		#endregion

		#region construcotr
		public TestResultSettingsForm(Products.ServiceInterface.ITestRecordHeap abs) {
			if( abs == null) {
				throw new System.ArgumentNullException();
			}
			this.abs = abs;
			// The snapshot is taken before the user can edit, so OnClosed can tell whether the
			// grace was lowered.
			qdMaxSizeOld.Value = qdMaxSize.Value = abs.Grace;

			qdViewableCount.Value = abs.FrameSize;

			InitializeComponent();
			
			messenger	= new MessageDialog();
			progressForm = new ProgressIndicatorForm();

			// Must follow InitializeComponent, which creates the text boxes the proxies attach to.
			this.SetProxy();
		}
		#endregion
		#region Form method
		protected override void OnClosed(EventArgs args) {
			base.OnClosed( args);
			Application.DoEvents();
			System.Windows.Forms.Cursor.Current	= System.Windows.Forms.Cursors.WaitCursor;
			try {
				// For example, old 500 and new 200 take the batched path to remove 300 records; an
				// unchanged or raised grace discards once.
				if( this.qdMaxSizeOld.Value > this.qdMaxSize.Value) {
					MethodInvoker method = new MethodInvoker( this.DiscardToGrace );
					// The delegate is passed as the async state so the callback can call EndInvoke
					// on it.
					method.BeginInvoke( new AsyncCallback( this.DiscardToGraceCallback), method);
					this.progressForm.ShowDialog( this.ParentForm);
				} else {
					this.abs.DiscardToGrace();
				}
			} finally {
				System.Windows.Forms.Cursor.Current	= System.Windows.Forms.Cursors.Default;
			}
		}
		#endregion
		#region AsyncMethod
		private void DiscardToGrace() {
			int totalDelete = (int)( qdMaxSizeOld.Value - qdMaxSize.Value );

			this.progressForm.Begin( 0, totalDelete );
			this.progressForm.SetMessage( "Deleting..." );

			int deleteUnit = TestResultSettingsForm.deleteUnit;
			// With old 500 and new 250, total is 250 and the grace is set to 400, 300, then 250
			// (last batch 50).
			for( int i = 0; i < totalDelete; i+= deleteUnit ) {
				int curDelete;
				curDelete = (totalDelete - i) < deleteUnit ? totalDelete -i : deleteUnit ;
				this.abs.SetGrace( (int)qdMaxSizeOld.Value - (i+curDelete));
				// The heap only discards once its count has reached the grace for this step.
				if( this.abs.Count >=  (int)qdMaxSizeOld.Value - (i+curDelete)) {
					this.abs.DiscardToGrace();
				}
				// On abort the heap keeps the grace of the last completed step, not the requested
				// one.
				if( this.progressForm.IsAborting)
					return;

				this.progressForm.SetMessage( (i+curDelete) + " of " + totalDelete + ( (i+curDelete) < 2 ? " record has been deleted.": " records have been deleted."));
				this.progressForm.SetValue( i + curDelete);
			}
		}

		/// <summary>
		/// Runs on the thread pool thread after DiscardToGrace ends. EndInvoke rethrows its
		/// exception, and only NlsException and SystemException are reported. The finally block
		/// then signals the grace proxy and ends the progress form.
		/// </summary>
		private void DiscardToGraceCallback(IAsyncResult ar) {
			MethodInvoker method = (MethodInvoker)ar.AsyncState;
			try {
				method.EndInvoke(ar);
			} catch( NlsException excp) {
				this.messenger.Notify(excp);
			} catch( SystemException excp) {
				this.messenger.Notify( excp);
			} finally {
				((INumericProxyManip)this.graceTextBox.Coordinator.Proxy).AssertValueChange();
				this.progressForm.End();
			}
		}
		#endregion

		#region Data Member for External Constractur
		/// <summary>
		/// Unlike the constructor, this does not check for null, and it retakes the grace snapshot
		/// for the new heap.
		/// </summary>
		public void SetRecordHeap( Products.ServiceInterface.ITestRecordHeap abs) {
			this.abs = abs;
			qdMaxSizeOld.Value = qdMaxSize.Value = abs.Grace;
			qdViewableCount.Value = abs.FrameSize;
		}

		public void SetMessenger(IMessenger messenger) {
			this.messenger = messenger;
		}

		/// <summary>
		/// For example, a value of 3e9 sets the grace to 2147483647.
		/// </summary>
		private void SetMaxSizeValue( IQualifiedDouble qd) {
			if( maxGrace <= qd.Value )
				this.abs.SetGrace( (int)maxGrace );
			else
				this.abs.SetGrace( (int)qd.Value);
		}
		/// <summary>
		/// Reads from the heap on each call, so the field shows the heap's actual grace, not the
		/// last typed value.
		/// </summary>
		private IQualifiedDouble GetMaxSizeValue() {
			this.qdMaxSize.Value = (double)this.abs.Grace;
			return this.qdMaxSize;
		}

		private void SetViewableCountValue( IQualifiedDouble qd) {
			if( maxViewSize <= qd.Value )
				this.abs.SetFrameSize( (int)maxViewSize );
			else
				this.abs.SetFrameSize( (int)qd.Value);
		}
		private IQualifiedDouble GetViewableCountValue() {
			this.qdViewableCount.Value = (double)this.abs.FrameSize;
			return this.qdViewableCount;
		}

		#endregion

		#region SetProxy
		public void SetProxy() {
			this.graceTextBox.Coordinator.Proxy	= new NumericProxy(
				new NumericProxy.SetValueMethod( this.SetMaxSizeValue ),
				new NumericProxy.GetValueMethod( this.GetMaxSizeValue ),
				null,	//SetScript
				null,	//GetScript
				null,	// ScriptEnumerationHandler
				null	// GetUnit
			);
			this.frameSizeTextBox.Coordinator.Proxy	= new NumericProxy(
				new NumericProxy.SetValueMethod( this.SetViewableCountValue ),
				new NumericProxy.GetValueMethod( this.GetViewableCountValue ),
				null,	//SetScript
				null,	//GetScript
				null,	// ScriptEnumerationHandler
				null	// GetUnit
			);
		}
		#endregion

		#region Clean up any resources being used.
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
		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.nonPresevedGroupBox = new System.Windows.Forms.GroupBox();
			this.graceTextBox = new Agilent.B1500.GuiModels.TextBoxNumericField();
			this.maxSizeLabel = new System.Windows.Forms.Label();
			this.closeButton = new System.Windows.Forms.Button();
			this.viewableCountGroupBox = new System.Windows.Forms.GroupBox();
			this.frameSizeTextBox = new Agilent.B1500.GuiModels.TextBoxNumericField();
			this.viewableCountLabel = new System.Windows.Forms.Label();
			this.nonPresevedGroupBox.SuspendLayout();
			this.viewableCountGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// nonPresevedGroupBox
			// 
			this.nonPresevedGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.nonPresevedGroupBox.Controls.Add(this.graceTextBox);
			this.nonPresevedGroupBox.Controls.Add(this.maxSizeLabel);
			this.nonPresevedGroupBox.Font = new System.Drawing.Font("Tahoma", 10F);
			this.nonPresevedGroupBox.Location = new System.Drawing.Point(24, 112);
			this.nonPresevedGroupBox.Name = "nonPresevedGroupBox";
			this.nonPresevedGroupBox.Size = new System.Drawing.Size(306, 80);
			this.nonPresevedGroupBox.TabIndex = 1;
			this.nonPresevedGroupBox.TabStop = false;
			this.nonPresevedGroupBox.Text = "Non-preserved data";
			// 
			// graceTextBox
			// 
			this.graceTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.graceTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.graceTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.graceTextBox.Location = new System.Drawing.Point(204, 37);
			this.graceTextBox.Name = "graceTextBox";
			this.graceTextBox.ReadOnly = false;
			this.graceTextBox.Size = new System.Drawing.Size(94, 24);
			this.graceTextBox.TabIndex = 2;
			this.graceTextBox.ToggledNumericKeyPadButton = false;
			// 
			// maxSizeLabel
			// 
			this.maxSizeLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.maxSizeLabel.Location = new System.Drawing.Point(13, 32);
			this.maxSizeLabel.Name = "maxSizeLabel";
			this.maxSizeLabel.Size = new System.Drawing.Size(192, 32);
			this.maxSizeLabel.TabIndex = 0;
			this.maxSizeLabel.Text = "Maximum size of Recycle Box for deleted data ( asterisked )";
			// 
			// closeButton
			// 
			this.closeButton.BackColor = System.Drawing.SystemColors.Control;
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.closeButton.Font = new System.Drawing.Font("Tahoma", 9F);
			this.closeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.closeButton.Location = new System.Drawing.Point(134, 216);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(86, 24);
			this.closeButton.TabIndex = 101;
			this.closeButton.Text = "Close";
			this.closeButton.UseVisualStyleBackColor = false;
			// 
			// viewableCountGroupBox
			// 
			this.viewableCountGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.viewableCountGroupBox.Controls.Add(this.frameSizeTextBox);
			this.viewableCountGroupBox.Controls.Add(this.viewableCountLabel);
			this.viewableCountGroupBox.Font = new System.Drawing.Font("Tahoma", 10F);
			this.viewableCountGroupBox.Location = new System.Drawing.Point(24, 16);
			this.viewableCountGroupBox.Name = "viewableCountGroupBox";
			this.viewableCountGroupBox.Size = new System.Drawing.Size(306, 80);
			this.viewableCountGroupBox.TabIndex = 0;
			this.viewableCountGroupBox.TabStop = false;
			this.viewableCountGroupBox.Text = "Test Result List View";
			// 
			// frameSizeTextBox
			// 
			this.frameSizeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.frameSizeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.frameSizeTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.frameSizeTextBox.Location = new System.Drawing.Point(204, 37);
			this.frameSizeTextBox.Name = "frameSizeTextBox";
			this.frameSizeTextBox.ReadOnly = false;
			this.frameSizeTextBox.Size = new System.Drawing.Size(94, 24);
			this.frameSizeTextBox.TabIndex = 1;
			this.frameSizeTextBox.ToggledNumericKeyPadButton = false;
			// 
			// viewableCountLabel
			// 
			this.viewableCountLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.viewableCountLabel.Location = new System.Drawing.Point(16, 32);
			this.viewableCountLabel.Name = "viewableCountLabel";
			this.viewableCountLabel.Size = new System.Drawing.Size(176, 32);
			this.viewableCountLabel.TabIndex = 0;
			this.viewableCountLabel.Text = "Viewable Test Result Records count";
			// 
			// TestResultSettingsForm
			// 
			this.AcceptButton = this.closeButton;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(354, 248);
			this.ControlBox = false;
			this.Controls.Add(this.viewableCountGroupBox);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.nonPresevedGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TestResultSettingsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Test Result Manager";
			this.nonPresevedGroupBox.ResumeLayout(false);
			this.viewableCountGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
