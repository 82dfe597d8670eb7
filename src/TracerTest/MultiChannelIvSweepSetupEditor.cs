using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation.TracerTest
{
	/// <summary>
	/// Edits a multi-channel I/V sweep setup (several swept sources).
	/// </summary>
	public class MultiChannelIvSweepSetupEditor : TestSetupEditor
	{
		public MultiChannelIvSweepSetupEditor(ITestSetup setup)
			: base(setup)
		{
			Refresh();
		}
	}
}
