namespace Agilent.B1500.Test.Operation
{
	partial class OnHandSetupOrganaizeForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private global::System.ComponentModel.Container components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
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
			this.onHandSetupListSetUI = new Agilent.B1500.Test.Operation.OnHandSetupListSetOperationUI();
			this.onHandSetupMoveCopyUI = new Agilent.B1500.Test.Operation.OnHandSetupMoveCopyUI();
			this.closeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// onHandSetupListSetUI
			// 
			this.onHandSetupListSetUI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.onHandSetupListSetUI.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.onHandSetupListSetUI.Location = new System.Drawing.Point(16, 8);
			this.onHandSetupListSetUI.Name = "onHandSetupListSetUI";
			this.onHandSetupListSetUI.Size = new System.Drawing.Size(707, 216);
			this.onHandSetupListSetUI.TabIndex = 0;
			// 
			// onHandSetupMoveCopyUI
			// 
			this.onHandSetupMoveCopyUI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.onHandSetupMoveCopyUI.CopyCheckEnabled = true;
			this.onHandSetupMoveCopyUI.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.onHandSetupMoveCopyUI.Location = new System.Drawing.Point(0, 224);
			this.onHandSetupMoveCopyUI.MoveLeftEnabled = false;
			this.onHandSetupMoveCopyUI.MoveRightEnabled = false;
			this.onHandSetupMoveCopyUI.Name = "onHandSetupMoveCopyUI";
			this.onHandSetupMoveCopyUI.Size = new System.Drawing.Size(739, 408);
			this.onHandSetupMoveCopyUI.TabIndex = 1;
			// 
			// closeButton
			// 
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.closeButton.Location = new System.Drawing.Point(330, 628);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(86, 24);
			this.closeButton.TabIndex = 101;
			this.closeButton.Text = "Close";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// OnHandSetupOrganaizeForm
			// 
			this.AcceptButton = this.closeButton;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(739, 664);
			this.ControlBox = false;
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.onHandSetupMoveCopyUI);
			this.Controls.Add(this.onHandSetupListSetUI);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(1024, 702);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(755, 702);
			this.Name = "OnHandSetupOrganaizeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Organize Preset Group";
			this.ResumeLayout(false);
		}

		#endregion

		#region Definition of imcluding variables
		private global::System.Windows.Forms.Button closeButton;
		#endregion
	}
}
