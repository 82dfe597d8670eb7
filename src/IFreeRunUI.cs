using System;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// Free Run機能UIアクセス用のインターフェースです。
    /// </summary>
    public interface IFreeRunUI
    {
        /// <summary>
        /// Free Run ON操作要求イベント
        /// </summary>
        event EventHandler FreeRunOnRequested;

        /// <summary>
        /// Free Run OFF操作要求イベント
        /// </summary>
        event EventHandler FreeRunOffRequested;

        /// <summary>
        /// SaveLastData操作要求イベント
        /// </summary>
        event EventHandler SaveLastDataRequested;

        /// <summary>
        /// Free Run ONの状態を表示する
        /// </summary>
        void IndicateFreeRunOn();

        /// <summary>
        /// Free Run OFFの状態を表示する
        /// </summary>
        void IndicateFreeRunOff();

        /// <summary>
        /// オンオフ可能な状態にする
        /// </summary>
        /// <param name="enabled">true/false:可能/不可能</param>
        void Enable(bool enabled);

        /// <summary>
        /// SaveLastDataの許可・禁止を切り替える
        /// </summary>
        /// <param name="allow">true/false:許可/禁止</param>
        void AllowSaveLastData(bool allow);

        /// <summary>
        /// Runボタンの状態をビジー/待機状態にする
        /// </summary>
        /// <param name="busy">ビジー状態の時はtrue、待機状態の時はfalseを指定する</param>
        void SetBusy(bool busy);
    }
}
