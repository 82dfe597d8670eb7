/*
 * Decides whether a test setup plugin can get an editor, and builds one by asking the application
 * test provider first and the primitive test provider set second. A plugin whose setup neither
 * provider accepts gets no editor.
 */
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Operation.ApplicationTest;
using Agilent.B1500.Test.Operation.PrimitiveTest;

namespace Agilent.B1500.Test.Operation
{
    public class TestSetupPluginEditorProvider : IObjectGuiMediatorProvider
    {
        public bool Test(object target)
        {
            ITestSetupPlugin p = target as ITestSetupPlugin;
            if(p == null) { return(false); }
            ITestSetup setup = p.TestSetup;
            if(application.Test(setup))
            {
                return(true);
            }
            if(primitives.Test(setup))
            {
                return(true);
            }
            return(false);
        }

        public IObjectGuiMediator Create(object target)
        {
            ITestSetupPlugin p = target as ITestSetupPlugin;
            // Returns null rather than throwing when the target is not a plugin or when no
            // provider builds an editor, since the wrapper's constructor rejects a null editor.
            if(p == null) { return(null); }
            IObjectGuiMediator editor = CreateTestSetupEditor(p.TestSetup);
            if(editor != null)
            {
                return new TestSetupPluginEditor(p, editor);
            }
            return(null);
        }
	
        /// <summary>
        /// The first non-null result wins, tried in the same order that Test checks.
        /// </summary>
        private IObjectGuiMediator CreateTestSetupEditor(ITestSetup setup)
        {
            IObjectGuiMediator editor = null;
            if((editor = application.Create(setup)) != null)
            {
                return(editor);
            }
            if((editor = primitives.Create(setup)) != null)
            {
                return(editor);
            }
            return(editor);
        }

        /// <summary>
        /// Both providers are static, so every instance of this class shares them.
        /// </summary>
        private static readonly ApplicationTestSetupEditProvider application
            = new ApplicationTestSetupEditProvider();

        private static readonly PrimitiveTestSetupEditorProviderSet primitives
            = new PrimitiveTestSetupEditorProviderSet();
    }
}
