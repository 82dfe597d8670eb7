// Stand-in for Agilent.B1500.DataModels.UnitPrefixConverter: reads and writes numbers with an SI prefix ("1.5m", "20k").
using System;
using System.Globalization;

namespace Agilent.B1500.DataModels
{
	/// <summary>
	/// Converts between doubles and text with a trailing SI prefix letter. Numbers use the
	/// invariant culture.
	/// </summary>
	public static class UnitPrefixConverter
	{
		private const string Letters = "afpnumkMGT";
		private static readonly UnitPrefix[] Prefixes =
		{
			UnitPrefix.Atto, UnitPrefix.Femto, UnitPrefix.Pico, UnitPrefix.Nano, UnitPrefix.Micro,
			UnitPrefix.Milli, UnitPrefix.Kilo, UnitPrefix.Mega, UnitPrefix.Giga, UnitPrefix.Tera,
		};

		/// <summary>
		/// The prefix that ends the text ("5m" gives Milli), or None.
		/// </summary>
		public static UnitPrefix SearchUnitPrefix(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return UnitPrefix.None;
			}
			char last = text.Trim().Length > 0 ? text.Trim()[text.Trim().Length - 1] : '\0';
			if (last == '\u00b5')
			{
				return UnitPrefix.Micro;
			}
			if (last == 'K')
			{
				return UnitPrefix.Kilo;
			}
			int index = Letters.IndexOf(last);
			return index < 0 ? UnitPrefix.None : Prefixes[index];
		}

		/// <summary>
		/// Parses a number with an optional prefix letter. Throws FormatException when the
		/// text is not a number, OverflowException when it is out of range.
		/// </summary>
		public static double ConvertToDouble(string text)
		{
			if (text == null)
			{
				throw new FormatException("No number given.");
			}
			string number = text.Trim();
			UnitPrefix prefix = SearchUnitPrefix(number);
			if (prefix != UnitPrefix.None)
			{
				number = number.Substring(0, number.Length - 1).TrimEnd();
			}
			double value = double.Parse(number, NumberStyles.Float, NumberFormatInfo.InvariantInfo);
			return prefix == UnitPrefix.None ? value : value * Math.Pow(10, (int)prefix);
		}

		/// <summary>
		/// Writes the value with the prefix that keeps 1 &lt;= |mantissa| &lt; 1000 ("0.0015" gives "1.5m").
		/// </summary>
		public static string ConvertToString(double value)
		{
			if (double.IsNaN(value) || double.IsInfinity(value) || value == 0)
			{
				return value.ToString(NumberFormatInfo.InvariantInfo);
			}
			int exponent = (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3) * 3;
			exponent = Math.Max((int)UnitPrefix.Atto, Math.Min((int)UnitPrefix.Tera, exponent));
			double mantissa = Math.Round(value / Math.Pow(10, exponent), 6);
			if (Math.Abs(mantissa) >= 1000 && exponent < (int)UnitPrefix.Tera)
			{
				exponent += 3;
				mantissa = Math.Round(mantissa / 1000, 6);
			}
			string text = mantissa.ToString("0.######", NumberFormatInfo.InvariantInfo);
			if (exponent == 0)
			{
				return text;
			}
			return text + Letters[Array.IndexOf(Prefixes, (UnitPrefix)exponent)];
		}
	}
}
