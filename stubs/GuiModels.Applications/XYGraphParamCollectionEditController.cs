// Stand-in for Agilent.B1500.GuiModels.Applications.XYGraphParamCollectionEditController: writes the X-Y Graph (first entry is the X axis) entries edited on its pane into the statement's list.
namespace Agilent.B1500.GuiModels.Applications
{
	/// <summary>
	/// Edits the X-Y Graph (first entry is the X axis) list of an output definition through a XYGraphParamCollectionEditPane.
	/// </summary>
	public class XYGraphParamCollectionEditController : ParamCollectionEditController
	{
		public XYGraphParamCollectionEditController(XYGraphParamCollectionEditPane pane)
			: base(pane)
		{
		}

		/// <summary>
		/// Gets the keypad that offers the statement's functions and variables, or null.
		/// </summary>
		public Agilent.B1500.GuiModels.NumericKeyPad Keypad { get; private set; }

		/// <summary>
		/// Keeps the keypad that offers the statement's functions and variables for the axis expressions.
		/// </summary>
		public void SetKeypad(Agilent.B1500.GuiModels.NumericKeyPad keypad)
		{
			Keypad = keypad;
		}
	}
}
