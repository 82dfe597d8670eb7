// Stand-in for Agilent.B1500.DialogboxInterface.ServiceInterface.IDialogboxServiceProvider: the service that shows message boxes over the window of a registered base control.
using System.Windows.Forms;

namespace Agilent.B1500.DialogboxInterface.ServiceInterface
{
	public interface IDialogboxServiceProvider
	{
		/// <summary>Makes baseControl's window the owner of message boxes asked for by it.</summary>
		void Register(ContainerControl baseControl);

		/// <summary>Forgets baseControl.</summary>
		void Unregister(ContainerControl baseControl);

		/// <summary>Shows a message box over baseControl's window (or the active window) and returns the answer.</summary>
		DialogResult Show(ContainerControl baseControl, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
	}
}
