using System;

namespace Agilent.B1500.Test.Operation.TracerTest
{
	/// <summary>
	/// An editor whose target has a name (a setup title) that the user can change.
	/// </summary>
	public interface INamedEditor
	{
		/// <summary>
		/// Gets the current name.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Raised after the user changed the name.
		/// </summary>
		event EventHandler NameChanged;
	}
}
