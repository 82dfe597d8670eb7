// Stand-in for Agilent.B1500.Test.Bench.ApplicationTestSetupFixture: the application test fixture and its library of test definitions.
using System;
using System.Collections.Generic;
using System.Xml;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	/// <summary>
	/// The application test fixture. Its library holds test definitions (a named, categorized
	/// template setup); setting one up loads a copy of its template. An application setup carries
	/// its statements (a Test Setup statement with the sweep it runs, a Data Setup and a Data
	/// Control statement) and an ALWG parameter; they are made when the setup is loaded.
	/// </summary>
	public class ApplicationTestSetupFixture : TestSetupFixture, IApplicationTestSetupFixture, IApplicationTestCatalog, IApplicationTestLibrary
	{
		private readonly List<Definition> definitions = new List<Definition>();
		private readonly OnhandSetupListSet groups;

		public ApplicationTestSetupFixture(OnhandSetupListSet groups, IGraphPreferenceSetup preference) : base("Application", TestProfile.Application, preference)
		{
			this.groups = groups;
			TestSetup series = new TestSetup("Diode Series Resistance", TestProfile.Application);
			series.Description = "Forward I-V of a diode for three series resistances.";
			series.Var2Step = 10;
			series.Var2Points = 3;
			this.Add(series, "Diode");
			TestSetup forward = new TestSetup("Diode Forward", TestProfile.Application);
			forward.Description = "Forward I-V of a diode, 0 V to 1 V.";
			this.Add(forward, "Diode");
			TestSetup resistor = new TestSetup("Resistor I-V", TestProfile.Application);
			resistor.Description = "I-V of a 1 kohm resistor, -1 V to 1 V.";
			resistor.Device = TestSetup.DeviceKind.Resistor;
			resistor.Start = -1;
			this.Add(resistor, "Resistor");
		}

		public IApplicationTestCatalog Catalog
		{
			get { return this; }
		}

		public IApplicationTestDescriptor[] Uncategorize()
		{
			return this.definitions.ToArray();
		}

		/// <summary>The definition the working setup was made from, or null.</summary>
		public IApplicationTestDescriptor Current
		{
			get { return this.TestSetup != null ? this.Find(this.TestSetup.Definition) : null; }
		}

		public IProgramComponentProviderGroup[] ComponentGroups
		{
			get { return new IProgramComponentProviderGroup[] { new PresetSetupComponentGroup(this.groups) }; }
		}

		/// <summary>Loads a copy of the definition's template as the working application setup.</summary>
		public void SetUp(IApplicationTestDescriptor definition)
		{
			Definition mine = definition as Definition;
			if (mine == null || !this.definitions.Contains(mine))
			{
				throw new BenchException("The test definition is not in the library.");
			}
			this.Load(mine.Template.Clone(mine.Name));
		}

		/// <summary>Makes the setup an application setup with its statements, and the fixture's setup.</summary>
		public override void Load(TestSetup setup)
		{
			if (setup != null && setup.Statements == null)
			{
				setup.ChangeProfile(TestProfile.Application);
				if (string.IsNullOrEmpty(setup.Definition) && this.Find(setup.Name) != null)
				{
					setup.Definition = setup.Name;
				}
				TestSetup sweep = setup.Clone("Sweep");
				sweep.ChangeProfile(TestProfile.Find("IV Sweep"));
				sweep.Definition = null;
				setup.Statements = new object[]
				{
					new TestSetupPlugin(sweep),
					new DataSetupPlugin("Output", "V", "I", setup.Var2Name),
					new DataControlPlugin(),
				};
				AlwgPattern flat = new AlwgPattern("Flat", new double[] { 0, 0 });
				setup.Waveforms = new IALWaveformParameter[] { new ALWaveformParameter("Gate Waveform", new AlwgData(flat, "SMU1", "SMU2")) };
			}
			base.Load(setup);
		}

		/// <summary>Adds a definition whose template is a copy of the working setup.</summary>
		public IApplicationTestDescriptor CreateDefinition(string name, string category)
		{
			if (this.TestSetup == null)
			{
				throw new BenchException("There is no working application setup.");
			}
			if (this.Find(name) != null)
			{
				throw new BenchException("A test definition named \"" + name + "\" already exists.");
			}
			return this.Add(this.TestSetup.Clone(name), category ?? "User");
		}

		public void DeleteDefinition(IApplicationTestDescriptor definition)
		{
			this.definitions.Remove(definition as Definition);
		}

		/// <summary>Adds the setups of a file (a setup package, or any XML with TestSetup elements) as definitions.</summary>
		public IApplicationTestDescriptor[] ImportDefinitions(string path)
		{
			XmlDocument document = new XmlDocument();
			try
			{
				document.Load(path);
			}
			catch (Exception e)
			{
				if (e is XmlException || e is System.IO.IOException || e is UnauthorizedAccessException)
				{
					throw new BenchException("The test definitions cannot be read: " + e.Message);
				}
				throw;
			}
			List<IApplicationTestDescriptor> added = new List<IApplicationTestDescriptor>();
			foreach (XmlElement element in document.GetElementsByTagName(TestSetup.ElementName))
			{
				TestSetup setup = TestSetup.FromXml(element);
				if (this.Find(setup.Name) == null)
				{
					added.Add(this.Add(setup, "Imported"));
				}
			}
			return added.ToArray();
		}

		private Definition Add(TestSetup template, string category)
		{
			template.Definition = template.Name;
			template.Statements = null;
			template.Waveforms = null;
			Definition definition = new Definition(template, category);
			this.definitions.Add(definition);
			return definition;
		}

		private Definition Find(string name)
		{
			return string.IsNullOrEmpty(name) ? null : this.definitions.Find(d => d.Name == name);
		}

		/// <summary>A test definition: a template setup under a category.</summary>
		private class Definition : IApplicationTestDescriptor
		{
			public Definition(TestSetup template, string category)
			{
				this.Template = template;
				this.Category = category;
			}

			public TestSetup Template { get; private set; }

			public string Name
			{
				get { return this.Template.Name; }
			}

			public string Category { get; private set; }

			public string Description
			{
				get { return this.Template.Description; }
			}

			public override string ToString()
			{
				return this.Name;
			}
		}
	}
}
