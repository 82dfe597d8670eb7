// Stand-in for Agilent.B1500.Transport.CSVExport.ServiceInterface.ETestKind: the kind of test page whose results the text export writes.
namespace Agilent.B1500.Transport.CSVExport.ServiceInterface
{
	public enum ETestKind
	{
		ApplicationTest,
		PrimitiveTest,
		QuickTest
	}
}
