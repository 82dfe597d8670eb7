// Stand-in for Agilent.B1500.GuiModels.IProgressIndicator: a progress window that a worker thread feeds and ends.
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Shows the progress of work that runs on another thread. The worker calls
	/// <see cref="Begin"/>, then <see cref="SetMessage"/> / <see cref="SetValue"/>, checks
	/// <see cref="IsAborting"/> (set when the user cancels) and calls <see cref="End"/>, which
	/// closes the window. <see cref="PerformStepEvents"/> moves one step on and shows the step's text.
	/// </summary>
	public interface IProgressIndicator
	{
		DialogResult ShowDialog();

		DialogResult ShowDialog(IWin32Window owner);

		/// <summary>Sets the range of the progress and starts it at the minimum.</summary>
		void Begin(int minimum, int maximum);

		/// <summary>Ends the progress and closes the window; may be called from any thread.</summary>
		void End();

		/// <summary>True once the user has asked to cancel.</summary>
		bool IsAborting { get; }

		/// <summary>Shows the text of the current step.</summary>
		void SetMessage(string message);

		/// <summary>Moves the progress to the value.</summary>
		void SetValue(int value);

		/// <summary>Moves the progress one step on and shows the step's text.</summary>
		void PerformStepEvents(string message);
	}
}
