using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation.PrimitiveTest
{
	/// <summary>
	/// The classic test page: a selector of test kinds and the editor of the working setup.
	/// </summary>
	public interface IPrimitiveTestSetupUI
	{
		/// <summary>
		/// Raised when the user picked a test kind in the selector.
		/// </summary>
		event EventHandler TestKindSelected;

		/// <summary>
		/// Raised when the page asks the host to change the Edit menu.
		/// </summary>
		event EditMenuChangeRequestEventHandler EditMenuChangeRequest;

		/// <summary>
		/// Gets the selector of test kinds (the library of the page).
		/// </summary>
		Control SelectorUI { get; }

		/// <summary>
		/// Gets or sets the test kind selected in the selector.
		/// </summary>
		string SelectedTestKind { get; set; }

		/// <summary>
		/// Gets or sets whether the page can be edited (false while a run or the operator mode locks it).
		/// </summary>
		bool Editable { get; set; }

		bool InvokeRequired { get; }

		object Invoke(Delegate method);

		/// <summary>
		/// Shows the test kinds the instrument offers.
		/// </summary>
		void SetTestKinds(string instrument, string[] kinds);

		/// <summary>
		/// Shows an editor's control in the editor area (null empties it).
		/// </summary>
		void ShowEditor(Control editor);

		/// <summary>
		/// Asks the host to change the Edit menu for a control of the page.
		/// </summary>
		void RequestEditMenuChange(int[] list, IEditMenu menu);

		/// <summary>
		/// Fixes the width of the selector (true) or lets the user drag it.
		/// </summary>
		void FixedLayout(bool fixedLayout);

		/// <summary>
		/// Adapts the page to the signed-in user's account.
		/// </summary>
		void SetAccountMenu(MenuStateList.UserAccountState userAccountState);
	}
}
