// Stand-in for Agilent.B1500.GuiModels.Composition.ParamEditEventArgs, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels.Composition
{
    public class ParamEditEventArgs
    {
    }
}
