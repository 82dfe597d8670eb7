namespace Agilent.B1500.Test.Operation
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Agilent.B1500.GuiModels;
	using static Agilent.B1500.GuiModels.Applications.FileOp;
	using Agilent.B1500.Test.Products.ServiceInterface;
	using ColumnClickEventHandler = System.Windows.Forms.ColumnClickEventHandler;
	using LabelEditEventHandler = System.Windows.Forms.LabelEditEventHandler;
	using Agilent.B1500.Profile;

	/// <summary>
	/// The UI for test result list
	/// </summary>
	public interface ITestResultListUI : IMessaging
	{
		/// <summary>
		/// Occurs when manual export is requested
		/// </summary>
		event System.EventHandler ManualExportRequested;
		/// <summary>
		/// Occurs when recall test results is requested
		/// </summary>
		event System.EventHandler RecallRequested;
		/// <summary>
		/// Occurs when display test result graph is requested
		/// </summary>
		event System.EventHandler DisplayRequested;
		/// <summary>
		/// Occurs when export is requested
		/// </summary>
		event System.EventHandler ExportRequested;
		/// <summary>
		/// Occurs when print test results is requested
		/// </summary>
		event System.EventHandler PrintRequested;
		/// <summary>
		/// Occurs when remove test results is requested
		/// </summary>
		event System.EventHandler DeleteRequested;
		/// <summary>
		/// Occurs when expand application test results is requested
		/// </summary>
		event System.EventHandler ExpandRequested;
		/// <summary>
		/// Occurs when unexpand application test results is requested
		/// </summary>
		event System.EventHandler UnexpandRequested;
		/// <summary>
		/// Occurs when edit flags of test results is requested
		/// </summary>
		event System.EventHandler EditFlagRequested;
		/// <summary>
		/// Occurs when the show none preserved test result is requested
		/// </summary>
		event System.EventHandler ShowNonPreserved;
		/// <summary>
		/// Occurs when the filter test results is requested
		/// </summary>
		event System.EventHandler FilterRequested;
		/// <summary>
		/// Occurs when expand application test in test setup tree is requested
		/// </summary>
		event System.EventHandler ExpandApplicationTestRequested;
		/// <summary>
		/// Occurs when show output data of append test is requested
		/// </summary>
		event System.EventHandler ShowAppendDataRequested;
		/// <summary>
		/// Occurs when show properties of test result is requested
		/// </summary>
		event System.EventHandler ShowProperties;
		/// <summary>
		/// Occurs when main manual export is requested.
		/// </summary>
		event System.EventHandler CustomExportRequested;
		/// <summary>
		/// Occurs when auto export setup folder export is requested
		/// </summary>
		event System.EventHandler FolderExportRequested;
		/// <summary>
		/// Occurs when auto export setup is requested
		/// </summary>
		event System.EventHandler AutoExportRequested;
		/// <summary>
		/// Occurs when raw data is imported
		/// </summary>
		event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler RawImportRequested;
		/// <summary>
		/// Occurs when raw data is imported and exported
		/// </summary>
		event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler RawExportRequested;
		/// <summary>
		/// Occurs when raw data is imported, exported and zipped
		/// </summary>
		event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler RawZipExportRequested;
		/// <summary>
		/// Occurs when csv data is exported
		/// </summary>
		event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler CsvExportRequested;
		/// <summary>
		/// Occurs when xmlss data is exported
		/// </summary>
		event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler XmlssExportRequested;
		/// <summary>
		/// Occurs when column header is clicked to change sort
		/// </summary>
		event ColumnClickEventHandler ColumnClicked;
		/// <summary>
		/// Occurs when show test result properties is requested
		/// </summary>
		event System.EventHandler ShowResultProperties;
		/// <summary>
		/// Occurs when flag of the test result is clicked
		/// </summary>
		event System.EventHandler ClickFlag;
		/// <summary>
		/// Occurs when remark editing is requested
		/// </summary>
		event LabelEditEventHandler EditRemarkRequested;
		/// <summary>
		/// Occurs when target device editing is requested
		/// </summary>
		event LabelEditEventHandler EditTargetRequested;
		/// <summary>
		/// Occurs when preview graph window is requested
		/// </summary>
		event System.EventHandler DisplayPreviewRequested;
		/// <summary>
		/// Occurs when target device change request is available
		/// </summary>
		event EditMenuChangeRequestEventHandler EditMenuChangeRequest;
		/// <summary>
		/// Occurs when export menu change request is available
		/// </summary>
		event ExportMenuChangeRequestEventHandler ExportMenuChangeRequest;
		/// <summary>
		/// Occurs when import menu change request is available
		/// </summary>
		event ImportMenuChangeRequestEventHandler ImportMenuChangeRequest;
		/// <summary>
		/// Occurs when run menu change request is available
		/// </summary>
		event RunMenuChangeRequestEventHandler RunMenuChangeRequest;
		/// <summary>
		/// Occurs when request for temporarily unlocking test result list occurs
		/// </summary>
		event System.EventHandler TemporaryUnlockRequest;
		/// <summary>
		/// Occurs when locking request for test result list occurs
		/// </summary>
		event System.EventHandler LockAgainRequest;
		/// <summary>
		/// Occurs when requested to change shown columns
		/// </summary>
		event System.EventHandler ColumnChangeRequest;
		/// <summary>
		/// Occurs when requested to change preference
		/// </summary>
		event System.EventHandler PreferenceChangeRequest;
		/// <summary>
		/// Occurs when a file to export to is chosen
		/// </summary>
		event System.EventHandler OnCSVExportFileOpen;
		/// <summary>
		/// Occurs when customized csv file is exported requested
		/// </summary>
		event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler CustomizedCsvExportRequested;

		/// <summary>
		/// Provides a non-visual interface to this ParentForm.
		/// </summary>
		Form ParentForm { get; }
		/// <summary>
		/// Gets or sets the non preserved test results are visible
		/// </summary>
		bool NonPreservedVisible { get; set; }
		/// <summary>
		/// Gets or sets the application test are expanded
		/// </summary>
		bool ApplicationTestExpanded { get; set; }
		/// <summary>
		/// Gets or sets the append data is displayed
		/// </summary>
		bool AppendDataDisplayed { get; set; }
		/// <summary>
		/// Gets the height of this test result list view.
		/// </summary>
		int Height { get; }
		/// <summary>
		/// Gets or sets the test result list handle is visible
		/// </summary>
		bool TestResultListHandleVisible { get; set; }
		/// <summary>
		/// Gets or sets visibility of this UI
		/// </summary>
		bool Visible { get; set; }
		/// <summary>
		/// Gets clicked item
		/// </summary>
		ITestRecord ClickItem { get; }
		/// <summary>
		/// Gets XSLT converter UI
		/// </summary>
		IXsltOpUI XsltOp { get; }

		/// <summary>
		/// Gets all test result items which is displayed in result list view
		/// </summary>
		/// <returns><see cref="TestResultItemCollection"/> instance corresponding all test results to display</returns>
		TestResultItemCollection GetItems();
		/// <summary>
		/// Gets selected test result items in result list view
		/// </summary>
		/// <returns><see cref="TestResultItemCollection"/> instance corresponding selected test results</returns>
		TestResultItemCollection GetSelectedItems();
		/// <summary>
		/// Gets count of adjacent linked test results for specified test result at designated index
		/// </summary>
		/// <param name="result">linked test result</param>
		/// <param name="index">index of the test result</param>
		/// <returns>count of adjacent linked test results</returns>
		int GetAdjacentLinkedItemCount(TestResultItem result, int index);
		/// <summary>
		/// Updates test result list view to display specified test results
		/// </summary>
		/// <param name="updates">true test results to display</param>
		/// <param name="first">the first index of test result at which test results are displayed</param>
		/// <param name="last">the last index of test result at which test results are displayed</param>
		/// <param name="max">count of true test results</param>
		void Update(TestResultItemCollection updates, int first, int last, int max);
		/// <summary>
		/// Renews the test result list view
		/// </summary>
		/// <param name="results">true test results to display</param>
		void Renew(TestResultItemCollection results);
		/// <summary>
		/// Locks recall buttons in preview and main test result list view
		/// </summary>
		/// <param name="value">value whether recall button is locked</param>
		void LockRecall(bool value);
		/// <summary>
		/// Converts the specified client point into screen coordinates.
		/// </summary>
		/// <param name="point">The client coordinate Point to convert.</param>
		/// <returns>The value of the point parameter expressed in screen coordinates, as a Point.</returns>
		Point PointToScreen(Point point);
		/// <summary>
		/// Updates header to indicate the specified index of test result list view is sorted
		/// </summary>
		/// <param name="index">test result view index being sorted</param>
		/// <param name="reversed">indicates if test using this index is reverse ordered</param>
		void UpdateColumnHeader(TestResultItemIndex index, bool reversed);
		/// <summary>
		/// Calncels edit in test result list view
		/// </summary>
		void CancelEdit();
		/// <summary>
		/// Sets the user preference
		/// </summary>
		/// <param name="preference">test preference to use</param>
		void SetUserPreference(Preference preference);
		/// <summary>
		/// Refreses test result list view layout
		/// </summary>
		void RefreshLayout();
		/// <summary>
		/// Gets original test result view index regardless test result link setup
		/// </summary>
		/// <param name="index">test result linked index</param>
		/// <returns><see cref="TestResultItemIndex"/> instance of test result view index</returns>
		TestResultItemIndex GetOriginalTestResultViewIndex(int index);
		/// <summary>
		/// Updates size of this test result list view as a window
		/// </summary>
		void UpdateWindowSize();
	}
}
