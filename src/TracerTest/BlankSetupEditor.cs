using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation.TracerTest
{
	/// <summary>
	/// Edits an empty setup, or a setup of a kind that has no editor of its own.
	/// </summary>
	public class BlankSetupEditor : TestSetupEditor
	{
		public BlankSetupEditor(ITestSetup setup)
			: base(setup)
		{
			Refresh();
		}
	}
}
