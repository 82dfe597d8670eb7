using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
    #region 複雑なユーザ入力手続きのインターフェース

    /// <summary>
    /// Quick Test Setup用ビュウのインターフェースです。
    /// </summary>
	public interface IQuickTestSetupUI
	{
		#region イベント
        /// <summary>
        /// システムメニューの両置きがデリゲートされている属性の変更が要求された場合に発生する
        /// </summary>
        event EditMenuChangeRequestEventHandler EditMenuChangeRequest;

        /// <summary>
        /// システムメニューの両置きの中でお気に入りメニューの入れ替えが要求された場合に発生する
        /// </summary>
        event FavoriteMenuChangeRequestEventHandler FavoriteMenuChangeRequest;

        /// <summary>
        /// テスト結果記録チェック変更
        /// </summary>
        event EventHandler RecordingCheckChanged;

        /// <summary>
        /// フラグチェック変更
        /// </summary>
        event EventHandler FlagCheckChanged;

        /// <summary>
        /// Recallが要求された場合に発生する
        /// </summary>
        event EventHandler RecallRequested;

        /// <summary>
        /// Up遷移が要求された場合に発生する
        /// </summary>
        event EventHandler MoveUpRequested;

        /// <summary>
        /// Down遷移が要求された場合に発生する
        /// </summary>
        event EventHandler MoveDownRequested;

        /// <summary>
        /// Renameが要求された場合に発生する
        /// </summary>
        event LabelEditEventHandler RenameRequested;

        /// <summary>
        /// 表示数変更が要求された場合に発生する
        /// </summary>
        event LabelEditEventHandler CountEditRequested;

        /// <summary>
        /// Duplicateが要求された場合に発生する
        /// </summary>
        event EventHandler DuplicateRequested;

        /// <summary>
        /// Deleteが要求された場合に発生する
        /// </summary>
        event EventHandler DeleteRequested;

        /// <summary>
        /// 移動・複製が要求された場合に発生する
        /// </summary>
        event EventHandler MoveAndCopyRequested;

        /// <summary>
        /// 全選択が要求された場合に発生する
        /// </summary>
        event EventHandler SelectAllItemsRequested;


        /// <summary>
        /// ドラッグアンドドロップ可能
        /// </summary>
        event DragAndDropEventHandler DragAndDrop;

        /// <summary>
        /// LOCK解除が要求された場合に発生する
        /// </summary>
        event EventHandler UnlockRequested;

        /// <summary>
        /// 可視になったことが要求された場合に発生する
        /// </summary>
        event EventHandler VisibleChangedRequested;

        /// <summary>
        /// OnHandSetupListにフォーカスが来た時に発生する
        /// </summary>
        event EventHandler GotFocusOhsList;

        /// <summary>
        /// OnHandSetupListからフォーカスが外れた時に発生する
        /// </summary>
        event EventHandler LostFocusOhsList;

        /// <summary>
        /// 一時的Unlockが要求された場合に発生する
        /// </summary>
        event EventHandler TemporaryUnlockRequest;

        /// <summary>
        /// 再Lockが要求された場合に発生する
        /// </summary>
        event EventHandler LockAgainRequest;

        #endregion

        #region プロパティ

        /// <summary>
        /// 有効/無効状態
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// OhsListフォーカス
        /// </summary>
        bool OhsListFocused { get; }

        /// <summary>
        /// 測定結果記録に使用するかどうかフラグの値
        /// </summary>
        bool FlagChecked { get; }

        /// <summary>
        /// 測定結果記録をするか/しないフラグの値
        /// </summary>
        bool RecordingChecked { get; }
        
        /// <summary>
        /// 親要素となるWindowsフォーム
        /// </summary>
        Form ParentForm { get; }

        /// <summary>
        /// グループ名
        /// </summary>
        IQuickTestSetupGroupNameUI GroupName { get; }

        #endregion

        #region 公開メソッド
        /// <summary>
        /// 全項目を選択状態にする
        /// </summary>
        void SelectAllListItems();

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
        /// 選択されている要素のインデックスを返す
        /// </summary>
        /// <returns>選択中の要素のインデックス/該当なし：-1</returns>
        int GetSelectedIndex();

        /// <summary>
        /// 選択中の要素の数を返す
        /// </summary>
        /// <returns>選択中の要素の数</returns>
        int GetSelectedCount();

        /// <summary>
        /// 選択中の(On-Hand Setup List の)配置情報を返す
        /// </summary>
        /// <returns>配置情報</returns>
        OnHandSetupItemCollection GetSelectedItems();
 
        /// <summary>
        /// 画面位置の変換
        /// </summary>
        /// <param name="point">クライアント画面位置</param>
        /// <returns>スクリーン位置</returns>
        Point PointToScreen(Point point);

        /// <summary>
        /// Lock状態のセット
        /// </summary>
        /// <param name="value">現在の状態(Locked = TRUE / UnLocked = FALSE)</param>
        void SetLockState(bool value,string password);

        /// <summary>
        /// Read Only状態のセット
        /// </summary>
        /// <param name="value">現在の状態(Read Only = TRUE / Not Read Only = FALSE)</param>
        void SetReadOnlyState(bool value);

        /// <summary>
        /// Lock状態によるドラッグアンドドロップ時の右クリック処理の一時抑止を実行する
        /// </summary>
        /// <param name="value">現在の状態(許可 no_drag = FALSE/禁止 no_drag = TRUE)</param>
        void SetListViewAllowDrop(bool value);   
 
        /// <summary>
        /// Accountメニューにユーザ名を表示する
        /// </summary>
        void SetAccountMenu();

        /// <summary>
        /// リスト内編集を中断させます
        /// </summary>
        void CancelEdit();

        /// <summary>
        /// Itemizerの設定を行う。
        /// </summary>
        /// <param name="itemizer">Itemizer</param>
        void SetItemizer(IItemizer itemizer);

        #endregion
	}

    #endregion
}
