// Stand-in for Agilent.B1500.Test.Bench.RecordEventArgs: a record the console has made.
using System;
using System.Collections.Generic;
using System.Threading;
using Agilent.B1500.Nls;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	/// <summary>A record the console has made.</summary>
	public class RecordEventArgs : EventArgs
	{
		public RecordEventArgs(TestRecord record, bool kept)
		{
			this.Record = record;
			this.Kept = kept;
		}

		public TestRecord Record { get; }
		/// <summary>True when it went into the record heap.</summary>
		public bool Kept { get; }
	}
}
