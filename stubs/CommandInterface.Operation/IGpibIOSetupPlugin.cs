// Stand-in for the GPIB I/O statement contract of Agilent.B1500.CommandInterface.Operation: a statement that GpibIOSetupEditorProvider edits.
namespace Agilent.B1500.CommandInterface.Operation
{
	/// <summary>
	/// A GPIB I/O statement of an application test; its public properties are its settings.
	/// </summary>
	public interface IGpibIOSetupPlugin
	{
	}
}
