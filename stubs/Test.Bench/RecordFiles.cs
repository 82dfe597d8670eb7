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
