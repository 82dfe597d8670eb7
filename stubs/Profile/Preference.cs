// Stand-in for Agilent.B1500.Profile.Preference: the user's preferences, read from and written to a file in the data folder.
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using static Agilent.B1500.GuiModels.Applications.FileOp.Hints;

namespace Agilent.B1500.Profile
{
	/// <summary>
	/// Loads <see cref="UserPreferenceData"/> from UserPreference.xml in the data folder
	/// (UserDataDirectory.FullPath), or starts from the defaults when there is no such file or it cannot be
	/// read. Save writes it back; changes not yet saved are saved when the program ends.
	/// </summary>
	public class Preference
	{
		/// <summary>The name of the preference file in the data folder.</summary>
		public const string FileName = "UserPreference.xml";

		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(UserPreferenceData));
		private readonly string filePath;
		private UserPreferenceData data;
		private string savedText;

		/// <summary>The preferences of the data folder's file.</summary>
		public Preference()
			: this(Path.Combine(UserDataDirectory.FullPath, FileName))
		{
		}

		/// <summary>The preferences kept in the given file.</summary>
		public Preference(string filePath)
		{
			if (string.IsNullOrEmpty(filePath))
			{
				throw new ArgumentNullException("filePath");
			}
			this.filePath = filePath;
			this.Load();
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => this.TrySave();
		}

		/// <summary>The file the preferences are kept in.</summary>
		public string FilePath
		{
			get { return this.filePath; }
		}

		/// <summary>The preferences (edited in place by the callers).</summary>
		public UserPreferenceData UserPreferenceData
		{
			get { return this.data; }
		}

		/// <summary>Reads the file again; the defaults when it is missing or unreadable.</summary>
		public void Load()
		{
			UserPreferenceData loaded = null;
			if (File.Exists(this.filePath))
			{
				try
				{
					using (FileStream stream = File.OpenRead(this.filePath))
					{
						loaded = (UserPreferenceData)serializer.Deserialize(stream);
					}
				}
				catch (InvalidOperationException)
				{
				}
				catch (IOException)
				{
				}
				catch (UnauthorizedAccessException)
				{
				}
			}
			if (loaded == null)
			{
				loaded = new UserPreferenceData();
			}
			if (loaded.TestResult == null)
			{
				loaded.TestResult = new UserPreferenceData.TestResultWindow();
			}
			this.data = loaded;
			this.savedText = this.Serialize();
		}

		/// <summary>True when the preferences differ from what was last loaded or saved.</summary>
		public bool Modified
		{
			get { return this.Serialize() != this.savedText; }
		}

		/// <summary>Writes the preferences to the file (making the folder when needed).</summary>
		public void Save()
		{
			string text = this.Serialize();
			string folder = Path.GetDirectoryName(Path.GetFullPath(this.filePath));
			Directory.CreateDirectory(folder);
			string temporary = this.filePath + ".tmp";
			File.WriteAllText(temporary, text, System.Text.Encoding.UTF8);
			if (File.Exists(this.filePath))
			{
				File.Delete(this.filePath);
			}
			File.Move(temporary, this.filePath);
			this.savedText = text;
		}

		/// <summary>Resets every preference to its default (not saved until Save).</summary>
		public void Reset()
		{
			this.data = new UserPreferenceData();
		}

		private string Serialize()
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.OmitXmlDeclaration = true;
			using (StringWriter text = new StringWriter())
			{
				using (XmlWriter writer = XmlWriter.Create(text, settings))
				{
					serializer.Serialize(writer, this.data);
				}
				return text.ToString();
			}
		}

		/// <summary>Saves at the end of the program, only when something was changed.</summary>
		private void TrySave()
		{
			try
			{
				if (this.Modified)
				{
					this.Save();
				}
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
		}
	}
}
