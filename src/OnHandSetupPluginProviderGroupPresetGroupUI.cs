/*
 * Left-hand pane holding a "Preset Group :" label above a descriptor combo box. Its only behavior
 * is to expose the combo box's Coordinator, so the owning panel and the group coordinator can
 * attach a proxy, itemizer and messenger.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;


namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Summary description for OnHandSetupPluginProviderGroupPresetGroupUI.
	/// </summary>
	public class OnHandSetupPluginProviderGroupPresetGroupUI : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The label and the combo box sit inside basePanel, anchored left and right so they
		/// stretch with the pane's width.
		/// </summary>
		private System.Windows.Forms.Label ohsPluginGroupPresetGroupLabel;
		private ComboBoxDescriptorField ohsGroupComboBox;
		private System.Windows.Forms.Panel basePanel;

		public OnHandSetupPluginProviderGroupPresetGroupUI()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Fetched from the combo box on every call, so settings made through it apply directly to
		/// that combo box.
		/// </summary>
		public IDescriptorFieldCoordinator GroupCoordinator
		{
			get
			{
				return ohsGroupComboBox.Coordinator;
			}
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
			this.basePanel = new System.Windows.Forms.Panel();
			this.ohsPluginGroupPresetGroupLabel = new System.Windows.Forms.Label();
			this.ohsGroupComboBox = new ComboBoxDescriptorField();
			this.basePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// basePanel
			// 
			this.basePanel.BackColor = Color.FromArgb(234,234,234);
			this.basePanel.Controls.Add(this.ohsPluginGroupPresetGroupLabel);
			this.basePanel.Controls.Add(this.ohsGroupComboBox);
			this.basePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.basePanel.Location = new System.Drawing.Point(0, 0);
			this.basePanel.Name = "basePanel";
			this.basePanel.Size = new System.Drawing.Size(160, 160);
			this.basePanel.TabIndex = 0;
			// 
			// ohsPluginGroupPresetGroupLabel
			// 
			this.ohsPluginGroupPresetGroupLabel.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.ohsPluginGroupPresetGroupLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.ohsPluginGroupPresetGroupLabel.Location = new System.Drawing.Point(16, 48);
			this.ohsPluginGroupPresetGroupLabel.Name = "ohsPluginGroupPresetGroupLabel";
			this.ohsPluginGroupPresetGroupLabel.Size = new System.Drawing.Size(128, 18);
			this.ohsPluginGroupPresetGroupLabel.TabIndex = 1;
			this.ohsPluginGroupPresetGroupLabel.Text = "Preset Group :";
			this.ohsPluginGroupPresetGroupLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// ohsGroupComboBox
			// 
			this.ohsGroupComboBox.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.ohsGroupComboBox.DrawMode = System.Windows.Forms.DrawMode.Normal;
			this.ohsGroupComboBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ohsGroupComboBox.Items = new object[] {
														  };
			this.ohsGroupComboBox.Location = new System.Drawing.Point(16, 72);
			this.ohsGroupComboBox.Name = "ohsGroupComboBox";
			this.ohsGroupComboBox.SelectedIndex = -1;
			this.ohsGroupComboBox.SelectionLength = 0;
			this.ohsGroupComboBox.SelectionOnly = false;
			this.ohsGroupComboBox.SelectionStart = 0;
			this.ohsGroupComboBox.Size = new System.Drawing.Size(128, 24);
			this.ohsGroupComboBox.TabIndex = 0;
			// 
			// OnHandSetupPluginProviderGroupPresetGroupUI
			// 
			this.Controls.Add(this.basePanel);
			this.Name = "OnHandSetupPluginProviderGroupPresetGroupUI";
			this.Size = new System.Drawing.Size(160, 160);
			this.basePanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
