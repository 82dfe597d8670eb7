// Stand-in for Agilent.B1500.GuiModels.Composition.TitledParamEditPane, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels.Composition
{
    public class TitledParamEditPane
    {
    }
}
