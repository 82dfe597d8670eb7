// Stand-in for Agilent.B1500.GuiModels.Composition.ParamEditor: base of a parameter editor row (selectable, reports clicks).
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Composition
{
	/// <summary>
	/// A row control; a derived row shows its selection and calls OnItemClicked when used.
	/// </summary>
	public class ParamEditor : UserControl, IParamEditorUIEvent, IParamEditorUIManipulator
	{
		private bool selected;

		public event ParamEditEventHandler ItemClicked;

		public virtual bool Selected
		{
			get { return this.selected; }
			set { this.selected = value; }
		}

		protected virtual void OnItemClicked(ParamEditEventArgs e)
		{
			ParamEditEventHandler handler = this.ItemClicked;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected override void OnClick(System.EventArgs e)
		{
			base.OnClick(e);
			this.OnItemClicked(new ParamEditEventArgs(this));
		}
	}
}
