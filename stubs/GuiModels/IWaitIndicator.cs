// Stand-in for Agilent.B1500.GuiModels.IWaitIndicator: a modal wait window that a worker thread ends.
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Shown modally while work runs on another thread; the worker calls <see cref="End"/> when
	/// it is done, which closes the window (also when End comes before the window is up).
	/// </summary>
	public interface IWaitIndicator
	{
		DialogResult ShowDialog();

		DialogResult ShowDialog(IWin32Window owner);

		/// <summary>Ends the wait; may be called from any thread.</summary>
		void End();
	}
}
