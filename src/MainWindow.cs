/*
 * Builds the main window's menu bar and status strip in code and turns menu clicks into work in
 * one of two ways. Fixed commands (Save, Recall, the run commands, the view choices, the export
 * settings) raise the window's own events. Every other item calls either the coordinator that
 * Attach stores or a target interface that a Change…Menu call hands over, and those calls also set
 * the items' state through MenuStateList.Apply. ShowState records whether the console is running,
 * which decides whether the Switching Matrix command is offered. ThermometerLabel formats the
 * thermometer readings for the status strip, and PathEventArgs carries the file chosen for Import
 * Setup or Export Setup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// The main window of the program: it hosts the test operation module and carries its menu.
	/// The module drives the menu items through IMenuItems and the menu change requests, and the
	/// Edit, Favorites, Export, Import and Run items call the targets those requests hand over.
	/// </summary>
	public class MainWindow : Form, IMainWindow, IMenuItems
	{
		/// <summary>
		/// Assigned to Form.Menu in the constructor; the top-level menus are added to it in the
		/// order they should appear, not the order they are built.
		/// </summary>
		private readonly MainMenu mainMenu = new MainMenu();
		private readonly StatusStrip statusStrip = new StatusStrip();

		private readonly MenuItem fileMenu = new MenuItem("&File");
		/// <summary>
		/// The File menu's Save and Recall items share their enabled state with the Favorites
		/// menu's Save and Recall items (favoriteItems[0] and [1]) through the FavoriteSaveEnabled
		/// and FavoriteRecallEnabled setters.
		/// </summary>
		private readonly MenuItem saveItem;
		private readonly MenuItem recallItem;
		private readonly MenuItem importSetupItem;
		private readonly MenuItem exportSetupItem;

		private readonly MenuItem measurementMenu = new MenuItem("&Measurement");
		private readonly MenuItem singleItem;
		private readonly MenuItem appendItem;
		private readonly MenuItem stopItem;
		private readonly MenuItem repeatItem;
		private readonly MenuItem runOptionItem;

		private readonly MenuItem viewMenu = new MenuItem("&View");
		private readonly MenuItem appTestItem;
		private readonly MenuItem classicTestItem;
		private readonly MenuItem quickTestItem;
		private readonly MenuItem tracerTestItem;

		private readonly MenuItem optionMenu = new MenuItem("&Options");
		// The module shows this one only while the Tracer Test page is the working setup.
		private readonly MenuItem tracerOptionMenu = new MenuItem("T&racer");
		private readonly MenuItem displayMenu = new MenuItem("&Display");
		private readonly MenuItem resultEditorItem;
		/// <summary>
		/// Four check items: Results, Run Controls, My Favorite and Fixed Layout. Index 3 (Fixed
		/// Layout) starts unchecked and the other three start checked.
		/// </summary>
		private readonly MenuItem[] layoutItems;

		/// <summary>
		/// The module reaches these labels only through the indicator interface properties further
		/// down.
		/// </summary>
		private readonly IndicatorLabel multiDisplayIndicator = new IndicatorLabel("Multi Display");
		private readonly IndicatorLabel autoExportIndicator = new IndicatorLabel("Auto Export");
		private readonly IndicatorLabel autoRecordIndicator = new IndicatorLabel("Auto Record");
		private readonly ThermometerLabel thermometerIndicator = new ThermometerLabel();
		private readonly ToolStripStatusLabel stateLabel = new ToolStripStatusLabel("Ready");

		/// <summary>
		/// Null until Attach runs. Items that call the coordinator directly check for null first,
		/// so before Attach they do nothing.
		/// </summary>
		private TestOperationCoordinator coordinator;
		/// <summary>
		/// True whenever the last state passed to ShowState was any text other than "Stand". Both
		/// the menu item and the toolbar button open the matrix operation with the opposite of this
		/// value.
		/// </summary>
		private bool running;

		/// <summary>
		/// Items grouped in menu order. Each group is passed whole to MenuStateList.Apply by its
		/// Change…Menu call, and all of them start disabled in the constructor.
		/// </summary>
		private readonly MenuItem[] editItems;
		private readonly MenuItem[] favoriteItems;
		private readonly MenuItem[] exportItems;
		private readonly MenuItem[] importItems;
		private readonly MenuItem[] runItems;
		private readonly MenuItem[] newOpenItems;

		/// <summary>
		/// Replaced by each Change…Menu call. While a target is null, its items' click handlers do
		/// nothing.
		/// </summary>
		private IEditMenu editTarget;
		private IFavoritesMenu favoriteTarget;
		/// <summary>
		/// Both export targets drive the single exportItems array. The first two items call the
		/// definition target and the remaining eight call the data target, and both Change calls
		/// pass their list over the whole array.
		/// </summary>
		private IExportMenu exportDefinitionTarget;
		private IExportMenu exportDataTarget;
		private IImportMenu importTarget;
		private IRunMenu runTarget;
		private IFileNewOpenMenu newOpenTarget;

		/// <summary>
		/// Raised through Raise with EventArgs.Empty, so an event with no subscriber is skipped.
		/// </summary>
		public event EventHandler SingleSelected;
		public event EventHandler AppendSelected;
		public event EventHandler RepeatSelected;
		public event EventHandler StopSelected;
		public event EventHandler RunOptionSelected;
		public event EventHandler SaveSelected;
		public event EventHandler RecallSelected;
		public event EventHandler AppTestSelected;
		public event EventHandler ClassicTestSelected;
		public event EventHandler QuickSelected;
		public event EventHandler TracerTestSelected;
		public event EventHandler DataPropertiesSelected;
		public event EventHandler TextExportSettingSelected;
		public event EventHandler ExcelExportSettingSelected;

		/// <summary>File > Import Setup... chose a file: the working setup is to be read from it.</summary>
		public event EventHandler<PathEventArgs> ImportSetupRequested;

		/// <summary>File > Export Setup... chose a file: the working setup is to be written to it.</summary>
		public event EventHandler<PathEventArgs> ExportSetupRequested;

		/// <summary>
		/// Builds every menu before adding any of them to mainMenu, so no item appears before its
		/// handler is attached.
		/// </summary>
		public MainWindow()
		{
			Text = "Test Operation";
			Size = new Size(1280, 900);
			Menu = mainMenu;
			Controls.Add(statusStrip);

			// Raises the same events as the Favorites menu's Save and Recall items, so both menus
			// lead to one handler.
			saveItem = Item(fileMenu, "&Save Setup to My Favorite", delegate { Raise(SaveSelected); });
			recallItem = Item(fileMenu, "&Recall Setup from My Favorite", delegate { Raise(RecallSelected); });
			fileMenu.MenuItems.Add("-");
			newOpenItems = new MenuItem[] {
				Item(fileMenu, "&New", delegate { if (newOpenTarget != null) newOpenTarget.New(); }),
				Item(fileMenu, "&Open", delegate { if (newOpenTarget != null) newOpenTarget.Open(); }) };
			// Each click creates a new dialog, and AskPath disposes it after use.
			importSetupItem = Item(fileMenu, "&Import Setup...", delegate { AskPath(new OpenFileDialog(), ImportSetupRequested); });
			exportSetupItem = Item(fileMenu, "&Export Setup...", delegate { AskPath(new SaveFileDialog(), ExportSetupRequested); });
			fileMenu.MenuItems.Add("-");
			Item(fileMenu, "E&xit", delegate { Close(); });

			MenuItem editMenu = new MenuItem("&Edit");
			editItems = new MenuItem[] {
				Item(editMenu, "Cu&t", delegate { if (editTarget != null) editTarget.Cut(); }),
				Item(editMenu, "&Copy", delegate { if (editTarget != null) editTarget.Copy(); }),
				Item(editMenu, "&Paste", delegate { if (editTarget != null) editTarget.Paste(); }),
				Item(editMenu, "Re&name", delegate { if (editTarget != null) editTarget.Rename(); }),
				Item(editMenu, "&Delete", delegate { if (editTarget != null) editTarget.Delete(); }),
				Item(editMenu, "Delete A&ll", delegate { if (editTarget != null) editTarget.DeleteAll(); }),
				Item(editMenu, "S&elect", delegate { if (editTarget != null) editTarget.Select(); }),
				Item(editMenu, "Select &All", delegate { if (editTarget != null) editTarget.SelectAll(); }),
				Item(editMenu, "&Unselect All", delegate { if (editTarget != null) editTarget.UnSelectAll(); }),
				Item(editMenu, "E&xtended", delegate { if (editTarget != null) editTarget.Extended(); }),
				Item(editMenu, "&Flag && Remarks...", delegate { if (editTarget != null) editTarget.RemarkFlag(); }) };

			MenuItem favoriteMenu = new MenuItem("F&avorites");
			favoriteItems = new MenuItem[] {
				Item(favoriteMenu, "&Save", delegate { Raise(SaveSelected); }),
				Item(favoriteMenu, "&Recall", delegate { Raise(RecallSelected); }),
				Item(favoriteMenu, "&Duplicate", delegate { if (favoriteTarget != null) favoriteTarget.Duplicate(); }),
				Item(favoriteMenu, "&Import...", delegate { if (favoriteTarget != null) favoriteTarget.Import(); }),
				Item(favoriteMenu, "&Export...", delegate { if (favoriteTarget != null) favoriteTarget.Export(); }),
				Item(favoriteMenu, "Preset Group &New...", delegate { if (favoriteTarget != null) favoriteTarget.GroupNew(); }),
				Item(favoriteMenu, "Preset Group Re&name...", delegate { if (favoriteTarget != null) favoriteTarget.GroupRename(); }),
				Item(favoriteMenu, "Preset Group D&uplicate...", delegate { if (favoriteTarget != null) favoriteTarget.GroupDuplicate(); }),
				Item(favoriteMenu, "Preset Group De&lete", delegate { if (favoriteTarget != null) favoriteTarget.GroupDelete(); }),
				Item(favoriteMenu, "Preset Group Im&port...", delegate { if (favoriteTarget != null) favoriteTarget.GroupImport(); }),
				Item(favoriteMenu, "Preset Group Ex&port...", delegate { if (favoriteTarget != null) favoriteTarget.GroupExport(); }),
				Item(favoriteMenu, "&Organize...", delegate { if (favoriteTarget != null) favoriteTarget.GroupOrganize(); }) };

			MenuItem exportMenu = new MenuItem("E&xport");
			exportItems = new MenuItem[] {
				Item(exportMenu, "Test &Setup...", delegate { if (exportDefinitionTarget != null) exportDefinitionTarget.TestSetup(); }),
				Item(exportMenu, "Test &Definition...", delegate { if (exportDefinitionTarget != null) exportDefinitionTarget.TestDifinition(); }),
				Item(exportMenu, "As &Test Result...", delegate { if (exportDataTarget != null) exportDataTarget.TestResult(); }),
				Item(exportMenu, "As &Compressed Test Result...", delegate { if (exportDataTarget != null) exportDataTarget.CompressedTestResult(); }),
				Item(exportMenu, "As C&SV...", delegate { if (exportDataTarget != null) exportDataTarget.CSV(); }),
				Item(exportMenu, "As &XML Spread Sheet...", delegate { if (exportDataTarget != null) exportDataTarget.XMLSpreadSheet(); }),
				Item(exportMenu, "In &My Format...", delegate { if (exportDataTarget != null) exportDataTarget.MyFormat(); }),
				Item(exportMenu, "As Te&xt File...", delegate { if (exportDataTarget != null) exportDataTarget.Text(); }),
				Item(exportMenu, "To &Folder...", delegate { if (exportDataTarget != null) exportDataTarget.Folder(); }),
				Item(exportMenu, "&Options...", delegate { if (exportDataTarget != null) exportDataTarget.Options(); }) };

			MenuItem importMenu = new MenuItem("&Import");
			importItems = new MenuItem[] {
				Item(importMenu, "Test &Setup...", delegate { if (importTarget != null) importTarget.ImportTestSetup(); }),
				Item(importMenu, "Test &Definition...", delegate { if (importTarget != null) importTarget.ImportTestDifinition(); }),
				Item(importMenu, "&Data...", delegate { if (importTarget != null) importTarget.Data(); }) };

			singleItem = Item(measurementMenu, "&Single", delegate { Raise(SingleSelected); });
			appendItem = Item(measurementMenu, "&Append", delegate { Raise(AppendSelected); });
			repeatItem = Item(measurementMenu, "&Repeat", delegate { Raise(RepeatSelected); });
			stopItem = Item(measurementMenu, "S&top", delegate { Raise(StopSelected); });
			runOptionItem = Item(measurementMenu, "Run &Option...", delegate { Raise(RunOptionSelected); });
			measurementMenu.MenuItems.Add("-");
			runItems = new MenuItem[] {
				Item(measurementMenu, "&Data Recall", delegate { if (runTarget != null) runTarget.DataRecall(); }) };

			appTestItem = Item(viewMenu, "&Application Test", delegate { Raise(AppTestSelected); });
			classicTestItem = Item(viewMenu, "&Classic Test", delegate { Raise(ClassicTestSelected); });
			quickTestItem = Item(viewMenu, "&Quick Test", delegate { Raise(QuickSelected); });
			tracerTestItem = Item(viewMenu, "&Tracer Test", delegate { Raise(TracerTestSelected); });
			viewMenu.MenuItems.Add("-");
			Item(viewMenu, "Test Result &Properties...", delegate { Raise(DataPropertiesSelected); });

			viewMenu.MenuItems.Add("-");
			layoutItems = new MenuItem[] {
				Item(viewMenu, "&Results", delegate(object sender, EventArgs e) { Toggle(sender).ResultsVisible(((MenuItem)sender).Checked); }),
				Item(viewMenu, "R&un Controls", delegate(object sender, EventArgs e) { Toggle(sender).RunVisible(((MenuItem)sender).Checked); }),
				Item(viewMenu, "My &Favorite", delegate(object sender, EventArgs e) { Toggle(sender).FavoriteVisible(((MenuItem)sender).Checked); }),
				Item(viewMenu, "F&ixed Layout", delegate(object sender, EventArgs e) { Toggle(sender).FixedLayout(((MenuItem)sender).Checked, true); }) };
			// Fixed Layout (index 3) starts unchecked and the other three start checked.
			foreach (MenuItem item in layoutItems)
				item.Checked = item != layoutItems[3];
			Item(viewMenu, "&Default Layout", delegate { if (coordinator != null) coordinator.SetDefault(true); });
			Item(viewMenu, "Test &Information...", delegate { if (coordinator != null) coordinator.ShowTestInformation(); });
			Item(viewMenu, "Switching &Matrix...", delegate { if (coordinator != null) coordinator.ShowMatrixOperation(!running); });
			// Both variables are declared before either delegate, so each handler can capture both
			// of them. The handlers run only after both assignments below, so each passes the
			// current state of the two items to the coordinator.
			MenuItem categoryItem = null, libraryItem = null;
			categoryItem = Item(viewMenu, "Test Ca&tegories", delegate { Toggle(categoryItem).CategoryVisible(categoryItem.Checked, libraryItem.Checked); });
			libraryItem = Item(viewMenu, "Test &Library", delegate { Toggle(libraryItem).LibraryVisible(categoryItem.Checked, libraryItem.Checked); });
			// Chained assignment: both items start checked.
			categoryItem.Checked = libraryItem.Checked = true;

			Item(displayMenu, "Show/Hide &Base Data Display", delegate { if (coordinator != null) coordinator.ShowBaseDataDisplay(); });
			Item(displayMenu, "&Manage Data Displays...", delegate { if (coordinator != null) coordinator.ManageDataDisplay(); });
			Item(displayMenu, "Data Display &Properties...", delegate { if (coordinator != null) coordinator.ChangeDataDisplayProperties(); });
			Item(displayMenu, "M&ultiple Data Displays", delegate { if (coordinator != null) coordinator.ToggleMultiDisplayEnabled(); });
			// This starting check is overwritten by Attach from the coordinator's value, and later
			// by ShowResultEditorVisible.
			resultEditorItem = Item(displayMenu, "&Result Editor after Run", delegate(object sender, EventArgs e) { Toggle(sender).SetResultEditortVisible(((MenuItem)sender).Checked); });

			Item(optionMenu, "&Text Export Settings...", delegate { Raise(TextExportSettingSelected); });
			Item(optionMenu, "&Excel Export Settings...", delegate { Raise(ExcelExportSettingSelected); });
			Item(optionMenu, "&Auto Export...", delegate { if (coordinator != null) coordinator.ShowAutoExportSetup(); });
			Item(optionMenu, "Abort &Thermometer", delegate { if (coordinator != null) coordinator.AbortThermometer(); });
			// The module adds its tracer items here and shows them only while the tracer test is the working setup.
			optionMenu.MenuItems.Add(tracerOptionMenu);

			// An item that acts on a target the module hands over stays off until the module sends its state.
			foreach (MenuItem[] items in new MenuItem[][] { editItems, favoriteItems, exportItems, importItems, runItems, newOpenItems })
				foreach (MenuItem item in items)
					item.Enabled = false;

			// Menu bar order, left to right: File, Edit, View, Measurement, Favorites, Export,
			// Import, Display, Options.
			mainMenu.MenuItems.AddRange(new MenuItem[] { fileMenu, editMenu, viewMenu, measurementMenu, favoriteMenu, exportMenu, importMenu, displayMenu, optionMenu });

			// Status strip order, left to right: the state text, then the multi-display,
			// auto-export, auto-record and thermometer indicators.
			statusStrip.Items.AddRange(new ToolStripItem[] { stateLabel, multiDisplayIndicator, autoExportIndicator, autoRecordIndicator, thermometerIndicator });
			// A click on the thermometer reading goes to the coordinator, and only once Attach has
			// stored one.
			thermometerIndicator.Click += delegate { if (coordinator != null) coordinator.ThermometerClicked(); };
		}

		/// <summary>
		/// Places the execution toolbar and the test operation panel in the window.
		/// </summary>
		public void Host(TestExecutionToolbarUI toolbar, TestOperationUI gui)
		{
			// WinForms docks controls starting from the back of the z-order. Bringing the Fill
			// panel to the front makes it dock last, so it takes the space the top toolbar leaves.
			gui.Dock = DockStyle.Fill;
			toolbar.Dock = DockStyle.Top;
			Controls.Add(gui);
			Controls.Add(toolbar);
			gui.BringToFront();
		}

		/// <summary>
		/// Shows the soft keys of the itemizer the module fills.
		/// </summary>
		public void ShowSoftKeys(ItemizerBase itemizer)
		{
			// Each call adds a new panel. Sending the keys and then the status strip to the back
			// makes the strip dock first at the very bottom, with the soft keys just above it.
			SoftKeyPanel keys = new SoftKeyPanel();
			keys.Itemizer = itemizer;
			keys.Dock = DockStyle.Bottom;
			Controls.Add(keys);
			keys.SendToBack();
			statusStrip.SendToBack();
		}

		/// <summary>
		/// Joins the window's host commands (layout, displays, thermometer, toolbar tools) to the module.
		/// </summary>
		public void Attach(TestOperationCoordinator coordinator, TestExecutionToolbarUI toolbar)
		{
			// From here on, items that check the coordinator for null act.
			this.coordinator = coordinator;
			// Starts the Result Editor check from the module's own setting.
			resultEditorItem.Checked = coordinator.GetResultEditortVisible();
			// The toolbar's matrix button follows the same rule as the menu item: operable only
			// while not running.
			toolbar.MatrixOperation += delegate { coordinator.ShowMatrixOperation(!running); };
			toolbar.GraphList += delegate { coordinator.ManageDataDisplay(); };
			// Calibration, Configuration and Standby belong to the host program, which is not here.
			Resize += delegate { coordinator.UpdateWindowSize(); };
		}

		/// <summary>Shows the console's state in the status strip.</summary>
		public void ShowState(string state)
		{
			// Only the exact text "Stand" counts as idle. "Stand" gives running false, so the
			// matrix is operable. Any other text, such as "Run", makes it inoperable, and before
			// Attach only the flag changes.
			stateLabel.Text = state;
			running = state != "Stand";
			if (coordinator != null)
				coordinator.SetMatrixOperability(!running);
		}

		/// <summary>Checks the result-editor item as the module's run options set it.</summary>
		public void ShowResultEditorVisible(bool visible)
		{
			// Sets the check directly, so no click handler runs and the coordinator is not called
			// back.
			resultEditorItem.Checked = visible;
		}

		/// <summary>
		/// Each indicator property returns its status-strip label typed as the interface the module
		/// writes to.
		/// </summary>
		public IMultiDisplayIndicator MultiDisplayIndicator
		{
			get { return multiDisplayIndicator; }
		}

		public IAutoExportIndicator AutoExportIndicator
		{
			get { return autoExportIndicator; }
		}

		public IAutoRecordIndicator AutoRecordIndicator
		{
			get { return autoRecordIndicator; }
		}

		public IThermometerIndicator ThermometerIndicator
		{
			get { return thermometerIndicator; }
		}

		/// <summary>The Options menu's tracer items, which the module's setup pages fill and show.</summary>
		public MenuItem OptionMenu
		{
			// Returns the tracer submenu, not the whole Options menu, so the module's items land
			// inside the part that TracerTestChecked and ChangeViewMenu show or hide.
			get { return tracerOptionMenu; }
		}

		/// <summary>The status strip, where the module's indicators are shown.</summary>
		public StatusStrip StatusStrip
		{
			get { return statusStrip; }
		}

		/// <summary>
		/// The working area of the screen the window is on.
		/// </summary>
		public Rectangle GetWorkingArea()
		{
			// Screen.GetWorkingArea(Control) uses the screen that holds the largest part of the
			// window, minus taskbars and docked bars.
			return Screen.GetWorkingArea(this);
		}

		#region IMenuItems

		/// <summary>
		/// These properties read and write the menu items directly, so a value set here shows at
		/// once and reading it gives the item's current state.
		/// </summary>
		public bool SingleEnabled { get { return singleItem.Enabled; } set { singleItem.Enabled = value; } }
		public bool AppendEnabled { get { return appendItem.Enabled; } set { appendItem.Enabled = value; } }
		public bool RepeatEnabled { get { return repeatItem.Enabled; } set { repeatItem.Enabled = value; } }
		public bool AbortEnabled { get { return stopItem.Enabled; } set { stopItem.Enabled = value; } }
		public bool RunOptionEnabled { get { return runOptionItem.Enabled; } set { runOptionItem.Enabled = value; } }
		/// <summary>
		/// The setter writes the File item and the Favorites item, while the getter reads only the
		/// File item.
		/// </summary>
		public bool FavoriteSaveEnabled { get { return saveItem.Enabled; } set { saveItem.Enabled = favoriteItems[0].Enabled = value; } }
		public bool FavoriteRecallEnabled { get { return recallItem.Enabled; } set { recallItem.Enabled = favoriteItems[1].Enabled = value; } }
		public bool AppTestChecked { get { return appTestItem.Checked; } set { appTestItem.Checked = value; } }
		public bool ClassicTestChecked { get { return classicTestItem.Checked; } set { classicTestItem.Checked = value; } }
		public bool QuickTestChecked { get { return quickTestItem.Checked; } set { quickTestItem.Checked = value; } }
		/// <summary>
		/// Checking the tracer test also shows the tracer options submenu, and unchecking it hides
		/// the submenu.
		/// </summary>
		public bool TracerTestChecked { get { return tracerTestItem.Checked; } set { tracerTestItem.Checked = value; tracerOptionMenu.Visible = value; } }

		#endregion

		#region Menu change requests

		/// <summary>
		/// Stores the target first, so an item the list enables already calls the new target on its
		/// next click.
		/// </summary>
		public void ChangeEditMenu(int[] list, IEditMenu menu)
		{
			editTarget = menu;
			MenuStateList.Apply(list, editItems);
		}

		public void ChangeFavoriteMenu(int[] list, IFavoritesMenu menu)
		{
			favoriteTarget = menu;
			MenuStateList.Apply(list, favoriteItems);
		}

		public void ChangeExportDefinitionMenu(int[] list, IExportMenu menu)
		{
			exportDefinitionTarget = menu;
			MenuStateList.Apply(list, exportItems);
		}

		/// <summary>
		/// Uses the same exportItems array as ChangeExportDefinitionMenu; only the target the click
		/// handlers call is different.
		/// </summary>
		public void ChangeExportDataMenu(int[] list, IExportMenu menu)
		{
			exportDataTarget = menu;
			MenuStateList.Apply(list, exportItems);
		}

		public void ChangeImportMenu(int[] list, IImportMenu menu)
		{
			importTarget = menu;
			MenuStateList.Apply(list, importItems);
		}

		public void ChangeRunMenu(int[] list, IRunMenu menu)
		{
			runTarget = menu;
			MenuStateList.Apply(list, runItems);
		}

		public void ChangeNewOpenMenu(int[] list, IFileNewOpenMenu menu)
		{
			newOpenTarget = menu;
			MenuStateList.Apply(list, newOpenItems);
		}

		public void ChangeViewMenu(int[] list)
		{
			// Applies the list to the four test-kind items, then makes the tracer submenu follow
			// whatever check the tracer item ended up with.
			MenuStateList.Apply(list, appTestItem, classicTestItem, quickTestItem, tracerTestItem);
			tracerOptionMenu.Visible = tracerTestItem.Checked;
		}

		#endregion

		/// <summary>
		/// Creates the item with its click handler, appends it to the parent's items in call order,
		/// and returns it so callers can keep it in a field or array.
		/// </summary>
		private static MenuItem Item(MenuItem parent, string text, EventHandler click)
		{
			MenuItem item = new MenuItem(text, click);
			parent.MenuItems.Add(item);
			return item;
		}

		/// <summary>Flips a check item and gives the coordinator to act on it.</summary>
		private TestOperationCoordinator Toggle(object sender)
		{
			// A MenuItem does not toggle its own check, so the check is flipped here. Callers read
			// Checked afterwards and so get the new state.
			MenuItem item = (MenuItem)sender;
			item.Checked = !item.Checked;
			return coordinator;
		}

		private void Raise(EventHandler handler)
		{
			// A delegate with no subscribers is null, so the check avoids a
			// NullReferenceException.
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		private void AskPath(FileDialog dialog, EventHandler<PathEventArgs> handler)
		{
			// The dialog is disposed on every exit path, including when the user cancels.
			using (dialog)
			{
				// Start in the data folder: the dialog's default folder (the desktop) may not exist.
				dialog.InitialDirectory = FileOp.Hints.UserDataDirectory.FullPath;
				// The event is raised only when the user clicked OK and someone subscribes. It
				// carries the dialog's FileName.
				if (dialog.ShowDialog(this) == DialogResult.OK && handler != null)
					handler(this, new PathEventArgs(dialog.FileName));
			}
		}
	}

	/// <summary>
	/// The thermometer's readings in the status strip; its Mode chooses which channels are shown.
	/// </summary>
	internal class ThermometerLabel : ToolStripStatusLabel, IThermometerIndicator
	{
		/// <summary>
		/// Each property setter stores its value and calls Redraw, so the text always matches the
		/// latest value.
		/// </summary>
		private bool applied;
		private int mode;
		private double t1;
		private double t2;

		public ThermometerLabel()
		{
			Text = "Thermometer off";
		}

		public bool Applied { get { return applied; } set { applied = value; Redraw(); } }
		/// <summary>
		/// Stores mode modulo 3. For example, 4 is stored as 1 (T1 only) and 5 as 2 (T2 only).
		/// </summary>
		public int Mode { get { return mode; } set { mode = value % 3; Redraw(); } }
		public double T1 { get { return t1; } set { t1 = value; Redraw(); } }
		public double T2 { get { return t2; } set { t2 = value; Redraw(); } }

		private void Redraw()
		{
			// Applied set to false shows "Thermometer off" whatever the mode. Otherwise mode 0
			// shows both channels, mode 1 shows T1, and any other value shows T2. F1 rounds to one
			// decimal, so 23.46 is shown as "23.5".
			if (!applied)
				Text = "Thermometer off";
			else if (mode == 0)
				Text = string.Format("T1 {0:F1} °C  T2 {1:F1} °C", t1, t2);
			else if (mode == 1)
				Text = string.Format("T1 {0:F1} °C", t1);
			else
				Text = string.Format("T2 {0:F1} °C", t2);
		}
	}

	/// <summary>
	/// A file path chosen in the main window.
	/// </summary>
	public class PathEventArgs : EventArgs
	{
		public PathEventArgs(string path)
		{
			Path = path;
		}

		/// <summary>
		/// Set only by the constructor, so a handler cannot change the path other handlers see.
		/// </summary>
		public string Path { get; private set; }
	}
}
