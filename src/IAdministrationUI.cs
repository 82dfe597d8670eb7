using System;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// シングルモード実行ツールチップUIアクセス用のインターフェースです。
    /// </summary>
    public interface IAdministrationUI
    {
        /// <summary>
        /// Matrixボタンが表示されるかどうか。
        /// </summary>
        bool MatrixButtonVisible { get; set; }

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
    }
}
