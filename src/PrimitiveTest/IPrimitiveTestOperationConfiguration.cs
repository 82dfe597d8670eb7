namespace Agilent.B1500.Test.Operation.PrimitiveTest
{
	/// <summary>
	/// What the classic (primitive) test page offers on one instrument.
	/// </summary>
	public interface IPrimitiveTestOperationConfiguration
	{
		/// <summary>
		/// Gets the instrument name shown on the page.
		/// </summary>
		string InstrumentName { get; }

		/// <summary>
		/// Gets the kinds of classic test the instrument runs, in the order the selector shows
		/// them (names from <see cref="PrimitiveTestKinds"/>).
		/// </summary>
		string[] TestKinds { get; }
	}
}
