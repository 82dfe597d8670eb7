namespace Agilent.B1500.Test.Operation
{
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Provides the UI for xslt transform
	/// </summary>
	public interface IXsltOpUI
	{
		/// <summary>
		/// Occurs when transform selected
		/// </summary>
		event CancelEventHandler Triggered;

		/// <summary>
		/// Gets or sets stylesheet file path
		/// </summary>
		string XsltPath {get; set;}
		/// <summary>
		/// Gets or sets input file path
		/// </summary>
		string XmlPath {get; set;}
		/// <summary>
		/// Gets or sets output file extension
		/// </summary>
		string Extension {get; set;}

		/// <summary>
		/// Shows the UI dialog
		/// </summary>
		/// <returns><see cref="DialogResult"/> enumeration of fialog result</returns>
		DialogResult ShowDialog();
	}
}
