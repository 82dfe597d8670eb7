// Stand-in for Agilent.B1500.GuiModels.Applications.XmlssThermoTriggerReader: reads a thermo trigger table from an XML spreadsheet (first sheet, title row skipped).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Agilent.B1500.DataModels;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.GuiModels.Applications
{
	/// <summary>
	/// Each row after the title gives Temp, Center, Radius, Delay and Action; reading stops at the
	/// first row that is empty or has fewer than five cells.
	/// </summary>
	public sealed class XmlssThermoTriggerReader : ThermoTriggerReader
	{
		private readonly Stream stream;

		public XmlssThermoTriggerReader(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException();
			}
			this.stream = stream;
		}

		protected override ThermoTriggerSetup ReadThermoTrigger()
		{
			XmlDocument document = new XmlDocument();
			document.Load(this.stream);
			XmlNamespaceManager names = new XmlNamespaceManager(document.NameTable);
			names.AddNamespace("ss", XmlssThermoTriggerWriter.SpreadsheetNamespace);
			XmlNodeList rows = document.SelectNodes("/ss:Workbook/ss:Worksheet[1]/ss:Table/ss:Row", names);
			ThermoTriggerSetup setup = new ThermoTriggerSetup();
			for (int r = 1; r < rows.Count; r++)
			{
				List<string> cells = new List<string>();
				foreach (XmlElement cell in rows[r].SelectNodes("ss:Cell", names))
				{
					string index = cell.GetAttribute("Index", XmlssThermoTriggerWriter.SpreadsheetNamespace);
					int position;
					if (int.TryParse(index, out position))
					{
						while (cells.Count < position - 1)
						{
							cells.Add(string.Empty);
						}
					}
					XmlNode data = cell.SelectSingleNode("ss:Data", names);
					cells.Add(data == null ? string.Empty : data.InnerText.Trim());
				}
				if (cells.Count < 5)
				{
					break;
				}
				setup.ThermoTriggers.Add(new ThermoTrigger(cells[0], Parse(cells[1]), Parse(cells[2]), Parse(cells[3]), cells[4]));
			}
			return setup;
		}

		private static double Parse(string text)
		{
			double value;
			if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			{
				return value;
			}
			return double.Parse(text, NumberStyles.Float, CultureInfo.CurrentCulture);
		}
	}
}
