/*
 * Two-pane panel that docks the preset-group pane on the left and lets the provider list fill the
 * rest. It turns lower-level events into its own SelectedChanged and Refleshed. Refleshed fires
 * each time the hosting form is activated, which is how the coordinator knows to re-check its
 * presets.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.B1500.Scripting.Operation;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Summary description for OnHandSetupPluginProviderGroupUI.
	/// </summary>
	public class OnHandSetupPluginProviderGroupUI : System.Windows.Forms.UserControl, IProgramComponentProviderGroupUI
	{
		private ProgramComponentProviderListUI listUI;

		private OnHandSetupPluginProviderGroupPresetGroupUI	groupUI;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public OnHandSetupPluginProviderGroupUI()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Subscribing an empty handler keeps both events non-null, so the raise calls below
			// need no null check.
			this.SelectedChanged	+= new EventHandler(Fallback);
			this.Refleshed			+= new EventHandler(Fallback);
		}

		public event EventHandler SelectedChanged;
		public event EventHandler Refleshed;

		public ProgramComponentProviderListUI ListUI
		{
			get { return this.listUI; }
		}

		/// <summary>
		/// Passes through to the coordinator of the combo box in the left pane.
		/// </summary>
		public IDescriptorFieldCoordinator GroupCoordinator
		{
			get { return this.groupUI.GroupCoordinator; }
		}

		/// <summary>
		/// Attaches only if the control already has a parent form when Load runs; otherwise
		/// Refleshed is never raised from activation.
		/// </summary>
		private void OnHandSetupPluginProviderGroupUI_Load(object sender, EventArgs e)
		{
			if (this.ParentForm != null)
			{
				this.ParentForm.Activated += new System.EventHandler(this.ParentForm_Activated);
			}
		}

		private void ParentForm_Activated(object sender, System.EventArgs e)
		{
			this.Refleshed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Re-raises the list pane's selection change with this panel as sender.
		/// </summary>
		private void listUI_SelectedChanged(object sender, System.EventArgs e)
		{
			this.SelectedChanged(this, EventArgs.Empty);
		}

		private void Fallback(object sender, EventArgs args)
		{
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupUI = new OnHandSetupPluginProviderGroupPresetGroupUI();
			this.listUI = new ProgramComponentProviderListUI();
			this.SuspendLayout();
			// 
			// groupUI
			// 
			this.groupUI.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupUI.Location = new System.Drawing.Point(0, 0);
			this.groupUI.Name = "groupUI";
			this.groupUI.Size = new System.Drawing.Size(152, 150);
			this.groupUI.TabIndex = 0;
			// 
			// listUI
			// 
			this.listUI.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listUI.Location = new System.Drawing.Point(152, 0);
			this.listUI.Name = "listUI";
			this.listUI.SelectedItem = null;
			this.listUI.Size = new System.Drawing.Size(520, 150);
			this.listUI.TabIndex = 1;
			this.listUI.SelectedChanged += new System.EventHandler(this.listUI_SelectedChanged);
			// 
			// OnHandSetupPluginProviderGroupUI
			// 
			this.Controls.Add(this.listUI);
			this.Controls.Add(this.groupUI);
			this.Name = "OnHandSetupPluginProviderGroupUI";
			this.Size = new System.Drawing.Size(672, 150);
			this.Load += new System.EventHandler(this.OnHandSetupPluginProviderGroupUI_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
