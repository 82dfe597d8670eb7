// Stand-in for Agilent.B1500.DialogboxInterface.Operation.GenericMessagebox: the module's base message box, shown through the dialog box service over a base control.
using System;
using System.Windows.Forms;
using Agilent.B1500.DialogboxInterface.ServiceInterface;

namespace Agilent.B1500.DialogboxInterface.Operation
{
	/// <summary>
	/// Registers the base control with the service while alive; Release unregisters it.
	/// </summary>
	public class GenericMessagebox
	{
		private IDialogboxServiceProvider provider;
		private readonly ContainerControl baseControl;

		public GenericMessagebox(IDialogboxServiceProvider provider, ContainerControl baseControl)
		{
			if (provider == null)
			{
				throw new ArgumentNullException();
			}
			this.provider = provider;
			this.baseControl = baseControl;
			this.provider.Register(baseControl);
		}

		/// <summary>True until Release.</summary>
		public bool Registered
		{
			get { return this.provider != null; }
		}

		/// <summary>Shows a message box over the base control's window.</summary>
		public DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			if (this.provider == null)
			{
				throw new ObjectDisposedException(typeof(GenericMessagebox).Name);
			}
			return this.provider.Show(this.baseControl, text, caption, buttons, icon);
		}

		public void Release()
		{
			if (this.provider != null)
			{
				this.provider.Unregister(this.baseControl);
				this.provider = null;
			}
		}
	}
}
