using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Nls;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Operation.TracerTest;

namespace Agilent.B1500.Test.Operation.PrimitiveTest
{
	/// <summary>
	/// Runs the classic test page: shows the working classic setup of its fixture in the editor of
	/// its kind, switches the kind from the selector, and tells the host when the setup changed.
	/// </summary>
	public class PrimitiveTestSetupCoordinator : IItemizing, IMessaging, IDisposable
	{
		private readonly IPrimitiveTestSetupFixture fixture;
		private readonly IPrimitiveTestSetupUI gui;
		private readonly IPrimitiveTestOperationConfiguration config;
		private TestSetupEditor editor;
		private IItemizer itemizer;
		private IMessenger messenger;
		private bool runLocked;
		private bool operatorLocked;

		public PrimitiveTestSetupCoordinator(IPrimitiveTestSetupFixture fixture, IPrimitiveTestSetupUI gui, IPrimitiveTestOperationConfiguration config)
		{
			if (fixture == null || gui == null || config == null)
			{
				throw new ArgumentNullException();
			}
			this.fixture = fixture;
			this.gui = gui;
			this.config = config;
			TestSetupEditorProvider.Install();
			gui.SetTestKinds(config.InstrumentName, config.TestKinds);
			gui.TestKindSelected += Gui_TestKindSelected;
		}

		/// <summary>
		/// Raised after the user changed the setup (its kind, title or a value).
		/// </summary>
		public event EventHandler TestSetupChanged;

		/// <summary>
		/// Raised when the page needs the run controls locked (while a dialog of the page is open).
		/// </summary>
		public event EventHandler LockSetupRequested;

		/// <summary>
		/// Raised when the page releases the lock it asked for.
		/// </summary>
		public event EventHandler UnlockSetupRequested;

		/// <summary>
		/// Raised when the display should show the analysis of a new working setup.
		/// </summary>
		public event EventHandler AnalysisAttachRequested;

		/// <summary>
		/// Raised after a measurement value (the function setup) changed.
		/// </summary>
		public event EventHandler FunctionSetupChanged;

		/// <summary>
		/// Raised after the automatic analysis of the setup changed (a new kind brings its own).
		/// </summary>
		public event EventHandler AutoAnalysisSetupChanged;

		/// <summary>
		/// Gets the editor of the working setup, or null when there is none.
		/// </summary>
		public TestSetupEditor Editor
		{
			get { return editor; }
		}

		/// <summary>
		/// Shows the working classic setup.
		/// </summary>
		public void ShowTestSetupUI()
		{
			ITestSetup setup = fixture.Setup;
			if (editor != null && editor.Setup == setup)
			{
				editor.Refresh();
				ApplyLock();
				return;
			}
			DisposeEditor();
			if (setup != null)
			{
				editor = TestSetupEditorProvider.CreateEditor(setup);
				editor.SetItemizer(itemizer);
				if (messenger != null)
				{
					editor.SetMessenger(messenger);
				}
				editor.NameChanged += Editor_NameChanged;
				editor.ValueChanged += Editor_ValueChanged;
				editor.EditMenuChangeRequest += gui.RequestEditMenuChange;
				gui.SelectedTestKind = setup.Profile != null && setup.Profile.TestProfile != null ? setup.Profile.TestProfile.Name : null;
			}
			gui.ShowEditor(editor != null ? editor.Gui : null);
			ApplyLock();
		}

		/// <summary>
		/// Writes the title field to the setup; throws an NlsException when it cannot be used.
		/// </summary>
		public void SetupTitleValidateField()
		{
			if (editor != null)
			{
				editor.ValidateTitle();
			}
		}

		/// <summary>
		/// Shows the kind, title and values of the working setup in a dialog. The run controls are
		/// locked while it is open.
		/// </summary>
		public void ShowTestInformation()
		{
			ITestSetup setup = fixture.Setup;
			if (setup == null)
			{
				return;
			}
			LockSetupRequested?.Invoke(this, EventArgs.Empty);
			try
			{
				MessageBox.Show(gui as IWin32Window, TestInformation.Describe(setup), "Test Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			finally
			{
				UnlockSetupRequested?.Invoke(this, EventArgs.Empty);
			}
		}

		public void LockCurrentSetup()
		{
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
			get { return !runLocked && !operatorLocked; }
		}

		/// <summary>
		/// Shows the values of the working setup again (they may have changed during a run).
		/// </summary>
		public void SyncCurrentSetup()
		{
			if (editor != null && editor.Setup == fixture.Setup)
			{
				editor.RefreshValues();
			}
			else
			{
				ShowTestSetupUI();
			}
		}

		/// <summary>
		/// Shows the working setup again after a run.
		/// </summary>
		public void UpdateSetupUI()
		{
			ShowTestSetupUI();
		}

		public void SetItemizer(IItemizer itemizer)
		{
			this.itemizer = itemizer;
			if (editor != null)
			{
				editor.SetItemizer(itemizer);
			}
		}

		public void SetMessenger(IMessenger messenger)
		{
			this.messenger = messenger;
			if (editor != null)
			{
				editor.SetMessenger(messenger);
			}
		}

		public void Dispose()
		{
			gui.TestKindSelected -= Gui_TestKindSelected;
			DisposeEditor();
		}

		private void ApplyLock()
		{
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
			editor.NameChanged -= Editor_NameChanged;
			editor.ValueChanged -= Editor_ValueChanged;
			editor.EditMenuChangeRequest -= gui.RequestEditMenuChange;
			gui.ShowEditor(null);
			editor.Dispose();
			editor = null;
		}

		private void Gui_TestKindSelected(object sender, EventArgs e)
		{
			string kind = gui.SelectedTestKind;
			ITestSetup setup = fixture.Setup;
			string current = setup != null && setup.Profile != null && setup.Profile.TestProfile != null ? setup.Profile.TestProfile.Name : null;
			if (kind == null || kind == current || !Editable)
			{
				gui.SelectedTestKind = current;
				return;
			}
			try
			{
				fixture.SelectTestKind(kind);
			}
			catch (NlsException error)
			{
				Notify(error);
				gui.SelectedTestKind = current;
				return;
			}
			ShowTestSetupUI();
			TestSetupChanged?.Invoke(this, EventArgs.Empty);
			FunctionSetupChanged?.Invoke(this, EventArgs.Empty);
			AutoAnalysisSetupChanged?.Invoke(this, EventArgs.Empty);
			AnalysisAttachRequested?.Invoke(this, EventArgs.Empty);
		}

		private void Editor_NameChanged(object sender, EventArgs e)
		{
			TestSetupChanged?.Invoke(this, EventArgs.Empty);
		}

		private void Editor_ValueChanged(object sender, EventArgs e)
		{
			TestSetupChanged?.Invoke(this, EventArgs.Empty);
			FunctionSetupChanged?.Invoke(this, EventArgs.Empty);
		}

		private void Notify(Exception error)
		{
			if (messenger != null)
			{
				messenger.Notify(error);
			}
			else
			{
				MessageBox.Show(error.Message, "Classic Test", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
