// Stand-in for the ALWG data (AlwgData) of an ALWG waveform parameter: kept in memory, written to a package as XML.
using System.Collections.Generic;
using System.Xml;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;
using Agilent.B1500.Transport.ServiceInterface;

namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	/// <summary>
	/// ALWG data. Package image: &lt;AlwgData&gt;&lt;Patterns&gt;AlwgPattern...&lt;/Patterns&gt;
	/// &lt;Column repetition="n"/&gt;... &lt;Channel name="..."&gt;&lt;Play pattern="..."/&gt;...&lt;/Channel&gt;...&lt;/AlwgData&gt;.
	/// </summary>
	public class AlwgData : IAlwgData
	{
		private AlwgPatternList patterns = new AlwgPatternList();
		private AlwgPatternSequenceList sequences;

		/// <summary>
		/// Makes data for the given channels with one column that plays the default pattern.
		/// </summary>
		public AlwgData(IAlwgPattern defaultPattern, params string[] channels)
		{
			patterns.Add(defaultPattern);
			sequences = new AlwgPatternSequenceList(defaultPattern, channels);
			sequences.AddColumn(1);
		}

		public IAlwgPatternList PatternList
		{
			get { return patterns; }
		}

		public IAlwgPatternSequenceList PatternSequenceList
		{
			get { return sequences; }
		}

		public object Clone()
		{
			AlwgData copy = (AlwgData)MemberwiseClone();
			copy.Read(Write());
			return copy;
		}

		public object Export()
		{
			return AlwgPattern.ToPackage("AlwgData", Write().DocumentElement);
		}

		public void Import(PackageTransporter package)
		{
			XmlElement root = AlwgPattern.FromPackage(package, "AlwgData");
			if (root == null)
			{
				throw new PackageImportFailureException(package.SourcePath);
			}
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.ImportNode(root, true));
			Read(doc);
		}

		private XmlDocument Write()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("AlwgData");
			doc.AppendChild(root);
			XmlElement list = doc.CreateElement("Patterns");
			root.AppendChild(list);
			for (int i = 0; i < patterns.Count; i++)
			{
				list.AppendChild(new AlwgPattern(patterns[i].Name, patterns[i].Shape).ToXml(doc));
			}
			XmlElement def = doc.CreateElement("Default");
			def.AppendChild(new AlwgPattern(sequences.DefaultPattern.Name, sequences.DefaultPattern.Shape).ToXml(doc));
			root.AppendChild(def);
			foreach (int repetition in sequences.RepetitionList)
			{
				XmlElement c = doc.CreateElement("Column");
				c.SetAttribute("repetition", repetition.ToString());
				root.AppendChild(c);
			}
			for (int ch = 0; ch < sequences.Count; ch++)
			{
				XmlElement c = doc.CreateElement("Channel");
				c.SetAttribute("name", sequences[ch].Name);
				for (int col = 0; col < sequences.SequenceLength; col++)
				{
					XmlElement play = doc.CreateElement("Play");
					play.SetAttribute("pattern", sequences[ch][col].Name);
					c.AppendChild(play);
				}
				root.AppendChild(c);
			}
			return doc;
		}

		private void Read(XmlDocument doc)
		{
			XmlElement root = doc.DocumentElement;
			AlwgPatternList readPatterns = new AlwgPatternList();
			foreach (XmlElement e in root.SelectNodes("Patterns/AlwgPattern"))
			{
				readPatterns.Add(AlwgPattern.FromXml(e));
			}
			XmlElement def = (XmlElement)root.SelectSingleNode("Default/AlwgPattern");
			IAlwgPattern defaultPattern = def != null ? AlwgPattern.FromXml(def) : sequences.DefaultPattern;
			List<string> channels = new List<string>();
			foreach (XmlElement c in root.SelectNodes("Channel"))
			{
				channels.Add(c.GetAttribute("name"));
			}
			AlwgPatternSequenceList readSequences = new AlwgPatternSequenceList(defaultPattern, channels.ToArray());
			foreach (XmlElement c in root.SelectNodes("Column"))
			{
				readSequences.AddColumn(int.Parse(c.GetAttribute("repetition")));
			}
			int ch = 0;
			foreach (XmlElement c in root.SelectNodes("Channel"))
			{
				int col = 0;
				foreach (XmlElement play in c.SelectNodes("Play"))
				{
					IAlwgPattern p = readPatterns[play.GetAttribute("pattern")];
					if (col < readSequences.SequenceLength)
					{
						readSequences[ch][col] = p ?? defaultPattern;
					}
					col++;
				}
				ch++;
			}
			patterns = readPatterns;
			sequences = readSequences;
		}
	}
}
