// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.ITestRecordHeap: the kept test records, newest first.
using Agilent.B1500.InterOpModels;
using System.Collections.Generic;
using System.Threading;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Transport.ServiceInterface;

namespace Agilent.B1500.Test.Products.ServiceInterface
{
	public interface ITestRecordHeap
	{
		/// <summary>Signalled when records are added, changed or removed (wrapped in an AsyncEvent).</summary>
		EventAsserter Changed { get; }
		int Count { get; }
		/// <summary>The most records kept; older ones are discarded.</summary>
		int Grace { get; }
		void SetGrace(int grace);
		/// <summary>The most records the list shows.</summary>
		int FrameSize { get; }
		void SetFrameSize(int frameSize);
		/// <summary>Discards the oldest records beyond Grace.</summary>
		void DiscardToGrace();
		/// <summary>The records added since the last call (newest first).</summary>
		ITestRecord[] PopHeaped();
		/// <summary>Up to count records from index (0 = newest).</summary>
		ITestRecord[] GetRange(int index, int count);
		ITestRecord Find(IAnalysisSuite suite);
		void Modify(ITestRecord record);
		void Modify(ITestRecord[] records);
		ITestRecordFilter RecallFilter();
		void StoreFilter(ITestRecordFilter filter);
		/// <summary>Adds the records of a package.</summary>
		void Import(PackageTransporter transporter);
		/// <summary>A package of the records.</summary>
		PackageTransporter Export(ITestRecord[] records);
		/// <summary>Writes the records as a text file with the CSV settings of the recording setup.</summary>
		void Export(ITestRecord[] records, string path);
		/// <summary>The records as tab separated text, one text per record.</summary>
		string[] ExportToStream(ITestRecord[] records);
		/// <summary>[0] the size of the records' files, [1] their size on disk.</summary>
		List<long> GetTotalFileSize(ITestRecord[] records);
	}
}
