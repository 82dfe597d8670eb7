using System;
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ServiceInterface;


namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// On-Hand Setup List Move&Copy Dialog
    /// </summary>
    public interface IOnHandSetupMoveCopyUI
    {
        #region イベント

        /// <summary>
        /// 右のリストに移動ボタンがクリックされた時
        /// </summary>
        event EventHandler MoveRightClicked;

        /// <summary>
        /// 左のリストに移動ボタンがクリックされた時
        /// </summary>
        event EventHandler MoveLeftClicked;

        /// <summary>
        /// Copyチェックボックスの値が変更された時
        /// </summary>
        event EventHandler CopyCheckedChanged;

        #endregion

        #region プロパティ

        /// <summary>
        /// copyチェックボックスの取得
        /// </summary>
        bool CopyChecked { get; }

        /// <summary>
        /// CopyCheckEnabledの設定と取得
        /// </summary>
        bool CopyCheckEnabled { get; set; }

        /// <summary>
        /// MoveRightの設定と取得
        /// </summary>
        bool MoveRightEnabled { get; set; }

        /// <summary>
        /// MoveLeftの設定と取得
        /// </summary>
        bool MoveLeftEnabled { get; set; }

        /// <summary>
        /// 右のOhsListの取得
        /// </summary>
        IOnHandSetupListOpeUI OhsListRight { get; }

        /// <summary>
        /// 左のOhsListの取得
        /// </summary>
        IOnHandSetupListOpeUI OhsListLeft { get; }
        #endregion

    }
}
