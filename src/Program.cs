using System;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.B1500.DialogboxInterface.Operation;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Profile;
using Agilent.B1500.Test.Bench;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// The program's start: creates the preference, the bench, the configuration, the execution
	/// toolbar and the test operation panel on the main window, joins them through
	/// TestOperationCoordinator and runs the main window. The one optional argument names the
	/// instrument: B1500A (the default), B1505A, 415x, B2900A or E5270B.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			using (Session session = Session.Start(args.Length > 0 ? args[0] : null))
			{
				Application.Run(session.Window);
			}
		}
	}

	/// <summary>
	/// One running module: the objects the start creates and joins, in the order the coordinator needs them.
	/// </summary>
	public sealed class Session : IDisposable
	{
		private EventHandler accountChanged;
		private readonly DefaultMessenger messenger = new DefaultMessenger();

		private Session()
		{
		}

		public Preference Preference { get; private set; }
		public TestBench Bench { get; private set; }
		public MainWindow Window { get; private set; }
		public TestOperationUI Gui { get; private set; }
		public TestExecutionToolbarUI Toolbar { get; private set; }
		public TestOperationCoordinator Coordinator { get; private set; }
		public ItemizerBase Itemizer { get; private set; }

		/// <summary>
		/// Builds the whole module for the instrument named (B1500A when null); the progress window
		/// shows the coordinator's start-up steps.
		/// </summary>
		public static Session Start(string instrument = null)
		{
			Session session = new Session();
			session.Preference = new Preference();
			session.Bench = new TestBench();
			ITestOperationConfiguration config = Configuration(instrument);
			// The simulated instrument offers the tracer where its configuration has the Tracer page.
			session.Bench.FixtureSet.TracerTest.Executable = config is AgB2900ATestOperationConfiguration || config is AgE5270BTestOperationConfiguration;
			using (ProgressIndicatorForm indicator = new ProgressIndicatorForm())
			{
				indicator.Text = "Starting";
				indicator.Begin(0, TestOperationCoordinator.ProgressStepCount);
				indicator.Show();
				session.Toolbar = new TestExecutionToolbarUI();
				session.Gui = new TestOperationUI();
				session.Window = new MainWindow();
				session.Window.Host(session.Toolbar, session.Gui);
				session.Coordinator = new TestOperationCoordinator(session.Bench, session.Gui, config, indicator, true, session.Toolbar, session.Window, session.Preference);
				indicator.End();
			}
			session.Join();
			return session;
		}

		private static ITestOperationConfiguration Configuration(string instrument)
		{
			switch (instrument)
			{
				case "B1505A":
					return new AgB1505ATestOperationConfiguration();
				case "415x":
					return new Ag415xTestOperationConfiguration();
				case "B2900A":
					return new AgB2900ATestOperationConfiguration();
				case "E5270B":
					return new AgE5270BTestOperationConfiguration();
				default:
					return new AgB1500ATestOperationConfiguration();
			}
		}

		/// <summary>Runs a file command of the window; its error is shown in the module's message window.</summary>
		private void ShowError(MethodInvoker command)
		{
			try
			{
				command();
			}
			catch (Exception error)
			{
				messenger.Notify(error);
			}
		}

		private void Join()
		{
			TestOperationCoordinator coordinator = Coordinator;
			MainWindow window = Window;
			Itemizer = new ItemizerBase();
			coordinator.SetItemizer(Itemizer);
			window.ShowSoftKeys(Itemizer);
			coordinator.InitializeBaseMessageBox(new DialogboxServiceProvider());
			coordinator.SetIndicator(window.MultiDisplayIndicator);
			coordinator.SetIndicator(window.AutoExportIndicator);
			coordinator.SetIndicator(window.AutoRecordIndicator);
			coordinator.SetIndicator(window.ThermometerIndicator);
			coordinator.SetOptionMenu(window.OptionMenu);

			// Raised without a null check: the host grants the temporary unlock of the setup
			// (the signed-in user decides) and takes the lock back.
			coordinator.TemporaryUnlockRequest += delegate(object sender, EventArgs e)
			{
				CancelEventArgs request = e as CancelEventArgs;
				if (request != null && !UserAccountControl.WriteAccess)
					request.Cancel = true;
			};
			coordinator.LockAgainRequest += delegate { };

			coordinator.StateChanged += delegate { window.BeginInvoke((MethodInvoker)delegate { window.ShowState(Bench.Console.State.ToString()); }); };
			coordinator.RemoteOpStarted += delegate { window.Activate(); };
			coordinator.EditorVisibleRequest += delegate { window.ShowResultEditorVisible(coordinator.GetResultEditortVisible()); };
			coordinator.EditMenuChangeRequest += window.ChangeEditMenu;
			coordinator.FavoriteMenuChangeRequest += window.ChangeFavoriteMenu;
			coordinator.ExportMenuDefinitionChangeRequest += window.ChangeExportDefinitionMenu;
			coordinator.ExportMenuDataChangeRequest += window.ChangeExportDataMenu;
			coordinator.ImportMenuChangeRequest += window.ChangeImportMenu;
			coordinator.NewOpenMenuChangeRequest += window.ChangeNewOpenMenu;
			coordinator.RunMenuChangeRequest += window.ChangeRunMenu;
			coordinator.ViewMenuChangeRequest += window.ChangeViewMenu;
			coordinator.OHSViewLargeIconsRequest += delegate { coordinator.SetFavoriteIconSize(true); };
			coordinator.OHSViewSmallIconsRequest += delegate { coordinator.SetFavoriteIconSize(false); };
			coordinator.LibraryViewLargeIconsRequest += delegate { coordinator.SetLibraryIconSize(true); };
			coordinator.LibraryViewSmallIconsRequest += delegate { coordinator.SetLibraryIconSize(false); };

			window.ImportSetupRequested += delegate(object sender, PathEventArgs e) { ShowError(delegate { coordinator.ImportWorkingTestSetup(e.Path); }); };
			window.ExportSetupRequested += delegate(object sender, PathEventArgs e) { ShowError(delegate { coordinator.ExportWorkingTestSetup(e.Path); }); };
			// When the signed-in user changes, the setup lock and the menu states follow the new rights.
			accountChanged = delegate
			{
				MethodInvoker follow = delegate
				{
					coordinator.SyncToChanged();
					coordinator.SetAccountMenu(new MenuStateList.UserAccountState());
				};
				if (window.InvokeRequired)
					window.BeginInvoke(follow);
				else
					follow();
			};
			UserAccountControl.AccountChanged += accountChanged;
			window.Attach(coordinator, Toolbar);
			// The result list's column widths go into the preference, which is kept for the next start.
			window.FormClosing += delegate { coordinator.UpdateWindowSize(); };
			window.FormClosed += delegate { Preference.Save(); };
			coordinator.SetViewTest();
			// The areas' visibility is read back from the controls, so they are shown once the window is.
			window.Shown += delegate
			{
				coordinator.ResultsVisible(true);
				coordinator.RunVisible(true);
				coordinator.FavoriteVisible(true);
				Toolbar.WorkspaceNameText = "Test Operation";
				using (System.Drawing.Font bold = new System.Drawing.Font(window.Font, System.Drawing.FontStyle.Bold))
					Toolbar.WorkspaceNameWidth = TextRenderer.MeasureText(Toolbar.WorkspaceNameText, bold).Width + 24;
				Toolbar.RunControlVisible(true);
				Toolbar.CounterVisible(true);
				Toolbar.DeviceIDVisible(true);
				Toolbar.RunAnimationVisible(true);
			};
		}

		public void Dispose()
		{
			if (accountChanged != null)
				UserAccountControl.AccountChanged -= accountChanged;
			if (Coordinator != null)
				Coordinator.Dispose();
			if (Window != null)
				Window.Dispose();
			if (Bench != null)
				Bench.Dispose();
		}
	}
}
