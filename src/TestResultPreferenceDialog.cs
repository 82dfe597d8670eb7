/*
 * Shows a TestResultPreferenceUI control in a fixed-size dialog and passes its OK, Apply, Cancel
 * and factory-default buttons on to that control. Call SetValues before showing the dialog so the
 * control receives the preference and recording setup. OK and Apply both call UpdateValues and
 * then raise the Apply event, and OK also closes the dialog. Cancel closes without calling
 * UpdateValues.
 */
using System;
using System.Windows.Forms;
using Agilent.B1500.Profile;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// テスト結果リスト設定画面。
    /// .NET用のダイアログ画面のハンドラ。
    /// </summary>
    public partial class TestResultPreferenceDialog : AutoForm
    {
        #region メンバー変数

        private Preference userPreference;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TestResultPreferenceDialog()
        {
            InitializeComponent();

            // Seeding apply with the empty Fallback handler keeps it non-null, so OnApply can
            // invoke it without a null check even when nobody has subscribed.
            this.apply = new EventHandler(Fallback);
        }

        /// <summary>
        /// 表示の初期状態を設定する
        /// </summary>
        /// <param name="preference">現状の設定値を表すユーザー環境設定</param>
        public void SetValues(Preference preference, ITestRecordingSetup testRecordingSetup)
        {
            // Keeps the same preference object that is handed to the control.
            userPreference = preference;
            testResultPreferenceUI.SetValues(userPreference, testRecordingSetup);
        }

        /// <summary>
        /// 適用要求関数デリゲート
        /// </summary>
        public event EventHandler Apply
        {
            add { apply += value; }
            remove { apply -= value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Gives all four buttons the same ButtonTraits styling after the base load.
            ButtonTraits m_traits = new ButtonTraits();
            m_traits.ApplyTo(this.okButton);
            m_traits.ApplyTo(this.cancelButton);
            m_traits.ApplyTo(this.applyButton);
            m_traits.ApplyTo(this.factoryDefaultButton);
        }

        #region メソッド

        /// <summary>
        /// 適用要求関数デリゲートを呼び出す
        /// </summary>
        protected void OnApply()
        {
            apply(this, EventArgs.Empty);
        }

        #endregion

        #region イベントハンドラ

        private void factoryDefaultButton_Click(object sender,EventArgs e)
        {
            testResultPreferenceUI.SetDefaultValues();
        }
        private void okButton_Click(object sender,EventArgs e)
        {
            // UpdateValues runs before OnApply, so Apply handlers run only after the control has
            // written back the edited values.
            testResultPreferenceUI.UpdateValues();
            this.OnApply();
            this.Close();
        }
        private void applyButton_Click(object sender,EventArgs e)
        {
            // Same as OK, but the dialog stays open.
            testResultPreferenceUI.UpdateValues();
            OnApply();
        }
        private void cancelButton_Click(object sender,EventArgs e)
        {
            // Closes without calling UpdateValues or raising Apply.
            this.Close();
        }
        #endregion
        
        #region 適用要求関数デリゲート

        private void Fallback(
                    object sender,
                    EventArgs e)
        {
        }

        /// <summary>
        /// Private backing event; the public Apply accessors add and remove handlers here.
        /// </summary>
        private event EventHandler apply;

        #endregion
    }
}
