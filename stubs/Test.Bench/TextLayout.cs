// Stand-in for the text export of Agilent.B1500.Test.Bench (the "As Text File" and Excel layouts): writes a record as the text and Excel export settings choose.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.Transport.CSVExport.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	/// <summary>
	/// Lays a record out as delimited text by an export settings object: the identification items,
	/// the setup data (the setup's parameters) and the measurement data (dimensions, names, units,
	/// values), each section with or without its tag column, row wise or column wise, with the chosen
	/// delimiter and quotation. A section set to "save as separate file" goes to the separate text.
	/// </summary>
	public static class TextLayout
	{
		/// <summary>The record's text for the main file and, when a section goes there, for the separate file.</summary>
		public static string ToText(ITestRecord record, ICSVDataExportSettings settings, StringBuilder separate)
		{
			StringBuilder main = new StringBuilder();
			string delimiter = Delimiter(settings.Delimiter);
			string quote = settings.Quotation == EQuotation.DoubleQuote ? "\"" : settings.Quotation == EQuotation.SingleQuote ? "'" : string.Empty;

			List<string[]> identification = new List<string[]>();
			Add(identification, settings.IdentificationSetupTitle, "SetupTitle", record.LeafTestSetup);
			Add(identification, settings.IdentificationClassicTestName, "PrimitiveTest", record.RootTestSetup);
			Add(identification, settings.IdentificationApplicationTestName, "TestName", record.LeafTestSetup);
			Add(identification, settings.IdentificationTestDate, "TestDate", record.RecordTime.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));
			Add(identification, settings.IdentificationTestTime, "TestTime", record.RecordTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture));
			Add(identification, settings.IdentificationDeviceID, "DeviceID", record.TestTarget);
			Add(identification, settings.IdentificationCount, "Count", record.IterationIndex.ToString(CultureInfo.InvariantCulture));
			Add(identification, settings.IdentificationFlags, "Flags", record.Flag);
			Add(identification, settings.IdentificationRemarks, "Remarks", record.Remarks);
			Add(identification, settings.IdentificationParameters && settings.IsExportParameters, "Parameters", record.Parameters);
			Section(settings.IdentificationSectionSaveMode, identification, true, delimiter, quote, main, separate);

			List<string[]> setup = new List<string[]>();
			if (settings.SetupDataSectionTestParameters)
			{
				foreach (KeyValuePair<string, string> parameter in SetupParameters(record))
				{
					setup.Add(new string[] { "Test Parameter", parameter.Key, parameter.Value });
				}
			}
			Section(settings.SetupDataSectionSaveMode, setup, settings.SetupDataSectionTagInformation, delimiter, quote, main, separate);

			TestRecord data = record as TestRecord;
			if (data == null || data.Data.Count == 0)
			{
				return main.ToString();
			}
			List<string[]> lines = new List<string[]>();
			int rows = 0;
			foreach (KeyValuePair<string, double[]> variable in data.Data)
			{
				rows = Math.Max(rows, variable.Value.Length);
			}
			if (settings.MeasurementDataSectionDimensions)
			{
				lines.Add(Line("Dimension1", data.Data.Count, i => data.Data[i].Value.Length.ToString(CultureInfo.InvariantCulture), null));
			}
			if (settings.MeasurementDataSectionDatanames)
			{
				lines.Add(Line("Data Name", data.Data.Count, i => data.Data[i].Key, quote));
			}
			if (settings.MeasurementDataSectionDataUnits)
			{
				lines.Add(Line("Data Unit", data.Data.Count, i => i < data.Units.Count ? data.Units[i] : string.Empty, quote));
			}
			for (int row = 0; row < rows; row++)
			{
				int r = row;
				lines.Add(Line("Data Value", data.Data.Count, i => r < data.Data[i].Value.Length ? data.Data[i].Value[r].ToString("G6", CultureInfo.InvariantCulture) : string.Empty, null));
			}
			bool tags = settings.MeasurementDataSectionTagInformation;
			if (settings.DataValueOrientation == EOrientation.ColumnInMeasNo)
			{
				// Column wise the tags are the first line: it goes with the tag information.
				lines = Transpose(lines);
				for (int i = tags ? 0 : 1; i < lines.Count; i++)
				{
					Write(main, lines[i], true, delimiter);
				}
				return main.ToString();
			}
			foreach (string[] line in lines)
			{
				Write(main, line, tags, delimiter);
			}
			return main.ToString();
		}

		private static string Delimiter(EDelimiter delimiter)
		{
			switch (delimiter)
			{
				case EDelimiter.Tab:
					return "\t";
				case EDelimiter.Space:
					return " ";
				default:
					return ",";
			}
		}

		private static void Add(List<string[]> lines, bool chosen, string tag, string value)
		{
			if (chosen)
			{
				lines.Add(new string[] { tag, value ?? string.Empty });
			}
		}

		/// <summary>A line whose first cell is the tag and whose other cells come from cell (quoted when quote is given).</summary>
		private static string[] Line(string tag, int count, Func<int, string> cell, string quote)
		{
			string[] line = new string[count + 1];
			line[0] = tag;
			for (int i = 0; i < count; i++)
			{
				line[i + 1] = quote == null ? cell(i) : quote + cell(i) + quote;
			}
			return line;
		}

		private static void Section(ESaveMode mode, List<string[]> lines, bool tags, string delimiter, string quote, StringBuilder main, StringBuilder separate)
		{
			if (mode == ESaveMode.DoNotSave)
			{
				return;
			}
			StringBuilder target = mode == ESaveMode.SaveSetupDataAsSeparate && separate != null ? separate : main;
			foreach (string[] line in lines)
			{
				string[] quoted = new string[line.Length];
				quoted[0] = line[0];
				for (int i = 1; i < line.Length; i++)
				{
					quoted[i] = quote + line[i] + quote;
				}
				Write(target, quoted, tags, delimiter);
			}
		}

		/// <summary>Writes the cells of one line; the tag cell (the first) only when tags are chosen.</summary>
		private static void Write(StringBuilder text, string[] line, bool tags, string delimiter)
		{
			int first = tags ? 0 : 1;
			for (int i = first; i < line.Length; i++)
			{
				if (i > first)
				{
					text.Append(delimiter);
				}
				text.Append(line[i]);
			}
			text.AppendLine();
		}

		private static List<string[]> Transpose(List<string[]> lines)
		{
			List<string[]> columns = new List<string[]>();
			int width = 0;
			foreach (string[] line in lines)
			{
				width = Math.Max(width, line.Length);
			}
			for (int c = 0; c < width; c++)
			{
				string[] column = new string[lines.Count];
				for (int r = 0; r < lines.Count; r++)
				{
					column[r] = c < lines[r].Length ? lines[r][c] : string.Empty;
				}
				columns.Add(column);
			}
			return columns;
		}

		/// <summary>The parameters of the setup the record was measured with (the attributes of its setup).</summary>
		private static IEnumerable<KeyValuePair<string, string>> SetupParameters(ITestRecord record)
		{
			TestRecord data = record as TestRecord;
			if (data == null || string.IsNullOrEmpty(data.SetupXml))
			{
				yield break;
			}
			XmlDocument document = new XmlDocument();
			try
			{
				document.LoadXml(data.SetupXml);
			}
			catch (XmlException)
			{
				yield break;
			}
			foreach (XmlAttribute attribute in document.DocumentElement.Attributes)
			{
				if (attribute.Name != "Name" && attribute.Name != "Description")
				{
					yield return new KeyValuePair<string, string>(attribute.Name, attribute.Value);
				}
			}
		}
	}
}
