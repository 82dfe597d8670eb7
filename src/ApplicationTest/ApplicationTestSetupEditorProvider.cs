using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation.ApplicationTest
{
	/// <summary>
	/// Makes the editor of an application test setup (a setup with statements). The application
	/// test page registers it with the application test edit provider, so that a test setup
	/// statement holding an application test gets this editor too.
	/// </summary>
	public class ApplicationTestSetupEditorProvider : IObjectGuiMediatorProvider
	{
		private readonly IObjectGuiMediatorProvider[] editorProviders;
		private readonly IObjectGuiMediatorProvider[] valueFieldProviders;

		public ApplicationTestSetupEditorProvider(IObjectGuiMediatorProvider[] editorProviders, IObjectGuiMediatorProvider[] valueFieldProviders)
		{
			this.editorProviders = editorProviders;
			this.valueFieldProviders = valueFieldProviders;
		}

		public bool Test(object target)
		{
			IEditableTestSetup editable = target as IEditableTestSetup;
			return target is ITestSetup && editable != null && editable.Statements != null;
		}

		public IObjectGuiMediator Create(object target)
		{
			return Test(target) ? CreateEditor((ITestSetup)target) : null;
		}

		public ApplicationTestSetupEditor CreateEditor(ITestSetup setup)
		{
			return new ApplicationTestSetupEditor(setup, editorProviders, valueFieldProviders);
		}
	}
}
