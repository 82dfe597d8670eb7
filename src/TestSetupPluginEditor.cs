/*
 * Wraps a type-specific test setup editor so that a test setup plugin can be edited through the
 * same mediator interfaces. The wrapper reports the plugin as its Target but hands out the wrapped
 * editor's Gui. It passes itemizer and messenger setup on only when the wrapped editor accepts
 * them. Name changes from the wrapped editor come back out as StatementChanged, and edit menu
 * requests from the listed editor types are relayed through the wrapper's own
 * EditMenuChangeRequest.
 */
using System;

using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Scripting.Operation;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Operation.ApplicationTest;
using Agilent.B1500.Test.Operation.PrimitiveTest;
using Agilent.B1500.Test.Operation.TracerTest;

namespace Agilent.B1500.Test.Operation
{
    public class TestSetupPluginEditor
        : SingleAutoRefHolder
        , IObjectGuiMediator
        , IItemizing
        , IMessaging
        , IStatementChangeReporter
        , IEditMenuChangeRequestReporter
    {
    #region Create
        /// <summary>
        /// Both arguments are required, and either one being null throws ArgumentNullException
        /// before any field is set. The plugin is also handed to the base class.
        /// </summary>
        public TestSetupPluginEditor(ITestSetupPlugin plugin, IObjectGuiMediator coreEditor)
            : base(plugin)
        {
            if(plugin == null || coreEditor == null) { throw new ArgumentNullException(); }
            this.plugin = plugin;
            this.coreEditor = coreEditor;
            if(coreEditor is INamedEditor)
            {
                ((INamedEditor)coreEditor).NameChanged += new EventHandler(coreEditor_NameChanged);
            }
            // The wrapped editor is tested against each editor type separately, and its
            // EditMenuChangeRequest is hooked up for every type it matches. An editor of any other
            // type never has its menu requests relayed.
            if(coreEditor is ApplicationTestSetupEditor)
	     		{((ApplicationTestSetupEditor)coreEditor).EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(TestSetupPluginEditor_EditMenuChangeRequest);}
            if(coreEditor is IvSweepSetupEditor)
	     		{((IvSweepSetupEditor)coreEditor).EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(TestSetupPluginEditor_EditMenuChangeRequest);}
            if(coreEditor is MultiChannelIvSweepSetupEditor)
	     		{((MultiChannelIvSweepSetupEditor)coreEditor).EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(TestSetupPluginEditor_EditMenuChangeRequest);}
            if(coreEditor is IvListSweepSetupEditor)
	     		{((IvListSweepSetupEditor)coreEditor).EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(TestSetupPluginEditor_EditMenuChangeRequest);}
            if(coreEditor is IvtSamplingSetupEditor)
	     		{((IvtSamplingSetupEditor)coreEditor).EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(TestSetupPluginEditor_EditMenuChangeRequest);}
            if(coreEditor is CvSweepSetupEditor)
	     		{((CvSweepSetupEditor)coreEditor).EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(TestSetupPluginEditor_EditMenuChangeRequest);}
            if(coreEditor is SpguControlSetupEditor)
	     		{((SpguControlSetupEditor)coreEditor).EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(TestSetupPluginEditor_EditMenuChangeRequest);}
            if(coreEditor is MatrixSetupEditor)
	     		{((MatrixSetupEditor)coreEditor).EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(TestSetupPluginEditor_EditMenuChangeRequest);}
            if(coreEditor is VersatileSetupEditor)
	     		{((VersatileSetupEditor)coreEditor).EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(TestSetupPluginEditor_EditMenuChangeRequest);}
            if(coreEditor is BlankSetupEditor)
	     		{((BlankSetupEditor)coreEditor).EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(TestSetupPluginEditor_EditMenuChangeRequest);}
            // Seeding onStateChanged with an empty handler lets coreEditor_NameChanged raise it
            // without a null check, even when nobody has subscribed to StatementChanged.
            onStateChanged = new EventHandler(Fallback);
        }
        public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
        {
            add{editMenuChangeRequest += value;}
            remove{editMenuChangeRequest -= value;}
        }

        /// <summary>
        /// Unlike onStateChanged, the backing event has no placeholder handler. It stays null until
        /// someone subscribes, and until then the request is dropped.
        /// </summary>
        private void TestSetupPluginEditor_EditMenuChangeRequest(int[] list, IEditMenu menu)
        {
            if(editMenuChangeRequest != null){ editMenuChangeRequest(list, menu); }
        }
    #endregion
    #region Dispose
        /// <summary>
        /// Only an explicit dispose tears down the wrapped editor, and only if it implements
        /// IDisposable. The base class is disposed afterwards in either case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IDisposable d = (coreEditor) as IDisposable;
                if(d != null){d.Dispose();}
            }
            base.Dispose(disposing);
        }
    #endregion
    #region IStatementChangeReporter ÉÅÉìÉo
        public event EventHandler StatementChanged
        {
            add { onStateChanged += value; }
            remove{ onStateChanged -= value; }
        }
    #endregion
    #region IObjectGuiMediator ÉÅÉìÉo
        public object Target
        {
            get{return(plugin);}
        }
        public System.Windows.Forms.Control Gui
        {
            get{return(coreEditor.Gui);}
        }
        /// <summary>
        /// The itemizer is passed through only when the wrapped editor implements IItemizing;
        /// otherwise it is ignored. SetMessenger follows the same rule with IMessaging.
        /// </summary>
        public void SetItemizer(IItemizer itemizer)
        {
            if (coreEditor is IItemizing)
            {
                ((IItemizing)coreEditor).SetItemizer(itemizer);
            }
        }
        public void SetMessenger(IMessenger messenger)
        {
            if (coreEditor is IMessaging)
            {
                ((IMessaging)coreEditor).SetMessenger(messenger);
            }
        }
    #endregion

        /// <summary>
        /// The event is re-raised with this wrapper as sender but with the original event
        /// arguments, so StatementChanged listeners see the wrapper rather than the inner editor.
        /// </summary>
        private void coreEditor_NameChanged(object sender, EventArgs e)
        {
            onStateChanged(this, e);
        }
    
        private static void Fallback(object sender, EventArgs args)
        {
        }

        protected EventHandler onStateChanged;

        ITestSetupPlugin plugin;
        IObjectGuiMediator coreEditor;

        private event EditMenuChangeRequestEventHandler editMenuChangeRequest;
    }
}
