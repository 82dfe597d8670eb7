// Stand-in for Agilent.B1500.Test.Bench.RecordFiles: reads and writes test records as XML (record files, packages and text exports).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.Transport.CSVExport.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public static class RecordFiles
	{
		public const string ElementName = "TestRecord";

		public static XmlElement ToXml(XmlDocument document, TestRecord record)
		{
			XmlElement element = document.CreateElement(ElementName);
			element.SetAttribute("Key", record.Key.ToString());
			element.SetAttribute("RecordTime", BenchFiles.Text(record.RecordTime));
			element.SetAttribute("IterationIndex", BenchFiles.Text(record.IterationIndex));
			element.SetAttribute("Flag", record.Flag ?? string.Empty);
			element.SetAttribute("Remarks", record.Remarks ?? string.Empty);
			element.SetAttribute("TestTarget", record.TestTarget ?? string.Empty);
			element.SetAttribute("Parameters", record.Parameters ?? string.Empty);
			element.SetAttribute("Preserved", record.Preserved.ToString());
			element.SetAttribute("DeleteTime", BenchFiles.Text(record.DeleteTime));
			element.SetAttribute("LinkState", record.LinkState.ToString());
			element.SetAttribute("BundleKey", record.BundleKey.ToString());
			element.SetAttribute("RootTestSetup", record.RootTestSetup ?? string.Empty);
			element.SetAttribute("LeafTestSetup", record.LeafTestSetup ?? string.Empty);
			if (!string.IsNullOrEmpty(record.SetupXml))
			{
				XmlDocument setup = new XmlDocument();
				setup.LoadXml(record.SetupXml);
				element.AppendChild(document.ImportNode(setup.DocumentElement, true));
			}
			XmlElement data = document.CreateElement("Data");
			for (int i = 0; i < record.Data.Count; i++)
			{
				XmlElement variable = document.CreateElement("Variable");
				variable.SetAttribute("Name", record.Data[i].Key);
				variable.SetAttribute("Unit", i < record.Units.Count ? record.Units[i] : string.Empty);
				StringBuilder values = new StringBuilder();
				foreach (double value in record.Data[i].Value)
				{
					if (values.Length > 0)
					{
						values.Append(' ');
					}
					values.Append(BenchFiles.Text(value));
				}
				variable.InnerText = values.ToString();
				data.AppendChild(variable);
			}
			element.AppendChild(data);
			if (!string.IsNullOrEmpty(record.AnalysisXml))
			{
				XmlDocument analysis = new XmlDocument();
				analysis.LoadXml(record.AnalysisXml);
				element.AppendChild(document.ImportNode(analysis.DocumentElement, true));
			}
			return element;
		}

		public static TestRecord FromXml(XmlElement element)
		{
			TestRecord record = new TestRecord();
			Guid key;
			if (Guid.TryParse(element.GetAttribute("Key"), out key))
			{
				record.Key = key;
			}
			record.RecordTime = BenchFiles.Time(element, "RecordTime", record.RecordTime);
			record.IterationIndex = BenchFiles.Integer(element, "IterationIndex", 1);
			record.Flag = element.GetAttribute("Flag");
			record.Remarks = element.GetAttribute("Remarks");
			record.TestTarget = element.GetAttribute("TestTarget");
			record.Parameters = element.GetAttribute("Parameters");
			record.Preserved = BenchFiles.Flag(element, "Preserved", true);
			record.DeleteTime = BenchFiles.Time(element, "DeleteTime", DateTime.MinValue);
			TestRecordLinkStates state;
			record.LinkState = Enum.TryParse(element.GetAttribute("LinkState"), out state) ? state : TestRecordLinkStates.None;
			Guid bundle;
			record.BundleKey = Guid.TryParse(element.GetAttribute("BundleKey"), out bundle) ? bundle : Guid.Empty;
			record.RootTestSetup = element.GetAttribute("RootTestSetup");
			record.LeafTestSetup = element.GetAttribute("LeafTestSetup");
			foreach (XmlNode node in element.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				if (child == null)
				{
					continue;
				}
				if (child.Name == TestSetup.ElementName)
				{
					record.SetupXml = child.OuterXml;
				}
				else if (child.Name == "Analysis")
				{
					record.AnalysisXml = child.OuterXml;
				}
				else if (child.Name == "Data")
				{
					foreach (XmlNode variableNode in child.ChildNodes)
					{
						XmlElement variable = variableNode as XmlElement;
						if (variable == null)
						{
							continue;
						}
						List<double> values = new List<double>();
						foreach (string text in variable.InnerText.Split(new char[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries))
						{
							double value;
							if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
							{
								values.Add(value);
							}
						}
						record.Data.Add(new KeyValuePair<string, double[]>(variable.GetAttribute("Name"), values.ToArray()));
						record.Units.Add(variable.GetAttribute("Unit"));
					}
				}
			}
			return record;
		}

		/// <summary>The record as delimited text: a header block, then one row per data point.</summary>
		public static string ToText(ITestRecord source, string delimiter)
		{
			StringBuilder text = new StringBuilder();
			text.Append("SetupTitle").Append(delimiter).Append(source.LeafTestSetup).AppendLine();
			text.Append("TestDate").Append(delimiter).Append(source.RecordTime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture)).AppendLine();
			text.Append("DeviceID").Append(delimiter).Append(source.TestTarget).AppendLine();
			text.Append("Count").Append(delimiter).Append(source.IterationIndex.ToString(CultureInfo.InvariantCulture)).AppendLine();
			text.Append("Flag").Append(delimiter).Append(source.Flag).AppendLine();
			text.Append("Remarks").Append(delimiter).Append(source.Remarks).AppendLine();
			text.Append("Parameters").Append(delimiter).Append(source.Parameters).AppendLine();
			TestRecord record = source as TestRecord;
			if (record == null || record.Data.Count == 0)
			{
				return text.ToString();
			}
			text.Append("DataName");
			foreach (KeyValuePair<string, double[]> variable in record.Data)
			{
				text.Append(delimiter).Append(variable.Key);
			}
			text.AppendLine();
			text.Append("DataUnit");
			for (int i = 0; i < record.Data.Count; i++)
			{
				text.Append(delimiter).Append(i < record.Units.Count ? record.Units[i] : string.Empty);
			}
			text.AppendLine();
			int rows = 0;
			foreach (KeyValuePair<string, double[]> variable in record.Data)
			{
				rows = Math.Max(rows, variable.Value.Length);
			}
			for (int row = 0; row < rows; row++)
			{
				text.Append("DataValue");
				foreach (KeyValuePair<string, double[]> variable in record.Data)
				{
					text.Append(delimiter);
					if (row < variable.Value.Length)
					{
						text.Append(variable.Value[row].ToString("G6", CultureInfo.InvariantCulture));
					}
				}
				text.AppendLine();
			}
			return text.ToString();
		}

		/// <summary>
		/// The record in the layout of the text export settings: the identification section, the
		/// setup data section (the setup's values as TestParameter lines), the measurement data
		/// section (dimensions, names, units) and the values row wise (one line per point) or
		/// column wise (one line per variable), with the settings' delimiter and quotation.
		/// Sections set to "do not save" or turned off are left out.
		/// </summary>
		public static string ToText(ITestRecord source, ICSVDataExportSettings settings)
		{
			string delimiter = settings.Delimiter == EDelimiter.Tab ? "\t" : settings.Delimiter == EDelimiter.Space ? " " : ",";
			StringBuilder text = new StringBuilder();
			Action<string, IEnumerable<string>> line = delegate(string tag, IEnumerable<string> cells)
			{
				text.Append(tag);
				foreach (string cell in cells)
				{
					text.Append(delimiter).Append(Quote(cell ?? string.Empty, delimiter, settings.Quotation));
				}
				text.Append("\r\n");
			};
			if (settings.IdentificationSectionTurnOn && settings.IdentificationSectionSaveMode != ESaveMode.DoNotSave)
			{
				if (settings.IdentificationSetupTitle) line("SetupTitle", new string[] { source.LeafTestSetup });
				if (settings.IdentificationTestDate) line("TestDate", new string[] { source.RecordTime.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) });
				if (settings.IdentificationTestTime) line("TestTime", new string[] { source.RecordTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture) });
				if (settings.IdentificationDeviceID) line("DeviceID", new string[] { source.TestTarget });
				if (settings.IdentificationCount) line("Count", new string[] { source.IterationIndex.ToString(CultureInfo.InvariantCulture) });
				if (settings.IdentificationFlags) line("Flags", new string[] { source.Flag });
				if (settings.IdentificationRemarks) line("Remarks", new string[] { source.Remarks });
				if (settings.IdentificationParameters && settings.IsExportParameters) line("Parameters", new string[] { source.Parameters });
			}
			TestRecord record = source as TestRecord;
			if (record == null)
			{
				return text.ToString();
			}
			if (settings.SetupDataSectionTurnOn && settings.SetupDataSectionSaveMode != ESaveMode.DoNotSave && settings.SetupDataSectionTestParameters && !string.IsNullOrEmpty(record.SetupXml))
			{
				XmlDocument setup = new XmlDocument();
				setup.LoadXml(record.SetupXml);
				foreach (XmlAttribute attribute in setup.DocumentElement.Attributes)
				{
					line("TestParameter", new string[] { attribute.Name, attribute.Value });
				}
			}
			if (record.Data.Count == 0)
			{
				return text.ToString();
			}
			List<string> names = new List<string>();
			List<string> units = new List<string>();
			int rows = 0;
			for (int i = 0; i < record.Data.Count; i++)
			{
				names.Add(record.Data[i].Key);
				units.Add(i < record.Units.Count ? record.Units[i] : string.Empty);
				rows = Math.Max(rows, record.Data[i].Value.Length);
			}
			if (settings.MeasurementDataSectionDimensions) line("Dimension1", new string[] { rows.ToString(CultureInfo.InvariantCulture) });
			if (settings.DataValueOrientation == EOrientation.ColumnInMeasNo)
			{
				for (int i = 0; i < record.Data.Count; i++)
				{
					List<string> cells = new List<string>();
					if (settings.MeasurementDataSectionDatanames) cells.Add(names[i]);
					if (settings.MeasurementDataSectionDataUnits) cells.Add(units[i]);
					foreach (double value in record.Data[i].Value)
					{
						cells.Add(value.ToString("G6", CultureInfo.InvariantCulture));
					}
					line("DataValue", cells);
				}
				return text.ToString();
			}
			if (settings.MeasurementDataSectionDatanames) line("DataName", names);
			if (settings.MeasurementDataSectionDataUnits) line("DataUnit", units);
			for (int row = 0; row < rows; row++)
			{
				List<string> cells = new List<string>();
				foreach (KeyValuePair<string, double[]> variable in record.Data)
				{
					cells.Add(row < variable.Value.Length ? variable.Value[row].ToString("G6", CultureInfo.InvariantCulture) : string.Empty);
				}
				line("DataValue", cells);
			}
			return text.ToString();
		}

		/// <summary>A cell with the chosen quotation marks; unquoted cells that hold the delimiter or a line break get double quotes.</summary>
		private static string Quote(string cell, string delimiter, EQuotation quotation)
		{
			double number;
			if (quotation == EQuotation.NoQuote || double.TryParse(cell, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			{
				return cell.Contains(delimiter) || cell.IndexOfAny(new char[] { '\r', '\n' }) >= 0 ? "\"" + cell.Replace("\"", "\"\"") + "\"" : cell;
			}
			string mark = quotation == EQuotation.SingleQuote ? "'" : "\"";
			return mark + cell.Replace(mark, mark + mark) + mark;
		}

		/// <summary>The records as an XML Spreadsheet 2003 document, one worksheet per record.</summary>
		public static XmlDocument ToSpreadsheet(ITestRecord[] records)
		{
			const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
			XmlDocument document = new XmlDocument();
			document.AppendChild(document.CreateProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""));
			XmlElement workbook = document.CreateElement("Workbook", ss);
			document.AppendChild(workbook);
			int number = 1;
			foreach (ITestRecord record in records)
			{
				XmlElement sheet = document.CreateElement("Worksheet", ss);
				sheet.SetAttribute("Name", ss, "Data" + number++);
				XmlElement table = document.CreateElement("Table", ss);
				sheet.AppendChild(table);
				foreach (string line in ToText(record, "\t").Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
				{
					XmlElement row = document.CreateElement("Row", ss);
					foreach (string cellText in line.Split('\t'))
					{
						XmlElement cell = document.CreateElement("Cell", ss);
						XmlElement data = document.CreateElement("Data", ss);
						double value;
						bool numeric = double.TryParse(cellText, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
						data.SetAttribute("Type", ss, numeric ? "Number" : "String");
						data.InnerText = cellText;
						cell.AppendChild(data);
						row.AppendChild(cell);
					}
					table.AppendChild(row);
				}
				workbook.AppendChild(sheet);
			}
			return document;
		}
	}
}
