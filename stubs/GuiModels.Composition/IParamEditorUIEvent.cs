// Stand-in for Agilent.B1500.GuiModels.Composition.IParamEditorUIEvent: events of a parameter editor row.
namespace Agilent.B1500.GuiModels.Composition
{
	public interface IParamEditorUIEvent
	{
		/// <summary>Raised when the user clicks or enters the editor row.</summary>
		event ParamEditEventHandler ItemClicked;
	}
}
