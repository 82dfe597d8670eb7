using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// 警告:自動生成されたブロックを変更するとエラーが起こることがあります。
    /// </summary>
    public interface ITestResultFilterParamsEditCoordinatorUI : IParamsEditCoordinatorUI
    {
        /// <summary>
        /// 現在のテスト結果フィルタ条件パラメータエディタのコレクションを取得します。
        /// </summary>
        ITestResultFilterParamEditorCollectionUI Editors { get; }
    }
}
