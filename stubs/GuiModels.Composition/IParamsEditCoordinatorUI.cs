// Stand-in for Agilent.B1500.GuiModels.Composition.IParamsEditCoordinatorUI: marks a pane that edits a list of parameters (src reads no member of it).
namespace Agilent.B1500.GuiModels.Composition
{
	public interface IParamsEditCoordinatorUI
	{
	}
}
