using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Operation.Common
{
	/// <summary>
	/// Check box of the export settings forms (one line per item that the export can include).
	/// Its users reach the check state and caption through the CheckBox property.
	/// </summary>
	public class ExtendedCheckBox : System.Windows.Forms.CheckBox
	{
		public ExtendedCheckBox()
		{
			this.AutoEllipsis = true;
			this.UseVisualStyleBackColor = false;
		}

		/// <summary>
		/// The check box itself (Checked, Text, CheckedChanged).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.CheckBox CheckBox
		{
			get { return this; }
		}
	}
}
