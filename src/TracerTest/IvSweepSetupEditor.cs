using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation.TracerTest
{
	/// <summary>
	/// Edits an I/V sweep setup (source, start, stop, step, compliance).
	/// </summary>
	public class IvSweepSetupEditor : TestSetupEditor
	{
		public IvSweepSetupEditor(ITestSetup setup)
			: base(setup)
		{
			Refresh();
		}
	}
}
