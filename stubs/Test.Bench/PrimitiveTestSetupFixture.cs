// Stand-in for Agilent.B1500.Test.Bench.PrimitiveTestSetupFixture: the classic (primitive) test fixture.
using System;
using System.Collections.Generic;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class PrimitiveTestSetupFixture : TestSetupFixture, IPrimitiveTestSetupFixture
	{
		public PrimitiveTestSetupFixture(IGraphPreferenceSetup preference) : base("Classic", TestProfile.Classic, preference)
		{
		}

		/// <summary>Makes the working classic setup one of that kind of classic test.</summary>
		public void SelectTestKind(string kind)
		{
			this.TestSetup.ChangeProfile(TestProfile.Find(kind));
		}
	}
}
