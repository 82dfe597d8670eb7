// Stand-in for Agilent.B1500.GuiModels.TabControlTraits: the look of a tab control and its pages.
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>Regular captions in the window font (the pages inherit it); the pages take the window colour.</summary>
	public class TabControlTraits : ControlTraits
	{
		public TabControlTraits()
			: base(new Font("Tahoma", 9.75F), SystemColors.ControlText, Color.Empty)
		{
		}

		public override void ApplyTo(Control control)
		{
			base.ApplyTo(control);
			TabControl tabs = control as TabControl;
			if (tabs != null)
			{
				foreach (TabPage page in tabs.TabPages)
				{
					page.UseVisualStyleBackColor = false;
					page.BackColor = SystemColors.Window;
				}
			}
		}
	}
}
