/*
 * An NLS exception recording a maximum count; it is marked serializable, writes and reads that
 * count under a qualified MaxCount key, and feeds it to its localized message.
 */
using System;
using System.Runtime.Serialization;

using Agilent.B1500.Nls;


namespace Agilent.B1500.Test.Operation {
    [Serializable]
    public class TooManyResultsDataDisplayException : NlsException {
        private readonly int maxCount;

        public TooManyResultsDataDisplayException(int maxCount) {
            this.maxCount = maxCount;
        } // TooManyResultsDataDisplayException(int)

        /// <summary>
        /// Reads the same qualified key that GetObjectData adds, after the base constructor
        /// restores its own state.
        /// </summary>
        public TooManyResultsDataDisplayException(SerializationInfo info, StreamingContext context)
                : base(info, context) {
            this.maxCount = info.GetInt32(Qualify("MaxCount"));
        } // TooManyResultsDataDisplayException(SerializationInfo,StreamingContext)

        public int MaxCount {
            get { return this.maxCount; }
        } // MaxCount

        /// <summary>
        /// Base data is written first, then MaxCount, mirroring the deserialization constructor.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
            info.AddValue(Qualify("MaxCount"), this.maxCount);
        } // GetObjectData()

        /// <summary>
        /// The count becomes the message argument for whatever key the base class supplies.
        /// </summary>
        protected override NlsMessage CreateNlsMessage(string key) {
            return new NlsMessage(key, this.maxCount);
        } // CreateNlsMessage()
    } // TooManyResultsDataDisplayException

    // EOF
}
