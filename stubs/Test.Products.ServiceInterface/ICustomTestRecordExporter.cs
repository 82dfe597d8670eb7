// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.ICustomTestRecordExporter: the XSLT ("my format") export.
namespace Agilent.B1500.Test.Products.ServiceInterface
{
	public interface ICustomTestRecordExporter : ITestRecordExporter
	{
		string XsltPath { get; set; }
		/// <summary>The extension of the files written, without the dot.</summary>
		string Extension { get; set; }
	}
}
