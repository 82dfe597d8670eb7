// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.DataControlPlugin: a Data Control statement kept in memory.
namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	/// <summary>
	/// A Data Control statement: whether the data of the test is dropped.
	/// </summary>
	public class DataControlPlugin : IDataControlPlugin
	{
		public bool Volatilized { get; set; }
	}
}
