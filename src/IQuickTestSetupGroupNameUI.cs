using System;
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.GuiModels;
using FileOp = Agilent.B1500.GuiModels.Applications.FileOp;

namespace Agilent.B1500.Test.Operation
{
    #region 複雑なユーザ入力手続きのインターフェース

    /// <summary>
    /// グループ名ビュウのインターフェースです。
    /// フラグ変更コンボボックス、付け替えボタン、複製ボタンが付いています。
    /// </summary>
    public interface IQuickTestSetupGroupNameUI
    {
        #region イベント

        /// <summary>
        /// 付け替えが要求された場合に発生する
        /// </summary>
        event EventHandler OrganizeGroupRequested;

        /// <summary>
        /// 複製が要求された場合に発生する
        /// </summary>
        event EventHandler DuplicateGroupRequested;

        /// <summary>
        /// グループファイルのインポートが要求された場合に発生する
        /// </summary>
        event FileOp.EventHandler ImportGroupRequested;

        /// <summary>
        /// グループファイルのエクスポートが要求された場合に発生する
        /// </summary>
        event FileOp.EventHandler ExportGroupRequested;

        /// <summary>
        /// グループファイルのエクスポートが要求された場合に発生する
        /// </summary>
        event FileOp.EventHandler QueryGroupExportPath;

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
        /// グループの名前
        /// </summary>
        IDescriptorFieldCoordinator GroupCoordinator { get; }

        #endregion

    }

    #endregion
}
