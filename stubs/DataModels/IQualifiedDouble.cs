// Stand-in for Agilent.B1500.DataModels.IQualifiedDouble: a numeric value with its qualifier (valid or not).
namespace Agilent.B1500.DataModels
{
	/// <summary>
	/// A double value that numeric proxies carry between a field and its owner.
	/// </summary>
	public interface IQualifiedDouble
	{
		/// <summary>The value itself.</summary>
		double Value { get; }

		/// <summary>False when the value holds no number (NaN); a field then shows no text.</summary>
		bool IsValid { get; }
	}
}
