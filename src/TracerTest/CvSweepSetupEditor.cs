using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation.TracerTest
{
	/// <summary>
	/// Edits a C/V sweep setup (bias sweep, frequency, AC level).
	/// </summary>
	public class CvSweepSetupEditor : TestSetupEditor
	{
		public CvSweepSetupEditor(ITestSetup setup)
			: base(setup)
		{
			Refresh();
		}
	}
}
