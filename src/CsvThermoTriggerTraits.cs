namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// CsvThermoTriggerTraitsの定義
    /// </summary>
    public static class CsvThermoTriggerTraits
    {
        /// <summary>
        /// TAB(\t)区切り
        /// </summary>
        public const char Tab = '\t';

        /// <summary>
        /// カンマ区切り
        /// </summary>
        public const char Comma = ',';
    }
}
