using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.Nls.Main;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Operation.Common;

namespace Agilent.B1500.Test.Operation
{
    partial class ExcelSettings
    {
        private void InitializeComponent()
        {
            this.dfltBtn = new System.Windows.Forms.Button();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageMeasurementData = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataValueItem8 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.dataValueItem7 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.dataValueItem6 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.dataValueItem5 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.dataValueItem4 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.dataValueItem3 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.dataValueItem2 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.dataValueItem1 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.dataValueHeading = new Agilent.B1500.Test.Operation.Common.ExtendedLabel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.columnWise = new System.Windows.Forms.RadioButton();
            this.rowWise = new System.Windows.Forms.RadioButton();
            this.measurmentSectionItem4 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.measurmentSectionItem3 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.measurmentSectionItem2 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.measurmentSectionItem1 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.measurmentSectionHeading = new Agilent.B1500.Test.Operation.Common.ExtendedLabel();
            this.tabPageIdentification = new System.Windows.Forms.TabPage();
            this.IdentificationPanel = new System.Windows.Forms.Panel();
            this.identificationSectionItem10 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.setupDataGroupBox = new System.Windows.Forms.GroupBox();
            this.setupDataDoNotSave = new System.Windows.Forms.RadioButton();
            this.setupDataSaveWith = new System.Windows.Forms.RadioButton();
            this.identificationSaveGroupBox = new System.Windows.Forms.GroupBox();
            this.identificationDoNotSave = new System.Windows.Forms.RadioButton();
            this.identificationSaveWith = new System.Windows.Forms.RadioButton();
            this.setupSectionItem4 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.setupSectionItem3 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.setupSectionItem2 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.setupSectionItem1 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.setupSectionHeading = new Agilent.B1500.Test.Operation.Common.ExtendedLabel();
            this.identificationSectionItem9 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.identificationSectionItem8 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.identificationSectionItem7 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.identificationSectionItem6 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.identificationSectionItem5 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.identificationSectionItem4 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.identificationSectionItem3 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.identificationSectionItem2 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.identificationSectionItem1 = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.identificationSectionHeading = new Agilent.B1500.Test.Operation.Common.ExtendedLabel();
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
            this.miscHeading = new Agilent.B1500.Test.Operation.Common.ExtendedLabel();
            this.tabPageTargetSheet = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.autoGraphCheckBox = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.filenameTimeCheckBox = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.filenameExampleLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.autoCustomizedListCheckBox = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.autoListCheckBox = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.extendedLabel3 = new Agilent.B1500.Test.Operation.Common.ExtendedLabel();
            this.manualCustomizedListCheckBox = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.manualGraphCheckBox = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.filenameDateCheckBox = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.filenameSetupNameCheckBox = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.filenameDeviceIdCheckBox = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.manualListCheckBox = new Agilent.B1500.Test.Operation.Common.ExtendedCheckBox();
            this.extendedLabel2 = new Agilent.B1500.Test.Operation.Common.ExtendedLabel();
            this.extendedLabel4 = new Agilent.B1500.Test.Operation.Common.ExtendedLabel();
            this.extendedLabel1 = new Agilent.B1500.Test.Operation.Common.ExtendedLabel();
            this.previewPanel = new System.Windows.Forms.Panel();
            this.fontReferenceLabel = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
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
            this.tabPageTargetSheet.SuspendLayout();
            this.panel2.SuspendLayout();
            this.previewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dfltBtn
            // 
            this.dfltBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dfltBtn.Location = new System.Drawing.Point(14, 542);
            this.dfltBtn.Name = "dfltBtn";
            this.dfltBtn.Size = new System.Drawing.Size(86, 24);
            this.dfltBtn.TabIndex = 101;
            this.dfltBtn.Text = "&Reset";
            this.dfltBtn.Click += new System.EventHandler(this.dfltBtn_Click);
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okBtn.Location = new System.Drawing.Point(677, 542);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(86, 24);
            this.okBtn.TabIndex = 103;
            this.okBtn.Text = "O&K";
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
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
            this.tabControl1.Controls.Add(this.tabPageTargetSheet);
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
            this.dataValueItem8.TabIndex = 23;
            // 
            // dataValueItem7
            // 
            this.dataValueItem7.BackColor = System.Drawing.SystemColors.Control;
            this.dataValueItem7.Font = new System.Drawing.Font("Tahoma", 10F);
            this.dataValueItem7.Location = new System.Drawing.Point(22, 331);
            this.dataValueItem7.Name = "dataValueItem7";
            this.dataValueItem7.Size = new System.Drawing.Size(500, 20);
            this.dataValueItem7.TabIndex = 22;
            // 
            // dataValueItem6
            // 
            this.dataValueItem6.BackColor = System.Drawing.SystemColors.Control;
            this.dataValueItem6.Font = new System.Drawing.Font("Tahoma", 10F);
            this.dataValueItem6.Location = new System.Drawing.Point(22, 299);
            this.dataValueItem6.Name = "dataValueItem6";
            this.dataValueItem6.Size = new System.Drawing.Size(500, 20);
            this.dataValueItem6.TabIndex = 21;
            // 
            // dataValueItem5
            // 
            this.dataValueItem5.BackColor = System.Drawing.SystemColors.Control;
            this.dataValueItem5.Font = new System.Drawing.Font("Tahoma", 10F);
            this.dataValueItem5.Location = new System.Drawing.Point(22, 266);
            this.dataValueItem5.Name = "dataValueItem5";
            this.dataValueItem5.Size = new System.Drawing.Size(500, 21);
            this.dataValueItem5.TabIndex = 20;
            // 
            // dataValueItem4
            // 
            this.dataValueItem4.BackColor = System.Drawing.SystemColors.Control;
            this.dataValueItem4.Font = new System.Drawing.Font("Tahoma", 10F);
            this.dataValueItem4.Location = new System.Drawing.Point(22, 233);
            this.dataValueItem4.Name = "dataValueItem4";
            this.dataValueItem4.Size = new System.Drawing.Size(500, 21);
            this.dataValueItem4.TabIndex = 19;
            // 
            // dataValueItem3
            // 
            this.dataValueItem3.BackColor = System.Drawing.SystemColors.Control;
            this.dataValueItem3.Font = new System.Drawing.Font("Tahoma", 10F);
            this.dataValueItem3.Location = new System.Drawing.Point(22, 201);
            this.dataValueItem3.Name = "dataValueItem3";
            this.dataValueItem3.Size = new System.Drawing.Size(500, 20);
            this.dataValueItem3.TabIndex = 18;
            // 
            // dataValueItem2
            // 
            this.dataValueItem2.BackColor = System.Drawing.SystemColors.Control;
            this.dataValueItem2.Font = new System.Drawing.Font("Tahoma", 10F);
            this.dataValueItem2.Location = new System.Drawing.Point(22, 169);
            this.dataValueItem2.Name = "dataValueItem2";
            this.dataValueItem2.Size = new System.Drawing.Size(500, 20);
            this.dataValueItem2.TabIndex = 17;
            // 
            // dataValueItem1
            // 
            this.dataValueItem1.BackColor = System.Drawing.SystemColors.Control;
            this.dataValueItem1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.dataValueItem1.Location = new System.Drawing.Point(22, 137);
            this.dataValueItem1.Name = "dataValueItem1";
            this.dataValueItem1.Size = new System.Drawing.Size(500, 20);
            this.dataValueItem1.TabIndex = 16;
            // 
            // dataValueHeading
            // 
            this.dataValueHeading.Location = new System.Drawing.Point(12, 102);
            this.dataValueHeading.Name = "dataValueHeading";
            this.dataValueHeading.Size = new System.Drawing.Size(517, 23);
            this.dataValueHeading.TabIndex = 15;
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
            this.groupBox4.TabIndex = 24;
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
            this.columnWise.TabIndex = 26;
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
            this.rowWise.TabIndex = 25;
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
            this.measurmentSectionItem4.TabIndex = 14;
            // 
            // measurmentSectionItem3
            // 
            this.measurmentSectionItem3.BackColor = System.Drawing.SystemColors.Control;
            this.measurmentSectionItem3.Font = new System.Drawing.Font("Tahoma", 10F);
            this.measurmentSectionItem3.Location = new System.Drawing.Point(22, 71);
            this.measurmentSectionItem3.Name = "measurmentSectionItem3";
            this.measurmentSectionItem3.Size = new System.Drawing.Size(150, 19);
            this.measurmentSectionItem3.TabIndex = 13;
            // 
            // measurmentSectionItem2
            // 
            this.measurmentSectionItem2.BackColor = System.Drawing.SystemColors.Control;
            this.measurmentSectionItem2.Font = new System.Drawing.Font("Tahoma", 10F);
            this.measurmentSectionItem2.Location = new System.Drawing.Point(196, 40);
            this.measurmentSectionItem2.Name = "measurmentSectionItem2";
            this.measurmentSectionItem2.Size = new System.Drawing.Size(150, 19);
            this.measurmentSectionItem2.TabIndex = 12;
            // 
            // measurmentSectionItem1
            // 
            this.measurmentSectionItem1.BackColor = System.Drawing.SystemColors.Control;
            this.measurmentSectionItem1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.measurmentSectionItem1.Location = new System.Drawing.Point(22, 40);
            this.measurmentSectionItem1.Name = "measurmentSectionItem1";
            this.measurmentSectionItem1.Size = new System.Drawing.Size(150, 19);
            this.measurmentSectionItem1.TabIndex = 11;
            // 
            // measurmentSectionHeading
            // 
            this.measurmentSectionHeading.Location = new System.Drawing.Point(3, 3);
            this.measurmentSectionHeading.Name = "measurmentSectionHeading";
            this.measurmentSectionHeading.Size = new System.Drawing.Size(538, 25);
            this.measurmentSectionHeading.TabIndex = 10;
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
            this.IdentificationPanel.TabIndex = 1;
            // 
            // identificationSectionItem10
            // 
            this.identificationSectionItem10.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem10.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem10.Location = new System.Drawing.Point(19, 193);
            this.identificationSectionItem10.Name = "identificationSectionItem10";
            this.identificationSectionItem10.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem10.TabIndex = 43;
            // 
            // setupDataGroupBox
            // 
            this.setupDataGroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.setupDataGroupBox.Controls.Add(this.setupDataDoNotSave);
            this.setupDataGroupBox.Controls.Add(this.setupDataSaveWith);
            this.setupDataGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.setupDataGroupBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.setupDataGroupBox.Location = new System.Drawing.Point(9, 268);
            this.setupDataGroupBox.Name = "setupDataGroupBox";
            this.setupDataGroupBox.Size = new System.Drawing.Size(524, 55);
            this.setupDataGroupBox.TabIndex = 45;
            this.setupDataGroupBox.TabStop = false;
            this.setupDataGroupBox.Text = "Save Type";
            // 
            // setupDataDoNotSave
            // 
            this.setupDataDoNotSave.BackColor = System.Drawing.SystemColors.Control;
            this.setupDataDoNotSave.Font = new System.Drawing.Font("Tahoma", 10F);
            this.setupDataDoNotSave.Location = new System.Drawing.Point(240, 22);
            this.setupDataDoNotSave.Name = "setupDataDoNotSave";
            this.setupDataDoNotSave.Size = new System.Drawing.Size(120, 23);
            this.setupDataDoNotSave.TabIndex = 47;
            this.setupDataDoNotSave.TabStop = true;
            this.setupDataDoNotSave.Text = "Do Not Export";
            this.setupDataDoNotSave.UseVisualStyleBackColor = false;
            // 
            // setupDataSaveWith
            // 
            this.setupDataSaveWith.BackColor = System.Drawing.SystemColors.Control;
            this.setupDataSaveWith.Font = new System.Drawing.Font("Tahoma", 10F);
            this.setupDataSaveWith.Location = new System.Drawing.Point(9, 22);
            this.setupDataSaveWith.Name = "setupDataSaveWith";
            this.setupDataSaveWith.Size = new System.Drawing.Size(210, 23);
            this.setupDataSaveWith.TabIndex = 46;
            this.setupDataSaveWith.TabStop = true;
            this.setupDataSaveWith.Text = "Export";
            this.setupDataSaveWith.UseVisualStyleBackColor = false;
            // 
            // identificationSaveGroupBox
            // 
            this.identificationSaveGroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSaveGroupBox.Controls.Add(this.identificationDoNotSave);
            this.identificationSaveGroupBox.Controls.Add(this.identificationSaveWith);
            this.identificationSaveGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.identificationSaveGroupBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.identificationSaveGroupBox.Location = new System.Drawing.Point(10, 32);
            this.identificationSaveGroupBox.Name = "identificationSaveGroupBox";
            this.identificationSaveGroupBox.Size = new System.Drawing.Size(524, 55);
            this.identificationSaveGroupBox.TabIndex = 31;
            this.identificationSaveGroupBox.TabStop = false;
            this.identificationSaveGroupBox.Text = "Save Type";
            // 
            // identificationDoNotSave
            // 
            this.identificationDoNotSave.BackColor = System.Drawing.SystemColors.Control;
            this.identificationDoNotSave.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationDoNotSave.Location = new System.Drawing.Point(240, 22);
            this.identificationDoNotSave.Name = "identificationDoNotSave";
            this.identificationDoNotSave.Size = new System.Drawing.Size(119, 23);
            this.identificationDoNotSave.TabIndex = 33;
            this.identificationDoNotSave.TabStop = true;
            this.identificationDoNotSave.Text = "Do Not Export";
            this.identificationDoNotSave.UseVisualStyleBackColor = false;
            // 
            // identificationSaveWith
            // 
            this.identificationSaveWith.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSaveWith.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSaveWith.Location = new System.Drawing.Point(9, 22);
            this.identificationSaveWith.Name = "identificationSaveWith";
            this.identificationSaveWith.Size = new System.Drawing.Size(210, 23);
            this.identificationSaveWith.TabIndex = 32;
            this.identificationSaveWith.TabStop = true;
            this.identificationSaveWith.Text = "Export";
            this.identificationSaveWith.UseVisualStyleBackColor = false;
            // 
            // setupSectionItem4
            // 
            this.setupSectionItem4.BackColor = System.Drawing.SystemColors.Control;
            this.setupSectionItem4.Font = new System.Drawing.Font("Tahoma", 10F);
            this.setupSectionItem4.Location = new System.Drawing.Point(367, 386);
            this.setupSectionItem4.Name = "setupSectionItem4";
            this.setupSectionItem4.Size = new System.Drawing.Size(150, 18);
            this.setupSectionItem4.TabIndex = 51;
            // 
            // setupSectionItem3
            // 
            this.setupSectionItem3.BackColor = System.Drawing.SystemColors.Control;
            this.setupSectionItem3.Font = new System.Drawing.Font("Tahoma", 10F);
            this.setupSectionItem3.Location = new System.Drawing.Point(193, 386);
            this.setupSectionItem3.Name = "setupSectionItem3";
            this.setupSectionItem3.Size = new System.Drawing.Size(150, 18);
            this.setupSectionItem3.TabIndex = 50;
            // 
            // setupSectionItem2
            // 
            this.setupSectionItem2.BackColor = System.Drawing.SystemColors.Control;
            this.setupSectionItem2.Font = new System.Drawing.Font("Tahoma", 10F);
            this.setupSectionItem2.Location = new System.Drawing.Point(18, 386);
            this.setupSectionItem2.Name = "setupSectionItem2";
            this.setupSectionItem2.Size = new System.Drawing.Size(150, 18);
            this.setupSectionItem2.TabIndex = 49;
            // 
            // setupSectionItem1
            // 
            this.setupSectionItem1.BackColor = System.Drawing.SystemColors.Control;
            this.setupSectionItem1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.setupSectionItem1.Location = new System.Drawing.Point(18, 345);
            this.setupSectionItem1.Name = "setupSectionItem1";
            this.setupSectionItem1.Size = new System.Drawing.Size(150, 18);
            this.setupSectionItem1.TabIndex = 48;
            // 
            // setupSectionHeading
            // 
            this.setupSectionHeading.Location = new System.Drawing.Point(3, 237);
            this.setupSectionHeading.Name = "setupSectionHeading";
            this.setupSectionHeading.Size = new System.Drawing.Size(541, 25);
            this.setupSectionHeading.TabIndex = 44;
            this.setupSectionHeading.TabStop = false;
            // 
            // identificationSectionItem9
            // 
            this.identificationSectionItem9.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem9.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem9.Location = new System.Drawing.Point(367, 160);
            this.identificationSectionItem9.Name = "identificationSectionItem9";
            this.identificationSectionItem9.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem9.TabIndex = 42;
            // 
            // identificationSectionItem8
            // 
            this.identificationSectionItem8.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem8.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem8.Location = new System.Drawing.Point(193, 160);
            this.identificationSectionItem8.Name = "identificationSectionItem8";
            this.identificationSectionItem8.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem8.TabIndex = 41;
            // 
            // identificationSectionItem7
            // 
            this.identificationSectionItem7.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem7.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem7.Location = new System.Drawing.Point(19, 160);
            this.identificationSectionItem7.Name = "identificationSectionItem7";
            this.identificationSectionItem7.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem7.TabIndex = 40;
            // 
            // identificationSectionItem6
            // 
            this.identificationSectionItem6.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem6.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem6.Location = new System.Drawing.Point(367, 127);
            this.identificationSectionItem6.Name = "identificationSectionItem6";
            this.identificationSectionItem6.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem6.TabIndex = 39;
            // 
            // identificationSectionItem5
            // 
            this.identificationSectionItem5.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem5.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem5.Location = new System.Drawing.Point(193, 127);
            this.identificationSectionItem5.Name = "identificationSectionItem5";
            this.identificationSectionItem5.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem5.TabIndex = 38;
            // 
            // identificationSectionItem4
            // 
            this.identificationSectionItem4.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem4.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem4.Location = new System.Drawing.Point(19, 127);
            this.identificationSectionItem4.Name = "identificationSectionItem4";
            this.identificationSectionItem4.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem4.TabIndex = 37;
            // 
            // identificationSectionItem3
            // 
            this.identificationSectionItem3.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem3.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem3.Location = new System.Drawing.Point(367, 93);
            this.identificationSectionItem3.Name = "identificationSectionItem3";
            this.identificationSectionItem3.Size = new System.Drawing.Size(155, 18);
            this.identificationSectionItem3.TabIndex = 36;
            // 
            // identificationSectionItem2
            // 
            this.identificationSectionItem2.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem2.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem2.Location = new System.Drawing.Point(193, 93);
            this.identificationSectionItem2.Name = "identificationSectionItem2";
            this.identificationSectionItem2.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem2.TabIndex = 35;
            // 
            // identificationSectionItem1
            // 
            this.identificationSectionItem1.BackColor = System.Drawing.SystemColors.Control;
            this.identificationSectionItem1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.identificationSectionItem1.Location = new System.Drawing.Point(19, 93);
            this.identificationSectionItem1.Name = "identificationSectionItem1";
            this.identificationSectionItem1.Size = new System.Drawing.Size(150, 18);
            this.identificationSectionItem1.TabIndex = 34;
            // 
            // identificationSectionHeading
            // 
            this.identificationSectionHeading.Location = new System.Drawing.Point(3, 3);
            this.identificationSectionHeading.Name = "identificationSectionHeading";
            this.identificationSectionHeading.Size = new System.Drawing.Size(541, 25);
            this.identificationSectionHeading.TabIndex = 30;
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
            this.panel3.TabIndex = 2;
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
            this.grpDelimiter.TabIndex = 61;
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
            this.spaceDelimiter.TabIndex = 64;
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
            this.tabDelimiter.TabIndex = 63;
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
            this.commaDelimiter.TabIndex = 62;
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
            this.grpGuotation.TabIndex = 65;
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
            this.noQuote.TabIndex = 68;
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
            this.doubleQuote.TabIndex = 67;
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
            this.singleQuote.TabIndex = 66;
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
            this.miscHeading.TabIndex = 60;
            this.miscHeading.TabStop = false;
            // 
            // tabPageTargetSheet
            // 
            this.tabPageTargetSheet.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTargetSheet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageTargetSheet.Controls.Add(this.panel2);
            this.tabPageTargetSheet.Location = new System.Drawing.Point(4, 25);
            this.tabPageTargetSheet.Name = "tabPageTargetSheet";
            this.tabPageTargetSheet.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTargetSheet.Size = new System.Drawing.Size(554, 491);
            this.tabPageTargetSheet.TabIndex = 4;
            this.tabPageTargetSheet.Text = "Worksheet";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.autoGraphCheckBox);
            this.panel2.Controls.Add(this.filenameTimeCheckBox);
            this.panel2.Controls.Add(this.filenameExampleLabel);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.autoCustomizedListCheckBox);
            this.panel2.Controls.Add(this.autoListCheckBox);
            this.panel2.Controls.Add(this.extendedLabel3);
            this.panel2.Controls.Add(this.manualCustomizedListCheckBox);
            this.panel2.Controls.Add(this.manualGraphCheckBox);
            this.panel2.Controls.Add(this.filenameDateCheckBox);
            this.panel2.Controls.Add(this.filenameSetupNameCheckBox);
            this.panel2.Controls.Add(this.filenameDeviceIdCheckBox);
            this.panel2.Controls.Add(this.manualListCheckBox);
            this.panel2.Controls.Add(this.extendedLabel2);
            this.panel2.Controls.Add(this.extendedLabel4);
            this.panel2.Controls.Add(this.extendedLabel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(544, 481);
            this.panel2.TabIndex = 3;
            // 
            // autoGraphCheckBox
            // 
            this.autoGraphCheckBox.BackColor = System.Drawing.SystemColors.Control;
            this.autoGraphCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.autoGraphCheckBox.Location = new System.Drawing.Point(45, 102);
            this.autoGraphCheckBox.Name = "autoGraphCheckBox";
            this.autoGraphCheckBox.Size = new System.Drawing.Size(477, 20);
            this.autoGraphCheckBox.TabIndex = 83;
            // 
            // filenameTimeCheckBox
            // 
            this.filenameTimeCheckBox.BackColor = System.Drawing.SystemColors.Control;
            this.filenameTimeCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.filenameTimeCheckBox.Location = new System.Drawing.Point(400, 378);
            this.filenameTimeCheckBox.Name = "filenameTimeCheckBox";
            this.filenameTimeCheckBox.Size = new System.Drawing.Size(120, 20);
            this.filenameTimeCheckBox.TabIndex = 93;
            // 
            // filenameExampleLabel
            // 
            this.filenameExampleLabel.AutoSize = true;
            this.filenameExampleLabel.Location = new System.Drawing.Point(71, 415);
            this.filenameExampleLabel.Name = "filenameExampleLabel";
            this.filenameExampleLabel.Size = new System.Drawing.Size(42, 17);
            this.filenameExampleLabel.TabIndex = 95;
            this.filenameExampleLabel.Text = "label2";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 415);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 17);
            this.label1.TabIndex = 94;
            this.label1.Text = "ex)";
            // 
            // autoCustomizedListCheckBox
            // 
            this.autoCustomizedListCheckBox.BackColor = System.Drawing.SystemColors.Control;
            this.autoCustomizedListCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.autoCustomizedListCheckBox.Location = new System.Drawing.Point(22, 136);
            this.autoCustomizedListCheckBox.Name = "autoCustomizedListCheckBox";
            this.autoCustomizedListCheckBox.Size = new System.Drawing.Size(500, 19);
            this.autoCustomizedListCheckBox.TabIndex = 84;
            // 
            // autoListCheckBox
            // 
            this.autoListCheckBox.BackColor = System.Drawing.SystemColors.Control;
            this.autoListCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.autoListCheckBox.Location = new System.Drawing.Point(22, 69);
            this.autoListCheckBox.Name = "autoListCheckBox";
            this.autoListCheckBox.Size = new System.Drawing.Size(500, 21);
            this.autoListCheckBox.TabIndex = 82;
            // 
            // extendedLabel3
            // 
            this.extendedLabel3.Location = new System.Drawing.Point(12, 184);
            this.extendedLabel3.Name = "extendedLabel3";
            this.extendedLabel3.Size = new System.Drawing.Size(517, 22);
            this.extendedLabel3.TabIndex = 85;
            this.extendedLabel3.TabStop = false;
            // 
            // manualCustomizedListCheckBox
            // 
            this.manualCustomizedListCheckBox.BackColor = System.Drawing.SystemColors.Control;
            this.manualCustomizedListCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.manualCustomizedListCheckBox.Location = new System.Drawing.Point(22, 286);
            this.manualCustomizedListCheckBox.Name = "manualCustomizedListCheckBox";
            this.manualCustomizedListCheckBox.Size = new System.Drawing.Size(500, 20);
            this.manualCustomizedListCheckBox.TabIndex = 88;
            // 
            // manualGraphCheckBox
            // 
            this.manualGraphCheckBox.BackColor = System.Drawing.SystemColors.Control;
            this.manualGraphCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.manualGraphCheckBox.Location = new System.Drawing.Point(45, 252);
            this.manualGraphCheckBox.Name = "manualGraphCheckBox";
            this.manualGraphCheckBox.Size = new System.Drawing.Size(477, 20);
            this.manualGraphCheckBox.TabIndex = 87;
            // 
            // filenameDateCheckBox
            // 
            this.filenameDateCheckBox.BackColor = System.Drawing.SystemColors.Control;
            this.filenameDateCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.filenameDateCheckBox.Location = new System.Drawing.Point(274, 378);
            this.filenameDateCheckBox.Name = "filenameDateCheckBox";
            this.filenameDateCheckBox.Size = new System.Drawing.Size(120, 20);
            this.filenameDateCheckBox.TabIndex = 92;
            // 
            // filenameSetupNameCheckBox
            // 
            this.filenameSetupNameCheckBox.BackColor = System.Drawing.SystemColors.Control;
            this.filenameSetupNameCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.filenameSetupNameCheckBox.Location = new System.Drawing.Point(148, 378);
            this.filenameSetupNameCheckBox.Name = "filenameSetupNameCheckBox";
            this.filenameSetupNameCheckBox.Size = new System.Drawing.Size(120, 20);
            this.filenameSetupNameCheckBox.TabIndex = 91;
            // 
            // filenameDeviceIdCheckBox
            // 
            this.filenameDeviceIdCheckBox.BackColor = System.Drawing.SystemColors.Control;
            this.filenameDeviceIdCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.filenameDeviceIdCheckBox.Location = new System.Drawing.Point(22, 378);
            this.filenameDeviceIdCheckBox.Name = "filenameDeviceIdCheckBox";
            this.filenameDeviceIdCheckBox.Size = new System.Drawing.Size(120, 20);
            this.filenameDeviceIdCheckBox.TabIndex = 90;
            // 
            // manualListCheckBox
            // 
            this.manualListCheckBox.BackColor = System.Drawing.SystemColors.Control;
            this.manualListCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.manualListCheckBox.Location = new System.Drawing.Point(22, 220);
            this.manualListCheckBox.Name = "manualListCheckBox";
            this.manualListCheckBox.Size = new System.Drawing.Size(500, 20);
            this.manualListCheckBox.TabIndex = 86;
            // 
            // extendedLabel2
            // 
            this.extendedLabel2.Location = new System.Drawing.Point(12, 33);
            this.extendedLabel2.Name = "extendedLabel2";
            this.extendedLabel2.Size = new System.Drawing.Size(517, 22);
            this.extendedLabel2.TabIndex = 81;
            this.extendedLabel2.TabStop = false;
            // 
            // extendedLabel4
            // 
            this.extendedLabel4.Location = new System.Drawing.Point(3, 334);
            this.extendedLabel4.Name = "extendedLabel4";
            this.extendedLabel4.Size = new System.Drawing.Size(538, 25);
            this.extendedLabel4.TabIndex = 89;
            this.extendedLabel4.TabStop = false;
            // 
            // extendedLabel1
            // 
            this.extendedLabel1.Location = new System.Drawing.Point(3, 3);
            this.extendedLabel1.Name = "extendedLabel1";
            this.extendedLabel1.Size = new System.Drawing.Size(538, 25);
            this.extendedLabel1.TabIndex = 80;
            this.extendedLabel1.TabStop = false;
            // 
            // previewPanel
            // 
            this.previewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.previewPanel.Controls.Add(this.fontReferenceLabel);
            this.previewPanel.Controls.Add(this.dataGridView);
            this.previewPanel.Controls.Add(this.textBoxAll);
            this.previewPanel.Location = new System.Drawing.Point(580, 12);
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Size = new System.Drawing.Size(302, 516);
            this.previewPanel.TabIndex = 4;
            // 
            // fontReferenceLabel
            // 
            this.fontReferenceLabel.AutoSize = true;
            this.fontReferenceLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fontReferenceLabel.Location = new System.Drawing.Point(17, 476);
            this.fontReferenceLabel.Name = "fontReferenceLabel";
            this.fontReferenceLabel.Size = new System.Drawing.Size(247, 14);
            this.fontReferenceLabel.TabIndex = 3;
            this.fontReferenceLabel.Text = "(This label is referenced from dataGridView)";
            this.fontReferenceLabel.Visible = false;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.ColumnHeadersVisible = false;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.ShowEditingIcon = false;
            this.dataGridView.Size = new System.Drawing.Size(302, 516);
            this.dataGridView.TabIndex = 2;
            this.dataGridView.TabStop = false;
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
            this.textBoxAll.TabStop = false;
            this.textBoxAll.Text = "";
            this.textBoxAll.WordWrap = false;
            // 
            // ExcelSettings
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
            this.Name = "ExcelSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Excel Data Export settings";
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
            this.tabPageTargetSheet.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.previewPanel.ResumeLayout(false);
            this.previewPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
