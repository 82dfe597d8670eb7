// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.ExportManager: the switches that decide which sheets a spreadsheet export writes.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	/// <summary>
	/// Sheet and file-name switches of a spreadsheet export. "List" is the data list sheet, "Graph"
	/// the graph sheet, "CustomizedList" the customized (text export) sheet. The Auto* switches
	/// apply to exports made after each measurement, the Manual* ones to exports the user starts.
	/// </summary>
	public class ExportManager
	{
		public ExportManager()
		{
			this.AutoListExportEnabled = true;
			this.ManualListExportEnabled = true;
			this.FileNameSetupName = true;
		}

		/// <summary>True while the export runs for a measurement (Auto* switches apply), false for a user export.</summary>
		public bool Automatic { get; set; }

		public bool AutoListExportEnabled { get; set; }

		public bool AutoGraphExportEnabled { get; set; }

		public bool AutoCustomizedListExportEnabled { get; set; }

		public bool ManualListExportEnabled { get; set; }

		public bool ManualGraphExportEnabled { get; set; }

		public bool ManualCustomizedListExportEnabled { get; set; }

		public bool FileNameDeviceId { get; set; }

		public bool FileNameSetupName { get; set; }

		public bool FileNameDate { get; set; }

		public bool FileNameTime { get; set; }

		/// <summary>
		/// True: each export adds its sheets to one shared book instead of a new book.
		/// </summary>
		public bool SameBookEnabled { get; set; }

		/// <summary>The list sheet is written.</summary>
		public bool ListEnabled
		{
			get { return this.Automatic ? this.AutoListExportEnabled : this.ManualListExportEnabled; }
		}

		/// <summary>The graph sheet is written.</summary>
		public bool GraphEnabled
		{
			get { return this.Automatic ? this.AutoGraphExportEnabled : this.ManualGraphExportEnabled; }
		}

		/// <summary>The customized list sheet is written.</summary>
		public bool CustomizedListEnabled
		{
			get { return this.Automatic ? this.AutoCustomizedListExportEnabled : this.ManualCustomizedListExportEnabled; }
		}
	}
}
