using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.GuiModels;
using FileOp = Agilent.B1500.GuiModels.Applications.FileOp;

namespace Agilent.B1500.Test.Operation
{
    #region 他のコンポーネントから参照されるインターフェース

    /// <summary>
    /// OnHandSetupListコンテナのインターフェースです。
    /// </summary>
    public interface IOnHandSetupListSetUI
    {
        #region イベント

        /// <summary>
        /// 付け替えが要求された場合に発生する
        /// </summary>
        event EventHandler OrganizationRequested;

        /// <summary>
        /// リネームが要求された場合に発生する
        /// </summary>
        event EventHandler RenameRequested;

        /// <summary>
        /// 複製が要求された場合に発生する
        /// </summary>
        event EventHandler DuplicateRequested;

        /// <summary>
        /// 削除が要求された場合に発生する
        /// </summary>
        event EventHandler DeleteRequested;

        /// <summary>
        /// 一括削除が要求された場合に発生する
        /// </summary>
        event EventHandler DeleteAllRequested;

        /// <summary>
        /// グループ削除が要求された場合に発生する
        /// </summary>
        event EventHandler DeleteGroupRequested;

        /// <summary>
        /// グループ追加が要求された場合に発生する
        /// </summary>
        event EventHandler AddGroupRequested;

        /// <summary>
        /// グループのリネームが要求された場合に発生する
        /// </summary>
        event EventHandler RenameGroupRequested;

        /// <summary>
        /// グループの複製が要求された場合に発生する
        /// </summary>
        event EventHandler DuplicateGroupRequested;

        /// <summary>
        /// Passwordの設定が要求された場合に発生する
        /// </summary>
        event EventHandler PasswordSettingRequested;

        /// <summary>
        /// Read Onlyが要求された場合に発生する
        /// </summary>
        event EventHandler ReadOnlyRequested;

        /// <summary>
        /// Password Unlockが要求された場合に発生する
        /// </summary>
        event EventHandler PasswordUnlockRequested;

        /// <summary>
        /// プリセットインポートが要求された場合に発生する
        /// </summary>
        event FileOp.EventHandler PresetGroupImportRequested;

        /// <summary>
        /// プリセットエクスポートの時のパスを指示する場合に発生する
        /// </summary>
        event FileOp.EventHandler QueryPresetGroupExportPath;

        /// <summary>
        /// プリセットエクスポートが要求された場合に発生する
        /// </summary>
        event FileOp.EventHandler PresetGroupExportRequested;

        /// <summary>
        /// エクスポートが要求された場合に発生する
        /// </summary>
        event OnHandSetupFileOpEventHandler ExportRequest;

        /// <summary>
        /// インポートが要求された場合に発生する
        /// </summary>
        event FileOp.EventHandler ImportRequest;

        /// <summary>
        /// グループプロパティの表示が要求された場合に発生する
        /// </summary>
        event EventHandler GroupPropertiesRequest;

        /// <summary>
        /// セットアッププロパティの表示が要求された場合に発生する
        /// </summary>
        event EventHandler SetupPropertiesRequest;

        /// <summary>
        /// Large Icons表示の指示が要求された場合に発生する
        /// </summary>
        event EventHandler ViewLargeIconsRequest;

        /// <summary>
        /// Small Icons表示の指示が要求された場合に発生する
        /// </summary>
        event EventHandler ViewSmallIconsRequest;

        /// <summary>
        /// 一時的Unlock指示が要求された場合に発生する
        /// </summary>
        event EventHandler TemporaryUnlockRequest;

        /// <summary>
        /// 再Lock指示が要求された場合に発生する
        /// </summary>
        event EventHandler LockAgainRequest;       

        /// <summary>
        /// システムメニューの両置きがデリゲートされている属性の変更が要求された場合に発生する
        /// </summary>
        event EditMenuChangeRequestEventHandler EditMenuChangeRequest;

        /// <summary>
        /// システムメニューの両置きの中でお気に入りメニューの入れ替えが要求された場合に発生する
        /// </summary>
        event FavoriteMenuChangeRequestEventHandler FavoriteMenuChangeRequest;

        #endregion

        #region プロパティ

        /// <summary>
        /// 表示する/しない
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// グループ名プロパティ
        /// </summary>
        string GroupName { get; }

        /// <summary>
        /// 親要素となるWindowsフォーム
        /// </summary>
        Form ParentForm { get; }

        /// <summary>
        /// グループ名を格納しているコーディネイター
        /// </summary>
        IDescriptorFieldCoordinator GroupCoordinator { get; }

        /// <summary>
        /// リスト表示uiのプロパティ
        /// </summary>
        IOnHandSetupListUI SetupListUI { get; }

        #endregion

        #region パブリック メソッド
        /// <summary>
        /// 画面位置の変換
        /// </summary>
        /// <param name="point">クライアント画面位置</param>
        /// <returns>スクリーン位置</returns>
        Point PointToScreen(Point point);


        /// <summary>
        /// Pushes the lock, read-only and password state to the list view together, so the three
        /// never disagree.
        /// </summary>
        void SetAttribute(bool locked, bool readOnly, string password);

        /// <summary>
        /// Toggles whether items may be dropped onto the list view, for example while the list is
        /// locked.
        /// </summary>
        void SetListViewAllowDrop(bool allowed);

        /// <summary>
        /// レジスターが保存可能かどうか設定する
        /// </summary>
        /// <param name="value">保存可能な場合はtrue</param>
        void SetRegisterUIStoreEnabled(bool value);

        /// <summary>
        /// 表示処理
        /// </summary>
        /// <param name="bLarge">大きく表示する/しない</param>
        void setViewStyle(bool bLarge);

        #endregion        
    }

    #endregion
}
