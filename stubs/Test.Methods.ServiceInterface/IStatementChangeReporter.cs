// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.IStatementChangeReporter: an editor that tells when its statement changed.
namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	/// <summary>
	/// Raised by a statement editor after the user changed the statement.
	/// </summary>
	public interface IStatementChangeReporter
	{
		event System.EventHandler StatementChanged;
	}
}
