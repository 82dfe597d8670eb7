// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IFreeRunControl: measuring without recording, and saving the last data.
using Agilent.B1500.InterOpModels;
using System.Threading;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface IFreeRunControl
	{
		bool FreeRunning { get; }
		void TurnOn();
		void TurnOff();
		/// <summary>Records the data of the last free run; raises DataRecorded.</summary>
		void SaveLastData();
		/// <summary>True when a free run has left data that SaveLastData can record.</summary>
		bool TestDataSecured();
		EventAsserter DataSecured { get; }
		EventAsserter DataRecorded { get; }
		EventAsserter DataCleared { get; }
	}
}
