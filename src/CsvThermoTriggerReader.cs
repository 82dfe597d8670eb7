using System;
using System.Globalization;
using System.IO;

using Agilent.B1500.DataModels;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Reads thermo triggers in  comma separated values.
	/// </summary>
	public sealed class CsvThermoTriggerReader : ThermoTriggerReader
	{
		/// <summary>
		/// Owns the StreamReader and closes it, and with it the stream, on dispose.
		/// </summary>
		private readonly TextReader reader;
		private char separator;  // a field cache for the sub operations

		/// <summary>
		/// Ctor.
		/// </summary>
		/// <param name="stream">The steream of file.</param>
		public CsvThermoTriggerReader(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException();
			}
			reader = new StreamReader(stream);
			this.separator = CsvThermoTriggerTraits.Tab;
		}

		/// <summary>
		/// Documentation. Inherited from <see cref="ThermoTriggerReader.Dispose(bool)"/>.
		/// </summary>
		/// <param name="disposing"><see langword="true"/> to release both managed and unmanaged resources;
		//	<see langword="false"/> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.reader.Close();
			}
		}

		/// <summary>
		/// Documentation. Inherited from <see cref="ThermoTriggerReader.ReadThermoTrigger"/>.
		/// </summary>
		/// <returns></returns>
		protected override ThermoTriggerSetup ReadThermoTrigger()
		{
			// The first line is the title row; its separator is detected here and reused for every
			// data row.
			var titleLine = Split(this.reader.ReadLine()); // Cannot constnat since the title may later be useed.
			return ReadData(titleLine);
		}
		private string[] Split(string line)
		{
			// Assigns the detected separator to the field as a side effect, so Split must run
			// before ReadData.
			return line.Split(new[] { this.separator = PredicateSeparator(line) }); // field caching.
		}
		private ThermoTriggerSetup ReadData(string[] initial)
		{
			var thermoTriggers = new ThermoTriggerSetup();

			while (true)
			{
				var line = this.reader.ReadLine();
				// A blank line or end of file ends the table.
				if (string.IsNullOrEmpty(line))
				{
					break;
				}
				// The entry is added before parsing, so a short row leaves one unfilled trigger at
				// the end of the result.
				var thermoTrigger = thermoTriggers.Add();
				if (ParseAsThermoTrigger(line.Split(new[] { this.separator }), ref thermoTrigger) == false)
				{
					break;
				}
			}

			return thermoTriggers;
		}
		/// <summary>
		/// Tab is checked before comma; a title line containing neither falls back to tab.
		/// </summary>
		private static char PredicateSeparator(string line)
		{
			for (var i = 0; i < separators.Length; i++)
			{
				var separator = separators[i];
				if (line.IndexOf(separator) >= 0)
				{
					return separator;
				}
			}
			return CsvThermoTriggerTraits.Tab;
		}

		private static bool ParseAsThermoTrigger(string[] line, ref IThermoTrigger thermoTrigger)
		{
			// A row needs at least five fields: Temp, Center, Radius, Delay, Action. Extra fields
			// are ignored.
			if (line == null || line.Length < 5)
			{
				return false;
			}

			thermoTrigger.Temp = new Descriptor(line[0]);
			// Numbers are read in the invariant format the writer uses, else in the current culture;
			// a non-numeric field throws.
			thermoTrigger.Center = new QualifiedDouble(Parse(line[1]));
			thermoTrigger.Radius = new QualifiedDouble(Parse(line[2]));
			thermoTrigger.Delay = new QualifiedDouble(Parse(line[3]));
			thermoTrigger.Action = new Descriptor(line[4]);

			return true;
		}

		private static double Parse(string formatted)
		{
			double value;
			if (new Parser().TryParse(formatted, out value) == false)
			{
				throw new FormatException();
			}
			return value;
		}

		private static readonly char[] separators = new char[] { CsvThermoTriggerTraits.Tab, CsvThermoTriggerTraits.Comma };
		private class Parser
		{
			delegate bool Parsing(string formatted, out double value);
			Parsing parsing;
			public Parser()
			{
				this.parsing = ParseInDefaultFormat;
			}
			public bool TryParse(string formatted, out double value)
			{
				if (this.parsing(formatted, out value))
				{
					return true;
				}
				// After one failure the parser switches permanently to the current-culture format
				// for later calls.
				return (this.parsing = ParseInUserFormat)(formatted, out value);
			}
			static bool ParseInDefaultFormat(string formatted, out double value)
			{
				return double.TryParse(formatted, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			}
			static bool ParseInUserFormat(string formatted, out double value)
			{
				return double.TryParse(formatted, out value);
			}
		}
	}
}
