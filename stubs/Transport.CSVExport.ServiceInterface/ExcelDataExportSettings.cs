// Stand-in for Agilent.B1500.Transport.CSVExport.ServiceInterface.ExcelDataExportSettings: the Excel export choices, with factory defaults and a copy constructor.
namespace Agilent.B1500.Transport.CSVExport.ServiceInterface
{
	/// <summary>
	/// Plain settings object of the Excel export: the text layout of <see cref="CSVDataExportSettings"/>
	/// (tab delimited by default, as cells pasted into a sheet), the sheets to write and the parts of
	/// the sheet name. By default the list and the graph are written on manual export, and the sheet
	/// name holds the device ID, the setup name, the date and the time.
	/// </summary>
	public class ExcelDataExportSettings : CSVDataExportSettings, IExcelDataExportSettings
	{
		public ExcelDataExportSettings()
		{
			Delimiter = EDelimiter.Tab;
		}

		/// <summary>
		/// A copy of <paramref name="source"/>; the factory choices when it is null.
		/// </summary>
		public ExcelDataExportSettings(IExcelDataExportSettings source)
			: this()
		{
			if (source != null)
			{
				CopyFrom(source);
				AutoList = source.AutoList;
				AutoGraph = source.AutoGraph;
				AutoCustomizedList = source.AutoCustomizedList;
				ManualList = source.ManualList;
				ManualGraph = source.ManualGraph;
				ManualCustomizedList = source.ManualCustomizedList;
				FileNameDeviceId = source.FileNameDeviceId;
				FileNameSetupName = source.FileNameSetupName;
				FileNameDate = source.FileNameDate;
				FileNameTime = source.FileNameTime;
			}
		}

		public bool AutoList { get; set; }
		public bool AutoGraph { get; set; }
		public bool AutoCustomizedList { get; set; }
		public bool ManualList { get; set; } = true;
		public bool ManualGraph { get; set; } = true;
		public bool ManualCustomizedList { get; set; }
		public bool FileNameDeviceId { get; set; } = true;
		public bool FileNameSetupName { get; set; } = true;
		public bool FileNameDate { get; set; } = true;
		public bool FileNameTime { get; set; } = true;

		/// <summary>
		/// A new object with the factory choices of the Excel export.
		/// </summary>
		public new IExcelDataExportSettings DefaultSettings
		{
			get
			{
				return new ExcelDataExportSettings();
			}
		}

		protected override ICSVDataExportSettings CreateDefaultSettings()
		{
			return new ExcelDataExportSettings();
		}
	}
}
