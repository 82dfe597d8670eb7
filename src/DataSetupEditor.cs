/*
 * Links an IDataSetupPlugin to its DataSetupEditorUI. The constructor builds the UI and a
 * DataSetupProxySet and wires three edit controllers to the UI's graph, list and scalar panes. It
 * gives the graph controller a numeric keypad whose function and variable lists come from the
 * plugin, then fills each controller from the plugin's Output. Value changes in the UI are raised
 * again as StatementChanged and edit-menu requests are passed through, while the itemizer and
 * messenger go to the UI and to all three controllers.
 */
using System;
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Scripting.Operation;

namespace Agilent.B1500.Test.Operation
{
	public class DataSetupEditor : SingleAutoRefHolder, IItemizing, IMessaging, IObjectGuiMediator, IStatementChangeReporter, IEditMenuChangeRequestReporter
	{
		//<Event handler>
		event EditMenuChangeRequestEventHandler editMenuChangeRequest;
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
		{
			add {this.editMenuChangeRequest += value;}
			remove {this.editMenuChangeRequest -= value;}
		}

		/// <summary>
		/// Starts with the Fallback handler attached, so OnStatementChanged can invoke it without a
		/// null check.
		/// </summary>
		event System.EventHandler statementChanged;
		event System.EventHandler IStatementChangeReporter.StatementChanged
		{
			add { this.statementChanged += value;}
			remove {this.statementChanged -= value;}
		}
		protected void OnStatementChanged()
		{
			this.statementChanged(this, EventArgs.Empty);
		}
		private static void Fallback(object sender, EventArgs e){/* Do nothing, this is fallback function */}
		//</Event handler>

		//<Internal fields>
		IDataSetupPlugin plugin;
		XYGraphParamCollectionEditController graph;
		ListDisplayParamCollectionEditController list;
		OutputParamCollectionEditController scalar;
		DataSetupEditorUI editorUI;
		DataSetupProxySet proxy;
		//</Internal fields>
		//<Constructor>
		public DataSetupEditor(IDataSetupPlugin argPlugin) : base(argPlugin)
		{
			//Check input argument
			if (argPlugin == null){throw new ArgumentNullException();}
			//Copy information
			this.plugin = argPlugin;
			// Output is read once here and used for the initial refresh at the end of the
			// constructor.
			IOutputDefinition output = this.plugin.Output;
			//Basic Gui instance creation
			this.editorUI = new DataSetupEditorUI();
			this.proxy = new DataSetupProxySet(this.plugin);
			//Default event handler initialization
			this.statementChanged += new EventHandler(Fallback);
			//Edit controller instance creation
			this.graph = new XYGraphParamCollectionEditController(this.editorUI.GraphPane);
			this.list = new ListDisplayParamCollectionEditController(this.editorUI.ListPane);
			this.scalar = new OutputParamCollectionEditController(this.editorUI.ScalarPane);
			//Proxy setup
			this.editorUI.SetProxy(this.proxy);
			//Event handler initialization
			this.editorUI.ValueChanged += new EventHandler(this.EditorUI_ValueChanged);
			this.editorUI.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(editorUI_EditMenuChangeRequest);
			//Keypad installation
			NumericKeyPad keypad = new NumericKeyPad();
			// These delegates call the plugin on each query, so the keypad sees the plugin's lists
			// as they are when asked rather than as they were at construction.
			keypad.SetFunctionsQuery(new NumericKeyPad.FunctionsQuery(this.QueryFunctions));
			keypad.SetVariablesQuery(new NumericKeyPad.VariablesQuery(this.QueryVariables));
			// Only the graph controller gets the keypad.
			this.graph.SetKeypad(keypad);
			//All editor instance refresh
			this.graph.Refresh(output.Graph);
			this.list.Refresh(output.List);
			this.scalar.Refresh(output.Scalar);
		}
		//</Constructor>
		//<IObjectGuiMediator member>
		public object Target
		{
			// Target is the plugin given to the constructor, and Gui is the DataSetupEditorUI
			// built for it.
			get {return this.plugin;}
		}

		public System.Windows.Forms.Control Gui
		{
			get {return this.editorUI;}
		}
		//</IObjectGuiMediator member>

		//<IItemizing/IMessaging implementation>
		public void SetItemizer(IItemizer itemizer)
		{
			this.editorUI.SetItemizer(itemizer);
			this.graph.SetItemizer(itemizer);
			this.list.SetItemizer(itemizer);
			this.scalar.SetItemizer(itemizer);
		}
		public void SetMessenger(IMessenger messenger)
		{
			this.editorUI.SetMessenger(messenger);
			this.graph.SetMessenger(messenger);
			this.list.SetMessenger(messenger);
			this.scalar.SetMessenger(messenger);
		}
		//</IItemizing/IMessaging implementation>

		//<Keypad concern method>
		private string[] QueryFunctions()
		{
			return this.plugin.QueryFunctions();
		}
		private string[] QueryVariables()
		{
			return this.plugin.QueryVariables();
		}
		//</Keypad concern method>

		private void EditorUI_ValueChanged(object sender, EventArgs e)
		{
			// Any value change reported by the UI becomes a StatementChanged with this editor as
			// sender.
			this.OnStatementChanged();
		}
		private void editorUI_EditMenuChangeRequest(int[] list, IEditMenu menu)
		{
			// Forwarded unchanged, and skipped when nothing is subscribed.
			if (editMenuChangeRequest != null)
			{
				editMenuChangeRequest(list, menu);
			}
		}
	}
}
