// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface.AlwgPatternList: the ALWG pattern library (and the pattern list of ALWG data) kept in memory.
using System.Collections.Generic;
using System.Xml;
using Agilent.B1500.Transport.ServiceInterface;

namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface
{
	/// <summary>
	/// A list of patterns with unique names, in the order they were added.
	/// </summary>
	public class AlwgPatternList : IAlwgPatternList
	{
		private readonly List<IAlwgPattern> patterns = new List<IAlwgPattern>();

		public int Count
		{
			get { return patterns.Count; }
		}

		public IAlwgPattern this[int index]
		{
			get { return patterns[index]; }
		}

		public IAlwgPattern this[string name]
		{
			get { return patterns.Find(p => p.Name == name); }
		}

		public void Add(IAlwgPattern pattern)
		{
			int i = patterns.FindIndex(p => p.Name == pattern.Name);
			if (i >= 0)
			{
				patterns[i] = pattern;
			}
			else
			{
				patterns.Add(pattern);
			}
		}

		public void Remove(string name)
		{
			patterns.RemoveAll(p => p.Name == name);
		}

		public void Clear()
		{
			patterns.Clear();
		}

		public bool Contains(string name)
		{
			return patterns.Exists(p => p.Name == name);
		}

		public IAlwgPattern ImportPattern(PackageTransporter package)
		{
			XmlElement e = AlwgPattern.FromPackage(package, "AlwgPattern");
			if (e == null)
			{
				return new AlwgPattern(null, null);
			}
			return AlwgPattern.FromXml(e);
		}

		public void Merge(IAlwgPatternList other)
		{
			for (int i = 0; i < other.Count; i++)
			{
				if (!Contains(other[i].Name))
				{
					patterns.Add(other[i]);
				}
			}
		}
	}
}
