// Stand-in for Agilent.B1500.GuiModels.IStringTextFieldCoordinator: the coordinator of a string field (text box or combo box) and its StringProxy.
using System;

namespace Agilent.B1500.GuiModels
{
	public interface IStringTextFieldCoordinator : ITextFieldCoordinator
	{
		/// <summary>The proxy the field shows and edits; setting it redraws the field.</summary>
		StringProxy Proxy { get; set; }

		/// <summary>The text now in the field, committed or not.</summary>
		string FieldText { get; }

		/// <summary>Gives the field the focus and selects its text.</summary>
		void FocusField();

		/// <summary>Raised after a value the user entered was written through the proxy.</summary>
		event EventHandler ValueChanged;
	}
}
