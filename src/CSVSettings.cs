/*
 * Declares the controls and state of a Windows Forms dialog for CSV export settings, with tabs for
 * measurement data, identification and miscellaneous options. It holds check boxes for the items
 * to include, radio buttons for row- or column-wise layout, delimiter, quoting and how
 * identification and setup data are saved, plus a preview panel and rich text box. The form also
 * keeps a CSV export settings object and a preference object. Dispose releases the designer's
 * component container before the base form's cleanup.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Agilent.B1500.Test.Operation.Common;
using Agilent.B1500.Profile;
using Agilent.B1500.Test.Operation;
using Agilent.B1500.Transport.CSVExport.ServiceInterface;


namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Summary description for CSVSettings.
	/// </summary>
	public partial class CSVSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Prefix and suffix quotation constants are separate fields, though both hold a single
		/// double-quote character.
		/// </summary>
		private const string prefixDefaultQuotation	= "\"";
		private const string suffixDefaultQuotation = "\"";
		// Required designer variable.
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button cancelBtn;
		private System.Windows.Forms.Button okBtn;
		private System.Windows.Forms.Button dfltBtn;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageMeasurementData;
		private System.Windows.Forms.Panel panel1;
		private ExtendedCheckBox dataValueItem7;
		private ExtendedCheckBox dataValueItem6;
		private ExtendedCheckBox dataValueItem5;
		private ExtendedCheckBox dataValueItem4;
		private ExtendedCheckBox dataValueItem3;
		private ExtendedCheckBox dataValueItem2;
		private ExtendedCheckBox dataValueItem1;
		private ExtendedLabel dataValueHeading;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton columnWise;
		private System.Windows.Forms.RadioButton rowWise;
		private ExtendedCheckBox measurmentSectionItem4;
		private ExtendedCheckBox measurmentSectionItem3;
		private ExtendedCheckBox measurmentSectionItem2;
		private ExtendedCheckBox measurmentSectionItem1;
		private ExtendedLabel measurmentSectionHeading;
		private System.Windows.Forms.TabPage tabPageIdentification;
		private System.Windows.Forms.Panel IdentificationPanel;
		private ExtendedCheckBox identificationSectionItem9;
		private ExtendedCheckBox identificationSectionItem8;
		private ExtendedCheckBox identificationSectionItem7;
		private ExtendedCheckBox identificationSectionItem6;
		private ExtendedCheckBox identificationSectionItem5;
		private ExtendedCheckBox identificationSectionItem4;
		private ExtendedCheckBox identificationSectionItem3;
		private ExtendedCheckBox identificationSectionItem2;
		private ExtendedCheckBox identificationSectionItem1;
		private ExtendedLabel identificationSectionHeading;
		private System.Windows.Forms.GroupBox grpGuotation;
		private System.Windows.Forms.RadioButton noQuote;
		private System.Windows.Forms.RadioButton doubleQuote;
		private System.Windows.Forms.RadioButton singleQuote;
		private System.Windows.Forms.GroupBox grpDelimiter;
		private System.Windows.Forms.RadioButton spaceDelimiter;
		private System.Windows.Forms.RadioButton tabDelimiter;
		private System.Windows.Forms.RadioButton commaDelimiter;
		private ExtendedLabel miscHeading;
		private System.Windows.Forms.TabPage tabPageMiscellaneous;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel previewPanel;
		private ExtendedCheckBox dataValueItem8;
		private ExtendedCheckBox setupSectionItem4;
		private ExtendedCheckBox setupSectionItem3;
		private ExtendedCheckBox setupSectionItem2;
		private ExtendedCheckBox setupSectionItem1;
		private ExtendedLabel setupSectionHeading;
		private System.Windows.Forms.GroupBox identificationSaveGroupBox;
		private System.Windows.Forms.RadioButton identificationSaveAsSeparate;
		private System.Windows.Forms.RadioButton identificationDoNotSave;
		private System.Windows.Forms.RadioButton identificationSaveWith;
		private System.Windows.Forms.GroupBox setupDataGroupBox;
		private System.Windows.Forms.RadioButton setupDataSaveAsSeparate;
		private System.Windows.Forms.RadioButton setupDataDoNotSave;
		private System.Windows.Forms.RadioButton setupDataSaveWith;
		private System.Windows.Forms.RichTextBox textBoxAll;
		private ExtendedCheckBox identificationSectionItem10;
		/// <summary>
		/// Export settings are held only through the ICSVDataExportSettings interface, so this form
		/// depends on that contract rather than on a concrete class.
		/// </summary>
		private Agilent.B1500.Transport.CSVExport.ServiceInterface.ICSVDataExportSettings dataExportSettings;
		private Agilent.B1500.Profile.Preference preference;
		/// <summary>
		/// With no access modifier, this flag is private by C# default, like the explicitly private
		/// fields around it.
		/// </summary>
		bool bLockedState;
		/// <summary>
		/// Unlike the item check boxes above, these two fields are plain WinForms CheckBox and
		/// RadioButton types, not the extended controls.
		/// </summary>
		private System.Windows.Forms.CheckBox changeCheckBox;
		private System.Windows.Forms.RadioButton changeRadio;
		private bool setColor;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when disposing is true, meaning Dispose was
			// called explicitly rather than from a finalizer.
			if( disposing )
			{
				// Components starts as null, so it stays null unless something assigns it; this
				// check avoids a NullReferenceException in that case.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base call runs on both paths, so the Form still releases its own resources
			// whether or not disposing is true.
			base.Dispose( disposing );
		}
	}
}
