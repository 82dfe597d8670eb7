using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Operation
{
	partial class AdministrationUI
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		private Agilent.B1500.GuiModels.DrawButton graphButton;
		private Agilent.B1500.GuiModels.DrawButton correctionButton;
		private Agilent.B1500.GuiModels.DrawButton configButton;
		private Agilent.B1500.GuiModels.DrawButton matrixButton;
		private Agilent.B1500.GuiModels.DrawButton standbyButton;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Agilent.B1500.Test.Operation.AdministrationUI));
			this.standbyButton = new Agilent.B1500.GuiModels.DrawButton();
			this.matrixButton = new Agilent.B1500.GuiModels.DrawButton();
			this.configButton = new Agilent.B1500.GuiModels.DrawButton();
			this.correctionButton = new Agilent.B1500.GuiModels.DrawButton();
			this.graphButton = new Agilent.B1500.GuiModels.DrawButton();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.flowLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// standbyButton
			// 
			this.standbyButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.standbyButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.standbyButton.Image = ((System.Drawing.Image)(resources.GetObject("standbyButton.Image")));
			this.standbyButton.Location = new System.Drawing.Point(1, 152);
			this.standbyButton.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.standbyButton.Name = "standbyButton";
			this.standbyButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("standbyButton.NormalBackground")));
			this.standbyButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("standbyButton.PressedBackground")));
			this.standbyButton.Size = new System.Drawing.Size(61, 38);
			this.standbyButton.TabIndex = 4;
			this.standbyButton.TabStop = false;
			this.toolTip.SetToolTip(this.standbyButton, "Standby Channel Definition");
			this.standbyButton.Click += new System.EventHandler(this.standbyButton_Click);
			// 
			// matrixButton
			// 
			this.matrixButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("matrixButton.BackgroundImage")));
			this.matrixButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.matrixButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.matrixButton.Image = ((System.Drawing.Image)(resources.GetObject("matrixButton.Image")));
			this.matrixButton.Location = new System.Drawing.Point(1, 114);
			this.matrixButton.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.matrixButton.Name = "matrixButton";
			this.matrixButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("matrixButton.NormalBackground")));
			this.matrixButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("matrixButton.PressedBackground")));
			this.matrixButton.Size = new System.Drawing.Size(61, 38);
			this.matrixButton.TabIndex = 3;
			this.matrixButton.TabStop = false;
			this.toolTip.SetToolTip(this.matrixButton, "Switching Matrix Operation");
			this.matrixButton.Click += new System.EventHandler(this.matrixButton_Click);
			// 
			// configButton
			// 
			this.configButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("configButton.BackgroundImage")));
			this.configButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.configButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.configButton.Image = ((System.Drawing.Image)(resources.GetObject("configButton.Image")));
			this.configButton.Location = new System.Drawing.Point(1, 76);
			this.configButton.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.configButton.Name = "configButton";
			this.configButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("configButton.NormalBackground")));
			this.configButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("configButton.PressedBackground")));
			this.configButton.Size = new System.Drawing.Size(61, 38);
			this.configButton.TabIndex = 2;
			this.configButton.TabStop = false;
			this.toolTip.SetToolTip(this.configButton, "Configuration");
			this.configButton.Click += new System.EventHandler(this.configButton_Click);
			// 
			// correctionButton
			// 
			this.correctionButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("correctionButton.BackgroundImage")));
			this.correctionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.correctionButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.correctionButton.Image = ((System.Drawing.Image)(resources.GetObject("correctionButton.Image")));
			this.correctionButton.Location = new System.Drawing.Point(1, 38);
			this.correctionButton.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.correctionButton.Name = "correctionButton";
			this.correctionButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("correctionButton.NormalBackground")));
			this.correctionButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("correctionButton.PressedBackground")));
			this.correctionButton.Size = new System.Drawing.Size(61, 38);
			this.correctionButton.TabIndex = 1;
			this.correctionButton.TabStop = false;
			this.toolTip.SetToolTip(this.correctionButton, "Calibration");
			this.correctionButton.Click += new System.EventHandler(this.correctionButton_Click);
			// 
			// graphButton
			// 
			this.graphButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("graphButton.BackgroundImage")));
			this.graphButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.graphButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.graphButton.Image = ((System.Drawing.Image)(resources.GetObject("graphButton.Image")));
			this.graphButton.Location = new System.Drawing.Point(1, 0);
			this.graphButton.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.graphButton.Name = "graphButton";
			this.graphButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("graphButton.NormalBackground")));
			this.graphButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("graphButton.PressedBackground")));
			this.graphButton.Size = new System.Drawing.Size(61, 38);
			this.graphButton.TabIndex = 0;
			this.graphButton.TabStop = false;
			this.toolTip.SetToolTip(this.graphButton, "Data Display");
			this.graphButton.Click += new System.EventHandler(this.graphButton_Click);
			// 
			// flowLayoutPanel
			// 
			this.flowLayoutPanel.Controls.Add(this.graphButton);
			this.flowLayoutPanel.Controls.Add(this.correctionButton);
			this.flowLayoutPanel.Controls.Add(this.configButton);
			this.flowLayoutPanel.Controls.Add(this.matrixButton);
			this.flowLayoutPanel.Controls.Add(this.standbyButton);
			this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel.Name = "flowLayoutPanel";
			this.flowLayoutPanel.Size = new System.Drawing.Size(64, 248);
			this.flowLayoutPanel.TabIndex = 1;
			// 
			// AdministrationUI
			// 
			this.Controls.Add(this.flowLayoutPanel);
			this.Name = "AdministrationUI";
			this.Size = new System.Drawing.Size(64, 248);
			this.flowLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		#endregion
	}
}
