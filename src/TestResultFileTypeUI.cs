/*
 * A WinForms control for choosing an export file format with radio buttons, plus a style sheet
 * path and file extension for the XSLT ("My Format") option. The format properties read and write
 * each radio button's Checked state directly. The path and extension are always read back trimmed,
 * both through the public properties and through the getters handed to each field's StringProxy.
 * Both events start with a no-op handler, so raising them needs no null check. The XSLT group and
 * the CSV settings button are enabled only while their own radio buttons are checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;
using static Agilent.B1500.GuiModels.Applications.FileOp.Hints;
using Agilent.B1500.Nls;

namespace Agilent.B1500.Test.Operation
{
	public class TestResultFileTypeUI : UserControl, ITestResultFileTypeUI, IItemizing
	{
		#region eventing members

		public event EventHandler XsltPathNameChanged;

		public event EventHandler XsltFormatSelectedChanged;

		#endregion

		public TestResultFileTypeUI ()
		{
			InitializeComponent ();
			// initialize event handler fallback to avoid exception on null invocation
			this.XsltPathNameChanged = new EventHandler( Fallback );
			this.XsltFormatSelectedChanged = new EventHandler( Fallback );
			// hook event handler
			this.xsltPathTextBox.TextChanged += new EventHandler( this.xsltPathTextBox_TextChanged );
			// initialize xslt style sheet selector
			this.xsltPathTextBox.Coordinator.Proxy = new StringProxy( null, this.GetXsltFilePath, null, null, null );
			// Besides the trimmed text, this proxy also supplies the fixed candidate list from
			// extensionCandidates for the combo box.
			this.extensionComboBox.Coordinator.Proxy = new StringProxy( null, this.GetExtension, null, null, this.GetExtensionCandidates );
			// if default directory specified, use it.
			if ( Xslt.Directory.Available )
				this.xsltFileDialog.InitialDirectory = Xslt.Directory.FullPath;
			// CheckedChanged fires only on a change, so the group's initial state is synced here;
			// the designer leaves the radio unchecked, so the group starts disabled.
			this.xsltPathGroup.Enabled = this.xsltRadioButton.Checked;
		}

		public bool RawFormatSelected
		{
			get { return this.resultRadioButton.Checked; }
			set { this.resultRadioButton.Checked = value; }
		}

		public bool RawZipFormatSelected
		{
			get { return this.rawZipRadioButton.Checked; }
			set { this.rawZipRadioButton.Checked = value; }
		}
		public bool CsvFormatSelected
		{
			get { return this.csvRadioButton.Checked; }
			set { this.csvRadioButton.Checked = value; }
		}

		public bool XmlFormatSelected
		{
			get { return this.xmlssRadioButton.Checked; }
			set { this.xmlssRadioButton.Checked = value; }
		}

		public bool XsltFormatSelected
		{
			get { return this.xsltRadioButton.Checked; }
			set { this.xsltRadioButton.Checked = value; }
		}

		public bool TextFileFormatSelected
		{
			get { return this.textFileRadiobtn.Checked; }
			set { this.textFileRadiobtn.Checked = value; }
		}

		public string XsltPathName
		{
			get { return this.GetXsltFilePath(); }
			set
			{
				// Null or empty input falls back to the default style sheet path when one is
				// available, else to an empty string; other values are trimmed, so "  a.xsl "
				// becomes "a.xsl". Setting Text raises XsltPathNameChanged through the TextChanged
				// hook.
				if ( value == null || value.Length == 0 )
					this.xsltPathTextBox.Text = Xslt.Default.Available ? Xslt.Default.FullPath : string.Empty;
				else
					this.xsltPathTextBox.Text = value.Trim();
			}
		}

		public string ExtensionText
		{
			get { return this.GetExtension(); }
			// Null becomes an empty string, so GetExtension never trims a null.
			set { this.extensionComboBox.Text = value == null ? string.Empty : value.Trim(); }
		}

		/// <summary>
		/// Only the extension combo box receives the itemizer; the path text box keeps none.
		/// </summary>
		public void SetItemizer( IItemizer itemizer )
		{
			this.extensionComboBox.Coordinator.Itemizer = itemizer;
		}

		private string GetXsltFilePath()
		{
			return this.xsltPathTextBox.Text.Trim();
		}

		private string GetExtension()
		{
			return this.extensionComboBox.Text.Trim();
		}

		private string[] GetExtensionCandidates()
		{
			return extensionCandidates;
		}

		private void xsltFileBrowseButton_Click( object sender, EventArgs e )
		{
			// The path text box is read-only, so this dialog is the user's only way to change the
			// path; a cancelled dialog leaves it unchanged.
			if ( this.xsltFileDialog.ShowDialog() == DialogResult.OK )
				this.xsltPathTextBox.Text = this.xsltFileDialog.FileName;
		}

		private void xsltRadioButton_CheckedChanged( object sender, EventArgs e )
		{
			this.xsltPathGroup.Enabled = this.xsltRadioButton.Checked;
			// This runs on both check and uncheck and passes on the radio button as sender, not
			// this control.
			this.XsltFormatSelectedChanged( sender, e );
		}

		private void xsltPathTextBox_TextChanged( object sender, EventArgs e )
		{
			this.XsltPathNameChanged( sender, e );
		}

		private static void Fallback( object sender, EventArgs e )
		{
			return;
		}

		private void btnCSVSettings_Click_1(object sender, EventArgs e)
		{
			CSVSettingsCoordinator.ShowCSVSettingsDialog();
		}

		private void textFileRadiobtn_CheckedChanged(object sender, EventArgs e)
		{
			// Only this radio button toggles the settings button, which the designer creates
			// disabled.
			if (textFileRadiobtn.Checked)
				btnCSVSettings.Enabled = true;
			else
				btnCSVSettings.Enabled = false;

		}

		#region Component Designer generated code

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;


		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナ生成コード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.panel = new System.Windows.Forms.Panel();
			this.exportFileFormatGroup = new System.Windows.Forms.GroupBox();
			this.textFileRadiobtn = new System.Windows.Forms.RadioButton();
			this.btnCSVSettings = new System.Windows.Forms.Button();
			this.rawZipRadioButton = new System.Windows.Forms.RadioButton();
			this.xsltRadioButton = new System.Windows.Forms.RadioButton();
			this.xsltPathGroup = new System.Windows.Forms.GroupBox();
			this.extensionComboBox = new Agilent.B1500.GuiModels.ComboBoxStringField();
			this.extensionLabel = new System.Windows.Forms.Label();
			this.xsltFileBrowseButton = new System.Windows.Forms.Button();
			this.xsltPathTextBox = new Agilent.B1500.GuiModels.TextBoxStringField();
			this.xmlssRadioButton = new System.Windows.Forms.RadioButton();
			this.csvRadioButton = new System.Windows.Forms.RadioButton();
			this.resultRadioButton = new System.Windows.Forms.RadioButton();
			this.xsltFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.panel.SuspendLayout();
			this.exportFileFormatGroup.SuspendLayout();
			this.xsltPathGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.Controls.Add(this.exportFileFormatGroup);
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new System.Drawing.Point(0, 0);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(761, 192);
			this.panel.TabIndex = 0;
			// 
			// exportFileFormatGroup
			// 
			this.exportFileFormatGroup.Controls.Add(this.textFileRadiobtn);
			this.exportFileFormatGroup.Controls.Add(this.btnCSVSettings);
			this.exportFileFormatGroup.Controls.Add(this.rawZipRadioButton);
			this.exportFileFormatGroup.Controls.Add(this.xsltRadioButton);
			this.exportFileFormatGroup.Controls.Add(this.xsltPathGroup);
			this.exportFileFormatGroup.Controls.Add(this.xmlssRadioButton);
			this.exportFileFormatGroup.Controls.Add(this.csvRadioButton);
			this.exportFileFormatGroup.Controls.Add(this.resultRadioButton);
			this.exportFileFormatGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.exportFileFormatGroup.Font = new System.Drawing.Font("Tahoma", 10F);
			this.exportFileFormatGroup.Location = new System.Drawing.Point(0, 0);
			this.exportFileFormatGroup.Name = "exportFileFormatGroup";
			this.exportFileFormatGroup.Size = new System.Drawing.Size(761, 192);
			this.exportFileFormatGroup.TabIndex = 4;
			this.exportFileFormatGroup.TabStop = false;
			this.exportFileFormatGroup.Text = "File Type";
			// 
			// textFileRadiobtn
			// 
			this.textFileRadiobtn.AutoSize = true;
			this.textFileRadiobtn.Location = new System.Drawing.Point(362, 151);
			this.textFileRadiobtn.Name = "textFileRadiobtn";
			this.textFileRadiobtn.Size = new System.Drawing.Size(76, 21);
			this.textFileRadiobtn.TabIndex = 7;
			this.textFileRadiobtn.TabStop = true;
			this.textFileRadiobtn.Text = "Text File";
			this.textFileRadiobtn.UseVisualStyleBackColor = true;
			this.textFileRadiobtn.CheckedChanged += new System.EventHandler(textFileRadiobtn_CheckedChanged);
			// 
			// btnCSVSettings
			// 
			this.btnCSVSettings.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnCSVSettings.Enabled = false;
			this.btnCSVSettings.Font = new System.Drawing.Font("Tahoma", 9F);
			this.btnCSVSettings.Location = new System.Drawing.Point(646, 149);
			this.btnCSVSettings.Name = "btnCSVSettings";
			this.btnCSVSettings.Size = new System.Drawing.Size(86, 24);
			this.btnCSVSettings.TabIndex = 21;
			this.btnCSVSettings.Text = "&Settings...";
			this.btnCSVSettings.UseVisualStyleBackColor = true;
			this.btnCSVSettings.Click += new System.EventHandler(this.btnCSVSettings_Click_1);
			// 
			// rawZipRadioButton
			// 
			this.rawZipRadioButton.Location = new System.Drawing.Point(24, 53);
			this.rawZipRadioButton.Name = "rawZipRadioButton";
			this.rawZipRadioButton.Size = new System.Drawing.Size(320, 24);
			this.rawZipRadioButton.TabIndex = 2;
			this.rawZipRadioButton.TabStop = true;
			this.rawZipRadioButton.Text = "Compressed Test Result ( EasyEXPERT format )";
			// 
			// xsltRadioButton
			// 
			this.xsltRadioButton.Location = new System.Drawing.Point(362, 23);
			this.xsltRadioButton.Name = "xsltRadioButton";
			this.xsltRadioButton.Size = new System.Drawing.Size(109, 24);
			this.xsltRadioButton.TabIndex = 5;
			this.xsltRadioButton.TabStop = true;
			this.xsltRadioButton.Text = "My Format";
			this.xsltRadioButton.CheckedChanged += new System.EventHandler(this.xsltRadioButton_CheckedChanged);
			// 
			// xsltPathGroup
			// 
			this.xsltPathGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.xsltPathGroup.Controls.Add(this.extensionComboBox);
			this.xsltPathGroup.Controls.Add(this.extensionLabel);
			this.xsltPathGroup.Controls.Add(this.xsltFileBrowseButton);
			this.xsltPathGroup.Controls.Add(this.xsltPathTextBox);
			this.xsltPathGroup.Location = new System.Drawing.Point(371, 44);
			this.xsltPathGroup.Name = "xsltPathGroup";
			this.xsltPathGroup.Size = new System.Drawing.Size(367, 93);
			this.xsltPathGroup.TabIndex = 5;
			this.xsltPathGroup.TabStop = false;
			// 
			// extensionComboBox
			// 
			this.extensionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.extensionComboBox.DrawMode = System.Windows.Forms.DrawMode.Normal;
			this.extensionComboBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.extensionComboBox.Items = new object[0];
			this.extensionComboBox.Location = new System.Drawing.Point(170, 60);
			this.extensionComboBox.Name = "extensionComboBox";
			this.extensionComboBox.SelectedIndex = -1;
			this.extensionComboBox.SelectionLength = 0;
			this.extensionComboBox.SelectionOnly = false;
			this.extensionComboBox.SelectionStart = 0;
			this.extensionComboBox.Size = new System.Drawing.Size(191, 22);
			this.extensionComboBox.TabIndex = 4;
			// 
			// extensionLabel
			// 
			this.extensionLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.extensionLabel.Location = new System.Drawing.Point(45, 60);
			this.extensionLabel.Name = "extensionLabel";
			this.extensionLabel.Size = new System.Drawing.Size(121, 22);
			this.extensionLabel.TabIndex = 3;
			this.extensionLabel.Text = "File Extension :";
			this.extensionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// xsltFileBrowseButton
			// 
			this.xsltFileBrowseButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.xsltFileBrowseButton.BackColor = System.Drawing.SystemColors.Control;
			this.xsltFileBrowseButton.Font = new System.Drawing.Font("Tahoma", 9F);
			this.xsltFileBrowseButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.xsltFileBrowseButton.Location = new System.Drawing.Point(275, 29);
			this.xsltFileBrowseButton.Name = "xsltFileBrowseButton";
			this.xsltFileBrowseButton.Size = new System.Drawing.Size(86, 24);
			this.xsltFileBrowseButton.TabIndex = 2;
			this.xsltFileBrowseButton.Text = "B&rowse...";
			this.xsltFileBrowseButton.UseVisualStyleBackColor = false;
			this.xsltFileBrowseButton.Click += new System.EventHandler(this.xsltFileBrowseButton_Click);
			// 
			// xsltPathTextBox
			// 
			this.xsltPathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.xsltPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.xsltPathTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.xsltPathTextBox.Location = new System.Drawing.Point(6, 29);
			this.xsltPathTextBox.Name = "xsltPathTextBox";
			this.xsltPathTextBox.PasswordChar = '\0';
			this.xsltPathTextBox.ReadOnly = true;
			this.xsltPathTextBox.Size = new System.Drawing.Size(263, 24);
			this.xsltPathTextBox.TabIndex = 1;
			// 
			// xmlssRadioButton
			// 
			this.xmlssRadioButton.Location = new System.Drawing.Point(24, 113);
			this.xmlssRadioButton.Name = "xmlssRadioButton";
			this.xmlssRadioButton.Size = new System.Drawing.Size(160, 24);
			this.xmlssRadioButton.TabIndex = 4;
			this.xmlssRadioButton.TabStop = true;
			this.xmlssRadioButton.Text = "XML Spread Sheet";
			// 
			// csvRadioButton
			// 
			this.csvRadioButton.Location = new System.Drawing.Point(24, 83);
			this.csvRadioButton.Name = "csvRadioButton";
			this.csvRadioButton.Size = new System.Drawing.Size(76, 24);
			this.csvRadioButton.TabIndex = 3;
			this.csvRadioButton.TabStop = true;
			this.csvRadioButton.Text = "CSV";
			// 
			// resultRadioButton
			// 
			this.resultRadioButton.Location = new System.Drawing.Point(24, 23);
			this.resultRadioButton.Name = "resultRadioButton";
			this.resultRadioButton.Size = new System.Drawing.Size(248, 24);
			this.resultRadioButton.TabIndex = 1;
			this.resultRadioButton.TabStop = true;
			this.resultRadioButton.Text = "Test Result ( EasyEXPERT format )";
			// 
			// xsltFileDialog
			// 
			this.xsltFileDialog.DefaultExt = "xsl";
			this.xsltFileDialog.Filter = "XML Style Sheet Files|*.xsl;*.xslt|All Files|*.*";
			this.xsltFileDialog.RestoreDirectory = true;
			this.xsltFileDialog.Title = "Select XML Style Sheet File";
			// 
			// TestResultFileTypeUI
			// 
			this.Controls.Add(this.panel);
			this.Name = "TestResultFileTypeUI";
			this.Size = new System.Drawing.Size(761, 192);
			this.panel.ResumeLayout(false);
			this.exportFileFormatGroup.ResumeLayout(false);
			this.exportFileFormatGroup.PerformLayout();
			this.xsltPathGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		/// <summary>
		/// GetExtensionCandidates returns this same array instance on every call.
		/// </summary>
		private static readonly string[] extensionCandidates = new string[]
		{
			".csv", ".xml", ".txt", ".xls"
		};

		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.GroupBox exportFileFormatGroup;
		private System.Windows.Forms.RadioButton rawZipRadioButton;
		private System.Windows.Forms.RadioButton xsltRadioButton;
		private System.Windows.Forms.GroupBox xsltPathGroup;
		private Agilent.B1500.GuiModels.ComboBoxStringField extensionComboBox;
		private System.Windows.Forms.Label extensionLabel;
		private System.Windows.Forms.Button xsltFileBrowseButton;
		private Agilent.B1500.GuiModels.TextBoxStringField xsltPathTextBox;
		private System.Windows.Forms.RadioButton xmlssRadioButton;
		private System.Windows.Forms.RadioButton csvRadioButton;
		private System.Windows.Forms.RadioButton resultRadioButton;
		/// <summary>
		/// The filter shows .xsl and .xslt files first, with "All Files" as the second choice.
		/// </summary>
		private OpenFileDialog xsltFileDialog;
		private Button btnCSVSettings;
		private RadioButton textFileRadiobtn;
	}
}
