// Stand-in for Agilent.B1500.Test.Bench.BenchFiles: where the bench keeps its files (under the user data folder) and XML helpers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using static Agilent.B1500.GuiModels.Applications.FileOp.Hints;

namespace Agilent.B1500.Test.Bench
{
	public static class BenchFiles
	{
		/// <summary>The data folder (TEST_OPERATION_DATA or the default under the home folder).</summary>
		public static string Root
		{
			get { return UserDataDirectory.FullPath; }
		}

		/// <summary>Preset groups: one file per group plus groups.xml (order and effective group).</summary>
		public static string PresetGroupFolder
		{
			get { return Path.Combine(Root, "PresetGroups"); }
		}

		/// <summary>Test records: one file per record plus heap.xml (limits).</summary>
		public static string RecordFolder
		{
			get { return Path.Combine(Root, "TestRecords"); }
		}

		public static string RecordingSetupFile
		{
			get { return Path.Combine(Root, "RecordingSetup.xml"); }
		}

		public static string BenchFile
		{
			get { return Path.Combine(Root, "Bench.xml"); }
		}

		/// <summary>Writes a document to a file (via a temporary file, so a crash leaves the old one).</summary>
		public static void Save(XmlDocument document, string path)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			string temporary = path + ".tmp";
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.Encoding = new UTF8Encoding(false);
			using (XmlWriter writer = XmlWriter.Create(temporary, settings))
			{
				document.Save(writer);
			}
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			File.Move(temporary, path);
		}

		/// <summary>Reads a document, or null when the file is missing or broken.</summary>
		public static XmlDocument Load(string path)
		{
			if (!File.Exists(path))
			{
				return null;
			}
			try
			{
				XmlDocument document = new XmlDocument();
				document.Load(path);
				return document;
			}
			catch (XmlException)
			{
				return null;
			}
			catch (IOException)
			{
				return null;
			}
		}

		/// <summary>A file name made of the text, with characters a file system refuses replaced.</summary>
		public static string SafeFileName(string text)
		{
			StringBuilder name = new StringBuilder();
			char[] invalid = Path.GetInvalidFileNameChars();
			foreach (char c in text ?? string.Empty)
			{
				name.Append(Array.IndexOf(invalid, c) >= 0 ? '_' : c);
			}
			return name.Length > 0 ? name.ToString() : "_";
		}

		/// <summary>[0] the size of the files, [1] their size on disk (rounded up to 4 KiB clusters).</summary>
		public static List<long> Sizes(IEnumerable<string> paths)
		{
			long size = 0;
			long disk = 0;
			foreach (string path in paths)
			{
				if (path != null && File.Exists(path))
				{
					long length = new FileInfo(path).Length;
					size += length;
					disk += (length + 4095) / 4096 * 4096;
				}
			}
			return new List<long> { size, disk };
		}

		/// <summary>[0] the byte count of a text, [1] the same rounded up to 4 KiB clusters.</summary>
		public static List<long> TextSizes(string text)
		{
			long length = Encoding.UTF8.GetByteCount(text ?? string.Empty);
			return new List<long> { length, (length + 4095) / 4096 * 4096 };
		}

		public static string Attribute(XmlElement element, string name, string fallback)
		{
			return element.HasAttribute(name) ? element.GetAttribute(name) : fallback;
		}

		public static double Number(XmlElement element, string name, double fallback)
		{
			double value;
			return element.HasAttribute(name) && double.TryParse(element.GetAttribute(name), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : fallback;
		}

		public static int Integer(XmlElement element, string name, int fallback)
		{
			int value;
			return element.HasAttribute(name) && int.TryParse(element.GetAttribute(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : fallback;
		}

		public static bool Flag(XmlElement element, string name, bool fallback)
		{
			bool value;
			return element.HasAttribute(name) && bool.TryParse(element.GetAttribute(name), out value) ? value : fallback;
		}

		public static string Text(double value)
		{
			return value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static string Text(int value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}

		public static string Text(DateTime value)
		{
			return value.ToString("o", CultureInfo.InvariantCulture);
		}

		public static DateTime Time(XmlElement element, string name, DateTime fallback)
		{
			DateTime value;
			return element.HasAttribute(name) && DateTime.TryParse(element.GetAttribute(name), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value) ? value : fallback;
		}
	}
}
