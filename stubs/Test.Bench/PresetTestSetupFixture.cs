// Stand-in for Agilent.B1500.Test.Bench.PresetTestSetupFixture: the quick test fixture that runs preset group items.
using System;
using System.Collections.Generic;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	/// <summary>
	/// The quick test fixture: a run goes through the subjected items of the effective preset
	/// group, or only through the item SetUp chose.
	/// </summary>
	public class PresetTestSetupFixture : TestSetupFixture, IPresetTestSetupFixture
	{
		private readonly OnhandSetupListSet groups;

		public PresetTestSetupFixture(OnhandSetupListSet groups, IGraphPreferenceSetup preference) : base("Quick", TestProfile.Classic, preference)
		{
			this.groups = groups;
		}

		/// <summary>The item SetUp chose for the next run, or null for all subjected items.</summary>
		public TestSetupSequenceItem Chosen { get; set; }

		public bool SetUp(string key)
		{
			int index = this.groups.Effective.Sequence.IndexOf(key);
			if (index < 0)
			{
				this.Chosen = null;
				return false;
			}
			this.Chosen = this.groups.Effective.Sequence.ItemAt(index);
			this.Load(this.Chosen.Setup.Clone(this.Chosen.Setup.Name));
			return true;
		}

		/// <summary>The items of the next run: the chosen one, or every subjected item.</summary>
		public TestSetupSequenceItem[] Items()
		{
			if (this.Chosen != null)
			{
				return new TestSetupSequenceItem[] { this.Chosen };
			}
			List<TestSetupSequenceItem> items = new List<TestSetupSequenceItem>();
			foreach (ITestSetupSequenceItem item in this.groups.Effective.Sequence.ToArray())
			{
				if (item.Subjected)
				{
					items.Add((TestSetupSequenceItem)item);
				}
			}
			return items.ToArray();
		}
	}
}
