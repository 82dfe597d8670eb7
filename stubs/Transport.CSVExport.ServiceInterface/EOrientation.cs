// Stand-in for Agilent.B1500.Transport.CSVExport.ServiceInterface.EOrientation: whether the data values of an export run along rows or columns.
namespace Agilent.B1500.Transport.CSVExport.ServiceInterface
{
	/// <summary>
	/// Layout of the data values: one row per measurement point (row wise) or one column per point (column wise).
	/// </summary>
	public enum EOrientation
	{
		RowInMeasNo,
		ColumnInMeasNo
	}
}
