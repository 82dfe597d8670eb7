using System;
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{

    #region 他のコンポーネントから参照されるインターフェース

    /// <summary>
    /// On-Hand Setup Registerで使用する内部UI用のインターフェースです。
    /// </summary>
    public interface IOnHandSetupRegisterUI
    {
        #region イベント

        /// <summary>
        /// Storeが要求された場合に発生する
        /// </summary>
        event EventHandler StoreRequested;

        /// <summary>
        /// Recallが要求された場合に発生する
        /// </summary>
        event EventHandler RecallRequested;

        #endregion

        #region プロパティ

        /// <summary>
        /// 表示する/しない
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Enabledする/しない
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Storeボタンの Enabled [Disabled] 設定
        /// </summary>
        bool StoreEnabled { get; set; }

        /// <summary>
        /// Recallボタンの Enabled [Disabled] 設定
        /// </summary>
        bool RecallEnabled { get; set; }

        #endregion

    }

    #endregion
}
