// Stand-in for Agilent.B1500.Analysis.Operation.TooManyBaseDataDisplayException: no room for another measurement display.
using System;

namespace Agilent.B1500.Analysis.Operation
{
	/// <summary>
	/// Thrown by the display pool when every measurement display is in use.
	/// </summary>
	[Serializable]
	public class TooManyBaseDataDisplayException : Exception
	{
		public TooManyBaseDataDisplayException()
			: this(DataDisplayPool.MaxBaseCount)
		{
		}

		public TooManyBaseDataDisplayException(int maxCount)
			: base(string.Format("No more data display can be opened for measurement results ({0} at most). Close a data display and try again.", maxCount))
		{
		}

		protected TooManyBaseDataDisplayException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
