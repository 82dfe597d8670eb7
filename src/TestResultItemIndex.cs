namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Provides test result column index
	/// </summary>
	public enum TestResultItemIndex : int
	{
		/// <summary>
		/// Unused column
		/// </summary>
		UNUSED = -1,
		/// <summary>
		/// LINK column
		/// </summary>
		LINK = 0,
		/// <summary>
		/// FLAG column
		/// </summary>
		FLAG = 1,
		/// <summary>
		/// SETUP_NAME column
		/// </summary>
		SETUP_NAME = 2,
		/// <summary>
		/// DATE column
		/// </summary>
		DATE = 3,
		/// <summary>
		/// COUNT column
		/// </summary>
		COUNT = 4,
		/// <summary>
		/// DEVICE_ID column
		/// </summary>
		DEVICE_ID = 5,
		/// <summary>
		/// REMARK column
		/// </summary>
		REMARKS = 6,
		/// <summary>
		/// PARAMETERS column
		/// </summary>
		PARAMETERS = 7
	}
}
