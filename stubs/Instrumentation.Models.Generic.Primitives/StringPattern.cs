// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.StringPattern: a text pattern that a string matches or not.
namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives
{
	/// <summary>
	/// A pattern of text; each kind of pattern decides how a string matches it.
	/// </summary>
	public abstract class StringPattern
	{
		/// <summary>
		/// Gets or sets the pattern text; an empty or null text matches every string.
		/// </summary>
		public string Value { get; set; }

		public abstract bool Matches(string text);
	}
}
