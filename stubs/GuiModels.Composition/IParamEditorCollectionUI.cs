// Stand-in for Agilent.B1500.GuiModels.Composition.IParamEditorCollectionUI: a list of parameter editor rows.
namespace Agilent.B1500.GuiModels.Composition
{
	public interface IParamEditorCollectionUI
	{
		/// <summary>Number of editor rows.</summary>
		int Count { get; }
	}
}
