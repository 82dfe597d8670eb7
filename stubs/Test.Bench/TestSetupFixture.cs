// Stand-in for Agilent.B1500.Test.Bench.TestSetupFixture: one kind of test setup of the bench (classic, application, tracer, quick) with its live analysis.
using System;
using System.Collections.Generic;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class TestSetupFixture : ITestSetupFixture
	{
		private TestSetup setup;

		public TestSetupFixture(string kind, TestProfile profile, IGraphPreferenceSetup preference)
		{
			this.Kind = kind;
			this.Profile = profile;
			this.Preference = preference;
			this.Analysis = new AnalysisSuite(string.Empty, preference);
		}

		/// <summary>"Classic", "Application", "Tracer" or "Quick".</summary>
		public string Kind { get; }
		public TestProfile Profile { get; }
		protected IGraphPreferenceSetup Preference { get; }

		/// <summary>Raised when the setup's parameters change.</summary>
		public event EventHandler ParameterChanged;

		public TestSetup TestSetup
		{
			get { return this.setup; }
		}

		public virtual ITestSetup Setup
		{
			get { return this.setup; }
		}

		public AnalysisSuite Analysis { get; private set; }

		IAnalysisSuite ITestSetupFixture.Analysis
		{
			get { return this.Analysis; }
		}

		/// <summary>Makes the setup the fixture's setup (the fixture keeps it, callers pass a copy).</summary>
		public virtual void Load(TestSetup setup)
		{
			if (this.setup != null)
			{
				this.setup.Changed -= this.OnSetupChanged;
			}
			this.setup = setup;
			if (setup != null)
			{
				setup.Changed += this.OnSetupChanged;
			}
			this.Analysis = new AnalysisSuite(setup != null ? setup.Name : string.Empty, this.Preference);
		}

		/// <summary>Replaces the live analysis (after a run, or with the analysis of a recalled record).</summary>
		public void SetAnalysis(AnalysisSuite analysis)
		{
			this.Analysis = analysis;
		}

		private void OnSetupChanged(object sender, EventArgs e)
		{
			this.Analysis.Title = this.setup.Name;
			EventHandler changed = this.ParameterChanged;
			if (changed != null)
			{
				changed(this, EventArgs.Empty);
			}
		}
	}

	public class PrimitiveTestSetupFixture : TestSetupFixture, IPrimitiveTestSetupFixture
	{
		public PrimitiveTestSetupFixture(IGraphPreferenceSetup preference) : base("Classic", TestProfile.Classic, preference)
		{
		}
	}

	public class ApplicationTestSetupFixture : TestSetupFixture, IApplicationTestSetupFixture, IApplicationTestCatalog
	{
		private readonly List<IApplicationTestDescriptor> definitions = new List<IApplicationTestDescriptor>();

		public ApplicationTestSetupFixture(IGraphPreferenceSetup preference) : base("Application", TestProfile.Application, preference)
		{
		}

		public IApplicationTestCatalog Catalog
		{
			get { return this; }
		}

		/// <summary>Adds a test definition to the catalog.</summary>
		public void AddDefinition(IApplicationTestDescriptor definition)
		{
			if (definition != null && !this.definitions.Contains(definition))
			{
				this.definitions.Add(definition);
			}
		}

		public IApplicationTestDescriptor[] Uncategorize()
		{
			return this.definitions.ToArray();
		}
	}

	public class TracerTestSetupFixture : TestSetupFixture, ITracerTestSetupFixture
	{
		public TracerTestSetupFixture(IGraphPreferenceSetup preference) : base("Tracer", TestProfile.Tracer, preference)
		{
			this.Executable = true;
		}

		public bool Executable { get; set; }
	}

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
