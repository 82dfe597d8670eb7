using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Operation.PrimitiveTest;

namespace Agilent.B1500.Test.Operation.TracerTest
{
	/// <summary>
	/// Makes the editor of a classic or tracer test setup from its kind
	/// (Profile.TestProfile.Name, see <see cref="PrimitiveTestKinds"/>); a setup of another kind
	/// gets the blank editor. Application test setups (those with statements) are left to the
	/// application test editor.
	/// </summary>
	public class TestSetupEditorProvider : IObjectGuiMediatorProvider
	{
		/// <summary>
		/// Registers this provider with the primitive editor provider set, once per program.
		/// </summary>
		public static void Install()
		{
			PrimitiveTestSetupEditorProviderSet.Register(new TestSetupEditorProvider());
		}

		public bool Test(object target)
		{
			ITestSetup setup = target as ITestSetup;
			if (setup == null)
			{
				return false;
			}
			IEditableTestSetup editable = setup as IEditableTestSetup;
			return editable == null || editable.Statements == null;
		}

		public IObjectGuiMediator Create(object target)
		{
			return Test(target) ? CreateEditor((ITestSetup)target) : null;
		}

		/// <summary>
		/// Makes the editor that fits the kind of the setup.
		/// </summary>
		public static TestSetupEditor CreateEditor(ITestSetup setup)
		{
			string kind = setup.Profile != null && setup.Profile.TestProfile != null ? setup.Profile.TestProfile.Name : null;
			switch (kind)
			{
				case PrimitiveTestKinds.IvSweep:
					return new IvSweepSetupEditor(setup);
				case PrimitiveTestKinds.MultiChannelIvSweep:
					return new MultiChannelIvSweepSetupEditor(setup);
				case PrimitiveTestKinds.IvListSweep:
					return new IvListSweepSetupEditor(setup);
				case PrimitiveTestKinds.IvtSampling:
					return new IvtSamplingSetupEditor(setup);
				case PrimitiveTestKinds.CvSweep:
					return new CvSweepSetupEditor(setup);
				case PrimitiveTestKinds.SpguControl:
					return new SpguControlSetupEditor(setup);
				case PrimitiveTestKinds.Matrix:
					return new MatrixSetupEditor(setup);
				case PrimitiveTestKinds.Versatile:
					return new VersatileSetupEditor(setup);
				default:
					return new BlankSetupEditor(setup);
			}
		}
	}
}
