// Stand-in for Agilent.B1500.GuiModels.Composition.ParamEditEventArgs: names the parameter editor an event comes from.
namespace Agilent.B1500.GuiModels.Composition
{
	public class ParamEditEventArgs : System.EventArgs
	{
		public ParamEditEventArgs(ParamEditor editor)
		{
			this.Editor = editor;
		}

		public ParamEditor Editor { get; private set; }
	}
}
