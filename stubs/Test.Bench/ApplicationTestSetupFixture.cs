// Stand-in for Agilent.B1500.Test.Bench.ApplicationTestSetupFixture: the application test fixture and its catalog of test definitions.
using System;
using System.Collections.Generic;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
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
}
