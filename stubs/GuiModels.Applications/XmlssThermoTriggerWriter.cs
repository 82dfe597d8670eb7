// Stand-in for Agilent.B1500.GuiModels.Applications.XmlssThermoTriggerWriter: writes the thermo trigger table as an XML spreadsheet (title row, then Temp, Center, Radius, Delay, Action per row).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.GuiModels.Applications
{
	public sealed class XmlssThermoTriggerWriter : ThermoTriggerWriter
	{
		internal const string SpreadsheetNamespace = "urn:schemas-microsoft-com:office:spreadsheet";
		private readonly Stream stream;

		public XmlssThermoTriggerWriter(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException();
			}
			this.stream = stream;
		}

		protected override void WriteThermoTrigger(List<ThermoTrigger> thermoTriggers)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.Encoding = new UTF8Encoding(false);
			settings.CloseOutput = false;
			using (XmlWriter xml = XmlWriter.Create(this.stream, settings))
			{
				xml.WriteStartDocument();
				xml.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
				xml.WriteStartElement("Workbook", SpreadsheetNamespace);
				xml.WriteAttributeString("xmlns", "ss", null, SpreadsheetNamespace);
				xml.WriteStartElement("Worksheet", SpreadsheetNamespace);
				xml.WriteAttributeString("Name", SpreadsheetNamespace, "ThermoTrigger");
				xml.WriteStartElement("Table", SpreadsheetNamespace);
				WriteRow(xml, new object[] { "Temp", "Center", "Radius", "Delay", "Action" });
				if (thermoTriggers != null)
				{
					foreach (ThermoTrigger trigger in thermoTriggers)
					{
						if (trigger != null)
						{
							WriteRow(xml, new object[] { trigger.Temp, trigger.CenterValue, trigger.RadiusValue, trigger.DelayValue, trigger.Action });
						}
					}
				}
				xml.WriteEndElement();
				xml.WriteEndElement();
				xml.WriteEndElement();
				xml.WriteEndDocument();
			}
			this.stream.Flush();
		}

		private static void WriteRow(XmlWriter xml, object[] cells)
		{
			xml.WriteStartElement("Row", SpreadsheetNamespace);
			foreach (object cell in cells)
			{
				xml.WriteStartElement("Cell", SpreadsheetNamespace);
				xml.WriteStartElement("Data", SpreadsheetNamespace);
				if (cell is double)
				{
					xml.WriteAttributeString("Type", SpreadsheetNamespace, "Number");
					xml.WriteString(((double)cell).ToString("R", CultureInfo.InvariantCulture));
				}
				else
				{
					xml.WriteAttributeString("Type", SpreadsheetNamespace, "String");
					xml.WriteString(Convert.ToString(cell, CultureInfo.InvariantCulture));
				}
				xml.WriteEndElement();
				xml.WriteEndElement();
			}
			xml.WriteEndElement();
		}
	}
}
