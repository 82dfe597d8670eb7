using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation.TracerTest
{
	/// <summary>
	/// Edits a switching matrix setup (connections of inputs to pins).
	/// </summary>
	public class MatrixSetupEditor : TestSetupEditor
	{
		public MatrixSetupEditor(ITestSetup setup)
			: base(setup)
		{
			Refresh();
		}
	}
}
