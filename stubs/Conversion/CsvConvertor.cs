// Stand-in for Agilent.B1500.Conversion.CsvConvertor: writes an XML image (exported test records) as comma-separated values.
using System;
using System.IO;
using System.Text;

namespace Agilent.B1500.Conversion
{
	/// <summary>
	/// One line per value of the image (see the row layout of the XML flattening): the path first,
	/// then the value or the numbers of a list. Cells with commas, quotes or line breaks are quoted.
	/// </summary>
	public class CsvConvertor
	{
		private readonly Stream source;

		/// <param name="source">The XML image; it is closed after StoreTo.</param>
		public CsvConvertor(Stream source)
		{
			if (source == null)
			{
				throw new ArgumentNullException();
			}
			this.source = source;
		}

		public void StoreTo(string path)
		{
			StringBuilder text = new StringBuilder();
			foreach (string[] row in XmlFlattener.Rows(this.source))
			{
				for (int i = 0; i < row.Length; i++)
				{
					if (i > 0)
					{
						text.Append(',');
					}
					text.Append(Quote(row[i]));
				}
				text.Append("\r\n");
			}
			File.WriteAllText(path, text.ToString(), new UTF8Encoding(false));
		}

		private static string Quote(string cell)
		{
			if (cell.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
			{
				return cell;
			}
			return "\"" + cell.Replace("\"", "\"\"") + "\"";
		}
	}
}
