using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation.TracerTest
{
	/// <summary>
	/// Edits an I/V list sweep setup (a list of source values).
	/// </summary>
	public class IvListSweepSetupEditor : TestSetupEditor
	{
		public IvListSweepSetupEditor(ITestSetup setup)
			: base(setup)
		{
			Refresh();
		}
	}
}
