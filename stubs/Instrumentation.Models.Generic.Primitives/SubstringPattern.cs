// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.SubstringPattern: matches a string that contains the pattern text.
namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives
{
	/// <summary>
	/// Matches a string that contains the pattern text (case sensitive).
	/// </summary>
	public class SubstringPattern : StringPattern
	{
		public override bool Matches(string text)
		{
			if (string.IsNullOrEmpty(Value))
			{
				return true;
			}
			return text != null && text.Contains(Value);
		}
	}
}
