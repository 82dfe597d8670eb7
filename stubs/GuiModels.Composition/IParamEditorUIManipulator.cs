// Stand-in for Agilent.B1500.GuiModels.Composition.IParamEditorUIManipulator: state of a parameter editor row.
namespace Agilent.B1500.GuiModels.Composition
{
	public interface IParamEditorUIManipulator
	{
		/// <summary>True when the row is the selected one.</summary>
		bool Selected { get; set; }
	}
}
