/*
 * Wraps an IDataControlPlugin in a DataControlEditorUI control and passes that control's
 * notifications on to outside subscribers. The constructor builds a DataControlProxySuite over the
 * plugin, gives it to the UI, and subscribes to the UI's ValueChanged and EditMenuChangeRequest
 * events. ValueChanged is raised again as StatementChanged, and edit-menu requests are forwarded
 * with their arguments. Itemizer and messenger calls go straight through to the UI.
 */
using System;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Scripting.Operation;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	// Suppress warning.
	#pragma warning disable

	/// <summary>
	/// Documentation.
	/// </summary>
	public class DataControlEditor : SingleAutoRefHolder, IItemizing, IMessaging, IObjectGuiMediator, IStatementChangeReporter, IEditMenuChangeRequestReporter
	{
		private event EditMenuChangeRequestEventHandler editMenuChangeRequest;
		private event EventHandler statementChanged;
		private IDataControlPlugin plugin;
		private DataControlProxySuite proxy;
		private DataControlEditorUI editorUI;

		private static void Fallback(object sender, EventArgs e)
		{ }

		/// <summary>
		/// Ctor. Determines the target plugin to control.
		/// </summary>
		/// <param name="argPlugin"></param>
		public DataControlEditor(IDataControlPlugin argPlugin)
			: base(argPlugin)
		{
			if (argPlugin == null) { throw new ArgumentNullException(); }

			this.plugin = argPlugin;
			this.proxy = new DataControlProxySuite(this.plugin);
			this.editorUI = new DataControlEditorUI();
			// Starting the event with a no-op handler keeps OnStatementChanged from invoking a
			// null delegate when nobody has subscribed. Outside code cannot remove Fallback
			// because it is private.
			this.statementChanged = Fallback;

			this.editorUI.SetProxy(this.proxy);
			this.editorUI.ValueChanged += new EventHandler(this.EditorUI_ValueChanged);
			this.editorUI.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(editorUI_EditMenuChangeRequest);
		}
		void editorUI_EditMenuChangeRequest(int[] list, IEditMenu menu)
		{
			// Edit-menu requests are dropped when no handler is attached.
			if (editMenuChangeRequest != null)
			{
				editMenuChangeRequest(list, menu);
			}
		}

		/// <summary>
		/// Object to guide.
		/// </summary>
		public object Target
		{
			get
			{
				return this.plugin;
			}
		}

		/// <summary>
		/// A control of UI.
		/// </summary>
		public Control Gui
		{
			get
			{
				return this.editorUI;
			}
		}

		/// <summary>
		/// Indicates says that <see cref="IItemizing"/> supports item names.
		/// </summary>
		public void SetItemizer(IItemizer itemizer)
		{
			this.editorUI.SetItemizer(itemizer);
		}

		/// <summary>
		/// Indicates says that <see cref="IMessenger"/> supports messages and titles.
		/// </summary>
		public void SetMessenger(IMessenger messenger)
		{
			this.editorUI.SetMessenger(messenger);
		}
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
		{
			add
			{
				this.editMenuChangeRequest += value;
			}
			remove
			{
				this.editMenuChangeRequest -= value;
			}
		}

		private void EditorUI_ValueChanged(object sender, EventArgs e)
		{
			this.OnStatementChanged();
		}

		/// <summary>
		/// This is an explicit interface implementation, so subscribers must use an
		/// IStatementChangeReporter reference.
		/// </summary>
		event EventHandler IStatementChangeReporter.StatementChanged
		{
			add
			{
				this.statementChanged += value;
			}
			remove
			{
				this.statementChanged -= value;
			}
		}
		/// <summary>
		/// Invokes <see cref="StatementChanged"/>.
		/// </summary>
		protected void OnStatementChanged()
		{
			this.statementChanged(this, EventArgs.Empty);
		}
	}
}
