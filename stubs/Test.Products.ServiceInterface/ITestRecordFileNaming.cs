// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.ITestRecordFileNaming: how export file names are made.
namespace Agilent.B1500.Test.Products.ServiceInterface
{
	public interface ITestRecordFileNaming
	{
		/// <summary>True when CustomFormat is used instead of the default name.</summary>
		bool Customizing { get; set; }
		/// <summary>A format with the fields {SetupName}, {DeviceID}, {Date}, {Time}, {Count}.</summary>
		string CustomFormat { get; set; }
	}
}
