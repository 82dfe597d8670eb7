// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IApplicationTestCatalog: the application test definitions on hand.
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface IApplicationTestCatalog
	{
		/// <summary>Every definition of every category, once each.</summary>
		IApplicationTestDescriptor[] Uncategorize();
	}
}
