// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.ITestResultDepository: writes records as files into the export folders.
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface ITestResultDepository
	{
		/// <summary>The folders and formats the records are deposited with.</summary>
		ITestRecordingSetup Setup { get; }
		/// <summary>Writes the records (one bundle) into Setup.ExportPath with the enabled exporters.</summary>
		void Deposit(ITestRecord[] records);
	}
}
