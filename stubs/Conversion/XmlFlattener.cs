// Stand-in helper of the conversions: turns any XML image into rows (path, value, value...) for the CSV and spreadsheet converters.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Agilent.B1500.Conversion
{
	/// <summary>
	/// One row per attribute ("path/@name", value) and per element with text ("path", values).
	/// An element's path names each ancestor, with its Name attribute in brackets when it has one.
	/// A text that is a list of numbers (separated by blanks or commas) gives one cell per number.
	/// </summary>
	internal static class XmlFlattener
	{
		public static List<string[]> Rows(Stream source)
		{
			XmlDocument document = new XmlDocument();
			using (source)
			{
				document.Load(source);
			}
			List<string[]> rows = new List<string[]>();
			if (document.DocumentElement != null)
			{
				Walk(document.DocumentElement, string.Empty, rows);
			}
			return rows;
		}

		public static bool IsNumber(string text)
		{
			double value;
			return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		}

		private static void Walk(XmlElement element, string parentPath, List<string[]> rows)
		{
			string name = element.LocalName;
			string key = element.GetAttribute("Name");
			string path = (parentPath.Length > 0 ? parentPath + "/" : string.Empty) + name + (key.Length > 0 ? "[" + key + "]" : string.Empty);
			foreach (XmlAttribute attribute in element.Attributes)
			{
				if (attribute.Prefix == "xmlns" || attribute.LocalName == "xmlns")
				{
					continue;
				}
				rows.Add(new string[] { path + "/@" + attribute.LocalName, attribute.Value });
			}
			StringBuilder text = new StringBuilder();
			foreach (XmlNode child in element.ChildNodes)
			{
				if (child.NodeType == XmlNodeType.Text || child.NodeType == XmlNodeType.CDATA)
				{
					text.Append(child.Value);
				}
			}
			string content = text.ToString().Trim();
			if (content.Length > 0)
			{
				List<string> row = new List<string>();
				row.Add(path);
				row.AddRange(Split(content));
				rows.Add(row.ToArray());
			}
			foreach (XmlNode child in element.ChildNodes)
			{
				XmlElement childElement = child as XmlElement;
				if (childElement != null)
				{
					Walk(childElement, path, rows);
				}
			}
		}

		private static IEnumerable<string> Split(string content)
		{
			string[] parts = content.Split(new char[] { ' ', '\t', '\r', '\n', ',' }, System.StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length > 1)
			{
				foreach (string part in parts)
				{
					if (!IsNumber(part))
					{
						return new string[] { content };
					}
				}
				return parts;
			}
			return new string[] { content };
		}
	}
}
