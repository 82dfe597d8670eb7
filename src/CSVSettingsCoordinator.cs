/*
 * Holds static state so callers can open the CSV and Excel export settings dialogs without
 * handling the forms themselves. Synchronize, SetItemizer and SetPreference store the objects that
 * each later dialog is built from. The Show methods build a settings object from the stored setup
 * and run the dialog modally. On OK they copy its fields back into the setup through the
 * UpdateSettings overloads. While a dialog is open its form is kept in a static field so the lock
 * and unlock calls can reach it. The other methods derive the filter, extension and overwrite
 * prompt from the stored delimiter.
 */
using System;
using System.IO;

using Agilent.B1500.Test.Products.ServiceInterface;
using System.Windows.Forms;
using System.Globalization;
using Agilent.B1500.DataModels;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Methods.TracerTest.ServiceInterface;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Nls;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.Profile;
using Agilent.B1500.Transport.CSVExport.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	//Must disable warnings.
	#pragma warning disable

	/// <summary>
	/// This class provides CSV settings dialog options with knowing about the underlying 
	/// application and families and also with out exposing dialog to the outside world.
	/// </summary>
	public class CSVSettingsCoordinator
	{
		/// <summary>
		/// Set only by Synchronize, and must be set before GetFilter, GetExtension or anything
		/// built on them is called. The dialog and default-file-name methods do nothing while it is
		/// null.
		/// </summary>
		private static ITestRecordingSetup recordSettings = null;
		private static string defaultFileName = string.Empty;
		/// <summary>
		/// The current lock state; it is passed to each new dialog when it is built and pushed to
		/// an open dialog by ApplyLocking.
		/// </summary>
		private static bool bLockedState = false; //WL_CSV locking
		/// <summary>
		/// Non-null only while ShowCSVSettingsDialog waits on its modal dialog.
		/// </summary>
		private static CSVSettings csvForm = null; //WL_CSV locking
		private static ExcelSettings excelForm = null;
	    private static IItemizer itemizer = null;
	    private static Preference preference = null;


		#region [*******Constructor*****]
		/// <summary>
		/// The constructor is private because every member is static, so no instance can be created
		/// from outside.
		/// </summary>
		private CSVSettingsCoordinator()
		{

		}
		#endregion 

		#region [CSVSettingsCoordinator - Properties]
		public static ITestRecordingSetup RecordSettings
		{
			get 
			{
				return recordSettings;
			}
		}

		#endregion 

		#region [CSVSettingsCoordinator- Public methods]
		/// <summary>
		/// This method shows default CSV Save As options with default settings
		/// </summary>
        public static void ShowCSVSettingsDialog()
        {
            // Nothing is shown until Synchronize has supplied a setup.
            if (null != recordSettings)
            {
                //WL_CSV_DMB Saving CSV data fails in version 3.03
                CSVDataExportSettings settings = new CSVDataExportSettings(recordSettings.CSVSettings);

                //WL_CSV locking - Saves the object to form
                csvForm = new CSVSettings(settings, bLockedState, preference);
                // The itemizer must be set before ShowDialog, because the modal call blocks until
                // the dialog closes.
                csvForm.SetItemizer(itemizer);

                // Only OK writes the edited values back into the setup; any other result skips the
                // write-back.
                if (DialogResult.OK == csvForm.ShowDialog())
                {
                    UpdateCSVSettings(settings);
                }
                //WL_CSV locking
                csvForm = null;
            }
        }
		/// <summary>
		/// This method shows default Excel Save As options with default settings
		/// </summary>
        public static void ShowExcelSettingsDialog()
        {
            if (null != recordSettings)
            {
                // Follows the same flow as the CSV dialog, using the setup's ExcelSettings and the
                // Excel overload of UpdateSettings.
                ExcelDataExportSettings settings = new ExcelDataExportSettings(recordSettings.ExcelSettings);

                //WL_CSV locking - Saves the object to form
                excelForm = new ExcelSettings(settings, bLockedState, preference);
                excelForm.SetItemizer(itemizer);

                if (System.Windows.Forms.DialogResult.OK == excelForm.ShowDialog())
                {
                    UpdateExcelSettings(settings);
                }
                //WL_CSV locking
                excelForm = null;
            }
        }
		public static void Synchronize(ITestRecordingSetup setup)
		{
			recordSettings = setup;
		}

        public static void SetItemizer(IItemizer item)
        {
            itemizer = item;
        }

        public static void SetPreference(Preference setting)
        {
            preference = setting;
        }

		public static void SetDefaulFileName(ITestRecord record)
		{
			if(null != recordSettings)
			{
				// The name comes from the setup's ExemplifyFileName for the given record. Without
				// a setup, the previous value, empty at first, is kept.
				defaultFileName = recordSettings.ExemplifyFileName(record);
			}
		}

		public static string GetDefaultFileName()
		{
			return defaultFileName;
		}
		#endregion 

        #region [CSVSettingsCoordinator- Locking & unlocking]

        public static void LockCSVSettings()
        {
            bLockedState = true;
            // Pushes the new state to an open CSV or Excel dialog; the next dialog picks it up from
            // bLockedState.
            ApplyLocking(bLockedState);
        }

        public static void UnLockCSVSettings()
        {
            bLockedState = false;
            ApplyLocking(bLockedState);
        }

        /// <summary>
        /// Either form may be null, and only a form that is currently open is updated.
        /// </summary>
        private static void ApplyLocking(bool bLockstate)
        {
            if (null != csvForm)
            {
                csvForm.ApplyLocking(bLockstate);
            }
            if (null != excelForm)
            {
                excelForm.ApplyLocking(bLockstate);
            }
        }

        #endregion

        #region [CSVSettingsCoordinator- Private methods]

        //This method Updates CSV settings as per CSVDataExportSettings
        private static void UpdateCSVSettings(CSVDataExportSettings source)
        {
            if (null != recordSettings)
            {
                UpdateSettings(source, recordSettings.CSVSettings);
            }
        }

        //This method Updates Excel settings as per ExcelDataExportSettings
        private static void UpdateExcelSettings(ExcelDataExportSettings source)
        {
            if (null != recordSettings)
            {
                UpdateSettings(source, recordSettings.ExcelSettings);
            }
        }

        /// <summary>
        /// Copies each listed option from source to target one field at a time. The target object
        /// stays the same object, so anything holding it sees the new values. Nothing is copied if
        /// either argument is null.
        /// </summary>
        private static void UpdateSettings(CSVDataExportSettings source, CSVDataExportSettings target)
        {
            if (null != source && null != target)
            {
                target.IdentificationSectionTurnOn = source.IdentificationSectionTurnOn;
                target.IdentificationSectionSaveMode = source.IdentificationSectionSaveMode;
                target.IdentificationSetupTitle = source.IdentificationSetupTitle;

                target.IdentificationApplicationTestName = source.IdentificationApplicationTestName;
                target.IdentificationClassicTestName = source.IdentificationClassicTestName;

                target.IdentificationCount = source.IdentificationCount;
                target.IdentificationDeviceID = source.IdentificationDeviceID;
                target.IdentificationFlags = source.IdentificationFlags;
                target.IdentificationRemarks = source.IdentificationRemarks;
                target.IdentificationParameters = source.IdentificationParameters;
                target.IdentificationRedirectData = source.IdentificationRedirectData;
                target.IdentificationTestDate = source.IdentificationTestDate;
                target.IdentificationTestTime = source.IdentificationTestTime;

                target.SetupDataSectionTurnOn = source.SetupDataSectionTurnOn;
                target.SetupDataSectionSaveMode = source.SetupDataSectionSaveMode;

                target.SetupDataSectionTagInformation = source.SetupDataSectionTagInformation;
                target.SetupDataSectionTestParameters = source.SetupDataSectionTestParameters;
                target.SetupDataSectionDUTParameters = source.SetupDataSectionDUTParameters;
                target.SetupDataSectionAnalysisSetup = source.SetupDataSectionAnalysisSetup;
                target.SetupDataSectionRedirect = source.SetupDataSectionRedirect;

                target.MeasurementDataSectionTagInformation = source.MeasurementDataSectionTagInformation;
                target.MeasurementDataSectionDimensions = source.MeasurementDataSectionDimensions;
                target.MeasurementDataSectionDatanames = source.MeasurementDataSectionDatanames;
                target.MeasurementDataSectionDataUnits = source.MeasurementDataSectionDataUnits;

                target.DataValueXYGraph = source.DataValueXYGraph;
                target.DataValueListDisplay = source.DataValueListDisplay;
                target.DataValueParameterDisplay = source.DataValueParameterDisplay;
                target.DataValueUserFunctionDefined = source.DataValueUserFunctionDefined;
                target.DataValueUserFunctionIndirect = source.DataValueUserFunctionIndirect;
                target.DataValueAnalysisFunctionDefined = source.DataValueAnalysisFunctionDefined;
                target.DataValueAnalysisFunctionIndirect = source.DataValueAnalysisFunctionIndirect;
                target.MeasurementDataSectionTwoDimensionalArray = source.MeasurementDataSectionTwoDimensionalArray;

                target.DataValueOrientation = source.DataValueOrientation;

                target.Delimiter = source.Delimiter;
                target.Quotation = source.Quotation;
            }
        }

        private static void UpdateSettings(ExcelDataExportSettings source, ExcelDataExportSettings target)
        {
            // The shared CSV options are copied first through the base overload, then the
            // Excel-only options; both steps skip when an argument is null.
            UpdateSettings(((CSVDataExportSettings)source), (CSVDataExportSettings)target);

            if (null != source && null != target)
            {
                target.AutoList = source.AutoList;
                target.AutoGraph = source.AutoGraph;
                target.AutoCustomizedList = source.AutoCustomizedList;
                target.ManualList = source.ManualList;
                target.ManualGraph = source.ManualGraph;
                target.ManualCustomizedList = source.ManualCustomizedList;
                target.FileNameDeviceId = source.FileNameDeviceId;
                target.FileNameSetupName = source.FileNameSetupName;
                target.FileNameDate = source.FileNameDate;
                target.FileNameTime = source.FileNameTime;
            }
        }

		#endregion 

		#region [CSVSettingsCoordinator- Private methods]

		//This 2 methods will take care of the one appears in the file _type drop downlist
		public static string GetFilter()
		{
			string filter = string.Empty;

			// Comma is used when the setup has no CSV settings.
			EDelimiter delimeter = EDelimiter.Comma;
			//Display CSV file format as per selected delimiter.
			CSVDataExportSettings settings = recordSettings.CSVSettings;
			if (null != settings)
			{
				delimeter = settings.Delimiter;
			}

			// Any delimiter other than Comma, Space or Tab leaves the filter empty.
			switch (delimeter)
			{
				case EDelimiter.Comma:
					filter = "CSV(Comma delimited)|*.csv";
					break;

				case EDelimiter.Space:
					filter = "Formatted Text(Space delimited)|*.PRN";
					break;

				case EDelimiter.Tab:
					filter = "Text(Tab delimited)|*.Txt";
					break;
			}

			return filter;
		}

		/// <summary>
		/// Chooses from the delimiter the same way GetFilter does, but returns only the extension
		/// with its dot; an unmatched delimiter gives an empty string.
		/// </summary>
		private static string GetExtension()
		{
			string extension = string.Empty;

			EDelimiter delimeter = EDelimiter.Comma;
			CSVDataExportSettings settings = recordSettings.CSVSettings;
			if (null != settings)
			{
				delimeter = settings.Delimiter;
			}

			switch (delimeter)
			{
				case EDelimiter.Comma:
					extension = ".csv";
					break;

				case EDelimiter.Space:
					extension = ".PRN";
					break;

				case EDelimiter.Tab:
					extension = ".Txt";
					break;
			}

			return extension;

		}

		public static string GetDefaultExtn()
		{
			// Adds the wildcard in front, e.g. "*.csv" for a comma delimiter.
			string strExtn = "*" + GetExtension();
			return strExtn;

		}
		public static string GetTitle()
		{
			string title = "Text File Export";
			return title;
		}

		/// <summary>
		/// Returns true when the file, with the extension added if needed, does not exist, or when
		/// the user answers Yes; only No returns false.
		/// </summary>
		public static bool CanOverWrite(string saveFileName)
		{
			bool bCancel = false;
			// The message shows the name as given, while the existence check uses the name with
			// the extension added.
			string message = "File " + saveFileName + " already exists." + Environment.NewLine + "Do you want to replace it?";

			if (File.Exists(GetFormattedSaveFileName(saveFileName)))
			{
				DialogResult ret = MessageBox.Show(message, GetTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (DialogResult.No == ret)
				{
					bCancel = true;
				}
			}

			return (!bCancel);

		}
		private static string GetFormattedSaveFileName(string saveFile)
		{
			string defaultExt = GetExtension();
			string formatedFile = string.Empty;

			// The check ignores case. With a comma delimiter "run1.CSV" is kept and "run1" becomes
			// "run1.csv"; with Tab, "run1.csv" becomes "run1.csv.Txt".
			if (saveFile.EndsWith(defaultExt, true, CultureInfo.InvariantCulture))
			{
				formatedFile = saveFile;
			}
			else
			{
				formatedFile = saveFile + defaultExt;
			}
			return formatedFile;
		}
		#endregion 
	}
}
