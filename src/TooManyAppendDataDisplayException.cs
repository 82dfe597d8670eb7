/*
 * An NLS exception that carries a maximum count, keeps it across serialization under a qualified
 * MaxCount key, and passes it as the argument of its localized message.
 */
using System.Runtime.Serialization;

using Agilent.B1500.Nls;


namespace Agilent.B1500.Test.Operation {
    public class TooManyAppendDataDisplayException : NlsException {
        private readonly int maxCount;

        public TooManyAppendDataDisplayException(int maxCount) {
            this.maxCount = maxCount;
        } // TooManyAppendDataDisplayException(int)

        /// <summary>
        /// Reads maxCount from the same qualified key GetObjectData writes, so both key names must
        /// stay in step.
        /// </summary>
        public TooManyAppendDataDisplayException(SerializationInfo info, StreamingContext context)
                : base(info, context) {
            this.maxCount = info.GetInt32(Qualify("MaxCount"));
        } // TooManyAppendDataDisplayException(SerializationInfo,StreamingContext)

        public int MaxCount {
            get { return this.maxCount; }
        } // MaxCount

        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
            info.AddValue(Qualify("MaxCount"), this.maxCount);
        } // GetObjectData()

        /// <summary>
        /// Passes maxCount as the message argument; a limit of 10 reaches the text for the key as
        /// 10.
        /// </summary>
        protected override NlsMessage CreateNlsMessage(string key) {
            return new NlsMessage(key, this.maxCount);
        } // CreateNlsMessage()
    } // TooManyAppendDataDisplayException

    // EOF
}
