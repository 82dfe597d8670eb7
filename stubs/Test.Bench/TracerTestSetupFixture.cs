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
			this.Executable = true;
		}

		public bool Executable { get; set; }
	}
}
