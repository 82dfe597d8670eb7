// Stand-in for Agilent.B1500.GuiModels.Applications.XYGraphParamCollectionEditPane: the X-Y Graph (first entry is the X axis) entries of a Data Setup statement.
namespace Agilent.B1500.GuiModels.Applications
{
	/// <summary>
	/// Lists the X-Y Graph (first entry is the X axis) entries with an edit box and Add/Delete/Up/Down buttons.
	/// </summary>
	public class XYGraphParamCollectionEditPane : ParamCollectionEditPane
	{
		public XYGraphParamCollectionEditPane()
			: base("X-Y Graph (first entry is the X axis)")
		{
			autoScaling.Text = "Auto Scale";
			autoScaling.Dock = System.Windows.Forms.DockStyle.Bottom;
			Controls.Add(autoScaling);
		}

		private readonly System.Windows.Forms.CheckBox autoScaling = new System.Windows.Forms.CheckBox();

		/// <summary>
		/// Gets or sets whether the graph scales its axes to the data.
		/// </summary>
		public bool AutoScaling
		{
			get { return autoScaling.Checked; }
			set { autoScaling.Checked = value; }
		}

		/// <summary>
		/// Gets or sets whether the axis entries can be edited.
		/// </summary>
		public bool ParamEnabled
		{
			get { return Enabled; }
			set { Enabled = value; }
		}
	}
}
