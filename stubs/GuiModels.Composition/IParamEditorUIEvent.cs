// Stand-in for Agilent.B1500.GuiModels.Composition.IParamEditorUIEvent, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels.Composition
{
    public interface IParamEditorUIEvent
    {
    }
}
