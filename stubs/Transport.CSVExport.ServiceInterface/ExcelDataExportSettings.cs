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

		private bool autoList;
		public bool AutoList { get { return autoList; } set { Set(ref autoList, value); } }
		private bool autoGraph;
		public bool AutoGraph { get { return autoGraph; } set { Set(ref autoGraph, value); } }
		private bool autoCustomizedList;
		public bool AutoCustomizedList { get { return autoCustomizedList; } set { Set(ref autoCustomizedList, value); } }
		private bool manualList = true;
		public bool ManualList { get { return manualList; } set { Set(ref manualList, value); } }
		private bool manualGraph = true;
		public bool ManualGraph { get { return manualGraph; } set { Set(ref manualGraph, value); } }
		private bool manualCustomizedList;
		public bool ManualCustomizedList { get { return manualCustomizedList; } set { Set(ref manualCustomizedList, value); } }
		private bool fileNameDeviceId = true;
		public bool FileNameDeviceId { get { return fileNameDeviceId; } set { Set(ref fileNameDeviceId, value); } }
		private bool fileNameSetupName = true;
		public bool FileNameSetupName { get { return fileNameSetupName; } set { Set(ref fileNameSetupName, value); } }
		private bool fileNameDate = true;
		public bool FileNameDate { get { return fileNameDate; } set { Set(ref fileNameDate, value); } }
		private bool fileNameTime = true;
		public bool FileNameTime { get { return fileNameTime; } set { Set(ref fileNameTime, value); } }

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
