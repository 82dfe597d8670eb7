using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// 警告:自動生成されたブロックを変更するとエラーが起こることがあります。
    /// </summary>
    public interface ITestResultFilterParamEditorUIEvent : IParamEditorUIEvent
    {
        /// <summary>
        /// プロパティ[OpbjectType_Changed]値がUI変更により変更されたときに発生します。
        /// </summary>
        event ParamEditEventHandler ObjectType_Changed;
    }
}
