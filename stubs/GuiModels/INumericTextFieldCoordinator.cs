// Stand-in for Agilent.B1500.GuiModels.INumericTextFieldCoordinator: the coordinator of a numeric field and its NumericProxy.
using System;

namespace Agilent.B1500.GuiModels
{
	public interface INumericTextFieldCoordinator : ITextFieldCoordinator
	{
		/// <summary>The proxy the field shows and edits; setting it redraws the field.</summary>
		NumericProxy Proxy { get; set; }

		/// <summary>The text now in the field, committed or not.</summary>
		string FieldText { get; }

		/// <summary>Gives the field the focus and selects its text.</summary>
		void FocusField();

		/// <summary>The numeric key pad the field opens (on double click, or on entry when its button is toggled).</summary>
		void SetKeypad(NumericKeyPad keypad);

		/// <summary>Raised after a value the user entered was written through the proxy.</summary>
		event EventHandler ValueChanged;
	}
}
