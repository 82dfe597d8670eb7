using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.B1500.Nls;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation {
    public class RepeatProcedures2SetupUI : Agilent.B1500.GuiModels.Composition.TitledParamEditPane {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button postProcButton;
        private System.Windows.Forms.Button preProcButton;
        private Agilent.B1500.GuiModels.TextBoxStringField preProcTextBox;
        private Agilent.B1500.GuiModels.TextBoxStringField postProcTextBox;
        private System.Windows.Forms.Label preProcArgsLabel;
        private Agilent.B1500.GuiModels.TextBoxStringField preProcArgsTextBox;
        private System.Windows.Forms.Label postProcArgslabel;
        private Agilent.B1500.GuiModels.TextBoxStringField postProcArgsTextBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog_Pre;
        private System.Windows.Forms.OpenFileDialog openFileDialog_Post;
        private System.Windows.Forms.GroupBox preProcGroupBox;
        private System.Windows.Forms.GroupBox postProcGroupBox;

        public RepeatProcedures2SetupUI() {
            InitializeComponent();
        }

        public IStringTextFieldCoordinator PreProcPathCoordinator {
            get {
                return this.preProcTextBox.Coordinator;
            }
        }

        public IStringTextFieldCoordinator PreProcArgCoordinator {
            get {
                return this.preProcArgsTextBox.Coordinator;
            }
        }

        public IStringTextFieldCoordinator PostProcPathCoordinator {
            get {
                return this.postProcTextBox.Coordinator;
            }
        }

        public IStringTextFieldCoordinator PostProcArgCoordinator {
            get {
                return this.postProcArgsTextBox.Coordinator;
            }
        }

        private void preProcButton_Click(object sender, System.EventArgs e) {
            this.openFileDialog_Pre.RestoreDirectory = true;
            if (this.openFileDialog_Pre.ShowDialog() == DialogResult.OK) {
                this.preProcTextBox.Text = this.openFileDialog_Pre.FileName;
                this.preProcTextBox.Focus();
            }
        }

        private void postProcButton_Click(object sender, System.EventArgs e) {
            this.openFileDialog_Post.RestoreDirectory = true;
            if (this.openFileDialog_Post.ShowDialog() == DialogResult.OK) {
                this.postProcTextBox.Text = this.openFileDialog_Post.FileName;
                this.postProcTextBox.Focus();
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.postProcButton = new System.Windows.Forms.Button();
            this.preProcButton = new System.Windows.Forms.Button();
            this.preProcTextBox = new Agilent.B1500.GuiModels.TextBoxStringField();
            this.postProcTextBox = new Agilent.B1500.GuiModels.TextBoxStringField();
            this.preProcArgsLabel = new System.Windows.Forms.Label();
            this.preProcArgsTextBox = new Agilent.B1500.GuiModels.TextBoxStringField();
            this.postProcArgsTextBox = new Agilent.B1500.GuiModels.TextBoxStringField();
            this.postProcArgslabel = new System.Windows.Forms.Label();
            this.openFileDialog_Pre = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog_Post = new System.Windows.Forms.OpenFileDialog();
            this.preProcGroupBox = new System.Windows.Forms.GroupBox();
            this.postProcGroupBox = new System.Windows.Forms.GroupBox();
            this.basepanel.SuspendLayout();
            this.preProcGroupBox.SuspendLayout();
            this.postProcGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Caption
            // 
            this.label_Caption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(189)), ((System.Byte)(191)));
            this.label_Caption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label_Caption.Size = new System.Drawing.Size(450, 22);
            this.label_Caption.Text = "Repeat Procedures (Iteration)";
            // 
            // basepanel
            // 
            this.basepanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(245)));
            this.basepanel.Controls.Add(this.postProcGroupBox);
            this.basepanel.Controls.Add(this.preProcGroupBox);
            this.basepanel.Size = new System.Drawing.Size(450, 324);
            // 
            // postProcButton
            // 
            this.postProcButton.BackColor = System.Drawing.SystemColors.Control;
            this.postProcButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.postProcButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.postProcButton.Location = new System.Drawing.Point(335, 25);
            this.postProcButton.Name = "postProcButton";
            this.postProcButton.Size = new System.Drawing.Size(86, 24);
            this.postProcButton.TabIndex = 5;
            this.postProcButton.Text = "Browse...";
            this.postProcButton.UseVisualStyleBackColor = false;
            this.postProcButton.Click += new System.EventHandler(this.postProcButton_Click);
            // 
            // preProcButton
            // 
            this.preProcButton.BackColor = System.Drawing.SystemColors.Control;
            this.preProcButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.preProcButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.preProcButton.Location = new System.Drawing.Point(335, 25);
            this.preProcButton.Name = "preProcButton";
            this.preProcButton.Size = new System.Drawing.Size(86, 24);
            this.preProcButton.TabIndex = 2;
            this.preProcButton.Text = "Browse...";
            this.preProcButton.UseVisualStyleBackColor = false;
            this.preProcButton.Click += new System.EventHandler(this.preProcButton_Click);
            // 
            // preProcTextBox
            // 
            this.preProcTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.preProcTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.preProcTextBox.Location = new System.Drawing.Point(15, 25);
            this.preProcTextBox.Name = "preProcTextBox";
            this.preProcTextBox.PasswordChar = '\0';
            this.preProcTextBox.ReadOnly = false;
            this.preProcTextBox.Size = new System.Drawing.Size(312, 24);
            this.preProcTextBox.TabIndex = 1;
            // 
            // postProcTextBox
            // 
            this.postProcTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.postProcTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.postProcTextBox.Location = new System.Drawing.Point(15, 25);
            this.postProcTextBox.Name = "postProcTextBox";
            this.postProcTextBox.PasswordChar = '\0';
            this.postProcTextBox.ReadOnly = false;
            this.postProcTextBox.Size = new System.Drawing.Size(312, 24);
            this.postProcTextBox.TabIndex = 4;
            // 
            // preProcArgsLabel
            // 
            this.preProcArgsLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.preProcArgsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.preProcArgsLabel.Location = new System.Drawing.Point(17, 54);
            this.preProcArgsLabel.Name = "preProcArgsLabel";
            this.preProcArgsLabel.Size = new System.Drawing.Size(98, 24);
            this.preProcArgsLabel.TabIndex = 2;
            this.preProcArgsLabel.Text = "Arguments :";
            this.preProcArgsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // preProcArgsTextBox
            // 
            this.preProcArgsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.preProcArgsTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.preProcArgsTextBox.Location = new System.Drawing.Point(117, 54);
            this.preProcArgsTextBox.Name = "preProcArgsTextBox";
            this.preProcArgsTextBox.PasswordChar = '\0';
            this.preProcArgsTextBox.ReadOnly = false;
            this.preProcArgsTextBox.Size = new System.Drawing.Size(210, 24);
            this.preProcArgsTextBox.TabIndex = 3;
            // 
            // postProcArgsTextBox
            // 
            this.postProcArgsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.postProcArgsTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.postProcArgsTextBox.Location = new System.Drawing.Point(117, 54);
            this.postProcArgsTextBox.Name = "postProcArgsTextBox";
            this.postProcArgsTextBox.PasswordChar = '\0';
            this.postProcArgsTextBox.ReadOnly = false;
            this.postProcArgsTextBox.Size = new System.Drawing.Size(210, 24);
            this.postProcArgsTextBox.TabIndex = 6;
            // 
            // postProcArgslabel
            // 
            this.postProcArgslabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.postProcArgslabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.postProcArgslabel.Location = new System.Drawing.Point(17, 54);
            this.postProcArgslabel.Name = "postProcArgslabel";
            this.postProcArgslabel.Size = new System.Drawing.Size(98, 24);
            this.postProcArgslabel.TabIndex = 6;
            this.postProcArgslabel.Text = "Arguments :";
            this.postProcArgslabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // openFileDialog_Pre
            // 
            this.openFileDialog_Pre.DefaultExt = "exe";
            this.openFileDialog_Pre.Filter = "Executable Files|*.exe|All Files|*.*";
            this.openFileDialog_Pre.RestoreDirectory = true;
            // 
            // openFileDialog_Post
            // 
            this.openFileDialog_Post.DefaultExt = "exe";
            this.openFileDialog_Post.Filter = "Executable Files|*.exe|All Files|*.*";
            this.openFileDialog_Post.RestoreDirectory = true;
            // 
            // preProcGroupBox
            // 
            this.preProcGroupBox.Controls.Add(this.preProcTextBox);
            this.preProcGroupBox.Controls.Add(this.preProcArgsLabel);
            this.preProcGroupBox.Controls.Add(this.preProcArgsTextBox);
            this.preProcGroupBox.Controls.Add(this.preProcButton);
            this.preProcGroupBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.preProcGroupBox.Location = new System.Drawing.Point(3, 3);
            this.preProcGroupBox.Name = "preProcGroupBox";
            this.preProcGroupBox.Size = new System.Drawing.Size(431, 88);
            this.preProcGroupBox.TabIndex = 16;
            this.preProcGroupBox.TabStop = false;
            this.preProcGroupBox.Text = "Before Measurement Procedure :";
            // 
            // postProcGroupBox
            // 
            this.postProcGroupBox.Controls.Add(this.postProcTextBox);
            this.postProcGroupBox.Controls.Add(this.postProcArgsTextBox);
            this.postProcGroupBox.Controls.Add(this.postProcArgslabel);
            this.postProcGroupBox.Controls.Add(this.postProcButton);
            this.postProcGroupBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.postProcGroupBox.Location = new System.Drawing.Point(3, 97);
            this.postProcGroupBox.Name = "postProcGroupBox";
            this.postProcGroupBox.Size = new System.Drawing.Size(431, 88);
            this.postProcGroupBox.TabIndex = 17;
            this.postProcGroupBox.TabStop = false;
            this.postProcGroupBox.Text = "After Measurement Procedure :";
            // 
            // RepeatProcedures2SetupUI
            // 
            this.Font = new System.Drawing.Font("MS UI Gothic", 8.25F);
            this.Name = "RepeatProcedures2SetupUI";
            this.Size = new System.Drawing.Size(450, 346);
            this.basepanel.ResumeLayout(false);
            this.preProcGroupBox.ResumeLayout(false);
            this.postProcGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
