namespace Agilent.B1500.Test.Operation
{
	using Agilent.B1500.GuiModels;

	/// <summary>
	/// Provides the test target id UI
	/// </summary>
	public interface ITestTargetIdUI
	{
		/// <summary>
		/// Occurs when device id change request is available
		/// </summary>
		event EditMenuChangeRequestEventHandler EditMenuChangeRequest;

		/// <summary>
		/// Gets the text field coordinator
		/// </summary>
		IStringTextFieldCoordinator TargetIdCoordinator {get;}
	}
}
