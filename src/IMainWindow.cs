using System.Drawing;

namespace Agilent.B1500.Test.Operation
{
    #region 他のコンポーネントから参照されるインターフェース

    /// <summary>
    /// メインウィンドウへのアクセス可能な操作を持つインターフェースです。
    /// </summary>
    public interface IMainWindow
    {
        /// <summary>
        /// 矩形領域を得る
        /// </summary>
        /// <returns>矩形領域</returns>
        Rectangle GetWorkingArea();
    }

    #endregion
}
