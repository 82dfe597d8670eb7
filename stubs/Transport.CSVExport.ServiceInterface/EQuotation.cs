// Stand-in for Agilent.B1500.Transport.CSVExport.ServiceInterface.EQuotation: the marks put around each text cell of an export.
namespace Agilent.B1500.Transport.CSVExport.ServiceInterface
{
	/// <summary>
	/// Quotation marks around the cells of a text export.
	/// </summary>
	public enum EQuotation
	{
		NoQuote,
		SingleQuote,
		DoubleQuote
	}
}
