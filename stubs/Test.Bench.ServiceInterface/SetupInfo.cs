// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.SetupInfo: the secondary sweep values shown beside a graph.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public class SetupInfo
	{
		/// <summary>The name of the secondary sweep variable.</summary>
		public string Var2Name { get; set; }
		/// <summary>Its values, one per curve; null until the setup has filled them in.</summary>
		public double[] Var2Values { get; set; }
	}
}
