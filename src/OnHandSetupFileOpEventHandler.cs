namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// encapsulates the method that handles create/delete new onhand test setup of user, preset and group
	/// </summary>
	public delegate void OnHandSetupFileOpEventHandler(object sender, OnHandSetupFileOpEventArgs args);
}
