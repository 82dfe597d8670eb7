// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.IDataControlPlugin: a Data Control statement that keeps or drops the data.
namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	/// <summary>
	/// A statement that decides whether the data of a test is kept.
	/// </summary>
	public interface IDataControlPlugin
	{
		/// <summary>
		/// Gets or sets whether the data is dropped (volatilized) instead of kept.
		/// </summary>
		bool Volatilized { get; set; }
	}
}
