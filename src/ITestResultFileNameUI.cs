using System;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// テスト結果ファイル名用ビューのインターフェースです。
    /// </summary>
    public interface ITestResultFileNameUI
    {
        /// <summary>
        /// Default Nameが選択されたかどうか。
        /// </summary>
        bool DefaultNameSelected { get; set; }

        /// <summary>
        /// Custom Nameが選択されたかどうか。
        /// </summary>
        bool CustomNameSelected { get; set; }

        /// <summary>
        /// 出力されるファイル名の例のテキスト。
        /// </summary>
        string ExampleFileName { get; set; }

        /// <summary>
        /// ファイル名形式の選択状態が変更されたときに発生。
        /// </summary>
        event EventHandler NameFormatSelectChanged;

        /// <summary>
        /// ファイル名書式ボタンがクリックされたときに発生。
        /// </summary>
        event EventHandler NameFormatButtonClicked;
    }
}
