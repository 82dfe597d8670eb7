/*
 * Keeps a test recording setup and its auto-export dialogs in step. Refresh copies every setup
 * value into the export form and shows it modally. When the form raises Triggered, the values are
 * written back, the auto-export and auto-record indicators are recomputed and SetupChanged fires;
 * an NlsException is instead shown through the messenger and cancels the trigger. The file-name
 * format dialog is created on first use and rolls the custom format back to a snapshot if a new
 * one is rejected. Both events start with the no-op Fallback handler, so raising them always has a
 * delegate to call.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Nls;
using Txs = Agilent.B1500.Test.Products.ServiceInterface;
using Gpc = Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
    public class TestResultAutoExportCoordinator
        : SingleAutoRefHolder, IItemizing, IMessaging
    {
        public event EventHandler SetupChanged
        {
            add
            {
                // Lock-free add: a new list is combined from a snapshot of cs and published with
                // CompareExchange. If another thread replaced cs in the meantime, the returned
                // value differs from the snapshot and the loop retries on that newer list, so no
                // concurrent subscription is lost.
                EventHandler current = cs;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined =
                        (EventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange
                        (ref cs, combined, previous);
                } while (current != previous);
            }

            remove
            {
                // Same retry loop as add, using Delegate.Remove; removing a handler that is not
                // subscribed yields a list equal to the snapshot and exits after one pass.
                EventHandler current = cs;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler removed =
                        (EventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange
                        (ref cs, removed, previous);
                } while (current != previous);
            }
        }

        /// <summary>
        /// Backing delegate for SetupChanged, replaced only through CompareExchange in the
        /// accessors; the constructor subscribes Fallback, so it is non-null when
        /// exportForm_Triggered invokes it.
        /// </summary>
        private EventHandler cs;

        public TestResultAutoExportCoordinator
            (Txs.ITestRecordingSetup setup) : base(setup)
        {
            this.setup = setup;
            customFormat = string.Empty;
            itemizer = new ItemizerBase();
            messenger = new MessageDialog();
            exportForm = new TestResultAutoExportForm();
            exportForm.Triggered += new CancelEventHandler(exportForm_Triggered);
            exportForm.NameFormatSelectChanged += new EventHandler(exportForm_NameFormatSelectChanged);
            exportForm.NameFormatButtonClicked += new EventHandler(exportForm_NameFormatButtonClicked);
            nameForm = null;
            autoExportIndicator = null;
            autoRecordIndicator = null;
            SetupChanged += new EventHandler(Fallback);
            // Fallback fits CancelEventHandler through parameter contravariance, since
            // CancelEventArgs derives from EventArgs; onExport therefore has a target before
            // anyone subscribes.
            onExport = new CancelEventHandler(Fallback);

            //check if Microsoft Office Excel installed in sys.
            // Mono has no COM registry and throws here: Excel counts as not installed.
            Type officeType = null;
            try { officeType = Type.GetTypeFromProgID("Excel.Application"); }
            catch (NotImplementedException) { }
            // GetTypeFromProgID returns null when the Excel ProgID is unregistered; both Excel
            // options are then forced off in the setup itself as well as in the form.
            if (officeType == null)
            {
                //Not installed
                setup.ExportToExcel = setup.SaveExcel = false;
                exportForm.MSExcelGroupDisabled();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Fresh delegate instances remove the handlers because delegates compare equal by
            // target and method; nameForm exists only once the format button has been clicked.
            if (disposing)
            {
                // release equipments that should be.
                exportForm.Triggered
                    -= new CancelEventHandler(exportForm_Triggered);
                exportForm.NameFormatSelectChanged
                    -= new EventHandler(exportForm_NameFormatSelectChanged);
                exportForm.NameFormatButtonClicked
                    -= new EventHandler(exportForm_NameFormatButtonClicked);
                if (nameForm != null)
                {
                    nameForm.Triggered
                        -= new CancelEventHandler(nameForm_Triggered);
                    nameForm.Dispose();
                }
                exportForm.Dispose();
            }

            base.Dispose(disposing);
        }

        public event CancelEventHandler ExportRequested
        {
            // Subscriptions here use a plain += on onExport, without the CompareExchange loop that
            // SetupChanged uses.
            add { onExport += value; }
            remove { onExport -= value; }
        }

        public void Request()
        {
            // Raises ExportRequested with a fresh CancelEventArgs; its Cancel value is not read
            // afterwards.
            onExport.Invoke(this, new CancelEventArgs());
        }

        public void Refresh()
        {
			// Fields are loaded from setup before ShowDialog blocks, so the dialog opens showing
			// the current setup.
			UpdateFields();
            exportForm.ShowDialog();
		}

        public void RefreshIndicators()
        {
            UpdateIndicators();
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
            this.messenger = messenger;
        }

        public void SetIndicator(Gpc.Applications.IAutoExportIndicator indicator)
        {
            autoExportIndicator = indicator;
            if (autoExportIndicator != null)
            {
                // Applied is true if any of the four outputs is on; for example, Exporting false
                // with SaveImage true still gives true. UpdateIndicators repeats this rule.
                autoExportIndicator.Applied = setup.Exporting ||
                    setup.ExportToExcel || setup.SaveImage || setup.SaveExcel;
            }
        }

        public void SetIndicator(Gpc.Applications.IAutoRecordIndicator indicator)
        {
            autoRecordIndicator = indicator;
            if (autoRecordIndicator != null)
            {
                autoRecordIndicator.Applied = setup.Preserving;
            }
        }

        public void LockCurrentSetup(bool running)
        {
            // Only the name form receives running; the export form is locked the same way in
            // either case, and the CSV settings are locked alongside.
            exportForm.SetupLocked = true;

            if (nameForm != null)
            {
                nameForm.LockCurrentSetup(running);
            }
            CSVSettingsCoordinator.LockCSVSettings();
        }

        public void UnlockCurrentSetup()
        {
            exportForm.SetupLocked = false;

            if (nameForm != null)
            {
                nameForm.UnlockCurrentSetup();
            }
            CSVSettingsCoordinator.UnLockCSVSettings();
        }

        private void UpdateFields()
        {
            exportForm.AutoExportChecked = setup.Exporting;
            exportForm.AutoExportToExcelChecked = setup.ExportToExcel;
            exportForm.AutoSaveExcelChecked = setup.SaveExcel;
            exportForm.AutoSaveExcelPath = setup.SaveExcelPath;
            exportForm.AutoSaveExcelFileFormat = setup.SaveExcelFormat;
            exportForm.AutoSaveImageChecked = setup.SaveImage;
            exportForm.AutoSaveImagePath = setup.SaveImagePath;
            exportForm.AutoSaveImageExtension = setup.SaveImageExtension;
			exportForm.SettingsUI.ExportPathName = setup.ExportPath;

            // Default and custom naming are set as complements of one Customizing flag, so exactly
            // one of them is selected.
            exportForm.SettingsUI.DefaultNameSelected =
                !setup.FileNaming.Customizing;
            exportForm.SettingsUI.CustomNameSelected =
                setup.FileNaming.Customizing;

			exportForm.SettingsUI.RawFormatSelected =
				setup.RawExporter.Enabled;
			exportForm.SettingsUI.RawZipFormatSelected =
				setup.RawZipExporter.Enabled;
			exportForm.SettingsUI.CsvFormatSelected =
				setup.CsvExporter.Enabled;
			exportForm.SettingsUI.XmlFormatSelected =
				setup.XmlssExporter.Enabled;
			exportForm.SettingsUI.XsltFormatSelected = 
				setup.CustomExporter.Enabled;
			exportForm.SettingsUI.TextFileFormatSelected = 
				setup.TextFileExporter.Enabled;

			exportForm.SettingsUI.XsltPathName = setup.CustomExporter.XsltPath;
			exportForm.SettingsUI.ExtensionText = setup.CustomExporter.Extension;

			exportForm.ResultSaveChecked = setup.Heaping;

			try
            {
                // A TestRecordFormatException from building the sample name puts placeholder text
                // in the field instead of failing the refresh.
                exportForm.SettingsUI.ExampleFileName
                    = setup.ExemplifyFileName();
            }
            catch(Txs.TestRecordFormatException)
            {
                exportForm.SettingsUI.ExampleFileName =
					"  \"Invalid file name format !! \" ";
            }

            // The name form's format is refreshed only if that form has been created.
            if (nameForm != null)
            {
                nameForm.FileNameFormat = setup.FileNaming.CustomFormat;
            }

            exportForm.OnUpdateFields();
        }

        private void exportForm_Triggered(object sender, CancelEventArgs e)
        {
            try
            {
                // Values are copied in order. If a setter throws NlsException part way, properties
                // assigned before it keep their new values and later ones stay as they were.
                // SetupChanged is not raised in that case.
                setup.Exporting = exportForm.AutoExportChecked;
                setup.ExportToExcel = exportForm.AutoExportToExcelChecked;
                setup.SaveExcel = exportForm.AutoSaveExcelChecked;
                setup.SaveExcelPath = exportForm.AutoSaveExcelPath;
                setup.SaveExcelFormat = exportForm.AutoSaveExcelFileFormat;
                setup.SaveImage = exportForm.AutoSaveImageChecked;
                setup.SaveImagePath = exportForm.AutoSaveImagePath;
                setup.SaveImageExtension = exportForm.AutoSaveImageExtension;
				setup.ExportPath = exportForm.SettingsUI.ExportPathName;

                setup.FileNaming.Customizing =
                    exportForm.SettingsUI.CustomNameSelected;

				setup.RawExporter.Enabled =
					exportForm.SettingsUI.RawFormatSelected;
				setup.RawZipExporter.Enabled =
					exportForm.SettingsUI.RawZipFormatSelected;
				setup.CsvExporter.Enabled =
					exportForm.SettingsUI.CsvFormatSelected;
				setup.XmlssExporter.Enabled =
					exportForm.SettingsUI.XmlFormatSelected;
				setup.CustomExporter.Enabled = 
					exportForm.SettingsUI.XsltFormatSelected;

				setup.CustomExporter.XsltPath = 
					exportForm.SettingsUI.XsltPathName;

				setup.CustomExporter.Extension = 
					exportForm.SettingsUI.ExtensionText;

				setup.Heaping = exportForm.ResultSaveChecked;

				setup.TextFileExporter.Enabled = 
					exportForm.SettingsUI.TextFileFormatSelected;
				
				// The custom format is taken from the name form only if it was opened; otherwise
				// the format already stored in setup stays.
				if (nameForm != null)
                {
                    setup.FileNaming.CustomFormat = nameForm.FileNameFormat;
                }

                // Indicators are recomputed and listeners notified only after every assignment has
                // succeeded.
                UpdateIndicators();

                cs(this, EventArgs.Empty);
            }
            catch (NlsException ex)
            {
                messenger.Notify(ex);
                // Setting Cancel reports to the raising form that the trigger was rejected.
                e.Cancel = true;
            }
        }

        private void UpdateIndicators()
        {
            if (autoExportIndicator != null)
            {
                autoExportIndicator.Applied = setup.Exporting ||
                    setup.ExportToExcel || setup.SaveImage || setup.SaveExcel;
            }

            if (autoRecordIndicator != null)
            {
                autoRecordIndicator.Applied = setup.Preserving;
            }
        }

        private void exportForm_NameFormatSelectChanged(object sender, EventArgs e)
        {
            // Customizing is written to setup as soon as the selection changes, before the export
            // form is triggered, so the example name follows the chosen scheme.
            setup.FileNaming.Customizing = exportForm.SettingsUI.CustomNameSelected;

            try
            {
                exportForm.SettingsUI.ExampleFileName = setup.ExemplifyFileName();
            }
            catch(Txs.TestRecordFormatException)
            {
                exportForm.SettingsUI.ExampleFileName = "  \"Invalid file name format !! \" ";
            }
        }

        private void exportForm_NameFormatButtonClicked(object sender, EventArgs e)
        {
            if (nameForm == null)
            {
                // Created lazily and kept for the coordinator's lifetime; Dispose unsubscribes and
                // disposes it.
                nameForm = new TestResultFileNameForm();
                nameForm.SetItemizer(itemizer);
                nameForm.Triggered += new CancelEventHandler(nameForm_Triggered);
            }

            // customFormat records the format in effect when the dialog opens, giving
            // nameForm_Triggered a value to restore.
            nameForm.FileNameFormat =
                customFormat = setup.FileNaming.CustomFormat;
            nameForm.ShowDialog();
        }

        private void nameForm_Triggered(object sender, CancelEventArgs e)
        {
            try
            {
                // An NlsException from the setter or from ExemplifyFileName restores the snapshot
                // and cancels, so a rejected format does not remain in setup.
                setup.FileNaming.CustomFormat = nameForm.FileNameFormat;
                exportForm.SettingsUI.ExampleFileName = setup.ExemplifyFileName();
            }
            catch (NlsException ex)
            {
                messenger.Notify(ex);
                setup.FileNaming.CustomFormat = customFormat;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// No-op handler shared by SetupChanged and ExportRequested as their initial subscriber.
        /// </summary>
        private static void Fallback(object sender, EventArgs e) { }

        private Txs.ITestRecordingSetup setup;
        /// <summary>
        /// Custom file-name format captured when the name dialog opens; it starts as an empty
        /// string.
        /// </summary>
        private string customFormat;
        private IItemizer itemizer;
        private IMessenger messenger;
        private TestResultAutoExportForm exportForm;
        private TestResultFileNameForm nameForm;
        private Gpc.Applications.IAutoExportIndicator autoExportIndicator;
        private Gpc.Applications.IAutoRecordIndicator autoRecordIndicator;
        /// <summary>
        /// ExportRequested subscribers, starting with Fallback so that Request can invoke the
        /// delegate directly.
        /// </summary>
        private System.ComponentModel.CancelEventHandler onExport;
    }
}
