using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation {

	#region TestTargetIdUI

	public partial class TestTargetIdUI : System.Windows.Forms.UserControl, ITestTargetIdUI {
		/// <summary> 
		/// Required designer variable.
		/// </summary>

        private System.Windows.Forms.Label targetIdLabel;
		private Agilent.B1500.GuiModels.TextBoxStringField targetIdTextBox;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private void InitializeComponent(){
      this.targetIdLabel = new System.Windows.Forms.Label();
      this.targetIdTextBox = new Agilent.B1500.GuiModels.TextBoxStringField();
      this.SuspendLayout();
      // 
      // targetIdLabel
      // 
      this.targetIdLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.targetIdLabel.Location = new System.Drawing.Point(0, 0);
      this.targetIdLabel.Name = "targetIdLabel";
      this.targetIdLabel.Size = new System.Drawing.Size(88, 23);
      this.targetIdLabel.TabIndex = 0;
      this.targetIdLabel.Text = "Device ID :";
      this.targetIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // targetIdTextBox
      // 
      this.targetIdTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.targetIdTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.targetIdTextBox.Location = new System.Drawing.Point(0, 21);
      this.targetIdTextBox.Name = "targetIdTextBox";
      this.targetIdTextBox.PasswordChar = '\0';
      this.targetIdTextBox.ReadOnly = false;
      this.targetIdTextBox.Size = new System.Drawing.Size(135, 20);
      this.targetIdTextBox.TabIndex = 1;
      this.targetIdTextBox.Tag = "IsEditable";
      // 
      // TestTargetIdUI
      // 
      this.Controls.Add(this.targetIdTextBox);
      this.Controls.Add(this.targetIdLabel);
      this.Name = "TestTargetIdUI";
      this.Size = new System.Drawing.Size(135, 48);
      this.Enter += new System.EventHandler(this.TestTargetIdUI_Enter);
      this.Leave += new System.EventHandler(this.TestTargetIdUI_Leave);
      this.ResumeLayout(false);

		}
		#endregion

	} // TestTargetIdUI
	#endregion //TestTargetIdUI

} //namespace Agilent.B1500.Test.Operation
