// Stand-in for the operation control statement of an application test, as far as its editor needs it: a named set of settings.
namespace Agilent.B1500.Analysis.Operation
{
	/// <summary>
	/// An operation control statement; its public properties are its settings.
	/// </summary>
	public interface IOperationControlPlugin
	{
		string Name { get; }
	}
}
