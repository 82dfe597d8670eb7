// Stand-in for Agilent.B1500.Conversion.Convertor: transforms an XML image with an XSLT style sheet (System.Xml.Xsl) into a file.
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;

namespace Agilent.B1500.Conversion
{
	public class Convertor
	{
		private readonly Stream xslt;
		private readonly Stream source;

		/// <param name="xslt">The style sheet.</param>
		/// <param name="source">The XML to transform; it is closed after StoreTo.</param>
		public Convertor(Stream xslt, Stream source)
		{
			if (xslt == null || source == null)
			{
				throw new ArgumentNullException();
			}
			this.xslt = xslt;
			this.source = source;
		}

		/// <summary>Writes the transformed XML to path.</summary>
		public void StoreTo(string path)
		{
			XslCompiledTransform transform = new XslCompiledTransform();
			using (XmlReader sheet = XmlReader.Create(this.xslt))
			{
				transform.Load(sheet, XsltSettings.Default, new XmlUrlResolver());
			}
			try
			{
				using (XmlReader input = XmlReader.Create(this.source))
				using (FileStream output = new FileStream(path, FileMode.Create, FileAccess.Write))
				{
					transform.Transform(input, null, output);
				}
			}
			finally
			{
				this.source.Dispose();
			}
		}
	}
}
