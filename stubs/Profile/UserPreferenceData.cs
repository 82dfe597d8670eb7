// Stand-in for Agilent.B1500.Profile.UserPreferenceData: the user's preferences (the result list's columns), as kept in the preference file.
using System;
using System.Xml.Serialization;

namespace Agilent.B1500.Profile
{
	/// <summary>
	/// What Preference keeps for the user. The column settings are value types held in fields, so callers
	/// can write <c>data.TestResult.Columns.Link.Width = 30</c> and keep a working copy of a column set.
	/// </summary>
	[Serializable]
	[XmlRoot("UserPreference")]
	public class UserPreferenceData
	{
		public const bool DEFAULT_VISIBLE_LINK = true;
		public const bool DEFAULT_VISIBLE_FLAG = true;
		public const bool DEFAULT_VISIBLE_SETUP_NAME = true;
		public const bool DEFAULT_VISIBLE_DATE = true;
		public const bool DEFAULT_VISIBLE_COUNT = true;
		public const bool DEFAULT_VISIBLE_DEVICE_ID = true;
		public const bool DEFAULT_VISIBLE_REMARKS = true;
		public const bool DEFAULT_VISIBLE_PARAMETERS = true;

		public const int DEFAULT_WIDTH_LINK = 27;
		public const int DEFAULT_WIDTH_FLAG = 61;
		public const int DEFAULT_WIDTH_SETUP_NAME = 240;
		public const int DEFAULT_WIDTH_DATE = 186;
		public const int DEFAULT_WIDTH_COUNT = 82;
		public const int DEFAULT_WIDTH_DEVICE_ID = 145;
		public const int DEFAULT_WIDTH_REMARKS = 166;
		public const int DEFAULT_WIDTH_PARAMETERS = 240;

		/// <summary>The settings of the test result list window.</summary>
		public TestResultWindow TestResult = new TestResultWindow();

		/// <summary>The test result list window: its columns.</summary>
		[Serializable]
		public class TestResultWindow
		{
			public TestResultColumns Columns = TestResultColumns.Default;

			/// <summary>One column of the list: shown or not, and its width in pixels.</summary>
			[Serializable]
			public struct TestResultColumn
			{
				public bool Visible;
				public int Width;

				public TestResultColumn(bool visible, int width)
				{
					this.Visible = visible;
					this.Width = width;
				}
			}

			/// <summary>The eight columns of the list, in the list's order.</summary>
			[Serializable]
			public struct TestResultColumns
			{
				public TestResultColumn Link;
				public TestResultColumn Flag;
				public TestResultColumn SetupName;
				public TestResultColumn Date;
				public TestResultColumn Count;
				public TestResultColumn DeviceId;
				public TestResultColumn Remarks;
				public TestResultColumn Parameters;

				/// <summary>The columns as a new user has them (the DEFAULT_ values).</summary>
				public static TestResultColumns Default
				{
					get
					{
						TestResultColumns columns = new TestResultColumns();
						columns.Link = new TestResultColumn(DEFAULT_VISIBLE_LINK, DEFAULT_WIDTH_LINK);
						columns.Flag = new TestResultColumn(DEFAULT_VISIBLE_FLAG, DEFAULT_WIDTH_FLAG);
						columns.SetupName = new TestResultColumn(DEFAULT_VISIBLE_SETUP_NAME, DEFAULT_WIDTH_SETUP_NAME);
						columns.Date = new TestResultColumn(DEFAULT_VISIBLE_DATE, DEFAULT_WIDTH_DATE);
						columns.Count = new TestResultColumn(DEFAULT_VISIBLE_COUNT, DEFAULT_WIDTH_COUNT);
						columns.DeviceId = new TestResultColumn(DEFAULT_VISIBLE_DEVICE_ID, DEFAULT_WIDTH_DEVICE_ID);
						columns.Remarks = new TestResultColumn(DEFAULT_VISIBLE_REMARKS, DEFAULT_WIDTH_REMARKS);
						columns.Parameters = new TestResultColumn(DEFAULT_VISIBLE_PARAMETERS, DEFAULT_WIDTH_PARAMETERS);
						return columns;
					}
				}
			}
		}
	}
}
