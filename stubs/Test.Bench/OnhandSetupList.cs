// Stand-in for Agilent.B1500.Test.Bench.OnhandSetupList: a preset group (favorites list) kept as one XML file in the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class OnhandSetupList : IOnhandSetupList
	{
		public const string ElementName = "PresetGroup";

		private readonly string folder;
		private string password = string.Empty;
		private bool readOnly;
		private bool loading;

		public OnhandSetupList(string folder, string name)
		{
			this.folder = folder;
			this.Name = name;
			this.Sequence = new TestSetupSequence(this);
		}

		public string Name { get; private set; }

		public TestSetupSequence Sequence { get; }

		ITestSetupSequence IOnhandSetupList.Sequence
		{
			get { return this.Sequence; }
		}

		/// <summary>The group's file.</summary>
		public string FilePath
		{
			get { return Path.Combine(this.folder, BenchFiles.SafeFileName(this.Name) + ".xml"); }
		}

		public void AssertUniqueness(ITestSetup setup)
		{
			if (setup != null)
			{
				this.AssertUniqueness(setup.Profile);
			}
		}

		public void AssertUniqueness(ITestSetupProfile profile)
		{
			if (profile != null && this.Sequence.IndexOf(profile.Name) >= 0)
			{
				throw new DuplicateOnhandSetupNameException(profile.Name);
			}
		}

		/// <summary>Adds a copy named "name (2)", "name (3)", ... right after the original.</summary>
		public void CopySetup(ITestSetupProfile profile)
		{
			int index = this.Sequence.IndexOf(profile.Name);
			if (index < 0)
			{
				return;
			}
			TestSetupSequenceItem original = this.Sequence.ItemAt(index);
			string name = this.FreeName(profile.Name);
			TestSetupSequenceItem copy = new TestSetupSequenceItem(original.Setup.Clone(name));
			copy.Subjected = original.Subjected;
			copy.Recording = original.Recording;
			copy.TestRepeatCount = original.TestRepeatCount;
			this.Sequence.Put(copy, index + 1);
			this.Sequence.Commit();
		}

		/// <summary>Renames the stored setup; throws DuplicateOnhandSetupNameException when another one has the name, BenchException for an empty or blank name.</summary>
		public void RenameSetup(ITestSetupProfile profile, string name)
		{
			int index = this.Sequence.IndexOf(profile.Name);
			if (index < 0 || name == profile.Name)
			{
				return;
			}
			if (string.IsNullOrWhiteSpace(name))
			{
				throw new BenchException("A setup name must not be empty.");
			}
			if (this.Sequence.IndexOf(name) >= 0)
			{
				throw new DuplicateOnhandSetupNameException(name);
			}
			this.Sequence.ItemAt(index).Setup.Rename(name);
			this.Sequence.Commit();
		}

		/// <summary>Stores a copy of the setup (replacing the one of the same name).</summary>
		public TestSetupSequenceItem Store(TestSetup setup)
		{
			TestSetupSequenceItem item = this.Sequence.Put(new TestSetupSequenceItem(setup.Clone(setup.Name)), -1);
			this.Sequence.Commit();
			return item;
		}

		public string GetPassword()
		{
			return this.password;
		}

		/// <summary>
		/// Locks the group ("" unlocks it). The MD5 hash (32 lower-case hex digits) is kept, which
		/// the password dialogs compare with the hash of what the user types; a value that already
		/// is such a hash is kept as it is.
		/// </summary>
		public void SetPassword(string password)
		{
			this.password = Hash(password ?? string.Empty);
			this.Save();
		}

		/// <summary>The MD5 hash of a password in hex (Shift-JIS bytes, as the dialogs hash), "" for "".</summary>
		public static string Hash(string password)
		{
			if (password.Length == 0 || IsHash(password))
			{
				return password;
			}
			System.Text.Encoding encoding;
			try
			{
				encoding = System.Text.Encoding.GetEncoding("SHIFT_JIS");
			}
			catch (ArgumentException)
			{
				encoding = System.Text.Encoding.UTF8;
			}
			catch (NotSupportedException)
			{
				encoding = System.Text.Encoding.UTF8;
			}
			using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
			{
				byte[] hash = md5.ComputeHash(encoding.GetBytes(password));
				System.Text.StringBuilder text = new System.Text.StringBuilder();
				foreach (byte b in hash)
				{
					text.Append(b.ToString("x2"));
				}
				return text.ToString();
			}
		}

		private static bool IsHash(string text)
		{
			if (text.Length != 32)
			{
				return false;
			}
			foreach (char c in text)
			{
				if (!((c >= '0' && c <= '9') || (c >= 'a' && c <= 'f')))
				{
					return false;
				}
			}
			return true;
		}

		public bool GetReadOnly()
		{
			return this.readOnly;
		}

		public void SetReadOnly(bool readOnly)
		{
			this.readOnly = readOnly;
			this.Save();
		}

		public List<long> GetFileSize()
		{
			return BenchFiles.Sizes(new string[] { this.FilePath });
		}

		/// <summary>The stored setups live in the group's file: no further files.</summary>
		public List<long> GetChildrenFileSize()
		{
			return new List<long> { 0, 0 };
		}

		public DateTime GetLastWriteTime()
		{
			return File.Exists(this.FilePath) ? File.GetLastWriteTime(this.FilePath) : DateTime.Now;
		}

		/// <summary>Renames the group and its file (by the list set).</summary>
		public void Rename(string name)
		{
			string old = this.FilePath;
			this.Name = name;
			if (File.Exists(old) && old != this.FilePath)
			{
				File.Delete(old);
			}
			this.Save();
		}

		/// <summary>A setup name not used in the group: name (2), name (3), ...</summary>
		public string FreeName(string name)
		{
			string candidate = name;
			for (int i = 2; this.Sequence.IndexOf(candidate) >= 0; i++)
			{
				candidate = name + " (" + i + ")";
			}
			return candidate;
		}

		public void Save()
		{
			if (this.loading)
			{
				return;
			}
			XmlDocument document = new XmlDocument();
			document.AppendChild(this.ToXml(document));
			BenchFiles.Save(document, this.FilePath);
		}

		public void Delete()
		{
			if (File.Exists(this.FilePath))
			{
				File.Delete(this.FilePath);
			}
		}

		public XmlElement ToXml(XmlDocument document)
		{
			XmlElement element = document.CreateElement(ElementName);
			element.SetAttribute("Name", this.Name);
			element.SetAttribute("Password", this.password);
			element.SetAttribute("ReadOnly", this.readOnly.ToString());
			foreach (ITestSetupSequenceItem item in this.Sequence.ToArray())
			{
				element.AppendChild(((TestSetupSequenceItem)item).ToXml(document));
			}
			return element;
		}

		/// <summary>A group read from its element; name replaces the stored name when given.</summary>
		public static OnhandSetupList FromXml(string folder, XmlElement element, string name)
		{
			OnhandSetupList list = new OnhandSetupList(folder, name ?? BenchFiles.Attribute(element, "Name", "Group"));
			list.loading = true;
			list.password = element.GetAttribute("Password");
			list.readOnly = BenchFiles.Flag(element, "ReadOnly", false);
			foreach (XmlNode node in element.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				if (child != null && child.Name == TestSetupSequenceItem.ElementName)
				{
					TestSetupSequenceItem item = TestSetupSequenceItem.FromXml(child);
					if (item != null)
					{
						list.Sequence.Put(item, -1);
					}
				}
			}
			list.loading = false;
			return list;
		}

		public override string ToString()
		{
			return this.Name;
		}
	}
}
