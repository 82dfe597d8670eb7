using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// 警告:自動生成されたブロックを変更するとエラーが起こることがあります。
    /// </summary>
    public interface ITestResultFilterParamCollectionEditPane : ITestResultFilterParamsEditCoordinatorUI
    {
        /// <summary>
        /// テスト結果フィルタ条件パラメータ集を初期化します。
        /// </summary>
        void Reset();
    }
}
