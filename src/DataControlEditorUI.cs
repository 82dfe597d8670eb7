/*
 * Hosts one DataControlPane docked to fill the control and relays between it and its owner.
 * SetProxy hands the pane the DataControlProxy held by a DataControlProxySuite, and SetItemizer
 * and SetMessenger pass straight to the pane. The pane's ValueChanged and EditMenuChangeRequest
 * events are raised again from this control, so owners never subscribe to the pane directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	public class DataControlEditorUI : System.Windows.Forms.UserControl, IItemizing, IMessaging
	{
		#region Event Definition and Base Method
		//<EditMenuChangeRequest add/remove>
		event EditMenuChangeRequestEventHandler editMenuChangeRequest;
		/// <summary>
		/// Raises the pane's request again unchanged, so the menu argument is still the pane
		/// itself. The null check skips the call when nobody has subscribed.
		/// </summary>
		private void dataControlPane_EditMenuChangeRequest(int[] list, IEditMenu menu)
		{
			if (editMenuChangeRequest != null)
			{
				editMenuChangeRequest(list, menu);
			}
		}
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
		{
			add {this.editMenuChangeRequest += value;}
			remove {this.editMenuChangeRequest -= value;}
		}
		//</EditMenuChangeRequest>
		event System.EventHandler valueChanged;
		/// <summary>
		/// Subscribed in the constructor so valueChanged always has at least one handler, which
		/// lets OnValueChanged invoke it without a null check.
		/// </summary>
		private static void Fallback(object sender, EventArgs e){/* Do nothing, this is fallback function */}
		internal event System.EventHandler ValueChanged
		{
			add {this.valueChanged += value;}
			remove {this.valueChanged -= value;}
		}
		protected void OnValueChanged()
		{
			this.valueChanged(this, EventArgs.Empty);
		}
		#endregion

		#region Constructor
		public DataControlEditorUI()
		{
			InitializeComponent();
			//default event handlers initialization
			this.valueChanged += new EventHandler(Fallback);
			// Both subscriptions must come after InitializeComponent, which is where
			// dataControlPane is created.
			this.dataControlPane.ValueChanged += new EventHandler(Pane_ValueChanged);
			this.dataControlPane.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(dataControlPane_EditMenuChangeRequest);
		}
		#endregion

		#region Method for Proxy
		/// <summary>
		/// Only the suite's DataControl proxy is used; the pane throws ArgumentNullException if it
		/// is null.
		/// </summary>
		internal void SetProxy(DataControlProxySuite proxySuite)
		{
			this.dataControlPane.SetProxy(proxySuite.DataControl);
		}
		public void SetItemizer(IItemizer itemizer)
		{
			this.dataControlPane.SetItemizer(itemizer);
		}
		public void SetMessenger(IMessenger messenger)
		{
			this.dataControlPane.SetMessenger(messenger);
		}
		/// <summary>
		/// Turns the pane's change notice into this control's own ValueChanged, with this control
		/// as sender.
		/// </summary>
		private void Pane_ValueChanged(object sender, EventArgs e)
		{
			this.OnValueChanged();
		}
		#endregion

		#region Resource Clean Ups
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
		#endregion

		#region Component Designer generated code
		private System.ComponentModel.Container components;
		private DataControlPane dataControlPane;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dataControlPane = new Agilent.B1500.Test.Operation.DataControlPane();
			this.SuspendLayout();
			// 
			// dataControlPane
			// 
			this.dataControlPane.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataControlPane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataControlPane.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.dataControlPane.Location = new System.Drawing.Point(0, 0);
			this.dataControlPane.Name = "dataControlPane";
			this.dataControlPane.Size = new System.Drawing.Size(640, 480);
			this.dataControlPane.TabIndex = 0;
			// 
			// DataControlEditorUI
			// 
			this.Controls.Add(this.dataControlPane);
			this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "DataControlEditorUI";
			this.Size = new System.Drawing.Size(640, 480);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
