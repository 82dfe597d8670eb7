// Stand-in for Agilent.B1500.Test.Bench.FreeRunControl: measuring without recording; the last data can be recorded afterwards.
using Agilent.B1500.InterOpModels;
using System.Threading;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class FreeRunControl : IFreeRunControl
	{
		private readonly TestRecordHeap heap;
		private readonly TestRecordingSetup recording;
		private readonly Signal secured = new Signal();
		private readonly Signal recorded = new Signal();
		private readonly Signal cleared = new Signal();
		private TestRecord last;

		public FreeRunControl(TestRecordHeap heap, TestRecordingSetup recording)
		{
			this.heap = heap;
			this.recording = recording;
		}

		public bool FreeRunning { get; private set; }

		/// <summary>The record of the last free run (what SaveLastData records), or null.</summary>
		public TestRecord LastData
		{
			get { return this.last; }
		}

		/// <summary>The record SaveLastData made last, or null.</summary>
		public TestRecord LastRecorded { get; private set; }

		public void TurnOn()
		{
			this.FreeRunning = true;
			this.recording.Recording = false;
		}

		public void TurnOff()
		{
			this.FreeRunning = false;
			this.recording.Recording = true;
			this.Clear();
		}

		/// <summary>Keeps the data of a free run (by the console).</summary>
		public void Secure(TestRecord record)
		{
			this.last = record;
			this.secured.Raise();
		}

		public void SaveLastData()
		{
			TestRecord record = this.last;
			if (record == null)
			{
				return;
			}
			this.heap.Add(record);
			this.LastRecorded = record;
			this.recorded.Raise();
			this.Clear();
		}

		public bool TestDataSecured()
		{
			return this.last != null;
		}

		public EventAsserter DataSecured
		{
			get { return this.secured.Handle; }
		}

		public EventAsserter DataRecorded
		{
			get { return this.recorded.Handle; }
		}

		public EventAsserter DataCleared
		{
			get { return this.cleared.Handle; }
		}

		private void Clear()
		{
			if (this.last != null)
			{
				this.last = null;
				this.cleared.Raise();
			}
		}
	}
}
