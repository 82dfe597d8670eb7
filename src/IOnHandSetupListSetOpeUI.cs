using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ServiceInterface;
using FileOp = Agilent.B1500.GuiModels.Applications.FileOp;

namespace Agilent.B1500.Test.Operation
{
    #region 他のコンポーネントから参照されるインターフェース

    /// <summary>
    /// OhsListSetOpeUIで使用する内部UI用のインターフェースです。
    /// </summary>
    public interface IOnHandSetupListSetOpeUI
    {
        #region イベント

        /// <summary>
        /// Addされた場合に発生する
        /// </summary>
        event EventHandler AddClicked;

        /// <summary>
        /// Rename要求された場合に発生する
        /// </summary>
        event EventHandler RenameClicked;

        /// <summary>
        /// Duplicate要求された場合に発生する
        /// </summary>
        event EventHandler DuplicateClicked;

        /// <summary>
        /// Delete要求された場合に発生する
        /// </summary>
        event EventHandler DeleteClicked;

        /// <summary>
        /// Setファイルのインポートが要求された場合に発生する
        /// </summary>
        event FileOp.EventHandler ImportRequested;

        /// <summary>
        /// Exportのファイルパスが要求された場合に発生する
        /// </summary>
        event FileOp.EventHandler QueryExportPath;

        /// <summary>
        /// Setファイルのエクスポートが要求された場合に発生する
        /// </summary>
        event FileOp.EventHandler ExportRequested;

        /// <summary>
        /// 該当コントロールの状態が更新要求された場合に発生する
        /// </summary>
        event EventHandler UpdateButtonsRequested;

        #endregion        

        #region 公開メソッド

        /// <summary>
        /// 画面位置の変換
        /// </summary>
        /// <param name="point">クライアント画面位置</param>
        /// <returns>スクリーン位置</returns>
        Point PointToScreen(Point point);

        /// <summary>
        /// アイテム名情報を表示に反映させます
        /// </summary>
        /// <param name="items">アイテム名情報の文字列配列</param>
        /// <param name="attr">アイテム名の属性の配列(通常のアイテム:0, lock前提のアイテム:1 )</param>
        void Refresh(string[] items,int[] attr);

        /// <summary>
        /// 選択されているインデックスを返す
        /// </summary>
        /// <returns></returns>
        int GetSelectedIndex();

        /// <summary>
        /// 各ボタンの状態を更新します
        /// </summary>
        /// <param name="rename">状態</param>
        /// <param name="duplicate">状態</param>
        /// <param name="delete">状態</param>
        /// <param name="export">状態</param>
        void UpdateButtonsEnabled(bool rename,bool duplicate,bool delete,bool export);

        #endregion

    }

    #endregion
}
