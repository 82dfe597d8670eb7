using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// 警告:自動生成されたブロックを変更するとエラーが起こることがあります。
    /// </summary>
    public interface ITestResultFilterParamEditorUI : ITestResultFilterParamEditorUIManipulator, ITestResultFilterParamEditorUIEvent, IItemizing, IMessaging
    {
        /// <summary>
        /// キーパッドにフックさせる
        /// </summary>
        /// <param name="keypad">キーパッド</param>
        void SetKeypad(NumericKeyPad keypad);
        /// <summary>
        /// ANDかORがセットされるときの処理を制御させる
        /// </summary>
        /// <param name="enable">enable_flag</param>
        void SetAndOrEnable(bool enable);
    }
}
