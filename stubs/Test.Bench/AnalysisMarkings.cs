// Stand-in for Agilent.B1500.Test.Bench.AnalysisMarkings: pointers or annotations placed on a graph, with a preserved copy.
using System.Collections.Generic;
using System.Xml;
using Agilent.B1500.Analysis.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class AnalysisMarkings : IAnalysisMarkings
	{
		private readonly List<KeyValuePair<string, double[]>> items = new List<KeyValuePair<string, double[]>>();
		private List<KeyValuePair<string, double[]>> preserved = new List<KeyValuePair<string, double[]>>();

		public IList<KeyValuePair<string, double[]>> Items
		{
			get { return this.items.AsReadOnly(); }
		}

		public void Add(string text, double x, double y)
		{
			this.items.Add(new KeyValuePair<string, double[]>(text, new double[] { x, y }));
		}

		public void Clear()
		{
			this.items.Clear();
		}

		public bool Modified
		{
			get
			{
				if (this.items.Count != this.preserved.Count)
				{
					return true;
				}
				for (int i = 0; i < this.items.Count; i++)
				{
					if (this.items[i].Key != this.preserved[i].Key || this.items[i].Value[0] != this.preserved[i].Value[0] || this.items[i].Value[1] != this.preserved[i].Value[1])
					{
						return true;
					}
				}
				return false;
			}
		}

		public void Preserve()
		{
			this.preserved = new List<KeyValuePair<string, double[]>>(this.items);
		}

		public void WriteTo(XmlElement element)
		{
			foreach (KeyValuePair<string, double[]> item in this.items)
			{
				XmlElement mark = element.OwnerDocument.CreateElement("Mark");
				mark.SetAttribute("Text", item.Key);
				mark.SetAttribute("X", BenchFiles.Text(item.Value[0]));
				mark.SetAttribute("Y", BenchFiles.Text(item.Value[1]));
				element.AppendChild(mark);
			}
		}

		public void ReadFrom(XmlElement element)
		{
			this.items.Clear();
			foreach (XmlNode node in element.ChildNodes)
			{
				XmlElement mark = node as XmlElement;
				if (mark != null && mark.Name == "Mark")
				{
					this.Add(mark.GetAttribute("Text"), BenchFiles.Number(mark, "X", 0), BenchFiles.Number(mark, "Y", 0));
				}
			}
			this.Preserve();
		}
	}
}
