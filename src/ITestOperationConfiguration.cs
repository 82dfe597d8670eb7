/*
 * Exposes, read-only, the configuration a test operation UI reads: a primitive test configuration
 * object and a flag saying whether Matrix is supported.
 */
using Agilent.B1500.Test.Operation.PrimitiveTest;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// 測定部コンフィグレーションUIアクセス用のインターフェースです。
    /// </summary>
    public interface ITestOperationConfiguration
    {
        /// <summary>
        /// プリミティブテストコンフィグレーションを取得する
        /// </summary>
        IPrimitiveTestOperationConfiguration PrimitiveTestOperationConfiguration
        {
            // Getter only, so callers cannot replace the configuration object.
            get;
        }

        /// <summary>
        /// Matrixサポートできるかどうかを取得する
        /// </summary>
        bool MatrixSupported
        {
            get;
        }
    }
}
