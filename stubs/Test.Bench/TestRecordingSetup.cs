// Stand-in for Agilent.B1500.Test.Bench.TestRecordingSetup: the auto record/export settings and the text and Excel export choices, kept in RecordingSetup.xml of the data folder.
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.Transport.CSVExport.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class TestRecordingSetup : ITestRecordingSetup, ITestRecordFileNaming
	{
		/// <summary>The default file name: setup name, device ID, date and time.</summary>
		public const string DefaultFormat = "{SetupName}_{DeviceID}_{Date}_{Time}";

		private readonly string path;
		private bool loading;
		private bool heaping = true;
		private bool exporting;
		private string exportPath = string.Empty;
		private bool exportToExcel;
		private bool saveExcel;
		private string saveExcelPath = string.Empty;
		private string saveExcelFormat = ".xlsx";
		private bool saveImage;
		private string saveImagePath = string.Empty;
		private string saveImageExtension = ".png";
		private bool saveDataOnFolderExport = true;
		private bool saveImageOnFolderExport;
		private string saveImageExtensionOnFolderExport = ".png";
		private bool saveExcelOnFolderExport;
		private bool customizing;
		private string customFormat = DefaultFormat;

		/// <summary>Reads the settings kept at path (defaults when there are none).</summary>
		public TestRecordingSetup(string path)
		{
			this.path = path;
			this.CSVSettings = new CSVDataExportSettings();
			this.ExcelSettings = new ExcelDataExportSettings();
			this.RawExporter = new Exporter(this, "Raw");
			this.RawZipExporter = new Exporter(this, "RawZip");
			this.CsvExporter = new Exporter(this, "Csv");
			this.XmlssExporter = new Exporter(this, "Xmlss");
			this.TextFileExporter = new Exporter(this, "TextFile");
			this.Custom = new Exporter(this, "Custom");
			// The factory choice is no change to keep: the file is written only when a setting changes.
			this.loading = true;
			this.RawExporter.Enabled = true;
			this.loading = false;
			this.Load();
			this.CSVSettings.Changed += delegate { this.Save(); };
			this.ExcelSettings.Changed += delegate { this.Save(); };
		}

		/// <summary>False while the bench runs without recording (free run).</summary>
		public bool Recording { get; set; } = true;

		public bool Preserving
		{
			get { return this.Recording && this.heaping; }
		}

		public bool Heaping { get { return this.heaping; } set { this.heaping = value; this.Save(); } }
		public bool Exporting { get { return this.exporting; } set { this.exporting = value; this.Save(); } }
		public string ExportPath { get { return this.exportPath; } set { this.exportPath = value ?? string.Empty; this.Save(); } }
		public bool ExportToExcel { get { return this.exportToExcel; } set { this.exportToExcel = value; this.Save(); } }
		public bool SaveExcel { get { return this.saveExcel; } set { this.saveExcel = value; this.Save(); } }
		public string SaveExcelPath { get { return this.saveExcelPath; } set { this.saveExcelPath = value ?? string.Empty; this.Save(); } }
		public string SaveExcelFormat { get { return this.saveExcelFormat; } set { this.saveExcelFormat = value ?? string.Empty; this.Save(); } }
		public bool SaveImage { get { return this.saveImage; } set { this.saveImage = value; this.Save(); } }
		public string SaveImagePath { get { return this.saveImagePath; } set { this.saveImagePath = value ?? string.Empty; this.Save(); } }
		public string SaveImageExtension { get { return this.saveImageExtension; } set { this.saveImageExtension = value ?? string.Empty; this.Save(); } }
		public bool SaveDataOnFolderExport { get { return this.saveDataOnFolderExport; } set { this.saveDataOnFolderExport = value; this.Save(); } }
		public bool SaveImageOnFolderExport { get { return this.saveImageOnFolderExport; } set { this.saveImageOnFolderExport = value; this.Save(); } }
		public string SaveImageExtensionOnFolderExport { get { return this.saveImageExtensionOnFolderExport; } set { this.saveImageExtensionOnFolderExport = value ?? string.Empty; this.Save(); } }
		public bool SaveExcelOnFolderExport { get { return this.saveExcelOnFolderExport; } set { this.saveExcelOnFolderExport = value; this.Save(); } }

		public ITestRecordExporter RawExporter { get; }
		public ITestRecordExporter RawZipExporter { get; }
		public ITestRecordExporter CsvExporter { get; }
		public ITestRecordExporter XmlssExporter { get; }
		public ITestRecordExporter TextFileExporter { get; }
		public ICustomTestRecordExporter CustomExporter
		{
			get { return this.Custom; }
		}

		private Exporter Custom { get; }

		public ITestRecordFileNaming FileNaming
		{
			get { return this; }
		}

		public bool Customizing { get { return this.customizing; } set { this.customizing = value; this.Save(); } }
		public string CustomFormat { get { return this.customFormat; } set { this.customFormat = value ?? string.Empty; this.Save(); } }

		public CSVDataExportSettings CSVSettings { get; }
		public ExcelDataExportSettings ExcelSettings { get; }

		public string ExemplifyFileName()
		{
			TestRecord sample = new TestRecord();
			sample.LeafTestSetup = sample.RootTestSetup = "IdVg";
			sample.TestTarget = "DUT1";
			return this.ExemplifyFileName(sample);
		}

		/// <summary>The file name of the record by the naming format; throws TestRecordFormatException on an unknown field or a character a file name cannot hold.</summary>
		public string ExemplifyFileName(ITestRecord record)
		{
			string format = this.customizing && !string.IsNullOrEmpty(this.customFormat) ? this.customFormat : DefaultFormat;
			StringBuilder name = new StringBuilder();
			int index = 0;
			while (index < format.Length)
			{
				char c = format[index];
				if (c != '{')
				{
					if (c == '}' || Array.IndexOf(Path.GetInvalidFileNameChars(), c) >= 0)
					{
						throw new TestRecordFormatException("The file name format \"" + format + "\" holds '" + c + "'.");
					}
					name.Append(c);
					index++;
					continue;
				}
				int end = format.IndexOf('}', index);
				if (end < 0)
				{
					throw new TestRecordFormatException("The file name format \"" + format + "\" has an open field.");
				}
				string field = format.Substring(index + 1, end - index - 1);
				name.Append(Field(field, record, format));
				index = end + 1;
			}
			return BenchFiles.SafeFileName(name.ToString());
		}

		private static string Field(string field, ITestRecord record, string format)
		{
			switch (field)
			{
				case "SetupName":
					return record.LeafTestSetup;
				case "DeviceID":
					return record.TestTarget;
				case "Date":
					return record.RecordTime.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
				case "Time":
					return record.RecordTime.ToString("HHmmss", CultureInfo.InvariantCulture);
				case "Count":
					return record.IterationIndex.ToString(CultureInfo.InvariantCulture);
				default:
					throw new TestRecordFormatException("The file name format \"" + format + "\" has the unknown field {" + field + "}.");
			}
		}

		private void Load()
		{
			XmlDocument document = BenchFiles.Load(this.path);
			if (document == null)
			{
				return;
			}
			XmlElement e = document.DocumentElement;
			this.loading = true;
			this.heaping = BenchFiles.Flag(e, "Heaping", this.heaping);
			this.exporting = BenchFiles.Flag(e, "Exporting", this.exporting);
			this.exportPath = BenchFiles.Attribute(e, "ExportPath", this.exportPath);
			this.exportToExcel = BenchFiles.Flag(e, "ExportToExcel", this.exportToExcel);
			this.saveExcel = BenchFiles.Flag(e, "SaveExcel", this.saveExcel);
			this.saveExcelPath = BenchFiles.Attribute(e, "SaveExcelPath", this.saveExcelPath);
			this.saveExcelFormat = BenchFiles.Attribute(e, "SaveExcelFormat", this.saveExcelFormat);
			this.saveImage = BenchFiles.Flag(e, "SaveImage", this.saveImage);
			this.saveImagePath = BenchFiles.Attribute(e, "SaveImagePath", this.saveImagePath);
			this.saveImageExtension = BenchFiles.Attribute(e, "SaveImageExtension", this.saveImageExtension);
			this.saveDataOnFolderExport = BenchFiles.Flag(e, "SaveDataOnFolderExport", this.saveDataOnFolderExport);
			this.saveImageOnFolderExport = BenchFiles.Flag(e, "SaveImageOnFolderExport", this.saveImageOnFolderExport);
			this.saveImageExtensionOnFolderExport = BenchFiles.Attribute(e, "SaveImageExtensionOnFolderExport", this.saveImageExtensionOnFolderExport);
			this.saveExcelOnFolderExport = BenchFiles.Flag(e, "SaveExcelOnFolderExport", this.saveExcelOnFolderExport);
			this.customizing = BenchFiles.Flag(e, "Customizing", this.customizing);
			this.customFormat = BenchFiles.Attribute(e, "CustomFormat", this.customFormat);
			this.RawExporter.Enabled = BenchFiles.Flag(e, "Raw", this.RawExporter.Enabled);
			this.RawZipExporter.Enabled = BenchFiles.Flag(e, "RawZip", false);
			this.CsvExporter.Enabled = BenchFiles.Flag(e, "Csv", false);
			this.XmlssExporter.Enabled = BenchFiles.Flag(e, "Xmlss", false);
			this.TextFileExporter.Enabled = BenchFiles.Flag(e, "TextFile", false);
			this.Custom.Enabled = BenchFiles.Flag(e, "Custom", false);
			this.Custom.XsltPath = BenchFiles.Attribute(e, "XsltPath", string.Empty);
			this.Custom.Extension = BenchFiles.Attribute(e, "Extension", "xml");
			LoadChoices(e["TextExportSettings"], this.CSVSettings);
			LoadChoices(e["ExcelExportSettings"], this.ExcelSettings);
			this.loading = false;
		}

		private void Save()
		{
			if (this.loading || this.path == null)
			{
				return;
			}
			XmlDocument document = new XmlDocument();
			XmlElement e = document.CreateElement("RecordingSetup");
			document.AppendChild(e);
			e.SetAttribute("Heaping", this.heaping.ToString());
			e.SetAttribute("Exporting", this.exporting.ToString());
			e.SetAttribute("ExportPath", this.exportPath);
			e.SetAttribute("ExportToExcel", this.exportToExcel.ToString());
			e.SetAttribute("SaveExcel", this.saveExcel.ToString());
			e.SetAttribute("SaveExcelPath", this.saveExcelPath);
			e.SetAttribute("SaveExcelFormat", this.saveExcelFormat);
			e.SetAttribute("SaveImage", this.saveImage.ToString());
			e.SetAttribute("SaveImagePath", this.saveImagePath);
			e.SetAttribute("SaveImageExtension", this.saveImageExtension);
			e.SetAttribute("SaveDataOnFolderExport", this.saveDataOnFolderExport.ToString());
			e.SetAttribute("SaveImageOnFolderExport", this.saveImageOnFolderExport.ToString());
			e.SetAttribute("SaveImageExtensionOnFolderExport", this.saveImageExtensionOnFolderExport);
			e.SetAttribute("SaveExcelOnFolderExport", this.saveExcelOnFolderExport.ToString());
			e.SetAttribute("Customizing", this.customizing.ToString());
			e.SetAttribute("CustomFormat", this.customFormat);
			e.SetAttribute("Raw", this.RawExporter.Enabled.ToString());
			e.SetAttribute("RawZip", this.RawZipExporter.Enabled.ToString());
			e.SetAttribute("Csv", this.CsvExporter.Enabled.ToString());
			e.SetAttribute("Xmlss", this.XmlssExporter.Enabled.ToString());
			e.SetAttribute("TextFile", this.TextFileExporter.Enabled.ToString());
			e.SetAttribute("Custom", this.Custom.Enabled.ToString());
			e.SetAttribute("XsltPath", this.Custom.XsltPath ?? string.Empty);
			e.SetAttribute("Extension", this.Custom.Extension ?? string.Empty);
			e.AppendChild(SaveChoices(document.CreateElement("TextExportSettings"), this.CSVSettings));
			e.AppendChild(SaveChoices(document.CreateElement("ExcelExportSettings"), this.ExcelSettings));
			try
			{
				BenchFiles.Save(document, this.path);
			}
			catch (IOException)
			{
				// The settings stay in memory when the data folder cannot be written.
			}
			catch (UnauthorizedAccessException)
			{
			}
		}

		/// <summary>The export settings' choices (their flags and enum values) kept in the file.</summary>
		private static IEnumerable<PropertyInfo> Choices(CSVDataExportSettings settings)
		{
			foreach (PropertyInfo property in settings.GetType().GetProperties())
			{
				if (property.CanWrite && property.Name != "TestKind" && (property.PropertyType == typeof(bool) || property.PropertyType.IsEnum))
				{
					yield return property;
				}
			}
		}

		private static XmlElement SaveChoices(XmlElement e, CSVDataExportSettings settings)
		{
			foreach (PropertyInfo property in Choices(settings))
			{
				e.SetAttribute(property.Name, property.GetValue(settings, null).ToString());
			}
			return e;
		}

		private static void LoadChoices(XmlElement e, CSVDataExportSettings settings)
		{
			if (e == null)
			{
				return;
			}
			foreach (PropertyInfo property in Choices(settings))
			{
				if (!e.HasAttribute(property.Name))
				{
					continue;
				}
				try
				{
					property.SetValue(settings, property.PropertyType == typeof(bool) ? (object)bool.Parse(e.GetAttribute(property.Name)) : Enum.Parse(property.PropertyType, e.GetAttribute(property.Name)), null);
				}
				catch (ArgumentException)
				{
					// A value this version does not know keeps the factory choice.
				}
				catch (FormatException)
				{
				}
			}
		}

		private class Exporter : ICustomTestRecordExporter
		{
			private readonly TestRecordingSetup owner;
			private bool enabled;
			private string xsltPath = string.Empty;
			private string extension = "xml";

			public Exporter(TestRecordingSetup owner, string name)
			{
				this.owner = owner;
				this.Name = name;
			}

			public string Name { get; }
			public bool Enabled { get { return this.enabled; } set { this.enabled = value; this.owner.Save(); } }
			public string XsltPath { get { return this.xsltPath; } set { this.xsltPath = value ?? string.Empty; this.owner.Save(); } }
			public string Extension { get { return this.extension; } set { this.extension = value ?? string.Empty; this.owner.Save(); } }
		}
	}
}
