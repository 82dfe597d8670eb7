using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation.TracerTest
{
	/// <summary>
	/// The tracer test page: the editor of the tracer setup, the tracing status and the working data.
	/// </summary>
	public interface ITracerTestSetupUIBase
	{
		/// <summary>
		/// Gets or sets whether the instrument can run tracer tests; the page says so when it cannot.
		/// </summary>
		bool Available { get; set; }

		/// <summary>
		/// Gets or sets whether the setup can be edited.
		/// </summary>
		bool Editable { get; set; }

		bool InvokeRequired { get; }

		object Invoke(Delegate method);

		/// <summary>
		/// Shows an editor's control (null empties the editor area).
		/// </summary>
		void ShowEditor(Control editor);

		/// <summary>
		/// Shows the tracing status.
		/// </summary>
		void ShowStatus(string status);

		/// <summary>
		/// Shows a summary of the working data (the traces of the last runs).
		/// </summary>
		void ShowWorkingData(string summary);

		void FixedLayout(bool fixedLayout);

		void SetAccountMenu(MenuStateList.UserAccountState userAccountState);
	}
}
