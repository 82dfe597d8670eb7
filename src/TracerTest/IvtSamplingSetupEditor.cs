using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation.TracerTest
{
	/// <summary>
	/// Edits an I/V-t sampling setup (interval, number of samples).
	/// </summary>
	public class IvtSamplingSetupEditor : TestSetupEditor
	{
		public IvtSamplingSetupEditor(ITestSetup setup)
			: base(setup)
		{
			Refresh();
		}
	}
}
