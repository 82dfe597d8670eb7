// Stand-in for the dialog box service of the main window: shows message boxes over the registered base control's window.
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.B1500.DialogboxInterface.ServiceInterface;

namespace Agilent.B1500.DialogboxInterface.Operation
{
	/// <summary>
	/// Keeps the registered base controls; a message box for one of them is owned by its form.
	/// </summary>
	public class DialogboxServiceProvider : IDialogboxServiceProvider
	{
		private readonly List<ContainerControl> bases = new List<ContainerControl>();

		/// <summary>The base controls registered now.</summary>
		public IList<ContainerControl> Registered
		{
			get { return this.bases.AsReadOnly(); }
		}

		public void Register(ContainerControl baseControl)
		{
			if (baseControl != null && !this.bases.Contains(baseControl))
			{
				this.bases.Add(baseControl);
			}
		}

		public void Unregister(ContainerControl baseControl)
		{
			this.bases.Remove(baseControl);
		}

		public DialogResult Show(ContainerControl baseControl, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			Form owner = null;
			if (baseControl != null && this.bases.Contains(baseControl) && !baseControl.IsDisposed)
			{
				owner = baseControl.FindForm();
			}
			if (owner == null)
			{
				owner = Form.ActiveForm;
			}
			if (owner != null && owner.IsHandleCreated && owner.InvokeRequired)
			{
				return (DialogResult)owner.Invoke(new System.Func<DialogResult>(() => MessageBox.Show(owner, text, caption, buttons, icon)));
			}
			return owner != null ? MessageBox.Show(owner, text, caption, buttons, icon) : MessageBox.Show(text, caption, buttons, icon);
		}
	}
}
