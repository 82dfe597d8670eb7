// Stand-in for Agilent.B1500.Transport.ServiceInterface.PackageTransporter: a package file (XML, read from a zip too) of setups, groups or records.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;

namespace Agilent.B1500.Transport.ServiceInterface
{
	/// <summary>
	/// A package is one XML document: &lt;Package Kind="..."&gt; with one child element per part
	/// (a setup, a group, a record, ...). StoreTo writes it as XML; a package file may also be a
	/// zip whose first entry is that XML.
	/// </summary>
	public class PackageTransporter : IDisposable
	{
		public const string RootName = "Package";

		private readonly XmlDocument document;

		/// <summary>A new empty package of the given kind.</summary>
		public PackageTransporter(string kind, bool create)
		{
			this.document = new XmlDocument();
			XmlElement root = this.document.CreateElement(RootName);
			root.SetAttribute("Kind", kind ?? string.Empty);
			this.document.AppendChild(root);
		}

		/// <summary>A new empty package of the given kind.</summary>
		public static PackageTransporter Create(string kind)
		{
			return new PackageTransporter(kind, true);
		}

		/// <summary>Reads the package file at path; throws TransportFunctionException when it is not a package.</summary>
		public PackageTransporter(string path)
		{
			this.SourcePath = path;
			try
			{
				using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					this.document = Load(stream);
				}
			}
			catch (IOException e)
			{
				throw new TransportFunctionException("Cannot read " + path + ": " + e.Message);
			}
			catch (UnauthorizedAccessException e)
			{
				throw new TransportFunctionException("Cannot read " + path + ": " + e.Message);
			}
		}

		/// <summary>Reads a package from a stream (XML, or a zip whose first entry is the XML).</summary>
		public PackageTransporter(Stream stream)
		{
			this.document = Load(stream);
		}

		/// <summary>The file the package was read from, or null.</summary>
		public string SourcePath { get; }

		/// <summary>What the package holds (e.g. "Setup", "PresetGroups", "TestRecords").</summary>
		public string Kind
		{
			get { return this.Root.GetAttribute("Kind"); }
			set { this.Root.SetAttribute("Kind", value ?? string.Empty); }
		}

		public XmlDocument Document
		{
			get { return this.document; }
		}

		public XmlElement Root
		{
			get { return this.document.DocumentElement; }
		}

		/// <summary>Appends a copy of an element (of any document) as a part.</summary>
		public XmlElement AddPart(XmlElement part)
		{
			XmlElement copy = (XmlElement)this.document.ImportNode(part, true);
			this.Root.AppendChild(copy);
			return copy;
		}

		/// <summary>The parts with that element name, in order.</summary>
		public IList<XmlElement> GetParts(string name)
		{
			List<XmlElement> parts = new List<XmlElement>();
			foreach (XmlNode node in this.Root.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element != null && element.Name == name)
				{
					parts.Add(element);
				}
			}
			return parts;
		}

		/// <summary>Writes the package as an XML file.</summary>
		public void StoreTo(string path)
		{
			string folder = Path.GetDirectoryName(Path.GetFullPath(path));
			Directory.CreateDirectory(folder);
			try
			{
				using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
				{
					this.WriteTo(stream);
				}
			}
			catch (IOException e)
			{
				throw new TransportFunctionException("Cannot write " + path + ": " + e.Message);
			}
			catch (UnauthorizedAccessException e)
			{
				throw new TransportFunctionException("Cannot write " + path + ": " + e.Message);
			}
		}

		/// <summary>A new stream holding the package's XML, positioned at its start.</summary>
		public Stream CreateImageStream()
		{
			MemoryStream stream = new MemoryStream();
			this.WriteTo(stream);
			stream.Position = 0;
			return stream;
		}

		public void Dispose()
		{
		}

		private void WriteTo(Stream stream)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.Encoding = new UTF8Encoding(false);
			using (XmlWriter writer = XmlWriter.Create(stream, settings))
			{
				this.document.Save(writer);
			}
		}

		private static XmlDocument Load(Stream stream)
		{
			MemoryStream buffer = new MemoryStream();
			stream.CopyTo(buffer);
			buffer.Position = 0;
			if (buffer.Length > 4 && buffer.GetBuffer()[0] == (byte)'P' && buffer.GetBuffer()[1] == (byte)'K')
			{
				using (ZipArchive zip = new ZipArchive(buffer, ZipArchiveMode.Read))
				{
					if (zip.Entries.Count == 0)
					{
						throw new TransportFunctionException("The package archive is empty.");
					}
					using (Stream entry = zip.Entries[0].Open())
					{
						return Load(entry);
					}
				}
			}
			XmlDocument document = new XmlDocument();
			try
			{
				document.Load(buffer);
			}
			catch (XmlException e)
			{
				throw new TransportFunctionException("The file is not a package: " + e.Message);
			}
			if (document.DocumentElement == null || document.DocumentElement.Name != RootName)
			{
				throw new TransportFunctionException("The file is not a package.");
			}
			return document;
		}
	}
}
