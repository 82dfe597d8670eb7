using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// 測定UIアクセス用のインターフェースです。
    /// </summary>
    public interface ITestExecutionUI
    {
        /// <summary>
        /// Singleイベント
        /// </summary>
        event EventHandler Single;

        /// <summary>
        /// Appendイベント
        /// </summary>
        event EventHandler Append;

        /// <summary>
        /// Abortイベント
        /// </summary>
        event EventHandler Abort;

        /// <summary>
        /// Repeatイベント
        /// </summary>
        event EventHandler Repeat;

        /// <summary>
        /// Counter Resetイベント
        /// </summary>
        event EventHandler CounterReset;

        /// <summary>
        /// システムメニューの両置きがデリゲートされている属性の変更が要求された場合に発生する
        /// </summary>
        event EditMenuChangeRequestEventHandler EditMenuChangeRequest;

        /// <summary>
        /// コーディネータ
        /// </summary>
        INumericTextFieldCoordinator CounterCoordinator { get; }

        /// <summary>
        /// Run Optionダイアログ
        /// </summary>
        RunOptionUI RunOption{get;}

        /// <summary>
        /// Singleボタンが有効かどうか。
        /// </summary>
        bool SingleButtonEnabled { get; set; }

        /// <summary>
        /// Appendボタンが有効かどうか。
        /// </summary>
        bool AppendButtonEnabled { get; set; }

        /// <summary>
        /// Repeatボタンが有効かどうか。
        /// </summary>
        bool RepeatButtonEnabled { get; set; }

        /// <summary>
        /// Abortボタンが有効かどうか。
        /// </summary>
        bool AbortButtonEnabled { get; set; }

        /// <summary>
        /// RunOptionボタンが有効かどうか。
        /// </summary>
        bool RunOptionButtonEnabled { get; set; }

        /// <summary>
        /// Counterが有効かどうか。
        /// </summary>
        bool CounterEnabled { get; set; }

        /// <summary>
        /// Counter Resetボタンが有効かどうか。
        /// </summary>
        bool CounterResetButtonEnabled { get; set; }

        /// <summary>
        /// Free Run状態表示をONにする
        /// </summary>
        void IndicateFreeRunOn();

        /// <summary>
        /// Free Run状態表示をOFFにする
        /// </summary>
        void IndicateFreeRunOff();

        /// <summary>
        /// RunOptionDlg内にˇのColumnHeaderがひとつも設定がされていない場合
        /// かつRecordingがチェックされている場合警告を出す。
        /// </summary>
        bool ValueCheck();        
    }
}
