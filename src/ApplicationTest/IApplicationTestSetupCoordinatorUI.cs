using System;
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Operation.ApplicationTest
{
	/// <summary>
	/// The application test page: categories, the library of test definitions, and the editor of
	/// the working setup.
	/// </summary>
	public interface IApplicationTestSetupCoordinatorUI
	{
		/// <summary>
		/// Raised when the user picked a definition in the library.
		/// </summary>
		event EventHandler DefinitionSelected;

		/// <summary>
		/// Raised when the user asks for large (or small) library icons.
		/// </summary>
		event EventHandler LargeIconsRequested;

		event EventHandler SmallIconsRequested;

		/// <summary>
		/// Raised when the user turns the debug mode on or off.
		/// </summary>
		event EventHandler DebugModeChanged;

		/// <summary>
		/// Raised when the user asks to open the working definition with its component groups.
		/// </summary>
		event EventHandler DefinitionOpenRequested;

		/// <summary>
		/// Gets the definition selected in the library, or null.
		/// </summary>
		IApplicationTestDescriptor SelectedDefinition { get; set; }

		/// <summary>
		/// Gets or sets whether the debug mode box is checked.
		/// </summary>
		bool DebugMode { get; set; }

		/// <summary>
		/// Gets or sets whether the page can be edited.
		/// </summary>
		bool Editable { get; set; }

		int SelectPanelWidth { get; set; }

		int SplitterDistance { get; set; }

		bool InvokeRequired { get; }

		object Invoke(Delegate method);

		/// <summary>
		/// Shows the definitions of the library, grouped by category.
		/// </summary>
		void SetDefinitions(IApplicationTestDescriptor[] definitions);

		/// <summary>
		/// Shows an editor's control below the library (null empties it).
		/// </summary>
		void ShowEditor(Control editor);

		void CategoryVisible(bool categoryChecked, bool libraryChecked);

		void LibraryVisible(bool categoryChecked, bool libraryChecked);

		/// <summary>
		/// Shows the library with large icons (true) or small icons (false).
		/// </summary>
		void SetIconViewStyle(bool largeIcons);

		/// <summary>
		/// Puts the panels back to their default sizes.
		/// </summary>
		void SetDefault();

		void FixedLayout(bool fixedLayout);

		/// <summary>
		/// Adapts the page to the signed-in user's rights.
		/// </summary>
		void SetAccountMenu();
	}
}
