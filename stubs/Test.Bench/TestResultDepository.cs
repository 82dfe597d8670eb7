// Stand-in for Agilent.B1500.Test.Bench.TestResultDepository: writes records into the export folder in every enabled format.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.Transport.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class TestResultDepository : ITestResultDepository
	{
		private readonly TestRecordHeap heap;

		public TestResultDepository(ITestRecordingSetup setup, TestRecordHeap heap)
		{
			this.Setup = setup;
			this.heap = heap;
		}

		public ITestRecordingSetup Setup { get; }

		/// <summary>
		/// Writes the bundle into Setup.ExportPath, named by the file naming of the first record:
		/// .xtr (raw), .ztr (zipped raw), .csv, .xml (spreadsheet), .txt, and the XSLT result.
		/// </summary>
		public void Deposit(ITestRecord[] records)
		{
			if (records == null || records.Length == 0 || string.IsNullOrEmpty(this.Setup.ExportPath))
			{
				return;
			}
			Directory.CreateDirectory(this.Setup.ExportPath);
			string name = this.Setup.ExemplifyFileName(records[0]);
			using (PackageTransporter package = this.heap.Export(records))
			{
				if (this.Setup.RawExporter.Enabled)
				{
					package.StoreTo(this.Unique(name, ".xtr"));
				}
				if (this.Setup.RawZipExporter.Enabled)
				{
					string path = this.Unique(name, ".ztr");
					using (FileStream file = new FileStream(path, FileMode.Create))
					using (ZipArchive zip = new ZipArchive(file, ZipArchiveMode.Create))
					using (Stream entry = zip.CreateEntry(name + ".xtr").Open())
					using (Stream image = package.CreateImageStream())
					{
						image.CopyTo(entry);
					}
				}
				if (this.Setup.CsvExporter.Enabled)
				{
					this.heap.Export(records, this.Unique(name, ".csv"));
				}
				if (this.Setup.TextFileExporter.Enabled)
				{
					StringBuilder text = new StringBuilder();
					foreach (string part in this.heap.ExportToStream(records))
					{
						text.Append(part);
					}
					File.WriteAllText(this.Unique(name, ".txt"), text.ToString(), new UTF8Encoding(false));
				}
				if (this.Setup.XmlssExporter.Enabled)
				{
					RecordFiles.ToSpreadsheet(records).Save(this.Unique(name, ".xml"));
				}
				ICustomTestRecordExporter custom = this.Setup.CustomExporter;
				if (custom.Enabled && File.Exists(custom.XsltPath))
				{
					XslCompiledTransform transform = new XslCompiledTransform();
					transform.Load(custom.XsltPath);
					string extension = string.IsNullOrEmpty(custom.Extension) ? ".xml" : "." + custom.Extension.TrimStart('.');
					using (Stream image = package.CreateImageStream())
					using (XmlReader reader = XmlReader.Create(image))
					using (FileStream output = new FileStream(this.Unique(name, extension), FileMode.Create))
					{
						transform.Transform(reader, null, output);
					}
				}
			}
		}

		/// <summary>A path in the export folder that is not taken yet (name, name_1, name_2, ...).</summary>
		private string Unique(string name, string extension)
		{
			string path = Path.Combine(this.Setup.ExportPath, name + extension);
			for (int i = 1; File.Exists(path); i++)
			{
				path = Path.Combine(this.Setup.ExportPath, name + "_" + i + extension);
			}
			return path;
		}
	}
}
