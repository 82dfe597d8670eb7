// Stand-in for Agilent.B1500.Conversion.XmlssConvertor: writes an XML image (exported test records) as an XML spreadsheet (SpreadsheetML).
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Agilent.B1500.Conversion
{
	/// <summary>
	/// One worksheet with one row per value of the image (the same rows as the CSV conversion);
	/// numbers are typed as numbers.
	/// </summary>
	public class XmlssConvertor
	{
		private const string Spreadsheet = "urn:schemas-microsoft-com:office:spreadsheet";
		private readonly Stream source;

		/// <param name="source">The XML image; it is closed after StoreTo.</param>
		public XmlssConvertor(Stream source)
		{
			if (source == null)
			{
				throw new ArgumentNullException();
			}
			this.source = source;
		}

		public void StoreTo(string path)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.Encoding = new UTF8Encoding(false);
			using (XmlWriter xml = XmlWriter.Create(path, settings))
			{
				xml.WriteStartDocument();
				xml.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
				xml.WriteStartElement("Workbook", Spreadsheet);
				xml.WriteAttributeString("xmlns", "ss", null, Spreadsheet);
				xml.WriteStartElement("Worksheet", Spreadsheet);
				xml.WriteAttributeString("Name", Spreadsheet, "Test Results");
				xml.WriteStartElement("Table", Spreadsheet);
				foreach (string[] row in XmlFlattener.Rows(this.source))
				{
					xml.WriteStartElement("Row", Spreadsheet);
					foreach (string cell in row)
					{
						xml.WriteStartElement("Cell", Spreadsheet);
						xml.WriteStartElement("Data", Spreadsheet);
						xml.WriteAttributeString("Type", Spreadsheet, XmlFlattener.IsNumber(cell) ? "Number" : "String");
						xml.WriteString(cell);
						xml.WriteEndElement();
						xml.WriteEndElement();
					}
					xml.WriteEndElement();
				}
				xml.WriteEndElement();
				xml.WriteEndElement();
				xml.WriteEndElement();
				xml.WriteEndDocument();
			}
		}
	}
}
