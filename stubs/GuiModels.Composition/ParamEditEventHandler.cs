// Stand-in for Agilent.B1500.GuiModels.Composition.ParamEditEventHandler: handler of a parameter editor event.
namespace Agilent.B1500.GuiModels.Composition
{
	public delegate void ParamEditEventHandler(object sender, ParamEditEventArgs e);
}
