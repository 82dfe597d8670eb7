/*
 * Extends TestSetupEditor by placing the base editor's Panel, with title and parameters, above a
 * splitter and, below it, a statement list beside a host panel. The statements are read once from
 * the setup as IEditableTestSetup; a setup that is not one shows an empty list. Picking a
 * statement closes the previous statement editor and asks the providers in order for a new one,
 * then wires it to the itemizer, messenger, change and edit menu events; CloseStatement undoes
 * this wiring. A change in a statement updates its text in the list and is passed on as a value
 * change of the whole setup.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Operation.TracerTest;

namespace Agilent.B1500.Test.Operation.ApplicationTest
{
	/// <summary>
	/// Edits an application test setup: its title and parameters on top, and below the list of its
	/// statements with the editor of the selected statement (made by the first statement editor
	/// provider that accepts it: test setup, data setup, data control, ...).
	/// </summary>
	public class ApplicationTestSetupEditor : TestSetupEditor
	{
		private readonly IObjectGuiMediatorProvider[] editorProviders;
		private readonly Panel split = new Panel();
		private readonly ListBox statementList = new ListBox();
		private readonly Panel statementHost = new Panel();
		/// <summary>
		/// Read once in the constructor; the list items are added in the same order, so a list
		/// index is also an index into this array.
		/// </summary>
		private readonly object[] statements;
		private IObjectGuiMediator statementEditor;
		/// <summary>
		/// Kept to pass to statement editors that are made later.
		/// </summary>
		private IItemizer itemizer;

		public ApplicationTestSetupEditor(ITestSetup setup, IObjectGuiMediatorProvider[] editorProviders, IObjectGuiMediatorProvider[] valueFieldProviders)
			: base(setup)
		{
			this.editorProviders = editorProviders ?? new IObjectGuiMediatorProvider[0];
			SetValueFieldProviders(valueFieldProviders);
			IEditableTestSetup editable = setup as IEditableTestSetup;
			statements = editable != null && editable.Statements != null ? editable.Statements : new object[0];
			split.Dock = DockStyle.Fill;
			// The base editor's Panel sits at the top, 200 pixels high.
			Panel.Dock = DockStyle.Top;
			Panel.Height = 200;
			Panel lower = new Panel { Dock = DockStyle.Fill };
			Panel listPanel = new Panel { Dock = DockStyle.Left, Width = 240 };
			statementList.Dock = DockStyle.Fill;
			statementList.IntegralHeight = false;
			statementList.Name = "statementList";
			foreach (object statement in statements)
			{
				statementList.Items.Add(DescribeStatement(statement));
			}
			statementList.SelectedIndexChanged += (s, e) => ShowStatement(statementList.SelectedIndex);
			statementHost.Dock = DockStyle.Fill;
			statementHost.AutoScroll = true;
			listPanel.Controls.Add(statementList);
			listPanel.Controls.Add(new Label { Text = "Statements", Dock = DockStyle.Top, Height = 18 });
			lower.Controls.Add(statementHost);
			// Added in reverse of their visual order, because the last docked control added is
			// laid out first.
			lower.Controls.Add(new Splitter { Dock = DockStyle.Left });
			lower.Controls.Add(listPanel);
			split.Controls.Add(lower);
			split.Controls.Add(new Splitter { Dock = DockStyle.Top });
			split.Controls.Add(Panel);
			Refresh();
		}

		public override Control Gui
		{
			get { return split; }
		}

		/// <summary>
		/// Gets the statements of the setup.
		/// </summary>
		public object[] Statements
		{
			get { return statements; }
		}

		/// <summary>
		/// Gets the editor of the selected statement, or null.
		/// </summary>
		public IObjectGuiMediator StatementEditor
		{
			get { return statementEditor; }
		}

		/// <summary>
		/// Gets or sets the selected statement (-1 for none); selecting shows its editor.
		/// </summary>
		public int SelectedStatement
		{
			get { return statementList.SelectedIndex; }
			set { statementList.SelectedIndex = value; }
		}

		public override bool ReadOnly
		{
			get { return base.ReadOnly; }
			set
			{
				base.ReadOnly = value;
				// Only the statement editor area is disabled here; the base handles its own
				// fields.
				statementHost.Enabled = !value;
			}
		}

		public override void SetItemizer(IItemizer itemizer)
		{
			this.itemizer = itemizer;
			base.SetItemizer(itemizer);
			// An open statement editor gets the new itemizer at once; later ones get it in
			// ShowStatement.
			IItemizing i = statementEditor as IItemizing;
			if (i != null)
			{
				i.SetItemizer(itemizer);
			}
		}

		public override void SetMessenger(IMessenger messenger)
		{
			base.SetMessenger(messenger);
			IMessaging m = statementEditor as IMessaging;
			// A null messenger is not passed to the statement editor.
			if (m != null && messenger != null)
			{
				m.SetMessenger(messenger);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The statement editor is closed before the base is disposed, and the outer panel
				// last.
				CloseStatement();
			}
			base.Dispose(disposing);
			if (disposing)
			{
				split.Dispose();
			}
		}

		private static string DescribeStatement(object statement)
		{
			IDataSetupPlugin dataSetup = statement as IDataSetupPlugin;
			if (dataSetup != null)
			{
				return "Data Setup: " + dataSetup.Name;
			}
			if (statement is IDataControlPlugin)
			{
				return "Data Control";
			}
			ITestSetupPlugin plugin = statement as ITestSetupPlugin;
			if (plugin != null && plugin.TestSetup != null && plugin.TestSetup.Profile != null)
			{
				// For example profile P under test profile T gives "Test Setup: T: P"; without a
				// test profile it is "Test Setup: P".
				string kind = plugin.TestSetup.Profile.TestProfile != null ? plugin.TestSetup.Profile.TestProfile.Name + ": " : string.Empty;
				return "Test Setup: " + kind + plugin.TestSetup.Profile.Name;
			}
			// Anything else shows its invariant-culture string; null gives an empty string.
			return Convert.ToString(statement, CultureInfo.InvariantCulture);
		}

		private void ShowStatement(int index)
		{
			// The old editor is closed first, even when the index is -1 after a deselection.
			CloseStatement();
			if (index < 0 || index >= statements.Length)
			{
				return;
			}
			object statement = statements[index];
			foreach (IObjectGuiMediatorProvider provider in editorProviders)
			{
				if (provider.Test(statement))
				{
					statementEditor = provider.Create(statement);
					if (statementEditor != null)
					{
						break;
					}
				}
			}
			if (statementEditor == null)
			{
				// With no editor the host shows a note instead.
				statementHost.Controls.Add(new Label { Text = "This statement has no editor.", AutoSize = true });
				return;
			}
			IItemizing i = statementEditor as IItemizing;
			if (i != null && itemizer != null)
			{
				i.SetItemizer(itemizer);
			}
			IMessaging m = statementEditor as IMessaging;
			if (m != null && Messenger != null)
			{
				m.SetMessenger(Messenger);
			}
			IStatementChangeReporter changes = statementEditor as IStatementChangeReporter;
			if (changes != null)
			{
				changes.StatementChanged += Statement_Changed;
			}
			IEditMenuChangeRequestReporter menu = statementEditor as IEditMenuChangeRequestReporter;
			if (menu != null)
			{
				menu.EditMenuChangeRequest += OnEditMenuChangeRequest;
			}
			Control gui = statementEditor.Gui;
			gui.Dock = DockStyle.Fill;
			statementHost.Controls.Add(gui);
		}

		private void CloseStatement()
		{
			// Controls are cleared before the null check, so the "no editor" note is removed too.
			statementHost.Controls.Clear();
			if (statementEditor == null)
			{
				return;
			}
			IStatementChangeReporter changes = statementEditor as IStatementChangeReporter;
			if (changes != null)
			{
				changes.StatementChanged -= Statement_Changed;
			}
			IEditMenuChangeRequestReporter menu = statementEditor as IEditMenuChangeRequestReporter;
			if (menu != null)
			{
				menu.EditMenuChangeRequest -= OnEditMenuChangeRequest;
			}
			IDisposable d = statementEditor as IDisposable;
			if (d != null)
			{
				d.Dispose();
			}
			statementEditor = null;
		}

		private void Statement_Changed(object sender, EventArgs e)
		{
			int i = statementList.SelectedIndex;
			if (i >= 0)
			{
				// Rebuilds the list text, so a data setup renamed in its editor shows its new
				// name.
				statementList.Items[i] = DescribeStatement(statements[i]);
			}
			OnValueChanged();
		}
	}
}
