using System;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation.PrimitiveTest
{
	/// <summary>
	/// Reads and writes the ALWG data (or the script that gives it) of one parameter for a field.
	/// </summary>
	public interface IAlwgDataProxy
	{
		/// <summary>
		/// Gets or sets the data; setting raises <see cref="ValueChanged"/>.
		/// </summary>
		IAlwgData Value { get; set; }

		/// <summary>
		/// Gets whether the parameter takes a script.
		/// </summary>
		bool ScriptSupported { get; }

		/// <summary>
		/// Gets or sets the script; null when the parameter takes no script.
		/// </summary>
		string Script { get; set; }

		/// <summary>
		/// Raised after the value was written through this proxy, or when its owner says it changed.
		/// </summary>
		event EventHandler ValueChanged;

		/// <summary>
		/// Tells the fields that the value changed behind the proxy.
		/// </summary>
		void AssertValueChange();
	}
}
