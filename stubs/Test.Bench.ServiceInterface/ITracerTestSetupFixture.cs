// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.ITracerTestSetupFixture: the curve tracer fixture.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface ITracerTestSetupFixture : ITestSetupFixture
	{
		/// <summary>True when the instrument can run tracer tests.</summary>
		bool Executable { get; }
	}
}
