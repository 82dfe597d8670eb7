using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Writes thermo triggers in comma-separated-values.
	/// </summary>
	public sealed class CsvThermoTriggerWriter : ThermoTriggerWriter
	{
		/// <summary>
		/// Owns the StreamWriter; closing it on dispose also closes the stream.
		/// </summary>
		private readonly TextWriter writer;
		private readonly char separator;

		/// <summary>
		/// Ctor.
		/// </summary>
		/// <param name="stream">The stream to write.</param>
		/// <param name="separator">Separator to use.</param>
		public CsvThermoTriggerWriter(Stream stream, char separator)
		{
			if (stream == null)
			{
				throw new ArgumentNullException();
			}
			this.writer = new StreamWriter(stream);
			this.separator = separator;
		}

		/// <summary>
		/// Documentation. Inherited from <see cref="ThermoTriggerWriter.Dispose(bool)"/>.
		/// </summary>
		/// <param name="disposing"><see langword="true"/> to release both managed and unmanaged resources;
		//	<see langword="false"/> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.writer.Close();
			}
		}

		/// <summary>
		/// Documentation. Inherited from <see cref="ThermoTriggerWriter.Write(System.Collections.Generic.List&lt;ThermoTrigger&gt;)"/>.
		/// </summary>
		/// <param name="thermoTriggers"></param>
		protected override void WriteThermoTrigger(List<ThermoTrigger> thermoTriggers)
		{
			if (thermoTriggers == null)
			{
				return;
			}

			// The header is always written first, even for an empty list, with the same separator
			// as the rows so the reader detects it from the title line.
			this.writer.WriteLine(
				new StringBuilder()
				.Append("Temp").Append(this.separator)
				.Append("Center").Append(this.separator)
				.Append("Radius").Append(this.separator)
				.Append("Delay").Append(this.separator)
				.Append("Action")
				.ToString());

			for (var i = 0; i < thermoTriggers.Count; i++)
			{
				IThermoTrigger thermoTrigger = thermoTriggers[i];
				// Null entries are skipped and produce no row.
				if (thermoTrigger == null)
				{
					continue;
				}
				// Numbers are written in the invariant culture, so a decimal comma never meets the
				// comma separator.
				this.writer.WriteLine(
					new StringBuilder()
					.Append(thermoTrigger.Temp.ToString()).Append(this.separator)
					.Append(thermoTrigger.Center.Value.ToString("R", CultureInfo.InvariantCulture)).Append(this.separator)
					.Append(thermoTrigger.Radius.Value.ToString("R", CultureInfo.InvariantCulture)).Append(this.separator)
					.Append(thermoTrigger.Delay.Value.ToString("R", CultureInfo.InvariantCulture)).Append(this.separator)
					.Append(thermoTrigger.Action.ToString())
					.ToString());
			}
		}
	}
}
