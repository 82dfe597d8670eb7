using System;
using System.IO;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation.TracerTest
{
	/// <summary>
	/// Edits one test setup on a <see cref="TestSetupEditorPanel"/>: its title and its parameters.
	/// The kinds of setup each have their own editor class derived from this one.
	/// </summary>
	public abstract class TestSetupEditor
		: IObjectGuiMediator
		, INamedEditor
		, IItemizing
		, IMessaging
		, IEditMenuChangeRequestReporter
		, IDisposable
	{
		private const int MaxTitleLength = 64;
		private readonly ITestSetup setup;
		private readonly TestSetupEditorPanel panel = new TestSetupEditorPanel();
		private IMessenger messenger;

		protected TestSetupEditor(ITestSetup setup)
		{
			if (setup == null)
			{
				throw new ArgumentNullException("setup");
			}
			this.setup = setup;
			panel.Dock = DockStyle.Fill;
			panel.TitleEdited += (s, e) => StoreTitle(false);
			panel.ValueChanged += (s, e) => OnValueChanged();
			panel.EditMenuChangeRequest += OnEditMenuChangeRequest;
		}

		/// <summary>
		/// Raised after the user changed the setup title.
		/// </summary>
		public event EventHandler NameChanged;

		/// <summary>
		/// Raised after the user changed a parameter.
		/// </summary>
		public event EventHandler ValueChanged;

		/// <summary>
		/// Raised when an editor inside this one asks to change the Edit menu.
		/// </summary>
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest;

		public object Target
		{
			get { return setup; }
		}

		/// <summary>
		/// Gets the setup being edited.
		/// </summary>
		public ITestSetup Setup
		{
			get { return setup; }
		}

		public virtual Control Gui
		{
			get { return panel; }
		}

		/// <summary>
		/// Gets the panel that shows the title and parameters.
		/// </summary>
		protected TestSetupEditorPanel Panel
		{
			get { return panel; }
		}

		protected IMessenger Messenger
		{
			get { return messenger; }
		}

		public string Name
		{
			get { return panel.TitleText; }
		}

		/// <summary>
		/// Gets or sets whether the setup is only shown.
		/// </summary>
		public virtual bool ReadOnly
		{
			get { return panel.ReadOnly; }
			set { panel.ReadOnly = value; }
		}

		/// <summary>
		/// Gives the fields of the parameters their value field providers (for example the ALWG field).
		/// </summary>
		public void SetValueFieldProviders(IObjectGuiMediatorProvider[] providers)
		{
			panel.SetValueFieldProviders(providers);
		}

		/// <summary>
		/// Shows the setup again from its current values.
		/// </summary>
		public virtual void Refresh()
		{
			panel.ShowSetup(setup);
		}

		/// <summary>
		/// Shows values that changed behind the editor.
		/// </summary>
		public void RefreshValues()
		{
			panel.RefreshValues();
		}

		/// <summary>
		/// Writes the title box to the setup; throws InvalidSetupTitleException (after telling the
		/// user) when the title cannot be used.
		/// </summary>
		public void ValidateTitle()
		{
			StoreTitle(true);
		}

		public virtual void SetItemizer(IItemizer itemizer)
		{
			foreach (IObjectGuiMediator field in panel.ValueFields)
			{
				IItemizing i = field as IItemizing;
				if (i != null)
				{
					i.SetItemizer(itemizer);
				}
			}
		}

		public virtual void SetMessenger(IMessenger messenger)
		{
			this.messenger = messenger;
			panel.SetMessenger(messenger);
		}

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				panel.ShowSetup(null);
				panel.Dispose();
			}
		}

		protected void OnValueChanged()
		{
			ValueChanged?.Invoke(this, EventArgs.Empty);
		}

		protected void OnEditMenuChangeRequest(int[] list, IEditMenu menu)
		{
			EditMenuChangeRequest?.Invoke(list, menu);
		}

		/// <summary>
		/// Tells whether a title can be used to store the setup.
		/// </summary>
		public static bool IsValidTitle(string title)
		{
			return !string.IsNullOrEmpty(title)
				&& title.Length <= MaxTitleLength
				&& title.Trim() == title
				&& title.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
				&& title.IndexOfAny(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) < 0;
		}

		private void StoreTitle(bool strict)
		{
			IEditableTestSetup editable = setup as IEditableTestSetup;
			if (editable == null || panel.ReadOnly)
			{
				return;
			}
			string title = panel.TitleText;
			if (!IsValidTitle(title))
			{
				if (!strict && title == editable.Title)
				{
					return;
				}
				InvalidSetupTitleException error = new InvalidSetupTitleException(title);
				if (messenger != null)
				{
					messenger.Notify(error);
				}
				panel.TitleText = editable.Title;
				if (strict)
				{
					throw error;
				}
				return;
			}
			if (title != editable.Title)
			{
				editable.Title = title;
				NameChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
