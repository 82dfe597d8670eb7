// Stand-in for the data analysis statement of an application test, as far as its editor needs it: a named set of settings.
namespace Agilent.B1500.Analysis.Operation
{
	/// <summary>
	/// A data analysis statement; its public properties are its settings.
	/// </summary>
	public interface IDataAnalysisPlugin
	{
		string Name { get; }
	}
}
