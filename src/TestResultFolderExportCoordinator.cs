using System;
using System.ComponentModel;

using Agilent.B1500.InterOpModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Nls;
using Txs = Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Shows the folder export dialog for the selected test results and raises ExportRequested when
	/// it is confirmed. The dialog's folder, file name and file type settings are put into the
	/// recording setup only for the time of the export: afterwards the auto-export values that were
	/// there are put back, so a folder export does not change the auto export. The data / image /
	/// Excel choices of the folder export are kept in the setup's own *OnFolderExport fields.
	/// </summary>
	public class TestResultFolderExportCoordinator : SingleAutoRefHolder, IItemizing, IMessaging
	{
		/// <summary>
		/// Raised when the dialog is confirmed, with the setup holding the dialog's settings. A
		/// handler sets Cancel when the export failed; the dialog then stays open.
		/// </summary>
		public event CancelEventHandler ExportRequested
		{
			add { onExport += value; }
			remove { onExport -= value; }
		}

		public TestResultFolderExportCoordinator(Txs.ITestRecordingSetup setup) : base(setup)
		{
			if (setup == null)
			{
				throw new ArgumentNullException("setup");
			}
			this.setup = setup;
			this.itemizer = new ItemizerBase();
			this.messenger = new MessageDialog();
			this.customFormat = string.Empty;
			this.filled = false;
			this.nameForm = null;

			this.exportForm = new TestResultFolderExportForm();
			this.exportForm.Triggered += new CancelEventHandler(exportForm_Triggered);
			this.exportForm.NameFormatSelectChanged += new EventHandler(exportForm_NameFormatSelectChanged);
			this.exportForm.NameFormatButtonClicked += new EventHandler(exportForm_NameFormatButtonClicked);

			// A no-op handler keeps the event non-null, so it is raised without a check.
			this.onExport = new CancelEventHandler(Fallback);
		}

		#region public methods

		/// <summary>
		/// Fills the dialog and shows it. fileType is the extension of the export the user started
		/// from ("xtr", "ztr", "csv", "xml", "xslt" or "txt"); it selects that data file type. An
		/// empty or unknown one keeps the type chosen last time.
		/// </summary>
		public void Refresh(string fileType)
		{
			UpdateFields(fileType);
			exportForm.ShowDialog();
		}

		public void SetItemizer(IItemizer itemizer)
		{
			exportForm.SetItemizer(itemizer);
			if (nameForm != null)
			{
				nameForm.SetItemizer(itemizer);
			}
			this.itemizer = itemizer;
		}

		public void SetMessenger(IMessenger messenger)
		{
			if (messenger != null)
			{
				this.messenger = messenger;
			}
		}

		/// <summary>
		/// No folder export while a test runs.
		/// </summary>
		public void LockCurrentSetup(bool running)
		{
			exportForm.SetupLocked = true;
			if (nameForm != null)
			{
				nameForm.LockCurrentSetup(running);
			}
		}

		public void UnlockCurrentSetup()
		{
			exportForm.SetupLocked = false;
			if (nameForm != null)
			{
				nameForm.UnlockCurrentSetup();
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				exportForm.Triggered -= new CancelEventHandler(exportForm_Triggered);
				exportForm.NameFormatSelectChanged -= new EventHandler(exportForm_NameFormatSelectChanged);
				exportForm.NameFormatButtonClicked -= new EventHandler(exportForm_NameFormatButtonClicked);
				if (nameForm != null)
				{
					nameForm.Triggered -= new CancelEventHandler(nameForm_Triggered);
					nameForm.Dispose();
				}
				exportForm.Dispose();
			}
			base.Dispose(disposing);
		}

		#region private methods

		private void UpdateFields(string fileType)
		{
			// The folder, naming and type fields start from the auto-export settings the first
			// time; after that the dialog keeps what the user chose for folder export.
			if (!filled)
			{
				exportForm.ExportPathName = setup.ExportPath;
				exportForm.DefaultNameSelected = !setup.FileNaming.Customizing;
				exportForm.CustomNameSelected = setup.FileNaming.Customizing;
				exportForm.RawFormatSelected = setup.RawExporter.Enabled;
				exportForm.RawZipFormatSelected = setup.RawZipExporter.Enabled;
				exportForm.CsvFormatSelected = setup.CsvExporter.Enabled;
				exportForm.XmlFormatSelected = setup.XmlssExporter.Enabled;
				exportForm.XsltFormatSelected = setup.CustomExporter.Enabled;
				exportForm.TextFileFormatSelected = setup.TextFileExporter.Enabled;
				exportForm.XsltPathName = setup.CustomExporter.XsltPath;
				exportForm.ExtensionText = setup.CustomExporter.Extension;
				exportForm.SaveExcelFormat = setup.SaveExcelFormat;
				filled = true;
			}

			exportForm.SaveDataChecked = setup.SaveDataOnFolderExport;
			exportForm.SaveImageChecked = setup.SaveImageOnFolderExport;
			exportForm.SaveImageExtension = setup.SaveImageExtensionOnFolderExport;
			exportForm.SaveExcelChecked = setup.SaveExcelOnFolderExport;

			SelectFileType(fileType);

			if (nameForm != null)
			{
				nameForm.FileNameFormat = setup.FileNaming.CustomFormat;
			}
			ShowExampleFileName();
		}

		/// <summary>
		/// The export the user started from decides the data file type; the data file is then
		/// part of the export.
		/// </summary>
		private void SelectFileType(string fileType)
		{
			string type = (fileType == null) ? string.Empty : fileType.Trim().TrimStart('.').ToLowerInvariant();
			bool raw = type == "xtr";
			bool rawZip = type == "ztr";
			bool csv = type == "csv";
			bool xml = type == "xml";
			bool xslt = type == "xslt" || type == "xsl";
			bool text = type == "txt";
			if (raw || rawZip || csv || xml || xslt || text)
			{
				exportForm.RawFormatSelected = raw;
				exportForm.RawZipFormatSelected = rawZip;
				exportForm.CsvFormatSelected = csv;
				exportForm.XmlFormatSelected = xml;
				exportForm.XsltFormatSelected = xslt;
				exportForm.TextFileFormatSelected = text;
				exportForm.SaveDataChecked = true;
			}
		}

		private void ShowExampleFileName()
		{
			bool customizing = setup.FileNaming.Customizing;
			try
			{
				// The example follows the naming chosen in the dialog.
				setup.FileNaming.Customizing = exportForm.CustomNameSelected;
				exportForm.ExampleFileName = setup.ExemplifyFileName();
			}
			catch (Txs.TestRecordFormatException)
			{
				exportForm.ExampleFileName = "  \"Invalid file name format !! \" ";
			}
			finally
			{
				setup.FileNaming.Customizing = customizing;
			}
		}

		private void exportForm_Triggered(object sender, CancelEventArgs e)
		{
			// The auto-export values that the folder export borrows, to be put back afterwards.
			string exportPath = setup.ExportPath;
			bool customizing = setup.FileNaming.Customizing;
			bool rawEnabled = setup.RawExporter.Enabled;
			bool rawZipEnabled = setup.RawZipExporter.Enabled;
			bool csvEnabled = setup.CsvExporter.Enabled;
			bool xmlssEnabled = setup.XmlssExporter.Enabled;
			bool customEnabled = setup.CustomExporter.Enabled;
			bool textFileEnabled = setup.TextFileExporter.Enabled;
			string xsltPath = setup.CustomExporter.XsltPath;
			string extension = setup.CustomExporter.Extension;
			string excelFormat = setup.SaveExcelFormat;

			try
			{
				setup.SaveDataOnFolderExport = exportForm.SaveDataChecked;
				setup.SaveImageOnFolderExport = exportForm.SaveImageChecked;
				setup.SaveImageExtensionOnFolderExport = exportForm.SaveImageExtension;
				setup.SaveExcelOnFolderExport = exportForm.SaveExcelChecked;

				setup.ExportPath = exportForm.ExportPathName;
				setup.FileNaming.Customizing = exportForm.CustomNameSelected;
				setup.RawExporter.Enabled = exportForm.RawFormatSelected;
				setup.RawZipExporter.Enabled = exportForm.RawZipFormatSelected;
				setup.CsvExporter.Enabled = exportForm.CsvFormatSelected;
				setup.XmlssExporter.Enabled = exportForm.XmlFormatSelected;
				setup.CustomExporter.Enabled = exportForm.XsltFormatSelected;
				setup.TextFileExporter.Enabled = exportForm.TextFileFormatSelected;
				setup.CustomExporter.XsltPath = exportForm.XsltPathName;
				// An empty extension keeps the stored one, as the custom export does.
				if (exportForm.ExtensionText.Length > 0)
				{
					setup.CustomExporter.Extension = exportForm.ExtensionText;
				}
				if (exportForm.SaveExcelFormat.Length > 0)
				{
					setup.SaveExcelFormat = exportForm.SaveExcelFormat;
				}

				onExport(this, e);
			}
			catch (NlsException ex)
			{
				messenger.Notify(ex);
				// Cancel keeps the dialog open so the user can correct the entry.
				e.Cancel = true;
			}
			finally
			{
				setup.ExportPath = exportPath;
				setup.FileNaming.Customizing = customizing;
				setup.RawExporter.Enabled = rawEnabled;
				setup.RawZipExporter.Enabled = rawZipEnabled;
				setup.CsvExporter.Enabled = csvEnabled;
				setup.XmlssExporter.Enabled = xmlssEnabled;
				setup.CustomExporter.Enabled = customEnabled;
				setup.TextFileExporter.Enabled = textFileEnabled;
				setup.CustomExporter.XsltPath = xsltPath;
				setup.CustomExporter.Extension = extension;
				setup.SaveExcelFormat = excelFormat;
			}
		}

		private void exportForm_NameFormatSelectChanged(object sender, EventArgs e)
		{
			ShowExampleFileName();
		}

		private void exportForm_NameFormatButtonClicked(object sender, EventArgs e)
		{
			// The name dialog is made on first use and kept for later opens.
			if (nameForm == null)
			{
				nameForm = new TestResultFileNameForm();
				nameForm.SetItemizer(itemizer);
				nameForm.Triggered += new CancelEventHandler(nameForm_Triggered);
			}

			nameForm.FileNameFormat = customFormat = setup.FileNaming.CustomFormat;
			nameForm.ShowDialog();
		}

		private void nameForm_Triggered(object sender, CancelEventArgs e)
		{
			bool customizing = setup.FileNaming.Customizing;
			try
			{
				// The custom format is the same one the auto export uses. It is stored before the
				// check, because the example name reads it from the setup.
				setup.FileNaming.CustomFormat = nameForm.FileNameFormat;
				setup.FileNaming.Customizing = exportForm.CustomNameSelected;
				exportForm.ExampleFileName = setup.ExemplifyFileName();
			}
			catch (Txs.TestRecordFormatException ex)
			{
				messenger.Notify(ex);
				// On error the saved format is put back and the dialog stays open.
				setup.FileNaming.CustomFormat = customFormat;
				e.Cancel = true;
			}
			catch (NlsException ex)
			{
				messenger.Notify(ex);
				setup.FileNaming.CustomFormat = customFormat;
				e.Cancel = true;
			}
			finally
			{
				setup.FileNaming.Customizing = customizing;
			}
		}

		private static void Fallback(object sender, CancelEventArgs e) { }

		#endregion

		#region private members

		private Txs.ITestRecordingSetup setup;
		private TestResultFolderExportForm exportForm;
		private TestResultFileNameForm nameForm;
		private IItemizer itemizer;
		private IMessenger messenger;
		private string customFormat;
		// true once the dialog's fields were filled from the setup
		private bool filled;
		private CancelEventHandler onExport;

		#endregion
	}
}
