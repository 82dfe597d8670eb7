using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation.TracerTest
{
	/// <summary>
	/// Edits a versatile setup (any other kind of primitive test).
	/// </summary>
	public class VersatileSetupEditor : TestSetupEditor
	{
		public VersatileSetupEditor(ITestSetup setup)
			: base(setup)
		{
			Refresh();
		}
	}
}
