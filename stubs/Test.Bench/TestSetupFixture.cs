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
}
