// Stand-in for Agilent.B1500.Test.Bench.TestRecordHeap: the kept test records (newest first), one XML file each in the data folder.
using System;
using Agilent.B1500.InterOpModels;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.Transport.CSVExport.ServiceInterface;
using Agilent.B1500.Transport.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class TestRecordHeap : ITestRecordHeap
	{
		public const string PackageKind = "TestRecords";

		private readonly object gate = new object();
		private readonly List<TestRecord> records = new List<TestRecord>();
		private readonly List<ITestRecord> heaped = new List<ITestRecord>();
		private readonly Signal changed = new Signal();
		private readonly string folder;
		private TestRecordFilter filter = new TestRecordFilter();
		private int grace = 1000;
		private int frameSize = 1000;

		/// <summary>Loads the records kept in folder (newest first).</summary>
		public TestRecordHeap(string folder)
		{
			this.folder = folder;
			XmlDocument settings = BenchFiles.Load(this.SettingsFile);
			if (settings != null)
			{
				this.grace = Math.Max(0, BenchFiles.Integer(settings.DocumentElement, "Grace", this.grace));
				this.frameSize = Math.Max(0, BenchFiles.Integer(settings.DocumentElement, "FrameSize", this.frameSize));
			}
			if (Directory.Exists(folder))
			{
				foreach (string path in Directory.GetFiles(folder, "*.xtr"))
				{
					XmlDocument document = BenchFiles.Load(path);
					if (document != null && document.DocumentElement.Name == RecordFiles.ElementName)
					{
						this.records.Add(RecordFiles.FromXml(document.DocumentElement));
					}
				}
			}
			this.records.Sort((a, b) => b.RecordTime.CompareTo(a.RecordTime));
		}

		private string SettingsFile
		{
			get { return Path.Combine(this.folder, "heap.xml"); }
		}

		public EventAsserter Changed
		{
			get { return this.changed.Handle; }
		}

		/// <summary>The same change as Changed, as a plain event.</summary>
		public Signal ChangeSignal
		{
			get { return this.changed; }
		}

		public int Count
		{
			get { lock (this.gate) { return this.records.Count; } }
		}

		public int Grace
		{
			get { return this.grace; }
		}

		public int FrameSize
		{
			get { return this.frameSize; }
		}

		public void SetGrace(int grace)
		{
			this.grace = Math.Max(0, grace);
			this.SaveSettings();
		}

		public void SetFrameSize(int frameSize)
		{
			this.frameSize = Math.Max(0, frameSize);
			this.SaveSettings();
		}

		public void DiscardToGrace()
		{
			bool discarded;
			lock (this.gate)
			{
				discarded = this.Trim();
			}
			if (discarded)
			{
				this.changed.Raise();
			}
		}

		/// <summary>Adds a new record at the front, writes its file and signals Changed.</summary>
		public void Add(TestRecord record)
		{
			lock (this.gate)
			{
				this.records.Insert(0, record);
				this.heaped.Insert(0, record);
				this.Write(record);
				this.Trim();
			}
			this.changed.Raise();
		}

		public ITestRecord[] PopHeaped()
		{
			lock (this.gate)
			{
				ITestRecord[] popped = this.heaped.ToArray();
				this.heaped.Clear();
				return popped;
			}
		}

		public ITestRecord[] GetRange(int index, int count)
		{
			lock (this.gate)
			{
				if (index < 0 || index >= this.records.Count || count <= 0)
				{
					return new ITestRecord[0];
				}
				count = Math.Min(count, this.records.Count - index);
				return this.records.GetRange(index, count).ToArray();
			}
		}

		/// <summary>Every record, newest first.</summary>
		public TestRecord[] ToArray()
		{
			lock (this.gate)
			{
				return this.records.ToArray();
			}
		}

		public ITestRecord Find(IAnalysisSuite suite)
		{
			if (suite == null)
			{
				return null;
			}
			return this.Find(suite.StoreKey);
		}

		public TestRecord Find(Guid key)
		{
			lock (this.gate)
			{
				return this.records.Find(r => r.Key == key);
			}
		}

		public void Modify(ITestRecord record)
		{
			this.Modify(new ITestRecord[] { record });
		}

		/// <summary>Takes over the editable fields (flag, remarks, device ID, parameters, kept/deleted) of the records.</summary>
		public void Modify(ITestRecord[] records)
		{
			bool any = false;
			lock (this.gate)
			{
				foreach (ITestRecord source in records)
				{
					if (source == null)
					{
						continue;
					}
					TestRecord record = this.records.Find(r => r.Key == source.Key);
					if (record == null)
					{
						continue;
					}
					if (!object.ReferenceEquals(record, source))
					{
						record.Flag = source.Flag;
						record.Remarks = source.Remarks;
						record.TestTarget = source.TestTarget;
						record.Parameters = source.Parameters;
						record.Preserved = source.Preserved;
						record.DeleteTime = source.DeleteTime;
						record.IsSelectedManually = source.IsSelectedManually;
					}
					this.Write(record);
					any = true;
				}
			}
			if (any)
			{
				this.changed.Raise();
			}
		}

		/// <summary>Writes a record again after the bench changed it (e.g. its analysis edits).</summary>
		public void Update(TestRecord record)
		{
			lock (this.gate)
			{
				this.Write(record);
			}
			this.changed.Raise();
		}

		public ITestRecordFilter RecallFilter()
		{
			return this.filter.Clone();
		}

		public void StoreFilter(ITestRecordFilter filter)
		{
			this.filter = TestRecordFilter.CopyOf(filter);
			this.changed.Raise();
		}

		/// <summary>Adds the records of a package; a record already kept (same key) is skipped.</summary>
		public void Import(PackageTransporter transporter)
		{
			IList<XmlElement> parts = transporter.GetParts(RecordFiles.ElementName);
			if (parts.Count == 0)
			{
				throw new TestRecordFormatException("The file holds no test records.");
			}
			lock (this.gate)
			{
				foreach (XmlElement part in parts)
				{
					TestRecord record = RecordFiles.FromXml(part);
					if (this.records.Exists(r => r.Key == record.Key))
					{
						continue;
					}
					this.records.Add(record);
					this.Write(record);
				}
				this.records.Sort((a, b) => b.RecordTime.CompareTo(a.RecordTime));
				this.Trim();
			}
			this.changed.Raise();
		}

		public PackageTransporter Export(ITestRecord[] records)
		{
			PackageTransporter transporter = new PackageTransporter(PackageKind, true);
			foreach (ITestRecord source in records)
			{
				TestRecord record = source as TestRecord ?? this.Find(source.Key) ?? new TestRecord(source);
				transporter.Root.AppendChild(RecordFiles.ToXml(transporter.Document, record));
			}
			return transporter;
		}

		/// <summary>The text export's layout (the bench gives its recording setup's); comma separated text when none.</summary>
		public ICSVDataExportSettings TextSettings { get; set; }

		/// <summary>The Excel export's layout (tab separated cells).</summary>
		public ICSVDataExportSettings ExcelSettings { get; set; }

		/// <summary>Writes the records one after the other in the text export's layout; sections saved as a separate file go to "name_setup.ext".</summary>
		public void Export(ITestRecord[] records, string path)
		{
			StringBuilder text = new StringBuilder();
			StringBuilder separate = new StringBuilder();
			foreach (ITestRecord record in records)
			{
				text.Append(this.TextSettings == null ? RecordFiles.ToText(this.Resolve(record), ",") : TextLayout.ToText(this.Resolve(record), this.TextSettings, separate));
			}
			string directory = Path.GetDirectoryName(Path.GetFullPath(path));
			Directory.CreateDirectory(directory);
			File.WriteAllText(path, text.ToString(), new UTF8Encoding(false));
			if (separate.Length > 0)
			{
				File.WriteAllText(Path.Combine(directory, Path.GetFileNameWithoutExtension(path) + "_setup" + Path.GetExtension(path)), separate.ToString(), new UTF8Encoding(false));
			}
		}

		public string[] ExportToStream(ITestRecord[] records)
		{
			List<string> texts = new List<string>();
			foreach (ITestRecord record in records)
			{
				texts.Add(this.ExcelSettings == null ? RecordFiles.ToText(this.Resolve(record), "\t") : TextLayout.ToText(this.Resolve(record), this.ExcelSettings, null));
			}
			return texts.ToArray();
		}

		public List<long> GetTotalFileSize(ITestRecord[] records)
		{
			List<string> paths = new List<string>();
			foreach (ITestRecord record in records)
			{
				paths.Add(this.PathOf(record.Key));
			}
			return BenchFiles.Sizes(paths);
		}

		private ITestRecord Resolve(ITestRecord record)
		{
			return (ITestRecord)this.Find(record.Key) ?? record;
		}

		private string PathOf(Guid key)
		{
			return Path.Combine(this.folder, key.ToString() + ".xtr");
		}

		private void Write(TestRecord record)
		{
			XmlDocument document = new XmlDocument();
			document.AppendChild(RecordFiles.ToXml(document, record));
			BenchFiles.Save(document, this.PathOf(record.Key));
		}

		/// <summary>Drops the deleted records beyond Grace, oldest deletion first (with their files).</summary>
		private bool Trim()
		{
			bool discarded = false;
			List<TestRecord> deleted = this.records.FindAll(r => !r.Preserved);
			deleted.Sort((a, b) => b.DeleteTime.CompareTo(a.DeleteTime));
			while (deleted.Count > this.grace)
			{
				TestRecord oldest = deleted[deleted.Count - 1];
				deleted.RemoveAt(deleted.Count - 1);
				this.records.Remove(oldest);
				this.heaped.Remove(oldest);
				string path = this.PathOf(oldest.Key);
				if (File.Exists(path))
				{
					File.Delete(path);
				}
				discarded = true;
			}
			return discarded;
		}

		private void SaveSettings()
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement("TestRecordHeap");
			root.SetAttribute("Grace", BenchFiles.Text(this.grace));
			root.SetAttribute("FrameSize", BenchFiles.Text(this.frameSize));
			document.AppendChild(root);
			BenchFiles.Save(document, this.SettingsFile);
		}
	}
}
