using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation.TracerTest
{
	/// <summary>
	/// Edits an SPGU (pulse generator) control setup.
	/// </summary>
	public class SpguControlSetupEditor : TestSetupEditor
	{
		public SpguControlSetupEditor(ITestSetup setup)
			: base(setup)
		{
			Refresh();
		}
	}
}
