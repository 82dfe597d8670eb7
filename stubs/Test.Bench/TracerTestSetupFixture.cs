// Stand-in for Agilent.B1500.Test.Bench.TracerTestSetupFixture: the curve tracer fixture.
using System;
using System.Collections.Generic;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class TracerTestSetupFixture : TestSetupFixture, ITracerTestSetupFixture
	{
		public TracerTestSetupFixture(IGraphPreferenceSetup preference) : base("Tracer", TestProfile.Tracer, preference)
		{
		}

		/// <summary>Whether the instrument can trace; false until the start says it has the tracer.</summary>
		public bool Executable { get; set; }
	}
}
