// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.ITestRecordingSetup: what happens to each new record (keeping, auto export, file names).
using Agilent.B1500.Transport.CSVExport.ServiceInterface;

namespace Agilent.B1500.Test.Products.ServiceInterface
{
	public interface ITestRecordingSetup
	{
		/// <summary>True when runs make records at all (false in free run).</summary>
		bool Recording { get; }
		/// <summary>True when new records are kept in the record heap.</summary>
		bool Heaping { get; set; }
		/// <summary>True when records are kept (auto record indicator).</summary>
		bool Preserving { get; }
		/// <summary>True when each new record is exported into ExportPath.</summary>
		bool Exporting { get; set; }
		string ExportPath { get; set; }
		bool ExportToExcel { get; set; }
		bool SaveExcel { get; set; }
		string SaveExcelPath { get; set; }
		string SaveExcelFormat { get; set; }
		bool SaveImage { get; set; }
		string SaveImagePath { get; set; }
		string SaveImageExtension { get; set; }

		bool SaveDataOnFolderExport { get; set; }
		bool SaveImageOnFolderExport { get; set; }
		string SaveImageExtensionOnFolderExport { get; set; }
		bool SaveExcelOnFolderExport { get; set; }

		ITestRecordExporter RawExporter { get; }
		ITestRecordExporter RawZipExporter { get; }
		ITestRecordExporter CsvExporter { get; }
		ITestRecordExporter XmlssExporter { get; }
		ITestRecordExporter TextFileExporter { get; }
		ICustomTestRecordExporter CustomExporter { get; }
		ITestRecordFileNaming FileNaming { get; }

		CSVDataExportSettings CSVSettings { get; }
		ExcelDataExportSettings ExcelSettings { get; }

		/// <summary>The file name (without folder and extension) an export of a sample record gets.</summary>
		string ExemplifyFileName();
		/// <summary>The file name (without folder and extension) an export of the record gets.</summary>
		string ExemplifyFileName(ITestRecord record);
	}
}
