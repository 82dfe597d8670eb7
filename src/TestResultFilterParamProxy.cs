/*
 * Holds the values of one result-filter row as strings plus two count objects, and exposes them to
 * the row editor through StringProxy and NumericProxy objects, each built from a private setter
 * and getter pair and, where the field offers choices, a candidate method. The constructor first
 * gives every field its default and only then builds the proxies. The join, hour and minute lists
 * are static arrays shared by every row. The object, flag, setup name and device ID lists are read
 * from the filter option each time they are asked for. Rows made from a stored filter are filled
 * through the public properties and SetStart/SetEnd instead of the proxies.
 */
using System;
using System.Globalization;

using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Values of one row of the result filter (join, object, operator, group and the condition of
	/// each object kind) and the proxies through which the row's fields in
	/// TestResultFilterParamEditor show and edit them. The candidates come from the filter option.
	/// </summary>
	public class TestResultFilterParamProxy
	{
		/// <summary>Join of a row with the rows before it.</summary>
		public const string And = "AND";
		/// <summary>Join of a row with the rows before it.</summary>
		public const string Or = "OR";

		/// <summary>
		/// Shared by all rows and returned by GetAndOrCandidates as the same array, not a copy.
		/// </summary>
		private static readonly string[] AndOrCandidates = new string[] { And, Or };
		/// <summary>
		/// Two-digit texts "00" to "23", since MakeNumbers(24) stops at count - 1.
		/// </summary>
		private static readonly string[] HourCandidates = MakeNumbers(24);
		/// <summary>
		/// Texts "00" to "59", used for both minutes and seconds because they share that range.
		/// </summary>
		private static readonly string[] MinuteCandidates = MakeNumbers(60);

		/// <summary>
		/// Source of object names, operators and value lists; assigned only in the constructor,
		/// which rejects null.
		/// </summary>
		private TestRecordFilterOption option;

		private string andOr;
		private string paramObject;
		private string flagValue;
		private string setupNameValue;
		private string deviceIdValue;
		private string remarksValue;
		private string strOperator;
		private bool groupFlag;
		private string startDate;
		private string startHours;
		private string startMinutes;
		private string startSeconds;
		private string endDate;
		private string endHours;
		private string endMinutes;
		private string endSeconds;
		/// <summary>
		/// Kept as IntegralQualifiedDouble objects because the count proxies read and write
		/// IQualifiedDouble, and GetMinCount and GetMaxCount hand out these same objects.
		/// </summary>
		private IntegralQualifiedDouble minCount;
		private IntegralQualifiedDouble maxCount;

		private StringProxy andOrProxy;
		private StringProxy objectProxy;
		private StringProxy flagProxy;
		private StringProxy setupNameProxy;
		private StringProxy deviceIdProxy;
		private StringProxy remarksProxy;
		private StringProxy startHoursProxy;
		private StringProxy startMinutesProxy;
		private StringProxy startSecondsProxy;
		private StringProxy endHoursProxy;
		private StringProxy endMinutesProxy;
		private StringProxy endSecondsProxy;
		private NumericProxy minCountProxy;
		private NumericProxy maxCountProxy;

		/// <summary>
		/// A row that matches everything: the first object, the first operator, no dates (the
		/// editor then shows today and tomorrow) and counts from 1 up.
		/// </summary>
		public TestResultFilterParamProxy(TestRecordFilterOption option)
		{
			if (option == null)
			{
				throw new ArgumentNullException("option");
			}
			this.option = option;

			this.andOr = string.Empty;
			string[] objects = this.GetObjectCandidates();
			// GetObjectCandidates always builds seven entries, so this takes
			// option.ObjectNameFlag.
			this.paramObject = (objects.Length > 0) ? objects[0] : string.Empty;
			this.flagValue = string.Empty;
			this.setupNameValue = string.Empty;
			this.deviceIdValue = string.Empty;
			this.remarksValue = string.Empty;
			string[] operators = option.StrOperatorList;
			// An option with a null or empty operator list leaves the operator empty instead of
			// failing.
			this.strOperator = (operators != null && operators.Length > 0) ? operators[0] : string.Empty;
			this.groupFlag = false;
			// DateTime.MinValue is 0001-01-01 00:00:00, so the start hour, minute and second texts
			// are all "00".
			this.SetStart(DateTime.MinValue);
			// DateTime.MaxValue is 9999-12-31 23:59:59.9999999; Date drops the time and the
			// fraction is not shown, so the end texts are "23", "59" and "59".
			this.SetEnd(DateTime.MaxValue);
			this.minCount = new IntegralQualifiedDouble();
			this.minCount.Value = 1;
			this.maxCount = new IntegralQualifiedDouble();
			// int.MaxValue (2147483647) is exact as a double, so MaxCount casts back to the same
			// int.
			this.maxCount.Value = int.MaxValue;

			// Built after all fields have their defaults, because each getter passed here reads
			// its field as soon as the proxy asks.
			this.andOrProxy = new StringProxy(this.SetAndOr, this.GetAndOr, null, null, this.GetAndOrCandidates);
			this.objectProxy = new StringProxy(this.SetObject, this.GetObject, null, null, this.GetObjectCandidates);
			this.flagProxy = new StringProxy(this.SetFlag, this.GetFlag, null, null, this.GetFlagCandidates);
			this.setupNameProxy = new StringProxy(this.SetSetupName, this.GetSetupName, null, null, this.GetSetupNameCandidates);
			this.deviceIdProxy = new StringProxy(this.SetDeviceId, this.GetDeviceId, null, null, this.GetDeviceIdCandidates);
			// Remarks is free text, so no candidate method is passed.
			this.remarksProxy = new StringProxy(this.SetRemarks, this.GetRemarks, null, null, null);
			this.startHoursProxy = new StringProxy(this.SetStartHours, this.GetStartHours, null, null, this.GetHourCandidates);
			this.startMinutesProxy = new StringProxy(this.SetStartMinutes, this.GetStartMinutes, null, null, this.GetMinuteCandidates);
			this.startSecondsProxy = new StringProxy(this.SetStartSeconds, this.GetStartSeconds, null, null, this.GetMinuteCandidates);
			this.endHoursProxy = new StringProxy(this.SetEndHours, this.GetEndHours, null, null, this.GetHourCandidates);
			this.endMinutesProxy = new StringProxy(this.SetEndMinutes, this.GetEndMinutes, null, null, this.GetMinuteCandidates);
			this.endSecondsProxy = new StringProxy(this.SetEndSeconds, this.GetEndSeconds, null, null, this.GetMinuteCandidates);
			// Count proxies take only a setter and getter; the value crosses as IQualifiedDouble.
			this.minCountProxy = new NumericProxy(this.SetMinCount, this.GetMinCount);
			this.maxCountProxy = new NumericProxy(this.SetMaxCount, this.GetMaxCount);
		}

		#region proxies read by TestResultFilterParamEditor

		public TestRecordFilterOption FilterOption { get { return this.option; } }
		public StringProxy AndOrProxy { get { return this.andOrProxy; } }
		public StringProxy ObjectProxy { get { return this.objectProxy; } }
		public StringProxy FlagProxy { get { return this.flagProxy; } }
		public StringProxy SetupNameProxy { get { return this.setupNameProxy; } }
		public StringProxy DeviceIdProxy { get { return this.deviceIdProxy; } }
		public StringProxy RemarksProxy { get { return this.remarksProxy; } }
		public StringProxy StartHoursProxy { get { return this.startHoursProxy; } }
		public StringProxy StartMinutesProxy { get { return this.startMinutesProxy; } }
		public StringProxy StartSecondsProxy { get { return this.startSecondsProxy; } }
		public StringProxy EndHoursProxy { get { return this.endHoursProxy; } }
		public StringProxy EndMinutesProxy { get { return this.endMinutesProxy; } }
		public StringProxy EndSecondsProxy { get { return this.endSecondsProxy; } }
		public NumericProxy MinCountProxy { get { return this.minCountProxy; } }
		public NumericProxy MaxCountProxy { get { return this.maxCountProxy; } }

		/// <summary>Start day, as text that DateTime.Parse reads back.</summary>
		public string StartDate { get { return this.startDate; } set { this.startDate = value; } }
		/// <summary>End day, as text that DateTime.Parse reads back.</summary>
		public string EndDate { get { return this.endDate; } set { this.endDate = value; } }
		public bool GroupFlag { get { return this.groupFlag; } set { this.groupFlag = value; } }
		public string StrOperator { get { return this.strOperator; } set { this.strOperator = value; } }

		#endregion

		#region values set when a row is made from a stored filter

		/// <summary>
		/// These setters pass the value through Text, so a null from a stored filter becomes an
		/// empty string; StartDate, EndDate and StrOperator have no such step and keep a null as
		/// given.
		/// </summary>
		public string AndOr { get { return this.andOr; } set { this.andOr = Text(value); } }
		public string ParamObject { get { return this.paramObject; } set { this.paramObject = Text(value); } }
		public string FlagValue { get { return this.flagValue; } set { this.flagValue = Text(value); } }
		public string SetupNameValue { get { return this.setupNameValue; } set { this.setupNameValue = Text(value); } }
		public string DeviceIdValue { get { return this.deviceIdValue; } set { this.deviceIdValue = Text(value); } }
		public string RemarksValue { get { return this.remarksValue; } set { this.remarksValue = Text(value); } }
		/// <summary>
		/// The cast drops any fraction, so a Value of 3.7 reads as 3.
		/// </summary>
		public int MinCount { get { return (int)this.minCount.Value; } set { this.minCount.Value = value; } }
		public int MaxCount { get { return (int)this.maxCount.Value; } set { this.maxCount.Value = value; } }

		/// <summary>
		/// Lower bound of a "date from" row: day and time of day.
		/// </summary>
		public void SetStart(DateTime time)
		{
			// The day is written in the current culture's general format, which includes a
			// midnight time; under en-US, DateTime.MinValue gives "1/1/0001 12:00:00 AM".
			this.startDate = time.Date.ToString(CultureInfo.CurrentCulture);
			// Time parts use two digits in the invariant culture to match the candidate lists, so
			// 7 becomes "07".
			this.startHours = time.Hour.ToString("00", CultureInfo.InvariantCulture);
			this.startMinutes = time.Minute.ToString("00", CultureInfo.InvariantCulture);
			this.startSeconds = time.Second.ToString("00", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Upper bound of a "date to" row: day and time of day.
		/// </summary>
		public void SetEnd(DateTime time)
		{
			// The day and each time part are stored apart, so a later edit through one proxy
			// leaves the other parts unchanged.
			this.endDate = time.Date.ToString(CultureInfo.CurrentCulture);
			this.endHours = time.Hour.ToString("00", CultureInfo.InvariantCulture);
			this.endMinutes = time.Minute.ToString("00", CultureInfo.InvariantCulture);
			this.endSeconds = time.Second.ToString("00", CultureInfo.InvariantCulture);
		}

		#endregion

		#region proxy methods

		private void SetAndOr(string value) { this.andOr = Text(value); }
		private string GetAndOr() { return this.andOr; }
		private string[] GetAndOrCandidates() { return AndOrCandidates; }

		private void SetObject(string value) { this.paramObject = Text(value); }
		private string GetObject() { return this.paramObject; }

		/// <summary>
		/// The object kinds, in the order the editor tests them.
		/// </summary>
		private string[] GetObjectCandidates()
		{
			// A new array is built on each call, so the names follow the option's current values.
			return new string[]
			{
				this.option.ObjectNameFlag,
				this.option.ObjectNameSetup,
				this.option.ObjectNameDevice,
				this.option.ObjectNameDateFrom,
				this.option.ObjectNameDateTo,
				this.option.ObjectNameCount,
				this.option.ObjectNameRemarks,
			};
		}

		private void SetFlag(string value) { this.flagValue = Text(value); }
		private string GetFlag() { return this.flagValue; }
		/// <summary>
		/// Read from the option on each call, so a change to the option's list appears the next
		/// time the candidates are asked for.
		/// </summary>
		private string[] GetFlagCandidates() { return this.option.FlagList; }

		private void SetSetupName(string value) { this.setupNameValue = Text(value); }
		private string GetSetupName() { return this.setupNameValue; }
		private string[] GetSetupNameCandidates() { return this.option.SetupNameList; }

		private void SetDeviceId(string value) { this.deviceIdValue = Text(value); }
		private string GetDeviceId() { return this.deviceIdValue; }
		private string[] GetDeviceIdCandidates() { return this.option.DeviceIdList; }

		private void SetRemarks(string value) { this.remarksValue = Text(value); }
		private string GetRemarks() { return this.remarksValue; }

		private string[] GetHourCandidates() { return HourCandidates; }
		private string[] GetMinuteCandidates() { return MinuteCandidates; }

		private void SetStartHours(string value) { this.startHours = Text(value); }
		private string GetStartHours() { return this.startHours; }
		private void SetStartMinutes(string value) { this.startMinutes = Text(value); }
		private string GetStartMinutes() { return this.startMinutes; }
		private void SetStartSeconds(string value) { this.startSeconds = Text(value); }
		private string GetStartSeconds() { return this.startSeconds; }
		private void SetEndHours(string value) { this.endHours = Text(value); }
		private string GetEndHours() { return this.endHours; }
		private void SetEndMinutes(string value) { this.endMinutes = Text(value); }
		private string GetEndMinutes() { return this.endMinutes; }
		private void SetEndSeconds(string value) { this.endSeconds = Text(value); }
		private string GetEndSeconds() { return this.endSeconds; }

		/// <summary>
		/// Only Value is copied into this row's own object, so the row keeps its object and does
		/// not hold the proxy's one.
		/// </summary>
		private void SetMinCount(IQualifiedDouble qd) { this.minCount.Value = qd.Value; }
		private IQualifiedDouble GetMinCount() { return this.minCount; }
		private void SetMaxCount(IQualifiedDouble qd) { this.maxCount.Value = qd.Value; }
		private IQualifiedDouble GetMaxCount() { return this.maxCount; }

		#endregion

		/// <summary>
		/// Maps null to string.Empty and returns any other text, blanks included, unchanged.
		/// </summary>
		private static string Text(string value)
		{
			return (value == null) ? string.Empty : value;
		}

		// "00", "01", ... up to count - 1
		private static string[] MakeNumbers(int count)
		{
			string[] numbers = new string[count];
			for (int i = 0; i < count; i++)
			{
				// Pads to two digits, so 5 gives "05" and 23 gives "23".
				numbers[i] = i.ToString("00", CultureInfo.InvariantCulture);
			}
			return numbers;
		}
	}
}
