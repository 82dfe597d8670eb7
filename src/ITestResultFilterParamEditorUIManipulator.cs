using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// 警告:自動生成されたブロックを変更するとエラーが起こることがあります。
    /// </summary>
    public interface ITestResultFilterParamEditorUIManipulator : IParamEditorUIManipulator
    {
        /// <summary>AndOr</summary>
        string AndOr { get; set; }
        /// <summary>Value</summary>
        string ParamObject { get; set; }
        /// <summary>Flag</summary>
        string FlagValue { get; set; }
        /// <summary>Setup Name</summary>
        string SetupNameValue { get; set; }
        /// <summary>Start Date</summary>
        string StartDate { get; set; }
        /// <summary>Start(Hours)</summary>
        string StartHours { get; set; }
        /// <summary>Start(Minutes)</summary>
        string StartMinutes { get; set; }
        /// <summary>Start(Seconds)</summary>
        string StartSeconds { get; set; }
        /// <summary>End Date</summary>
        string EndDate { get; set; }
        /// <summary>End(Hours)</summary>
        string EndHours { get; set; }
        /// <summary>End(Minutes)</summary>
        string EndMinutes { get; set; }
        /// <summary>End(Seconds)</summary>
        string EndSeconds { get; set; }
        /// <summary>Min Count</summary>
        string MinCount { get; set; }
        /// <summary>Max Count</summary>
        string MaxCount { get; set; }
        /// <summary>Device ID</summary>
        string DeviceIdValue { get; set; }
        /// <summary>Remarks</summary>
        string RemarksValue { get; set; }
        /// <summary>Operator</summary>
        string StrOperator { get; set; }
        /// <summary>Group Value</summary>
        bool GroupValue { get; set; }

        /// <summary>
        /// 変更AndOrの内容を監視する
        /// </summary>
        void AssertAndOrValueChange();
        /// <summary>
        /// 変更Flagの内容を監視する
        /// </summary>
        void AssertFlagValueChange();
        /// <summary>
        /// 変更Setup Nameの内容を監視する
        /// </summary>
        void AssertSetupNameValueChange();
        /// <summary>
        /// 変更Start(Hours)の内容を監視する
        /// </summary>
        void AssertStartHoursChange();
        /// <summary>
        /// 変更Start(Minutes)の内容を監視する
        /// </summary>
        void AssertStartMinutesChange();
        /// <summary>
        /// 変更Start(Seconds)の内容を監視する
        /// </summary>
        void AssertStartSecondsChange();
        /// <summary>
        /// 変更End(Hours)の内容を監視する
        /// </summary>
        void AssertEndHoursChange();
        /// <summary>
        /// 変更End(Minutes)の内容を監視する
        /// </summary>
        void AssertEndMinutesChange();
        /// <summary>
        /// 変更End(Seconds)の内容を監視する
        /// </summary>
        void AsserEndSecondsChange();
        /// <summary>
        /// 変更Min Countの内容を監視する
        /// </summary>
        void AssertMinCountChange();
        /// <summary>
        /// 変更Max Countの内容を監視する
        /// </summary>
        void AssertMaxCountChange();
        /// <summary>
        /// 変更Device IDの内容を監視する
        /// </summary>
        void AssertDeviceIdValueChange();
        /// <summary>
        /// 変更Remarksの内容を監視する
        /// </summary>
        void AssertRemarksValueChange();
    }
}
