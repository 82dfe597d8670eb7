// Stand-in for Agilent.B1500.Test.Bench.TestSetupSequenceItem: a stored setup in a preset group, with its quick test flags.
using System;
using System.Collections.Generic;
using System.Xml;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class TestSetupSequenceItem : ITestSetupSequenceItem
	{
		public const string ElementName = "Item";

		private bool subjected = true;
		private bool recording = true;
		private int testRepeatCount = 1;

		public TestSetupSequenceItem(TestSetup setup)
		{
			this.Setup = setup;
		}

		/// <summary>The list the item is in (set by the sequence).</summary>
		public OnhandSetupList Owner { get; set; }

		/// <summary>The stored setup (its own copy).</summary>
		public TestSetup Setup { get; }

		public string Key
		{
			get { return this.Setup.Name; }
		}

		public ITestSetupProfile Profile
		{
			get { return this.Setup; }
		}

		/// <summary>Setting a new value saves the group and signals the sequence's Changed (the same value does nothing).</summary>
		public bool Subjected
		{
			get { return this.subjected; }
			set
			{
				if (this.subjected != value)
				{
					this.subjected = value;
					this.Touch();
				}
			}
		}

		public bool Recording
		{
			get { return this.recording; }
			set
			{
				if (this.recording != value)
				{
					this.recording = value;
					this.Touch();
				}
			}
		}

		/// <summary>A count below 1 is refused with an OverflowException, as a count out of range.</summary>
		public int TestRepeatCount
		{
			get { return this.testRepeatCount; }
			set
			{
				if (value < 1)
				{
					throw new OverflowException("The repeat count must be 1 or more.");
				}
				if (this.testRepeatCount != value)
				{
					this.testRepeatCount = value;
					this.Touch();
				}
			}
		}

		public List<long> GetFileSize()
		{
			return BenchFiles.TextSizes(this.ToXml(new XmlDocument()).OuterXml);
		}

		/// <summary>A stored setup refers to no other file.</summary>
		public List<long> GetChildrenFileSize()
		{
			return new List<long> { 0, 0 };
		}

		public DateTime GetLastWriteTime()
		{
			return this.Owner != null ? this.Owner.GetLastWriteTime() : DateTime.Now;
		}

		public XmlElement ToXml(XmlDocument document)
		{
			XmlElement element = document.CreateElement(ElementName);
			element.SetAttribute("Subjected", this.subjected.ToString());
			element.SetAttribute("Recording", this.recording.ToString());
			element.SetAttribute("TestRepeatCount", BenchFiles.Text(this.testRepeatCount));
			element.AppendChild(this.Setup.ToXml(document));
			return element;
		}

		public static TestSetupSequenceItem FromXml(XmlElement element)
		{
			XmlElement setup = element[TestSetup.ElementName];
			if (setup == null)
			{
				return null;
			}
			TestSetupSequenceItem item = new TestSetupSequenceItem(TestSetup.FromXml(setup));
			item.subjected = BenchFiles.Flag(element, "Subjected", true);
			item.recording = BenchFiles.Flag(element, "Recording", true);
			item.testRepeatCount = Math.Max(1, BenchFiles.Integer(element, "TestRepeatCount", 1));
			return item;
		}

		private void Touch()
		{
			if (this.Owner != null)
			{
				this.Owner.Save();
				this.Owner.Sequence.RaiseChanged();
			}
		}

		public override string ToString()
		{
			return this.Key;
		}
	}
}
