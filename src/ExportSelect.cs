namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// 選択ステート
    /// </summary>
    internal enum ExportSelect
    {
        /// <summary>初期/解除</summary>
        Init = 0,
        /// <summary>テスト結果を選択中</summary>
        TestResult,
        /// <summary>圧縮形式を選択中</summary>
        Compressed,
        /// <summary>Csv形式を選択中</summary>
        CSV,
        /// <summary>Xml形式を選択中</summary>
        XML,
        /// <summary>独自仕様を選択中</summary>
        Customized
    }
}
