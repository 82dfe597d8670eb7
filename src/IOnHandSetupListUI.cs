using System;
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// On-Hand Setup Listで使用する内部UI用のインターフェースです。
    /// </summary>
    public interface IOnHandSetupListUI
    {
        #region イベント

        /// <summary>
        /// Recallが要求された場合に発生する
        /// </summary>
        event EventHandler RecallRequested;

        /// <summary>
        /// Renameが要求された場合に発生する
        /// </summary>
        event LabelEditEventHandler RenameRequested;

        /// <summary>
        /// Deleteが要求された場合に発生する
        /// </summary>
        event EventHandler DeleteRequested;

        /// <summary>
        /// リスト内の選択要素が変化した場合に発生する
        /// </summary>
        event EventHandler SelectChanged;

        /// <summary>
        /// ドラッグアンドドロップ可能
        /// </summary>
        event DragAndDropEventHandler DragAndDrop;

        /// <summary>
        /// 一時的Unlockが要求された場合に発生する
        /// </summary>
        event EventHandler TemporaryUnlockRequest;

        /// <summary>
        /// 再Lockが要求された場合に発生する
        /// </summary>
        event EventHandler LockAgainRequest;

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 配置情報すべてを返す
        /// </summary>
        /// <returns>配置情報</returns>
        OnHandSetupItemCollection GetItems();

        /// <summary>
        /// 選択されている配置情報を返す
        /// </summary>
        /// <returns>配置情報</returns>
        OnHandSetupItemCollection GetSelectedItems();

        /// <summary>
        /// リストの最後に追加する
        /// </summary>
        /// <param name="items">追加する配置情報</param>
        void AddRangeListItems(OnHandSetupItemCollection items);

        /// <summary>
        /// 指定要素を移動する
        /// </summary>
        /// <param name="from">今の位置</param>
        /// <param name="to">移動先</param>
        void MoveListItem(int from,int to);

        /// <summary>
        /// 指定要素を削除する
        /// </summary>
        /// <param name="index">削除対象の位置</param>
        void RemoveListItemAt(int index);

        /// <summary>
        /// 指定要素を置換する
        /// </summary>
        /// <param name="item">設定したい配置情報</param>
        /// <param name="index">指定要素の位置</param>
        void ReplaceListItem(OnHandSetupItem item,int index);

        /// <summary>
        /// 選択中の要素を編集状態にする
        /// </summary>
        void BeginEditSelected();

        #endregion

        #region プロパティ

        /// <summary>
        /// クリックした配置情報
        /// </summary>
        OnHandSetupItem ClickItem { get; }

        #endregion
    }
}
