// Stand-in for Agilent.B1500.GuiModels.AutoForm: the base form of the module's dialogs.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// The base of the module's dialogs: a Form in the window's font that can make the
	/// focused editor of another window commit its value (<see cref="ActiveControlValidater"/>).
	/// </summary>
	public class AutoForm : Form
	{
		public AutoForm()
		{
			this.Font = new Font("Tahoma", 9F);
		}

		/// <summary>
		/// A modal dialog that hides itself ends with a dialog result: Mono ends the modal loop on
		/// a hide without enabling again the windows that the dialog disabled.
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
			if (!value && this.Modal && this.DialogResult == DialogResult.None)
			{
				this.DialogResult = DialogResult.Cancel;
				return;
			}
			base.SetVisibleCore(value);
		}

		/// <summary>
		/// Makes the focused editor of a window validate (and so commit) its value.
		/// </summary>
		public static class ActiveControlValidater
		{
			/// <summary>
			/// Validates the focused control of the window that holds <paramref name="control"/>.
			/// Throws InvalidOperationException when the value is refused.
			/// </summary>
			public static void Validate(Control control)
			{
				if (control == null)
				{
					throw new ArgumentNullException("control");
				}
				ContainerControl container = control as ContainerControl;
				if (container == null)
				{
					container = control.FindForm();
				}
				if (container == null)
				{
					return;
				}
				// Mono's ContainerControl.Validate does not validate; checking the children runs
				// the focused editor's validation there.
				bool valid = RunsOnMono
					? container.ValidateChildren(ValidationConstraints.Enabled | ValidationConstraints.Visible)
					: container.Validate();
				if (!valid)
				{
					throw new InvalidOperationException("The value being edited is not valid.");
				}
			}

			private static readonly bool RunsOnMono = Type.GetType("Mono.Runtime") != null;
		}
	}
}
