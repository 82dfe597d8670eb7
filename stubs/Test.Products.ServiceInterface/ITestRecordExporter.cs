// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.ITestRecordExporter: one export format of the auto export.
namespace Agilent.B1500.Test.Products.ServiceInterface
{
	public interface ITestRecordExporter
	{
		bool Enabled { get; set; }
	}
}
