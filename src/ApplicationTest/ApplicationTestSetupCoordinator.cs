/*
 * Keeps the application test page in step with the fixture. The constructor wires the page's
 * events and builds the setup editor provider. UpdateTestSetupEditor lists the catalog, then
 * reuses, refreshes or replaces the editor of the working setup, and reapplies the lock. New,
 * delete and import all go through ChangeLibrary, which brackets the change with
 * TemporaryUnlockRequest and LockAgainRequest, rebuilds the page, raises TestSeupChanged, and
 * turns NlsException and ArgumentException into messages. Two flags, a run lock and an operator
 * lock, together decide Editable, which ApplyLock pushes to both the page and the editor.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Nls;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Operation.PrimitiveTest;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Operation.ApplicationTest
{
	/// <summary>
	/// Runs the application test page: lists the library of definitions, makes the picked
	/// definition the working setup, shows that setup in the application test editor (parameters
	/// with their value fields, statements with their plugin editors) and tells the host when it
	/// changed. The definition editing jobs use the fixture's library when it offers one.
	/// </summary>
	public class ApplicationTestSetupCoordinator : IItemizing, IMessaging, IDisposable
	{
		private readonly IApplicationTestSetupFixture fixture;
		private readonly IApplicationTestSetupCoordinatorUI gui;
		/// <summary>
		/// Asked in order for the editor of each statement; handed to every setup editor made by
		/// setupEditorProvider.
		/// </summary>
		private readonly IObjectGuiMediatorProvider[] editorProviders;
		/// <summary>
		/// Asked in order for one tab per component group of the library when the working
		/// definition is opened in its own window.
		/// </summary>
		private readonly IObjectGuiMediatorProvider[] groupCoordinatorProviders;
		private readonly IObjectGuiMediatorProvider[] valueFieldProviders;
		private readonly ApplicationTestSetupEditorProvider setupEditorProvider;
		/// <summary>
		/// Editor shown on the page for fixture.Setup, or null while there is no setup; it is
		/// replaced whenever the fixture's setup object changes.
		/// </summary>
		private ApplicationTestSetupEditor editor;
		private IItemizer itemizer;
		private IMessenger messenger;
		/// <summary>
		/// Set and cleared by LockCurrentSetup and UnlockCurrentSetup; either this flag or
		/// operatorLocked makes the page read-only.
		/// </summary>
		private bool runLocked;
		private bool operatorLocked;

		public ApplicationTestSetupCoordinator(IApplicationTestSetupFixture fixture,
											   IApplicationTestSetupCoordinatorUI gui,
											   IObjectGuiMediatorProvider[] editorProviders,
											   IObjectGuiMediatorProvider[] groupCoordinatorProviders,
											   IObjectGuiMediatorProvider[] valueFieldProviders)
		{
			// Only the fixture and the page are required; null provider arrays become empty ones,
			// so the loops over providers need no null checks.
			if (fixture == null || gui == null)
			{
				throw new ArgumentNullException();
			}
			this.fixture = fixture;
			this.gui = gui;
			this.editorProviders = editorProviders ?? new IObjectGuiMediatorProvider[0];
			this.groupCoordinatorProviders = groupCoordinatorProviders ?? new IObjectGuiMediatorProvider[0];
			this.valueFieldProviders = valueFieldProviders ?? new IObjectGuiMediatorProvider[0];
			// The same provider instance serves the page's editor and the definition window, and
			// is registered with ApplicationTestSetupEditProvider.
			setupEditorProvider = new ApplicationTestSetupEditorProvider(this.editorProviders, this.valueFieldProviders);
			ApplicationTestSetupEditProvider.Register(setupEditorProvider);
			gui.DefinitionSelected += Gui_DefinitionSelected;
			gui.LargeIconsRequested += Gui_LargeIconsRequested;
			gui.SmallIconsRequested += Gui_SmallIconsRequested;
			gui.DebugModeChanged += Gui_DebugModeChanged;
			gui.DefinitionOpenRequested += Gui_DefinitionOpenRequested;
			// Runs after the events are wired, so the page shows the catalog and setup from the
			// start; itemizer and messenger are still null here, and SetItemizer and SetMessenger
			// pass them on later.
			UpdateTestSetupEditor();
		}

		public event EventHandler DebugModeAsserted;

		public event EventHandler DebugModeCleared;

		/// <summary>
		/// Raised after the user changed the working setup (its definition, title, a value or a statement).
		/// </summary>
		public event EventHandler TestSeupChanged;

		public event EventHandler LibraryViewLargeIconsRequest;

		public event EventHandler LibraryViewSmallIconsRequest;

		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest;

		/// <summary>
		/// Not raised by this page: its library has no export, import or new/open menu of its own.
		/// </summary>
		public event ExportMenuChangeRequestEventHandler ExportMenuDefinitionChangeRequest;

		public event ImportMenuChangeRequestEventHandler ImportMenuChangeRequest;

		public event NewOpenMenuChangeRequestEventHandler NewOpenMenuChangeRequest;

		/// <summary>
		/// Raised before the library is changed, so that the host lifts the operator lock for it.
		/// </summary>
		public event EventHandler TemporaryUnlockRequest;

		/// <summary>
		/// Raised after the library was changed, so that the host locks again.
		/// </summary>
		public event EventHandler LockAgainRequest;

		/// <summary>
		/// Gets the editor of the working setup, or null.
		/// </summary>
		public ApplicationTestSetupEditor Editor
		{
			get { return editor; }
		}

		/// <summary>
		/// Gets the library of the fixture, or null when it offers none.
		/// </summary>
		private IApplicationTestLibrary Library
		{
			// The fixture itself is tried first, then its catalog, so a fixture that is not a
			// library but whose catalog is one still yields a library.
			get { return (fixture as IApplicationTestLibrary) ?? (fixture.Catalog as IApplicationTestLibrary); }
		}

		/// <summary>
		/// Shows the library and the working application setup.
		/// </summary>
		public void UpdateTestSetupEditor()
		{
			// The catalog is listed first, so the page's selection is set to library.Current
			// before the editor is shown.
			RefreshLibrary();
			ITestSetup setup = fixture.Setup;
			// Same setup object: only refresh, keeping the statement selection and its editor; a
			// different or null setup disposes the old editor and builds a new one.
			if (editor != null && editor.Setup == setup)
			{
				editor.Refresh();
			}
			else
			{
				DisposeEditor();
				if (setup != null)
				{
					editor = setupEditorProvider.CreateEditor(setup);
					// The stored itemizer is passed even when null; the messenger only once one is
					// set.
					editor.SetItemizer(itemizer);
					if (messenger != null)
					{
						editor.SetMessenger(messenger);
					}
					editor.NameChanged += Editor_Changed;
					editor.ValueChanged += Editor_Changed;
					editor.EditMenuChangeRequest += Editor_EditMenuChangeRequest;
				}
				// Passing null empties the editor area when the fixture has no setup.
				gui.ShowEditor(editor != null ? editor.Gui : null);
			}
			// Reapplied every time, because a newly built editor does not yet have the current
			// read-only state.
			ApplyLock();
		}

		public void SetupTitleValidateField()
		{
			if (editor != null)
			{
				editor.ValidateTitle();
			}
		}

		/// <summary>
		/// Shows the values again after the bench changed a parameter.
		/// </summary>
		public void AssertValueChange()
		{
			if (editor != null)
			{
				editor.RefreshValues();
			}
		}

		/// <summary>
		/// Shows the description of the working definition and the values of the working setup.
		/// </summary>
		public void ShowTestInformation()
		{
			ITestSetup setup = fixture.Setup;
			if (setup == null)
			{
				return;
			}
			// With a library its current definition is described; without one, whatever the page
			// has selected.
			IApplicationTestDescriptor definition = Library != null ? Library.Current : gui.SelectedDefinition;
			string text = TestInformation.Describe(setup);
			if (definition != null)
			{
				// For example a definition named A in category B gives "A (B)", then its
				// description, a blank line, and the setup's values.
				text = definition.Name + " (" + definition.Category + ")\n" + definition.Description + "\n\n" + text;
			}
			MessageBox.Show(gui as IWin32Window, text, "Test Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Adds a definition made from the working setup under a name the user enters, and picks it.
		/// </summary>
		public void OpenNewDefinitionEditor()
		{
			// RequireLibrary has already told the user when there is no library, so null here just
			// returns.
			IApplicationTestLibrary library = RequireLibrary();
			ITestSetup setup = fixture.Setup;
			if (library == null || setup == null)
			{
				return;
			}
			// The profile name of the setup is offered as the starting text; AskName returns null
			// on cancel or on an invalid title.
			string name = AskName("New Test Definition", setup.Profile != null ? setup.Profile.Name : string.Empty);
			if (name == null)
			{
				return;
			}
			ChangeLibrary(() =>
			{
				// The new definition takes the category of the current definition, or null when
				// none is current, and is then made the working setup.
				IApplicationTestDescriptor current = library.Current;
				IApplicationTestDescriptor created = library.CreateDefinition(name, current != null ? current.Category : null);
				library.SetUp(created);
			});
		}

		/// <summary>
		/// Opens the working setup in its own window, with the component groups the definition can
		/// take statements from.
		/// </summary>
		public void OpenExistingDefinitionEditor()
		{
			ITestSetup setup = fixture.Setup;
			if (setup == null)
			{
				return;
			}
			// The window gets its own editor on the same setup object, separate from the page's
			// editor; the using blocks dispose it and the form when the dialog closes.
			using (Form form = new Form())
			using (ApplicationTestSetupEditor definitionEditor = setupEditorProvider.CreateEditor(setup))
			{
				form.Text = "Test Definition - " + (setup.Profile != null ? setup.Profile.Name : string.Empty);
				form.Size = new System.Drawing.Size(900, 640);
				form.StartPosition = FormStartPosition.CenterParent;
				definitionEditor.SetItemizer(itemizer);
				if (messenger != null)
				{
					definitionEditor.SetMessenger(messenger);
				}
				// Its changes raise TestSeupChanged like the page editor's do.
				definitionEditor.ValueChanged += Editor_Changed;
				definitionEditor.NameChanged += Editor_Changed;
				TabControl tabs = new TabControl { Dock = DockStyle.Fill };
				TabPage main = new TabPage("Definition");
				main.Controls.Add(definitionEditor.Gui);
				tabs.TabPages.Add(main);
				// One tab per component group for which some provider made a coordinator; groups
				// that get no coordinator get no tab.
				foreach (IObjectGuiMediator group in CreateGroupCoordinators())
				{
					TabPage page = new TabPage(DescribeGroup(group.Target));
					group.Gui.Dock = DockStyle.Fill;
					page.Controls.Add(group.Gui);
					tabs.TabPages.Add(page);
				}
				form.Controls.Add(tabs);
				form.ShowDialog(gui as IWin32Window);
			}
			// The setup is the same object, so the page editor is only refreshed and shows what
			// was changed in the window.
			UpdateTestSetupEditor();
		}

		/// <summary>
		/// Deletes the definition selected in the library after the user confirms.
		/// </summary>
		public void DeleteSelectedDefinition()
		{
			IApplicationTestLibrary library = RequireLibrary();
			IApplicationTestDescriptor selected = gui.SelectedDefinition;
			if (library == null || selected == null)
			{
				return;
			}
			// Only OK continues; Cancel or closing the box leaves the library untouched.
			if (MessageBox.Show(gui as IWin32Window, "Delete the test definition \"" + selected.Name + "\"?", "Delete",
				MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
			{
				return;
			}
			// UpdateTestSetupEditor afterwards shows whatever setup the fixture has once the
			// definition is gone.
			ChangeLibrary(() => library.DeleteDefinition(selected));
		}

		/// <summary>
		/// Adds the definitions of a package file to the library.
		/// </summary>
		public void ImportDefinitions(string path)
		{
			IApplicationTestLibrary library = RequireLibrary();
			if (library != null)
			{
				// Errors thrown as NlsException or ArgumentException become messages in
				// ChangeLibrary; any other exception leaves this method, though LockAgainRequest
				// is still raised.
				ChangeLibrary(() => library.ImportDefinitions(path));
			}
		}

		public void LockCurrentSetup()
		{
			// The run lock and the operator lock are independent: clearing one leaves the page
			// read-only while the other is still set.
			runLocked = true;
			ApplyLock();
		}

		public void UnlockCurrentSetup()
		{
			runLocked = false;
			ApplyLock();
		}

		public void LockCurrentSetupOperatorMode()
		{
			operatorLocked = true;
			ApplyLock();
		}

		public void UnlockCurrentSetupOperatorMode()
		{
			operatorLocked = false;
			ApplyLock();
		}

		/// <summary>
		/// Gets whether the page can be edited now.
		/// </summary>
		public bool Editable
		{
			// For example runLocked true and operatorLocked false gives false.
			get { return !runLocked && !operatorLocked; }
		}

		public void SetItemizer(IItemizer itemizer)
		{
			// Stored so that an editor built later in UpdateTestSetupEditor gets it as well.
			this.itemizer = itemizer;
			if (editor != null)
			{
				editor.SetItemizer(itemizer);
			}
		}

		public void SetMessenger(IMessenger messenger)
		{
			// Also used by Notify: without a messenger, errors are shown in a message box instead.
			this.messenger = messenger;
			if (editor != null)
			{
				editor.SetMessenger(messenger);
			}
		}

		public void Dispose()
		{
			// Unhooks the five handlers the constructor added, then disposes the editor.
			gui.DefinitionSelected -= Gui_DefinitionSelected;
			gui.LargeIconsRequested -= Gui_LargeIconsRequested;
			gui.SmallIconsRequested -= Gui_SmallIconsRequested;
			gui.DebugModeChanged -= Gui_DebugModeChanged;
			gui.DefinitionOpenRequested -= Gui_DefinitionOpenRequested;
			DisposeEditor();
		}

		private void RefreshLibrary()
		{
			IApplicationTestCatalog catalog = fixture.Catalog;
			// Without a catalog the page is given an empty list rather than null.
			gui.SetDefinitions(catalog != null ? catalog.Uncategorize() : new IApplicationTestDescriptor[0]);
			IApplicationTestLibrary library = Library;
			// The selection follows library.Current only when there is one; otherwise
			// SetDefinitions restores what the page had selected.
			if (library != null && library.Current != null)
			{
				gui.SelectedDefinition = library.Current;
			}
		}

		private IObjectGuiMediator[] CreateGroupCoordinators()
		{
			IApplicationTestLibrary library = Library;
			if (library == null || library.ComponentGroups == null)
			{
				return new IObjectGuiMediator[0];
			}
			// For each group the providers are tried in order and the first non-null mediator
			// wins; for example groups g1 and g2 where only g2 is accepted give a one-element
			// array.
			return library.ComponentGroups
				.Select(g => groupCoordinatorProviders.Where(p => p.Test(g)).Select(p => p.Create(g)).FirstOrDefault(m => m != null))
				.Where(m => m != null)
				.ToArray();
		}

		private static string DescribeGroup(object group)
		{
			IProgramComponentProviderGroup g = group as IProgramComponentProviderGroup;
			// Groups that are not IProgramComponentProviderGroup are titled by Convert.ToString,
			// which gives an empty string for null.
			return g != null ? g.Name : Convert.ToString(group);
		}

		private void ApplyLock()
		{
			// The page and the editor always get the same state, with the editor's ReadOnly the
			// inverse of Editable.
			gui.Editable = Editable;
			if (editor != null)
			{
				editor.ReadOnly = !Editable;
			}
		}

		private void DisposeEditor()
		{
			if (editor == null)
			{
				return;
			}
			editor.NameChanged -= Editor_Changed;
			editor.ValueChanged -= Editor_Changed;
			editor.EditMenuChangeRequest -= Editor_EditMenuChangeRequest;
			// The control is taken off the page before it is disposed, so the page never hosts a
			// disposed editor.
			gui.ShowEditor(null);
			editor.Dispose();
			// Clearing the field makes the next UpdateTestSetupEditor build a new editor.
			editor = null;
		}

		private IApplicationTestLibrary RequireLibrary()
		{
			IApplicationTestLibrary library = Library;
			if (library == null)
			{
				// The error is reported rather than thrown; callers see null and stop.
				Notify(new InvalidOperationException("The test definition library of this bench cannot be changed."));
			}
			return library;
		}

		private void ChangeLibrary(Action change)
		{
			// The unlock request comes before the change and the lock request sits in finally, so
			// the host locks again even when the change throws.
			TemporaryUnlockRequest?.Invoke(this, EventArgs.Empty);
			try
			{
				change();
				// The page is rebuilt and TestSeupChanged raised only when the change returned
				// without an exception.
				UpdateTestSetupEditor();
				TestSeupChanged?.Invoke(this, EventArgs.Empty);
			}
			catch (NlsException e)
			{
				Notify(e);
			}
			catch (ArgumentException e)
			{
				Notify(e);
			}
			finally
			{
				LockAgainRequest?.Invoke(this, EventArgs.Empty);
			}
		}

		private string AskName(string title, string proposal)
		{
			using (Form dialog = new Form())
			{
				dialog.Text = title;
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.ClientSize = new System.Drawing.Size(320, 80);
				TextBox box = new TextBox { Left = 12, Top = 12, Width = 296, Text = proposal };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 152, Top = 44 };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 233, Top = 44 };
				dialog.Controls.AddRange(new Control[] { box, ok, cancel });
				dialog.AcceptButton = ok;
				dialog.CancelButton = cancel;
				if (dialog.ShowDialog(gui as IWin32Window) != DialogResult.OK)
				{
					return null;
				}
				// Leading and trailing blanks are trimmed before the check, so "  IV  " becomes
				// "IV".
				string name = box.Text.Trim();
				// The tracer test's title rule is reused; a rejected name is reported and then
				// treated like a cancel.
				if (!TracerTest.TestSetupEditor.IsValidTitle(name))
				{
					Notify(new TracerTest.InvalidSetupTitleException(name));
					return null;
				}
				return name;
			}
		}

		private void Notify(Exception error)
		{
			if (messenger != null)
			{
				messenger.Notify(error);
			}
			else
			{
				MessageBox.Show(error.Message, "Application Test", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void Gui_DefinitionSelected(object sender, EventArgs e)
		{
			IApplicationTestDescriptor selected = gui.SelectedDefinition;
			IApplicationTestLibrary library = Library;
			// Nothing happens for no selection, no library, or a pick of the definition that is
			// already current.
			if (selected == null || library == null || selected == library.Current)
			{
				return;
			}
			// While locked the pick is undone by reselecting the current definition instead of
			// changing the setup.
			if (!Editable)
			{
				gui.SelectedDefinition = library.Current;
				return;
			}
			try
			{
				library.SetUp(selected);
			}
			catch (NlsException error)
			{
				Notify(error);
				gui.SelectedDefinition = library.Current;
				return;
			}
			UpdateTestSetupEditor();
			TestSeupChanged?.Invoke(this, EventArgs.Empty);
		}

		private void Gui_DefinitionOpenRequested(object sender, EventArgs e)
		{
			// The window opens only while the page is editable.
			if (Editable)
			{
				OpenExistingDefinitionEditor();
			}
		}

		private void Gui_LargeIconsRequested(object sender, EventArgs e)
		{
			LibraryViewLargeIconsRequest?.Invoke(this, EventArgs.Empty);
		}

		private void Gui_SmallIconsRequested(object sender, EventArgs e)
		{
			LibraryViewSmallIconsRequest?.Invoke(this, EventArgs.Empty);
		}

		private void Gui_DebugModeChanged(object sender, EventArgs e)
		{
			// The state of the page's box decides which of the two events is raised.
			if (gui.DebugMode)
			{
				DebugModeAsserted?.Invoke(this, EventArgs.Empty);
			}
			else
			{
				DebugModeCleared?.Invoke(this, EventArgs.Empty);
			}
		}

		private void Editor_Changed(object sender, EventArgs e)
		{
			TestSeupChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Passed on to the host unchanged.
		/// </summary>
		private void Editor_EditMenuChangeRequest(int[] list, IEditMenu menu)
		{
			EditMenuChangeRequest?.Invoke(list, menu);
		}
	}
}
