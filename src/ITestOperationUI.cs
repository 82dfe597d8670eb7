using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// Primitive用ビュウのインターフェースです。
    /// </summary>
    public interface ITestOperationUI : IDisposable
    {
        /// <summary>
        /// Controlのプロパティ
        /// プロパティです
        /// </summary>
        Control Control { get; }

        /// <summary>
        /// 親要素となるWindowsフォーム
        /// </summary>
        Form ParentForm { get; }

        /// <summary>
        /// 測定設定ビュー
        /// </summary>
        ITestSetupUI SetupUI { get; }

        /// <summary>
        /// 測定結果リストビュー。
        /// </summary>
        ITestResultListUI ResultListUI { get; }

        /// <summary>
        /// OnHandSetupListセットのUIを返す
        /// </summary>
        IOnHandSetupListSetUI OHSLSetUI { get; }

        /// <summary>
        /// OnHandSetupRegisterUIを返す
        /// </summary>
        IOnHandSetupRegisterUI OHSRegisterUI { get; }

        /// <summary>
        /// 測定実行の入出力部。
        /// </summary>
        ITestExecutionUI ExecutionUI { get; }

        /// <summary>
        /// TestTargetIdUI
        /// </summary>
        ITestTargetIdUI TargetIdUI { get; }

        /// <summary>
        /// テストオペレーションUIのスプリッタの位置を設定する。取得する。
        /// </summary>
        int TestOpSplitterDistance { get; set; }

        /// <summary>
        /// テスト設定UIのスプリッタの位置を設定する。取得する。
        /// </summary>
        int TestSetupSplitterDistance { get; set; }

        /// <summary>
        /// スプリッタのを利用可能/不可ををセットするのかパブリックにセットするのパラメータ
        /// </summary>
        bool SplitterFixedFlag { set; }

        #region メソッドです
        /// <summary>
        /// 測定結果リストを最大化する。
        /// </summary>
        void ExpandTestResultListArea();

        /// <summary>
        /// 最大化された測定結果リストを元に戻す。
        /// </summary>
        void UnexpandTestResultListArea();

        /// <summary>
        /// 測定結果リストを見せる/隠す。
        /// </summary>
        /// <param name="visible">見せる:true,隠す:false。</param>
        void ResultListAreaVisible(bool visible);

        /// <summary>
        /// 測定実行エリアを見せる/隠す。
        /// </summary>
        /// <param name="visible">見せる:true,隠す:false。</param>
        void RunAreaVisble(bool visible);

        /// <summary>
        /// My favoriteを見せる/隠す。
        /// </summary>
        /// <param name="visible">見せる:true,隠す:false。</param>
        void FavoriteAreaVisible(bool visible);

        /// <summary>
        /// OnHandSetupListパネルを見せる。
        /// </summary>
        void OhslPanelVisible();

        /// <summary>
        /// 測定パネルへの測定操作スプリッタを規定値にする。
        /// </summary>
        void SetDefaultTestOpSplitterDistance();

        /// <summary>
        /// 測定結果リストへの測定操作スプリッタの高さを指定する。
        /// </summary>
        void SetresultListHeight(int height);

        /// <summary>
        /// 測定結果リストへの測定操作スプリッタの高さを規定値にする。
        /// </summary>
        void SetDefaultResultListHeight();

        /// <summary>
        /// my favorite幅
        /// </summary>
        int MyFavoriteWidth { get; set; }
        #endregion

        /// <summary>
        /// スプリッタの表示・制御を切り替えます
        /// </summary>
        /// <param name="fixedFlag">true:表示制御状態/false：変更可能状態</param>
        void FixedLayout(bool fixedFlag, bool relocatable);

        /// <summary>
        /// リレー式用UI初期状態にする
        /// </summary>
        void SetDefault(bool testPageFlag,bool relocatable);

    	/// <summary>
    	/// Updates the account menu to match the given user account state.
    	/// </summary>
    	void SetAccountMenu(MenuStateList.UserAccountState userState);

        /// <summary>
        /// Switches the favorite area's icons between large and small views; the flag selects the
        /// size.
        /// </summary>
        void SetFavoriteIconViewStyle(bool iconSize);
        /// <summary>
        /// Switches the library area's icons between large and small views, the same way as the
        /// favorite area.
        /// </summary>
        void SetLibraryIconViewStyle(bool iconSize);
    }
}
