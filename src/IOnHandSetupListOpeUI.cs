using System;
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
    #region 他のコンポーネントから参照されるインターフェース

    /// <summary>
    /// On-Hand Setup Listで使用する内部UI用のインターフェースです。
    /// </summary>
    public interface IOnHandSetupListOpeUI
    {
        #region イベント

        /// <summary>
        /// リスト内の選択要素が変化した場合に発生する
        /// </summary>
        event EventHandler SelectedIndexChanged;

        /// <summary>
        /// Rename編集開始トリガが発生した場合に呼び出される
        /// </summary>
        event EventHandler RenameStarted;

        /// <summary>
        /// Renameが要求された場合に発生する
        /// </summary>
        event LabelEditEventHandler RenameRequested;

        /// <summary>
        /// Duplicateが要求された場合に発生する
        /// </summary>
        event EventHandler DuplicateRequested;

        /// <summary>
        /// Deleteが要求された場合に発生する
        /// </summary>
        event EventHandler DeleteRequested;

        /// <summary>
        /// フォーカスを得たた場合に発生する
        /// </summary>
        event EventHandler ListFocused;

        /// <summary>
        /// ドラッグアンドドロップ可能
        /// </summary>
        event DragAndDropEventHandler DragAndDrop;

        /// <summary>
        /// ボタンの状態の更新が要求された場合に発生する
        /// </summary>
        event EventHandler UpdateButtonsRequested;

        #endregion

        #region プロパティ

        /// <summary>
        /// 編集可能/不可能状態
        /// </summary>
        OnHandSetupListOperationUI.CheckLockedStateDelegate CheckLockedState { set; }

        /// <summary>
        /// Groupコーディネイター
        /// </summary>
        IDescriptorFieldCoordinator GroupCoordinator { get; }

        /// <summary>
        /// 有効/無効状態
        /// </summary>
        bool Enabled { get; set; }

        #endregion

        #region 公開メソッド
        /// <summary>
        /// 内容を更新する
        /// </summary>
        /// <param name="ohsList">新しい配置情報の一覧</param>
        void Refresh(OnHandSetupItemCollection ohsList);

        /// <summary>
        /// 指定した位置の要素を置換する
        /// </summary>
        /// <param name="item">設定したい配置情報</param>
        /// <param name="index">位置</param>
        void ReplaceListItem(OnHandSetupItem item,int index);

        /// <summary>
        /// 指定した位置の要素を削除する
        /// </summary>
        /// <param name="indices">削除する要素の指定</param>
        void RemoveListItems(int[] indices);

        /// <summary>
        /// 選択中の要素をリセットする
        /// </summary>
        void ClearSelection();

        /// <summary>
        /// 要素の数を返す
        /// </summary>
        /// <returns>要素の数</returns>
        int GetItemCount();

        /// <summary>
        /// 選択中の要素の数を返す
        /// </summary>
        /// <returns>選択中の要素の数</returns>
        int GetSelectedCount();

        /// <summary>
        /// 選択中の要素のインデックスを返す
        /// </summary>
        /// <returns>選択中の要素のインデックス</returns>
        int[] GetSelectedIndices();

        /// <summary>
        /// ボタンの状態を更新する
        /// </summary>
        /// <param name="bSelectAll">全選択のイネーブル状態</param>
        /// <param name="bUnselectAll">全解除のイネーブル状態</param>
        /// <param name="bRename">リネームのイネーブル状態</param>
        /// <param name="bDuplicate">複製のイネーブル状態</param>
        /// <param name="bDelete">削除のイネーブル状態</param>
		void UpdateButtonsEnabled(bool bSelectAll,bool bUnselectAll,bool bRename,bool bDuplicate,bool bDelete);

        /// <summary>
        /// Itemizerの設定を行う。
        /// </summary>
        /// <param name="itemizer">Itemizer</param>
        void SetItemizer(IItemizer itemizer);

        #endregion
    }

    #endregion
}
