using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// テスト結果ファイル形式用ビューのインターフェースです。
    /// </summary>
    public interface ITestResultFileTypeUI : IItemizing
    {
        /// <summary>
        /// RAW形式が選択されたかどうか。
        /// </summary>
        bool RawFormatSelected { get; set; }

        /// <summary>
        /// RAW形式でかつZip圧縮されたかどうか
        /// </summary>
        bool RawZipFormatSelected { get; set; }

        /// <summary>
        /// CSV形式が選択されたかどうか。
        /// </summary>
        bool CsvFormatSelected { get; set; }

        /// <summary>
        /// XML形式が選択されたかどうか。
        /// </summary>
        bool XmlFormatSelected { get; set; }

        /// <summary>
        /// XSLT形式が選択されたかどうか。
        /// </summary>
        bool XsltFormatSelected { get; set; }

        /// <summary>
        /// 選択されている拡張子つきテキストファイル形式
        /// </summary>
        bool TextFileFormatSelected { get; set; }

        /// <summary>
        /// XSLTファイルのパス名。
        /// </summary>
        string XsltPathName { get; set; }

        /// <summary>
        /// 拡張子つきテキストファイル表示用拡張子文字列
        /// </summary>
        string ExtensionText { get; set; }
        
        /// <summary>
        /// XSLTフォーマットパス名が変更されたときに発生。
        /// </summary>
        event EventHandler XsltPathNameChanged;

        /// <summary>
        /// XSLTフォーマットが選択されたときに発生。
        /// </summary>
        event EventHandler XsltFormatSelectedChanged;
    }
}
