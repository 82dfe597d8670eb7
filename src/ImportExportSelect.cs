namespace Agilent.B1500.Test.Operation
{
	using System.Windows.Forms;
	using ComboBox = System.Windows.Forms.ComboBox;

	/// <summary>
	/// Specifies import export select configuration
	/// </summary>
	internal enum ImportExportSelect
	{
		/// <summary>
		/// Configure for initial setup 
		/// </summary>
		Init,
		/// <summary>
		/// Configure for test setup import export
		/// </summary>
		TestSetup,
		/// <summary>
		/// Configure for preset group import export
		/// </summary>
		PresetGroup
	}
}
