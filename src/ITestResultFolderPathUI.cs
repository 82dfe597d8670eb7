using System;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// テスト結果ファイル格納パス用ビューのインターフェースです。
    /// </summary>
    public interface ITestResultFolderPathUI
    {
        /// <summary>
        /// 格納パス名。
        /// </summary>
        string ExportPathName { get; set; }

        /// <summary>
        /// 名前が変更されたときに発生。
        /// </summary>
        event EventHandler ExportPathNameChanged;
    }
}
