// Stand-in for Agilent.B1500.GuiModels.Composition.ParamEditEventHandler, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels.Composition
{
    public delegate void ParamEditEventHandler(object sender, System.EventArgs e);
}
