// Stand-in for Agilent.B1500.Transport.CSVExport.ServiceInterface.EDelimiter: the character that separates the cells of a text export.
namespace Agilent.B1500.Transport.CSVExport.ServiceInterface
{
	/// <summary>
	/// Cell separator of a text export: comma (.csv), tab (.txt) or space (.prn).
	/// </summary>
	public enum EDelimiter
	{
		Comma,
		Tab,
		Space
	}
}
