using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// 測定ツールバーUIアクセス用のインターフェースです。
    /// </summary>
    public interface ITestExecutionToolbarUI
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
        /// SaveLastDataイベント
        /// </summary>
        event EventHandler SaveLastDataRequested;

        /// <summary>
        /// Graph Listイベント
        /// </summary>
        event EventHandler GraphList;

        /// <summary>
        /// Calibrationイベント
        /// </summary>
        event EventHandler Calibration;

        /// <summary>
        /// Configurationイベント
        /// </summary>
        event EventHandler Configuration;

        /// <summary>
        /// Matrix Operationイベント
        /// </summary>
        event EventHandler MatrixOperation;

        /// <summary>
        /// Standbyイベント
        /// </summary>
        event EventHandler Standby;

        /// <summary>
        /// コーディネータ
        /// </summary>
        INumericTextFieldCoordinator CounterCoordinator { get; }

        /// <summary>
        /// コーディネータ
        /// </summary>
        IStringTextFieldCoordinator TargetIdCoordinator { get; }

        /// <summary>
        /// 許可制御フラグ
        /// </summary>
        bool AllowSaveLastDataEnable
        {
            // Read-only here; the value is changed through AllowSaveLastData, which both sets this
            // flag and controls the SaveLastData button.
            get;
        }

        /// <summary>
        /// ワークスペース名の値
        /// </summary>
        string WorkspaceNameText { get; set; }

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
        /// Counterが有効かどうか。
        /// </summary>
        bool CounterEnabled { get; set; }

        /// <summary>
        /// Counter Resetボタンが有効かどうか。
        /// </summary>
        bool CounterResetButtonEnabled { get; set; }

        /// <summary>
        /// Matrixボタンが表示されるかどうか。
        /// </summary>
        bool MatrixButtonVisible { get; set;}

        /// <summary>
        /// SaveLastDataボタンが有効かどうか。
        /// </summary>
        bool SaveLastDataButtonButtonEnabled { get; set; }

        /// <summary>
        /// Workspace名テキストボックスの幅。
        /// </summary>
        int WorkspaceNameWidth { get; set; }

        /// <summary>
        /// ツールバーの幅
        /// </summary>
        int ToolbarWidth { get; set; }

        /// <summary>
        /// Dockスタイルの設定
        /// </summary>
        DockStyle Dock { get; set; }

        /// <summary>
        /// SaveLastDataの許可・禁止を切り替える
        /// </summary>
        void AllowSaveLastData(bool allow);

        /// <summary>
        /// Runボタンの状態をビジー/待機状態にする
        /// </summary>
        /// <param name="busy">ビジー状態の時はtrue、待機状態の時はfalseを指定する</param>
        void SetBusy(bool busy);

        /// <summary>
        /// フォーカストップに戻して終了する
        /// </summary>
        /// <returns>falseはメソッドの途中で終了したので、Returnをかけて当該ボタンに戻っていく</returns>
        bool ToolbarCounterBoxCheck();

        /// <summary>
        /// Toolbarのデフォルト表示状態を戻す。
        /// </summary>
        void DefaultToolStrip();

        /// <summary>
        /// ワークスペース名の表示/非表示。
        /// </summary>
        /// <param name="visible">表示:true,非表示:false。</param>
        void WorkspaceNameVisible(bool visible);

        /// <summary>
        /// 実行ツールの表示/非表示。
        /// </summary>
        /// <param name="visible">表示:true,非表示:false。</param>
        void RunControlVisible(bool visible);

        /// <summary>
        /// 測定回数の表示/非表示。
        /// </summary>
        /// <param name="visible">表示:true,非表示:false。</param>
        void CounterVisible(bool visible);

        /// <summary>
        /// デバイスIDの表示/非表示。
        /// </summary>
        /// <param name="visible">表示:true,非表示:false。</param>
        void DeviceIDVisible(bool visible);

        /// <summary>
        /// 管理ツールの表示/非表示。
        /// </summary>
        /// <param name="visible">表示:true,非表示:false。</param>
        void AdminToolsVisible(bool visible);

        /// <summary>
        /// 入力支援ツールの表示/非表示。
        /// </summary>
        /// <param name="visible">表示:true,非表示:false。</param>
        void InputAssistanceToolStripVisible(bool visible, bool relocatable);

        /// <summary>
        /// Run animationの表示/非表示。
        /// </summary>
        /// <param name="visible">表示:true,非表示:false。</param>
        void RunAnimationVisible(bool visible);

        /// <summary>
        /// Run Control要素にフォーカスを当てる
        /// </summary>
        void RunControlFoucs();

        /// <summary>
        /// Counter Box要素にフォーカスを当てる
        /// </summary>
        void CounterFoucs();
	}
}
