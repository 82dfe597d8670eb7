/*
 * Shows a titled "Store Control" pane with one check box that mirrors the Enabled state of a
 * DataControlProxy. Ticking or clearing the box writes the new state to the proxy, if one is set,
 * and raises ValueChanged. When focus enters or leaves the box, EditMenuChangeRequest is raised
 * with a menu-state list from MenuStateList and this pane as the IEditMenu. The edit menu's Select
 * command toggles the box while it has focus, and the other edit commands, SetItemizer and
 * SetMessenger do nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Operation
{
	public class DataControlPane : TitledParamEditPane, IItemizing, IMessaging, IEditMenu
	{
		#region Event Definition and Base Method
		//<EditMenuChangeRequest add/remove>
		event EditMenuChangeRequestEventHandler editMenuChangeRequest;
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
		{
			add {this.editMenuChangeRequest += value;}
			remove{this.editMenuChangeRequest -= value;}
		}
		//</EditMenuChangeRequest>
		event System.EventHandler valueChanged;
		private static void Fallback(object sender, EventArgs e){/* Do nothing, this is fallback function */}
		internal event System.EventHandler ValueChanged
		{
			add { this.valueChanged += value;}
			remove {this.valueChanged -= value;}
		}
		protected void OnValueChanged()
		{
			this.valueChanged(this, EventArgs.Empty);
		}
		#endregion

		#region Constructor
		public DataControlPane()
		{
			InitializeComponent();
			//Proxy initialization
			this.proxy = null;
			//default event handlers initialization
			this.enableCheckBox.CheckedChanged += new EventHandler(this.EnableCheckBox_CheckedChanged);
			// Keeps valueChanged non-null so OnValueChanged can invoke it without a null check.
			this.valueChanged += new EventHandler(Fallback);
		}
		#endregion

		#region Method for Proxy
		private DataControlProxy proxy;
		internal void SetProxy(DataControlProxy argProxy)
		{
			if (argProxy == null) throw new ArgumentNullException();
			this.proxy = argProxy;
			// Setting Checked raises CheckedChanged only when the state actually differs; the
			// handler then writes the same value back to the proxy and raises ValueChanged.
			this.enableCheckBox.Checked = this.proxy.Enabled;
		}
		public void SetItemizer(IItemizer itemizer){}
		public void SetMessenger(IMessenger messenger){}
		private void EnableCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// The proxy stays null until SetProxy is called, so a change made before then only
			// raises ValueChanged.
			if (this.proxy != null){this.proxy.Enabled = this.enableCheckBox.Checked;}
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
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox enableCheckBox;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.enableCheckBox = new System.Windows.Forms.CheckBox();
			this.basepanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_Caption
			// 
			this.label_Caption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(195)), ((System.Byte)(194)), ((System.Byte)(185)));
			this.label_Caption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Caption.Text = "Store Control";
			// 
			// basepanel
			// 
			this.basepanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(250)), ((System.Byte)(250)), ((System.Byte)(250)));
			this.basepanel.Controls.Add(this.enableCheckBox);
			this.basepanel.Size = new System.Drawing.Size(640, 72);
			// 
			// enableCheckBox
			// 
			this.enableCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.enableCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.enableCheckBox.Location = new System.Drawing.Point(40, 24);
			this.enableCheckBox.Name = "enableCheckBox";
			this.enableCheckBox.Size = new System.Drawing.Size(352, 24);
			this.enableCheckBox.TabIndex = 1;
			this.enableCheckBox.Text = "Enable Creating Test Result Record";
			this.enableCheckBox.Enter += new System.EventHandler(this.enableCheckBox_Enter);
			this.enableCheckBox.Leave += new System.EventHandler(this.enableCheckBox_Leave);
			// 
			// DataControlPane
			// 
			this.Name = "DataControlPane";
			this.Size = new System.Drawing.Size(640, 96);
			this.basepanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		//<Internal fields>
		MenuStateList stateList = new MenuStateList();
		//</Internal fields>
		private void enableCheckBox_Enter(object sender, System.EventArgs e)
		{
			// Entering the box sends the check-box-select menu state with this pane as the target
			// menu; leaving it sends the initial state back.
			if (this.editMenuChangeRequest != null){this.editMenuChangeRequest(this.stateList.MenuEditCheckBoxSelectState, this);}
		}

		private void enableCheckBox_Leave(object sender, System.EventArgs e)
		{
			if (this.editMenuChangeRequest != null){this.editMenuChangeRequest(this.stateList.MenuEditInitState, this);}
		}

		//<IEditMenu implementation>
		public void Cut(){}
		public void Copy(){}
		public void Paste(){}
		public void Rename(){}
		public void Delete(){}
		public void DeleteAll(){}
		void IEditMenu.Select()
		{
			// Acts only while the box has focus; flipping Checked goes through CheckedChanged, so
			// the proxy is updated and ValueChanged is raised.
			if (this.enableCheckBox.Focused == true){this.enableCheckBox.Checked = !this.enableCheckBox.Checked;}
		}
		public void SelectAll(){}
		public void UnSelectAll(){}
		public void Extended(){}
		public void RemarkFlag(){}
		//</IEditMenu implementation>
	}
}
