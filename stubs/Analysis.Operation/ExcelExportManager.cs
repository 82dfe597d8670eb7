// Stand-in for Agilent.B1500.Analysis.Operation.ExcelExportManager: writes a measurement's data as an XML spreadsheet file (no spreadsheet program is used).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using System.Threading;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using static Agilent.B1500.GuiModels.Applications.FileOp.Hints;
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Analysis.Operation
{
	/// <summary>
	/// Writes one book per export (or adds sheets to a shared book when SameBookEnabled and no
	/// save path is asked for). The book is SpreadsheetML 2003 text; with a ".csv" or ".txt"
	/// format the list is written as tab-separated text instead.
	/// </summary>
	public class ExcelExportManager : ExportManager
	{
		private static int processCount;
		private static readonly object sameBookLock = new object();
		private static readonly List<KeyValuePair<string, List<string[]>>> sameBookSheets = new List<KeyValuePair<string, List<string[]>>>();

		public ExcelExportManager()
		{
			this.SaveFormat = ".xls";
		}

		/// <summary>
		/// Number of exports running now (any manager).
		/// </summary>
		public static int ProcessCount
		{
			get { return processCount; }
		}

		/// <summary>True when the last export failed.</summary>
		public bool HasErrorOccurred { get; set; }

		/// <summary>True: the book is saved to SaveFullPath + SaveFormat.</summary>
		public bool SaveAsEnabled { get; set; }

		/// <summary>The file to save without extension; '\' separators are taken as folder separators.</summary>
		public string SaveFullPath { get; set; }

		/// <summary>The file extension of the saved book, e.g. ".xls".</summary>
		public string SaveFormat { get; set; }

		/// <summary>The path of the last file written.</summary>
		public string LastWrittenPath { get; private set; }

		/// <summary>
		/// Writes the export described by state (an ExcelExportParameters). Fits a WaitCallback.
		/// Failures set HasErrorOccurred.
		/// </summary>
		public void ExportToExcelPerMeasuring(object state)
		{
			Interlocked.Increment(ref processCount);
			try
			{
				ExcelExportParameters parameters = state as ExcelExportParameters;
				if (parameters == null)
				{
					throw new ArgumentException("No export parameters.");
				}
				this.Write(parameters);
				this.HasErrorOccurred = false;
			}
			catch (Exception)
			{
				this.HasErrorOccurred = true;
			}
			finally
			{
				Interlocked.Decrement(ref processCount);
			}
		}

		private void Write(ExcelExportParameters parameters)
		{
			string format = string.IsNullOrEmpty(this.SaveFormat) ? ".xls" : this.SaveFormat;
			if (!format.StartsWith("."))
			{
				format = "." + format;
			}
			List<KeyValuePair<string, List<string[]>>> sheets = this.BuildSheets(parameters);
			string path;
			if (this.SaveAsEnabled && !string.IsNullOrEmpty(this.SaveFullPath))
			{
				path = ToLocalPath(this.SaveFullPath) + format;
			}
			else
			{
				string folder = Path.Combine(UserDataDirectory.FullPath, "SpreadsheetExport");
				Directory.CreateDirectory(folder);
				if (this.SameBookEnabled)
				{
					lock (sameBookLock)
					{
						sameBookSheets.AddRange(sheets);
						sheets = new List<KeyValuePair<string, List<string[]>>>(sameBookSheets);
					}
					path = Path.Combine(folder, "Book" + format);
				}
				else
				{
					path = Path.Combine(folder, FileName(parameters) + format);
				}
			}
			string directory = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(directory))
			{
				Directory.CreateDirectory(directory);
			}
			if (format.Equals(".csv", StringComparison.OrdinalIgnoreCase) || format.Equals(".txt", StringComparison.OrdinalIgnoreCase))
			{
				File.WriteAllText(path, ListText(parameters), new UTF8Encoding(false));
			}
			else
			{
				File.WriteAllText(path, Book(sheets), new UTF8Encoding(false));
			}
			if (this.GraphEnabled && parameters.GraphImage != null)
			{
				string image = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), Path.GetFileNameWithoutExtension(path) + " Graph.png");
				lock (parameters.GraphImage)
				{
					parameters.GraphImage.Save(image, System.Drawing.Imaging.ImageFormat.Png);
				}
			}
			this.LastWrittenPath = path;
		}

		private List<KeyValuePair<string, List<string[]>>> BuildSheets(ExcelExportParameters parameters)
		{
			List<KeyValuePair<string, List<string[]>>> sheets = new List<KeyValuePair<string, List<string[]>>>();
			string suffix = parameters.Count > 0 ? " (" + parameters.Count + ")" : string.Empty;
			List<string[]> info = new List<string[]>();
			info.Add(new string[] { "Setup Name", parameters.SetupName ?? string.Empty });
			info.Add(new string[] { "Record Time", parameters.RecordTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) });
			info.Add(new string[] { "Count", parameters.Count.ToString(CultureInfo.InvariantCulture) });
			sheets.Add(new KeyValuePair<string, List<string[]>>("Info" + suffix, info));
			if (this.ListEnabled || !this.GraphEnabled && !this.CustomizedListEnabled)
			{
				sheets.Add(new KeyValuePair<string, List<string[]>>("List" + suffix, ListRows(parameters)));
			}
			if (this.GraphEnabled)
			{
				List<string[]> graph = new List<string[]>();
				graph.Add(new string[] { "Y axes (the graph image is saved beside the book)" });
				foreach (string name in parameters.YNames ?? new List<string>())
				{
					graph.Add(new string[] { name });
				}
				sheets.Add(new KeyValuePair<string, List<string[]>>("Graph" + suffix, graph));
			}
			if (this.CustomizedListEnabled && parameters.TsvTexts != null)
			{
				List<string[]> rows = new List<string[]>();
				foreach (string text in parameters.TsvTexts)
				{
					foreach (string line in (text ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
					{
						if (line.Length > 0)
						{
							rows.Add(line.Split('\t'));
						}
					}
				}
				sheets.Add(new KeyValuePair<string, List<string[]>>("Customized List" + suffix, rows));
			}
			return sheets;
		}

		private static List<string[]> ListRows(ExcelExportParameters parameters)
		{
			List<string[]> rows = new List<string[]>();
			IList<KeyValuePair<string, double[]>> data = parameters.ListValues ?? new List<KeyValuePair<string, double[]>>();
			string[] header = new string[data.Count];
			int length = 0;
			for (int i = 0; i < data.Count; i++)
			{
				header[i] = data[i].Key;
				length = Math.Max(length, data[i].Value == null ? 0 : data[i].Value.Length);
			}
			rows.Add(header);
			for (int k = 0; k < length; k++)
			{
				string[] row = new string[data.Count];
				for (int i = 0; i < data.Count; i++)
				{
					double[] values = data[i].Value;
					row[i] = values != null && k < values.Length ? values[k].ToString("R", CultureInfo.InvariantCulture) : string.Empty;
				}
				rows.Add(row);
			}
			return rows;
		}

		private static string ListText(ExcelExportParameters parameters)
		{
			StringBuilder text = new StringBuilder();
			foreach (string[] row in ListRows(parameters))
			{
				text.Append(string.Join("\t", row)).Append("\r\n");
			}
			return text.ToString();
		}

		private static string Sheet(string name, List<string[]> rows, HashSet<string> used)
		{
			StringBuilder xml = new StringBuilder();
			string safe = name.Replace("/", "_").Replace("\\", "_").Replace("?", "_").Replace("*", "_").Replace("[", "(").Replace("]", ")").Replace(":", "_");
			if (safe.Length > 27)
			{
				safe = safe.Substring(0, 27);
			}
			string unique = safe;
			for (int n = 2; !used.Add(unique.ToUpperInvariant()); n++)
			{
				unique = safe + " " + n;
			}
			safe = unique;
			xml.Append(" <Worksheet ss:Name=\"").Append(SecurityElement.Escape(safe)).Append("\">\n  <Table>\n");
			foreach (string[] row in rows)
			{
				xml.Append("   <Row>");
				foreach (string cell in row)
				{
					double number;
					bool numeric = double.TryParse(cell, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
					xml.Append("<Cell><Data ss:Type=\"").Append(numeric ? "Number" : "String").Append("\">")
						.Append(SecurityElement.Escape(cell ?? string.Empty)).Append("</Data></Cell>");
				}
				xml.Append("</Row>\n");
			}
			xml.Append("  </Table>\n </Worksheet>\n");
			return xml.ToString();
		}

		private static string Book(List<KeyValuePair<string, List<string[]>>> sheets)
		{
			StringBuilder xml = new StringBuilder();
			xml.Append("<?xml version=\"1.0\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n");
			xml.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\n");
			HashSet<string> used = new HashSet<string>();
			foreach (KeyValuePair<string, List<string[]>> sheet in sheets)
			{
				xml.Append(Sheet(sheet.Key, sheet.Value, used));
			}
			xml.Append("</Workbook>\n");
			return xml.ToString();
		}

		private static string FileName(ExcelExportParameters parameters)
		{
			string name = string.Format(CultureInfo.InvariantCulture, "{0} ({1}) ; {2:yyyy-MM-dd HH_mm_ss}", parameters.SetupName, parameters.Count, parameters.RecordTime);
			foreach (char c in Path.GetInvalidFileNameChars())
			{
				name = name.Replace(c, '_');
			}
			return name;
		}

		/// <summary>
		/// Callers build paths with '\'; on a system whose separator is '/', those become '/'.
		/// </summary>
		internal static string ToLocalPath(string path)
		{
			return Path.DirectorySeparatorChar == '\\' ? path : path.Replace('\\', Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// What one export writes: the record's name, time and count, the data list, the customized
		/// list texts and the graph's Y axes.
		/// </summary>
		public class ExcelExportParameters
		{
			public ExcelExportParameters()
			{
			}

			public ExcelExportParameters(IAnalysisSuite suite)
			{
				this.Suite = suite;
			}

			/// <summary>The suite the data comes from.</summary>
			public IAnalysisSuite Suite { get; set; }

			public int Count { get; set; }

			public DateTime RecordTime { get; set; }

			public string SetupName { get; set; }

			/// <summary>Tab-separated texts of the customized list sheet (one per record); null: no such sheet.</summary>
			public string[] TsvTexts { get; set; }

			/// <summary>The data list: name and values per column.</summary>
			public IList<KeyValuePair<string, double[]>> ListValues { get; set; }

			/// <summary>The graph as drawn, saved beside the book when the graph sheet is on.</summary>
			public System.Drawing.Image GraphImage { get; set; }

			/// <summary>The names of the graph's Y axes.</summary>
			public List<string> YNames { get; set; }
		}
	}
}
