// Stand-in for the Message I/O statement contract of Agilent.B1500.CommandInterface.Operation: a statement that MessageIOSetupEditorProvider edits.
namespace Agilent.B1500.CommandInterface.Operation
{
	/// <summary>
	/// A Message I/O statement of an application test; its public properties are its settings.
	/// </summary>
	public interface IMessageIOSetupPlugin
	{
	}
}
