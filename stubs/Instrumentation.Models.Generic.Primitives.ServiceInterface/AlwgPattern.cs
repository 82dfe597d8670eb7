// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface.AlwgPattern: an ALWG pattern kept in memory and written to a package (kind AlwgPattern) as XML.
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Agilent.B1500.Transport.ServiceInterface;

namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface
{
	/// <summary>
	/// A named pattern of output levels. Its package image is
	/// &lt;AlwgPattern name="..."&gt;&lt;Shape&gt;0 1.5 ...&lt;/Shape&gt;&lt;/AlwgPattern&gt;.
	/// </summary>
	public class AlwgPattern : IAlwgPattern
	{
		public AlwgPattern(string name, double[] shape)
		{
			Name = name;
			Shape = shape;
		}

		public string Name { get; set; }

		public double[] Shape { get; set; }

		public object Export()
		{
			return ToPackage("AlwgPattern", ToXml(new XmlDocument()));
		}

		/// <summary>
		/// Writes the pattern as an AlwgPattern element.
		/// </summary>
		internal XmlElement ToXml(XmlDocument doc)
		{
			XmlElement e = doc.CreateElement("AlwgPattern");
			e.SetAttribute("name", Name ?? string.Empty);
			if (Shape != null)
			{
				XmlElement s = doc.CreateElement("Shape");
				s.InnerText = string.Join(" ", Shape.Select(v => v.ToString("R", CultureInfo.InvariantCulture)));
				e.AppendChild(s);
			}
			return e;
		}

		/// <summary>
		/// Reads an AlwgPattern element; a missing Shape gives a pattern without shape.
		/// </summary>
		internal static AlwgPattern FromXml(XmlElement e)
		{
			string name = e.HasAttribute("name") ? e.GetAttribute("name") : null;
			XmlNode s = e.SelectSingleNode("Shape");
			double[] shape = null;
			if (s != null)
			{
				shape = s.InnerText.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
					.Select(t => double.Parse(t, CultureInfo.InvariantCulture)).ToArray();
			}
			return new AlwgPattern(name, shape);
		}

		/// <summary>
		/// Makes a package of the given kind that holds one part.
		/// </summary>
		internal static PackageTransporter ToPackage(string kind, XmlElement part)
		{
			PackageTransporter package = new PackageTransporter(kind, true);
			package.AddPart(part);
			return package;
		}

		/// <summary>
		/// Gets the first part of that element name in a package, or null.
		/// </summary>
		internal static XmlElement FromPackage(PackageTransporter package, string name)
		{
			IList<XmlElement> parts = package.GetParts(name);
			return parts.Count > 0 ? parts[0] : null;
		}
	}
}
