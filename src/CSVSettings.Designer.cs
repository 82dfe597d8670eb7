using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.Test.Operation.Common;
using Agilent.B1500.Transport.CSVExport;
using Agilent.B1500.Transport;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// This class defines the attributes for CSVSettings Form.
    /// </summary>
    public partial class CSVSettings : Form
    {
        #region ControlInitialization

        /// <summary>
        /// Orientation, delimiter and quotation radio buttons share RadioButton_CheckedChanged; the
        /// save-type radio buttons have no CheckedChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.dfltBtn = new System.Windows.Forms.Button();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageMeasurementData = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataValueItem8 = new ExtendedCheckBox();
            this.dataValueItem7 = new ExtendedCheckBox();
            this.dataValueItem6 = new ExtendedCheckBox();
            this.dataValueItem5 = new ExtendedCheckBox();
            this.dataValueItem4 = new ExtendedCheckBox();
            this.dataValueItem3 = new ExtendedCheckBox();
            this.dataValueItem2 = new ExtendedCheckBox();
            this.dataValueItem1 = new ExtendedCheckBox();
            this.dataValueHeading = new ExtendedLabel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.columnWise = new System.Windows.Forms.RadioButton();
            this.rowWise = new System.Windows.Forms.RadioButton();
            this.measurmentSectionItem4 = new ExtendedCheckBox();
            this.measurmentSectionItem3 = new ExtendedCheckBox();
            this.measurmentSectionItem2 = new ExtendedCheckBox();
            this.measurmentSectionItem1 = new ExtendedCheckBox();
            this.measurmentSectionHeading = new ExtendedLabel();
            this.tabPageIdentification = new System.Windows.Forms.TabPage();
            this.IdentificationPanel = new System.Windows.Forms.Panel();
            this.identificationSectionItem10 = new ExtendedCheckBox();
            this.setupDataGroupBox = new System.Windows.Forms.GroupBox();
            this.setupDataSaveAsSeparate = new System.Windows.Forms.RadioButton();
            this.setupDataDoNotSave = new System.Windows.Forms.RadioButton();
            this.setupDataSaveWith = new System.Windows.Forms.RadioButton();
            this.identificationSaveGroupBox = new System.Windows.Forms.GroupBox();
            this.identificationSaveAsSeparate = new System.Windows.Forms.RadioButton();
            this.identificationDoNotSave = new System.Windows.Forms.RadioButton();
            this.identificationSaveWith = new System.Windows.Forms.RadioButton();
            this.setupSectionItem4 = new ExtendedCheckBox();
            this.setupSectionItem3 = new ExtendedCheckBox();
            this.setupSectionItem2 = new ExtendedCheckBox();
            this.setupSectionItem1 = new ExtendedCheckBox();
            this.setupSectionHeading = new ExtendedLabel();
            this.identificationSectionItem9 = new ExtendedCheckBox();
            this.identificationSectionItem8 = new ExtendedCheckBox();
            this.identificationSectionItem7 = new ExtendedCheckBox();
            this.identificationSectionItem6 = new ExtendedCheckBox();
            this.identificationSectionItem5 = new ExtendedCheckBox();
            this.identificationSectionItem4 = new ExtendedCheckBox();
            this.identificationSectionItem3 = new ExtendedCheckBox();
            this.identificationSectionItem2 = new ExtendedCheckBox();
            this.identificationSectionItem1 = new ExtendedCheckBox();
            this.identificationSectionHeading = new ExtendedLabel();
            this.tabPageMiscellaneous = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.grpDelimiter = new System.Windows.Forms.GroupBox();
            this.spaceDelimiter = new System.Windows.Forms.RadioButton();
            this.tabDelimiter = new System.Windows.Forms.RadioButton();
            this.commaDelimiter = new System.Windows.Forms.RadioButton();
            this.grpGuotation = new System.Windows.Forms.GroupBox();
            this.noQuote = new System.Windows.Forms.RadioButton();
            this.doubleQuote = new System.Windows.Forms.RadioButton();
            this.singleQuote = new System.Windows.Forms.RadioButton();
            this.miscHeading = new ExtendedLabel();
            this.previewPanel = new System.Windows.Forms.Panel();
            this.textBoxAll = new System.Windows.Forms.RichTextBox();
            this.tabControl1.SuspendLayout();
            this.tabPageMeasurementData.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPageIdentification.SuspendLayout();
            this.IdentificationPanel.SuspendLayout();
            this.setupDataGroupBox.SuspendLayout();
            this.identificationSaveGroupBox.SuspendLayout();
            this.tabPageMiscellaneous.SuspendLayout();
            this.panel3.SuspendLayout();
            this.grpDelimiter.SuspendLayout();
            this.grpGuotation.SuspendLayout();
            this.previewPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dfltBtn
            // 
            this.dfltBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.dfltBtn.Location = new System.Drawing.Point(14, 542);
            this.dfltBtn.Name = "dfltBtn";
            this.dfltBtn.Size = new System.Drawing.Size(86, 24);
            this.dfltBtn.TabIndex = 101;
            this.dfltBtn.Text = "&Reset";
            this.dfltBtn.Click += new System.EventHandler(this.dfltBtn_Click);
            // 
            // okBtn
            // 
            this.okBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.okBtn.Location = new System.Drawing.Point(677, 542);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(86, 24);
            this.okBtn.TabIndex = 103;
            this.okBtn.Text = "O&K";
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(780, 542);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(86, 24);
            this.cancelBtn.TabIndex = 104;
            this.cancelBtn.Text = "&Cancel";
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageMeasurementData);
            this.tabControl1.Controls.Add(this.tabPageIdentification);
            this.tabControl1.Controls.Add(this.tabPageMiscellaneous);
            this.tabControl1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(562, 520);
            this.tabControl1.TabIndex = 105;
            // 
            // tabPageMeasurementData
            // 
            this.tabPageMeasurementData.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMeasurementData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageMeasurementData.Controls.Add(this.panel1);
            this.tabPageMeasurementData.Location = new System.Drawing.Point(4, 25);
            this.tabPageMeasurementData.Name = "tabPageMeasurementData";
            this.tabPageMeasurementData.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMeasurementData.Size = new System.Drawing.Size(554, 491);
            this.tabPageMeasurementData.TabIndex = 0;
            this.tabPageMeasurementData.Text = "Measurement Data";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dataValueItem8);
            this.panel1.Controls.Add(this.dataValueItem7);
            this.panel1.Controls.Add(this.dataValueItem6);
            this.panel1.Controls.Add(this.dataValueItem5);
            this.panel1.Controls.Add(this.dataValueItem4);
            this.panel1.Controls.Add(this.dataValueItem3);
            this.panel1.Controls.Add(this.dataValueItem2);
            this.panel1.Controls.Add(this.dataValueItem1);
            this.panel1.Controls.Add(this.dataValueHeading);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.measurmentSectionItem4);
            this.panel1.Controls.Add(this.measurmentSectionItem3);
            this.panel1.Controls.Add(this.measurmentSectionItem2);
            this.panel1.Controls.Add(this.measurmentSectionItem1);
            this.panel1.Controls.Add(this.measurmentSectionHeading);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(544, 481);
            this.panel1.TabIndex = 0;
            // 
            // dataValueItem8
            // 
            this.dataValueItem8.BackColor = System.Drawing.SystemColors.Control;
            this.dataValueItem8.Font = new System.Drawing.Font("Tahoma", 10F);
            this.dataValueItem8.Location = new System.Drawing.Point(22, 363);
            this.dataValueItem8.Name = "dataValueItem8";
            this.dataValueItem8.Size = new System.Drawing.Size(500, 20);
            this.dataValueItem8.TabIndex = 41;
            // 
            // dataValueItem7
            // 
            this.dataValueItem7.BackColor = System.Drawing.SystemColors.Control;
            this.dataValueItem7.Font = new System.Drawing.Font("Tahoma", 10F);
            this.dataValueItem7.Location = new System.Drawing.Point(22, 331);
            this.dataValueItem7.Name = "dataValueItem7";
            this.dataValueItem7.Size = new System.Drawing.Size(500, 20);
            this.dataValueItem7.TabIndex = 40;
            // 
            // dataValueItem6
            // 
            this.dataValueItem6.BackColor = System.Drawing.SystemColors.Control;
            this.dataValueItem6.Font = new System.Drawing.Font("Tahoma", 10F);
            this.dataValueItem6.Location = new System.Drawing.Point(22, 299);
            this.dataValueItem6.Name = "dataValueItem6";
            this.dataValueItem6.Size = new System.Drawing.Size(500, 20);
            this.dataValueItem6.TabIndex = 39;
            // 
            // dataValueItem5
            // 
            this.dataValueItem5.BackColor = System.Drawing.SystemColors.Control;
            this.dataValueItem5.Font = new System.Drawing.Font("Tahoma", 10F);
            this.dataValueItem5.Location = new System.Drawing.Point(22, 266);
            this.dataValueItem5.Name = "dataValueItem5";
            this.dataValueItem5.Size = new System.Drawing.Size(500, 21);
            this.dataValueItem5.TabIndex = 38;
            // 
            // dataValueItem4
            // 
            this.dataValueItem4.BackColor = System.Drawing.SystemColors.Control;
            this.dataValueItem4.Font = new System.Drawing.Font("Tahoma", 10F);
            this.dataValueItem4.Location = new System.Drawing.Point(22, 233);
            this.dataValueItem4.Name = "dataValueItem4";
            this.dataValueItem4.Size = new System.Drawing.Size(500, 21);
            this.dataValueItem4.TabIndex = 37;
            // 
            // dataValueItem3
            // 
            this.dataValueItem3.BackColor = System.Drawing.SystemColors.Control;
            this.dataValueItem3.Font = new System.Drawing.Font("Tahoma", 10F);
            this.dataValueItem3.Location = new System.Drawing.Point(22, 201);
            this.dataValueItem3.Name = "dataValueItem3";
            this.dataValueItem3.Size = new System.Drawing.Size(500, 20);
            this.dataValueItem3.TabIndex = 36;
            // 
            // dataValueItem2
            // 
            this.dataValueItem2.BackColor = System.Drawing.SystemColors.Control;
            this.dataValueItem2.Font = new System.Drawing.Font("Tahoma", 10F);
            this.dataValueItem2.Location = new System.Drawing.Point(22, 169);
            this.dataValueItem2.Name = "dataValueItem2";
            this.dataValueItem2.Size = new System.Drawing.Size(500, 20);
            this.dataValueItem2.TabIndex = 35;
            // 
            // dataValueItem1
            // 
            this.dataValueItem1.BackColor = System.Drawing.SystemColors.Control;
            this.dataValueItem1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.dataValueItem1.Location = new System.Drawing.Point(22, 137);
            this.dataValueItem1.Name = "dataValueItem1";
            this.dataValueItem1.Size = new System.Drawing.Size(500, 20);
            this.dataValueItem1.TabIndex = 34;
            // 
            // dataValueHeading
            // 
            this.dataValueHeading.Location = new System.Drawing.Point(12, 102);
            this.dataValueHeading.Name = "dataValueHeading";
            this.dataValueHeading.Size = new System.Drawing.Size(517, 23);
            this.dataValueHeading.TabIndex = 31;
            this.dataValueHeading.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox4.Controls.Add(this.columnWise);
            this.groupBox4.Controls.Add(this.rowWise);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(12, 399);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(313, 54);
            this.groupBox4.TabIndex = 42;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Orientation";
            // 
            // columnWise
            // 
            this.columnWise.BackColor = System.Drawing.SystemColors.Control;
            this.columnWise.Font = new System.Drawing.Font("Tahoma", 10F);
            this.columnWise.Location = new System.Drawing.Point(153, 18);
            this.columnWise.Name = "columnWise";
            this.columnWise.Size = new System.Drawing.Size(104, 22);
            this.columnWise.TabIndex = 29;
            this.columnWise.TabStop = true;
            this.columnWise.Text = "By Column";
            this.columnWise.UseVisualStyleBackColor = false;
            this.columnWise.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rowWise
            // 
            this.rowWise.BackColor = System.Drawing.SystemColors.Control;
            this.rowWise.Font = new System.Drawing.Font("Tahoma", 10F);
            this.rowWise.Location = new System.Drawing.Point(19, 18);
            this.rowWise.Name = "rowWise";
            this.rowWise.Size = new System.Drawing.Size(104, 23);
            this.rowWise.TabIndex = 28;
            this.rowWise.TabStop = true;
            this.rowWise.Text = "By Row";
            this.rowWise.UseVisualStyleBackColor = false;
            this.rowWise.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // measurmentSectionItem4
            // 
            this.measurmentSectionItem4.BackColor = System.Drawing.SystemColors.Control;
            this.measurmentSectionItem4.Font = new System.Drawing.Font("Tahoma", 10F);
            this.measurmentSectionItem4.Location = new System.Drawing.Point(196, 71);
            this.measurmentSectionItem4.Name = "measurmentSectionItem4";
            this.measurmentSectionItem4.Size = new System.Drawing.Size(150, 19);
            this.measurmentSectionItem4.TabIndex = 33;
            // 
            // measurmentSectionItem3
            // 
            this.measurmentSectionItem3.BackColor = System.Drawing.SystemColors.Control;
            this.measurmentSectionItem3.Font = new System.Drawing.Font("Tahoma", 10F);
            this.measurmentSectionItem3.Location = new System.Drawing.Point(22, 71);
            this.measurmentSectionItem3.Name = "measurmentSectionItem3";
            this.measurmentSectionItem3.Size = new System.Drawing.Size(150, 19);
            this.measurmentSectionItem3.TabIndex = 32;
            // 
            // measurmentSectionItem2
            // 
            this.measurmentSectionItem2.BackColor = System.Drawing.SystemColors.Control;
            this.measurmentSectionItem2.Font = new System.Drawing.Font("Tahoma", 10F);
            this.measurmentSectionItem2.Location = new System.Drawing.Point(196, 40);
            this.measurmentSectionItem2.Name = "measurmentSectionItem2";
            this.measurmentSectionItem2.Size = new System.Drawing.Size(150, 19);
            this.measurmentSectionItem2.TabIndex = 30;
            // 
            // measurmentSectionItem1
            // 
            this.measurmentSectionItem1.BackColor = System.Drawing.SystemColors.Control;
            this.measurmentSectionItem1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.measurmentSectionItem1.Location = new System.Drawing.Point(22, 40);
            this.measurmentSectionItem1.Name = "measurmentSectionItem1";
            this.measurmentSectionItem1.Size = new System.Drawing.Size(150, 19);
            this.measurmentSectionItem1.TabIndex = 29;
            // 
            // measurmentSectionHeading
            // 
            this.measurmentSectionHeading.Location = new System.Drawing.Point(3, 3);
            this.measurmentSectionHeading.Name = "measurmentSectionHeading";
            this.measurmentSectionHeading.Size = new System.Drawing.Size(538, 25);
            this.measurmentSectionHeading.TabIndex = 27;
            this.measurmentSectionHeading.TabStop = false;
            // 
            // tabPageIdentification
            // 
            this.tabPageIdentification.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageIdentification.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageIdentification.Controls.Add(this.IdentificationPanel);
            this.tabPageIdentification.Location = new System.Drawing.Point(4, 25);
            this.tabPageIdentification.Name = "tabPageIdentification";
            this.tabPageIdentification.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageIdentification.Size = new System.Drawing.Size(554, 491);
            this.tabPageIdentification.TabIndex = 1;
            this.tabPageIdentification.Text = "Identification";
            // 
            // IdentificationPanel
            // 
            this.IdentificationPanel.Controls.Add(this.identificationSectionItem10);
            this.IdentificationPanel.Controls.Add(this.setupDataGroupBox);
            this.IdentificationPanel.Controls.Add(this.identificationSaveGroupBox);
            this.IdentificationPanel.Controls.Add(this.setupSectionItem4);
            this.IdentificationPanel.Controls.Add(this.setupSectionItem3);
            this.IdentificationPanel.Controls.Add(this.setupSectionItem2);
            this.IdentificationPanel.Controls.Add(this.setupSectionItem1);
            this.IdentificationPanel.Controls.Add(this.setupSectionHeading);
            this.IdentificationPanel.Controls.Add(this.identificationSectionItem9);
            this.IdentificationPanel.Controls.Add(this.identificationSectionItem8);
            this.IdentificationPanel.Controls.Add(this.identificationSectionItem7);
            this.IdentificationPanel.Controls.Add(this.identificationSectionItem6);
            this.IdentificationPanel.Controls.Add(this.identificationSectionItem5);
            this.IdentificationPanel.Controls.Add(this.identificationSectionItem4);
            this.IdentificationPanel.Controls.Add(this.identificationSectionItem3);
            this.IdentificationPanel.Controls.Add(this.identificationSectionItem2);
            this.IdentificationPanel.Controls.Add(this.identificationSectionItem1);
            this.IdentificationPanel.Controls.Add(this.identificationSectionHeading);
            this.IdentificationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IdentificationPanel.Location = new System.Drawing.Point(3, 3);
            this.IdentificationPanel.Name = "IdentificationPanel";
            this.IdentificationPanel.Size = new System.Drawing.Size(544, 481);
            this.IdentificationPanel.TabIndex = 0;
            // 
            // identificationSectionItem10
            // 
            this.identificationSectionItem10.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem10.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem10.Location = new System.Drawing.Point(19, 190);
            this.identificationSectionItem10.Name = "identificationSectionItem10";
            this.identificationSectionItem10.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem10.TabIndex = 64;
            // 
            // setupDataGroupBox
            // 
            this.setupDataGroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.setupDataGroupBox.Controls.Add(this.setupDataSaveAsSeparate);
            this.setupDataGroupBox.Controls.Add(this.setupDataDoNotSave);
            this.setupDataGroupBox.Controls.Add(this.setupDataSaveWith);
            this.setupDataGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.setupDataGroupBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.setupDataGroupBox.Location = new System.Drawing.Point(9, 268);
            this.setupDataGroupBox.Name = "setupDataGroupBox";
            this.setupDataGroupBox.Size = new System.Drawing.Size(524, 55);
            this.setupDataGroupBox.TabIndex = 66;
            this.setupDataGroupBox.TabStop = false;
            this.setupDataGroupBox.Text = "Save Type";
            // 
            // setupDataSaveAsSeparate
            // 
            this.setupDataSaveAsSeparate.BackColor = System.Drawing.SystemColors.Control;
            this.setupDataSaveAsSeparate.Font = new System.Drawing.Font("Tahoma", 10F);
            this.setupDataSaveAsSeparate.Location = new System.Drawing.Point(366, 22);
            this.setupDataSaveAsSeparate.Name = "setupDataSaveAsSeparate";
            this.setupDataSaveAsSeparate.Size = new System.Drawing.Size(155, 23);
            this.setupDataSaveAsSeparate.TabIndex = 69;
            this.setupDataSaveAsSeparate.TabStop = true;
            this.setupDataSaveAsSeparate.Text = "Save as separate file";
            this.setupDataSaveAsSeparate.UseVisualStyleBackColor = false;
            // 
            // setupDataDoNotSave
            // 
            this.setupDataDoNotSave.BackColor = System.Drawing.SystemColors.Control;
            this.setupDataDoNotSave.Font = new System.Drawing.Font("Tahoma", 10F);
            this.setupDataDoNotSave.Location = new System.Drawing.Point(240, 22);
            this.setupDataDoNotSave.Name = "setupDataDoNotSave";
            this.setupDataDoNotSave.Size = new System.Drawing.Size(105, 23);
            this.setupDataDoNotSave.TabIndex = 68;
            this.setupDataDoNotSave.TabStop = true;
            this.setupDataDoNotSave.Text = "Do not save";
            this.setupDataDoNotSave.UseVisualStyleBackColor = false;
            // 
            // setupDataSaveWith
            // 
            this.setupDataSaveWith.BackColor = System.Drawing.SystemColors.Control;
            this.setupDataSaveWith.Font = new System.Drawing.Font("Tahoma", 10F);
            this.setupDataSaveWith.Location = new System.Drawing.Point(9, 22);
            this.setupDataSaveWith.Name = "setupDataSaveWith";
            this.setupDataSaveWith.Size = new System.Drawing.Size(210, 23);
            this.setupDataSaveWith.TabIndex = 67;
            this.setupDataSaveWith.TabStop = true;
            this.setupDataSaveWith.Text = "Save with measurement data";
            this.setupDataSaveWith.UseVisualStyleBackColor = false;
            // 
            // identificationSaveGroupBox
            // 
            this.identificationSaveGroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSaveGroupBox.Controls.Add(this.identificationSaveAsSeparate);
            this.identificationSaveGroupBox.Controls.Add(this.identificationDoNotSave);
            this.identificationSaveGroupBox.Controls.Add(this.identificationSaveWith);
            this.identificationSaveGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.identificationSaveGroupBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.identificationSaveGroupBox.Location = new System.Drawing.Point(10, 32);
            this.identificationSaveGroupBox.Name = "identificationSaveGroupBox";
            this.identificationSaveGroupBox.Size = new System.Drawing.Size(524, 55);
            this.identificationSaveGroupBox.TabIndex = 51;
            this.identificationSaveGroupBox.TabStop = false;
            this.identificationSaveGroupBox.Text = "Save Type";
            // 
            // identificationSaveAsSeparate
            // 
            this.identificationSaveAsSeparate.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSaveAsSeparate.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSaveAsSeparate.Location = new System.Drawing.Point(366, 22);
            this.identificationSaveAsSeparate.Name = "identificationSaveAsSeparate";
            this.identificationSaveAsSeparate.Size = new System.Drawing.Size(155, 23);
            this.identificationSaveAsSeparate.TabIndex = 54;
            this.identificationSaveAsSeparate.TabStop = true;
            this.identificationSaveAsSeparate.Text = "Save as separate file";
            this.identificationSaveAsSeparate.UseVisualStyleBackColor = false;
            // 
            // identificationDoNotSave
            // 
            this.identificationDoNotSave.BackColor = System.Drawing.SystemColors.Control;
            this.identificationDoNotSave.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationDoNotSave.Location = new System.Drawing.Point(240, 22);
            this.identificationDoNotSave.Name = "identificationDoNotSave";
            this.identificationDoNotSave.Size = new System.Drawing.Size(105, 23);
            this.identificationDoNotSave.TabIndex = 53;
            this.identificationDoNotSave.TabStop = true;
            this.identificationDoNotSave.Text = "Do not save";
            this.identificationDoNotSave.UseVisualStyleBackColor = false;
            // 
            // identificationSaveWith
            // 
            this.identificationSaveWith.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSaveWith.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSaveWith.Location = new System.Drawing.Point(9, 22);
            this.identificationSaveWith.Name = "identificationSaveWith";
            this.identificationSaveWith.Size = new System.Drawing.Size(210, 23);
            this.identificationSaveWith.TabIndex = 52;
            this.identificationSaveWith.TabStop = true;
            this.identificationSaveWith.Text = "Save with measurement data";
            this.identificationSaveWith.UseVisualStyleBackColor = false;
            // 
            // setupSectionItem4
            // 
            this.setupSectionItem4.BackColor = System.Drawing.SystemColors.Control;
            this.setupSectionItem4.Font = new System.Drawing.Font("Tahoma", 10F);
            this.setupSectionItem4.Location = new System.Drawing.Point(366, 381);
            this.setupSectionItem4.Name = "setupSectionItem4";
            this.setupSectionItem4.Size = new System.Drawing.Size(150, 19);
            this.setupSectionItem4.TabIndex = 73;
            // 
            // setupSectionItem3
            // 
            this.setupSectionItem3.BackColor = System.Drawing.SystemColors.Control;
            this.setupSectionItem3.Font = new System.Drawing.Font("Tahoma", 10F);
            this.setupSectionItem3.Location = new System.Drawing.Point(192, 381);
            this.setupSectionItem3.Name = "setupSectionItem3";
            this.setupSectionItem3.Size = new System.Drawing.Size(150, 19);
            this.setupSectionItem3.TabIndex = 72;
            // 
            // setupSectionItem2
            // 
            this.setupSectionItem2.BackColor = System.Drawing.SystemColors.Control;
            this.setupSectionItem2.Font = new System.Drawing.Font("Tahoma", 10F);
            this.setupSectionItem2.Location = new System.Drawing.Point(18, 381);
            this.setupSectionItem2.Name = "setupSectionItem2";
            this.setupSectionItem2.Size = new System.Drawing.Size(150, 19);
            this.setupSectionItem2.TabIndex = 71;
            // 
            // setupSectionItem1
            // 
            this.setupSectionItem1.BackColor = System.Drawing.SystemColors.Control;
            this.setupSectionItem1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.setupSectionItem1.Location = new System.Drawing.Point(18, 337);
            this.setupSectionItem1.Name = "setupSectionItem1";
            this.setupSectionItem1.Size = new System.Drawing.Size(150, 19);
            this.setupSectionItem1.TabIndex = 70;
            // 
            // setupSectionHeading
            // 
            this.setupSectionHeading.Location = new System.Drawing.Point(3, 237);
            this.setupSectionHeading.Name = "setupSectionHeading";
            this.setupSectionHeading.Size = new System.Drawing.Size(541, 25);
            this.setupSectionHeading.TabIndex = 65;
            this.setupSectionHeading.TabStop = false;
            // 
            // identificationSectionItem9
            // 
            this.identificationSectionItem9.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem9.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem9.Location = new System.Drawing.Point(367, 158);
            this.identificationSectionItem9.Name = "identificationSectionItem9";
            this.identificationSectionItem9.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem9.TabIndex = 63;
            // 
            // identificationSectionItem8
            // 
            this.identificationSectionItem8.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem8.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem8.Location = new System.Drawing.Point(193, 158);
            this.identificationSectionItem8.Name = "identificationSectionItem8";
            this.identificationSectionItem8.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem8.TabIndex = 62;
            // 
            // identificationSectionItem7
            // 
            this.identificationSectionItem7.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem7.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem7.Location = new System.Drawing.Point(19, 158);
            this.identificationSectionItem7.Name = "identificationSectionItem7";
            this.identificationSectionItem7.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem7.TabIndex = 61;
            // 
            // identificationSectionItem6
            // 
            this.identificationSectionItem6.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem6.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem6.Location = new System.Drawing.Point(367, 126);
            this.identificationSectionItem6.Name = "identificationSectionItem6";
            this.identificationSectionItem6.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem6.TabIndex = 60;
            // 
            // identificationSectionItem5
            // 
            this.identificationSectionItem5.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem5.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem5.Location = new System.Drawing.Point(193, 126);
            this.identificationSectionItem5.Name = "identificationSectionItem5";
            this.identificationSectionItem5.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem5.TabIndex = 59;
            // 
            // identificationSectionItem4
            // 
            this.identificationSectionItem4.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem4.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem4.Location = new System.Drawing.Point(19, 126);
            this.identificationSectionItem4.Name = "identificationSectionItem4";
            this.identificationSectionItem4.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem4.TabIndex = 58;
            // 
            // identificationSectionItem3
            // 
            this.identificationSectionItem3.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem3.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem3.Location = new System.Drawing.Point(367, 93);
            this.identificationSectionItem3.Name = "identificationSectionItem3";
            this.identificationSectionItem3.Size = new System.Drawing.Size(155, 18);
            this.identificationSectionItem3.TabIndex = 57;
            // 
            // identificationSectionItem2
            // 
            this.identificationSectionItem2.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem2.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem2.Location = new System.Drawing.Point(193, 93);
            this.identificationSectionItem2.Name = "identificationSectionItem2";
            this.identificationSectionItem2.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem2.TabIndex = 56;
            // 
            // identificationSectionItem1
            // 
            this.identificationSectionItem1.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem1.Location = new System.Drawing.Point(19, 93);
            this.identificationSectionItem1.Name = "identificationSectionItem1";
            this.identificationSectionItem1.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem1.TabIndex = 55;
            // 
            // identificationSectionHeading
            // 
            this.identificationSectionHeading.Location = new System.Drawing.Point(3, 3);
            this.identificationSectionHeading.Name = "identificationSectionHeading";
            this.identificationSectionHeading.Size = new System.Drawing.Size(541, 25);
            this.identificationSectionHeading.TabIndex = 50;
            this.identificationSectionHeading.TabStop = false;
            // 
            // tabPageMiscellaneous
            // 
            this.tabPageMiscellaneous.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMiscellaneous.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageMiscellaneous.Controls.Add(this.panel3);
            this.tabPageMiscellaneous.Location = new System.Drawing.Point(4, 25);
            this.tabPageMiscellaneous.Name = "tabPageMiscellaneous";
            this.tabPageMiscellaneous.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMiscellaneous.Size = new System.Drawing.Size(554, 491);
            this.tabPageMiscellaneous.TabIndex = 3;
            this.tabPageMiscellaneous.Text = "Miscellaneous";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.grpDelimiter);
            this.panel3.Controls.Add(this.grpGuotation);
            this.panel3.Controls.Add(this.miscHeading);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(544, 481);
            this.panel3.TabIndex = 0;
            // 
            // grpDelimiter
            // 
            this.grpDelimiter.BackColor = System.Drawing.SystemColors.Control;
            this.grpDelimiter.Controls.Add(this.spaceDelimiter);
            this.grpDelimiter.Controls.Add(this.tabDelimiter);
            this.grpDelimiter.Controls.Add(this.commaDelimiter);
            this.grpDelimiter.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.grpDelimiter.Location = new System.Drawing.Point(13, 32);
            this.grpDelimiter.Name = "grpDelimiter";
            this.grpDelimiter.Size = new System.Drawing.Size(516, 135);
            this.grpDelimiter.TabIndex = 81;
            this.grpDelimiter.TabStop = false;
            this.grpDelimiter.Text = "Save As";
            // 
            // spaceDelimiter
            // 
            this.spaceDelimiter.BackColor = System.Drawing.SystemColors.Control;
            this.spaceDelimiter.Font = new System.Drawing.Font("Tahoma", 10F);
            this.spaceDelimiter.Location = new System.Drawing.Point(24, 99);
            this.spaceDelimiter.Name = "spaceDelimiter";
            this.spaceDelimiter.Size = new System.Drawing.Size(266, 22);
            this.spaceDelimiter.TabIndex = 84;
            this.spaceDelimiter.TabStop = true;
            this.spaceDelimiter.Text = "Formatted Text(Space delimited)";
            this.spaceDelimiter.UseVisualStyleBackColor = false;
            this.spaceDelimiter.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // tabDelimiter
            // 
            this.tabDelimiter.BackColor = System.Drawing.SystemColors.Control;
            this.tabDelimiter.Font = new System.Drawing.Font("Tahoma", 10F);
            this.tabDelimiter.Location = new System.Drawing.Point(24, 60);
            this.tabDelimiter.Name = "tabDelimiter";
            this.tabDelimiter.Size = new System.Drawing.Size(190, 22);
            this.tabDelimiter.TabIndex = 83;
            this.tabDelimiter.TabStop = true;
            this.tabDelimiter.Text = "Text(Tab delimited)";
            this.tabDelimiter.UseVisualStyleBackColor = false;
            this.tabDelimiter.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // commaDelimiter
            // 
            this.commaDelimiter.BackColor = System.Drawing.SystemColors.Control;
            this.commaDelimiter.Font = new System.Drawing.Font("Tahoma", 10F);
            this.commaDelimiter.Location = new System.Drawing.Point(24, 21);
            this.commaDelimiter.Name = "commaDelimiter";
            this.commaDelimiter.Size = new System.Drawing.Size(205, 22);
            this.commaDelimiter.TabIndex = 82;
            this.commaDelimiter.TabStop = true;
            this.commaDelimiter.Text = "CSV(Comma delimited)";
            this.commaDelimiter.UseVisualStyleBackColor = false;
            this.commaDelimiter.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // grpGuotation
            // 
            this.grpGuotation.BackColor = System.Drawing.SystemColors.Control;
            this.grpGuotation.Controls.Add(this.noQuote);
            this.grpGuotation.Controls.Add(this.doubleQuote);
            this.grpGuotation.Controls.Add(this.singleQuote);
            this.grpGuotation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpGuotation.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.grpGuotation.Location = new System.Drawing.Point(13, 173);
            this.grpGuotation.Name = "grpGuotation";
            this.grpGuotation.Size = new System.Drawing.Size(516, 135);
            this.grpGuotation.TabIndex = 90;
            this.grpGuotation.TabStop = false;
            this.grpGuotation.Text = "Quotation";
            // 
            // noQuote
            // 
            this.noQuote.BackColor = System.Drawing.SystemColors.Control;
            this.noQuote.Font = new System.Drawing.Font("Tahoma", 10F);
            this.noQuote.Location = new System.Drawing.Point(25, 92);
            this.noQuote.Name = "noQuote";
            this.noQuote.Size = new System.Drawing.Size(108, 23);
            this.noQuote.TabIndex = 93;
            this.noQuote.TabStop = true;
            this.noQuote.Text = "None";
            this.noQuote.UseVisualStyleBackColor = false;
            this.noQuote.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // doubleQuote
            // 
            this.doubleQuote.BackColor = System.Drawing.SystemColors.Control;
            this.doubleQuote.Font = new System.Drawing.Font("Tahoma", 10F);
            this.doubleQuote.Location = new System.Drawing.Point(25, 57);
            this.doubleQuote.Name = "doubleQuote";
            this.doubleQuote.Size = new System.Drawing.Size(70, 21);
            this.doubleQuote.TabIndex = 92;
            this.doubleQuote.TabStop = true;
            this.doubleQuote.Text = "Double";
            this.doubleQuote.UseVisualStyleBackColor = false;
            this.doubleQuote.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // singleQuote
            // 
            this.singleQuote.BackColor = System.Drawing.SystemColors.Control;
            this.singleQuote.Font = new System.Drawing.Font("Tahoma", 10F);
            this.singleQuote.Location = new System.Drawing.Point(25, 21);
            this.singleQuote.Name = "singleQuote";
            this.singleQuote.Size = new System.Drawing.Size(61, 22);
            this.singleQuote.TabIndex = 91;
            this.singleQuote.TabStop = true;
            this.singleQuote.Text = "Single";
            this.singleQuote.UseVisualStyleBackColor = false;
            this.singleQuote.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // miscHeading
            // 
            this.miscHeading.BackColor = System.Drawing.Color.Transparent;
            this.miscHeading.Location = new System.Drawing.Point(3, 3);
            this.miscHeading.Name = "miscHeading";
            this.miscHeading.Size = new System.Drawing.Size(541, 25);
            this.miscHeading.TabIndex = 80;
            this.miscHeading.TabStop = false;
            // 
            // previewPanel
            // 
            this.previewPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.previewPanel.Controls.Add(this.textBoxAll);
            this.previewPanel.Location = new System.Drawing.Point(580, 12);
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Size = new System.Drawing.Size(302, 516);
            this.previewPanel.TabIndex = 106;
            // 
            // textBoxAll
            // 
            this.textBoxAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxAll.Font = new System.Drawing.Font("Tahoma", 10F);
            this.textBoxAll.Location = new System.Drawing.Point(0, 0);
            this.textBoxAll.Name = "textBoxAll";
            this.textBoxAll.ReadOnly = true;
            this.textBoxAll.Size = new System.Drawing.Size(302, 516);
            this.textBoxAll.TabIndex = 1;
            this.textBoxAll.Text = "";
            this.textBoxAll.WordWrap = false;
            // 
            // CSVSettings
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(894, 571);
            this.Controls.Add(this.previewPanel);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.dfltBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.cancelBtn);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1024, 610);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(910, 610);
            this.Name = "CSVSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Text File Export settings";
            this.tabControl1.ResumeLayout(false);
            this.tabPageMeasurementData.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.tabPageIdentification.ResumeLayout(false);
            this.IdentificationPanel.ResumeLayout(false);
            this.setupDataGroupBox.ResumeLayout(false);
            this.identificationSaveGroupBox.ResumeLayout(false);
            this.tabPageMiscellaneous.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.grpDelimiter.ResumeLayout(false);
            this.grpGuotation.ResumeLayout(false);
            this.previewPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion ControlInitialization
    }
}
