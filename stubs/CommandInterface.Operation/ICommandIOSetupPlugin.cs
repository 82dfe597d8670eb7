// Stand-in for the Command I/O statement contract of Agilent.B1500.CommandInterface.Operation: a statement that CommandIOSetupEditorProvider edits.
namespace Agilent.B1500.CommandInterface.Operation
{
	/// <summary>
	/// A Command I/O statement of an application test; its public properties are its settings.
	/// </summary>
	public interface ICommandIOSetupPlugin
	{
	}
}
