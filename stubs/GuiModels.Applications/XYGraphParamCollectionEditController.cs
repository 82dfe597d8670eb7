// Stand-in for Agilent.B1500.GuiModels.Applications.XYGraphParamCollectionEditController, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels.Applications
{
    public class XYGraphParamCollectionEditController
    {
    }
}
