// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface.AlwgPattern: an ALWG pattern kept in memory and written to a package as XML.
using System;
using System.Globalization;
using System.IO;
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
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(ToXml(doc));
			return ToPackage(doc);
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
		/// Makes a package from an XML image, through a file under the temporary folder.
		/// </summary>
		internal static PackageTransporter ToPackage(XmlDocument doc)
		{
			string path = Path.Combine(Path.GetTempPath(), "alwg-" + Guid.NewGuid().ToString("N") + ".xml");
			doc.Save(path);
			return new PackageTransporter(path);
		}

		/// <summary>
		/// Reads the XML image of a package.
		/// </summary>
		internal static XmlDocument FromPackage(PackageTransporter package)
		{
			XmlDocument doc = new XmlDocument();
			using (Stream image = package.CreateImageStream())
			{
				doc.Load(image);
			}
			return doc;
		}
	}
}
