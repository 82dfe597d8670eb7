/*
 * A titled editing pane that shows three check boxes as bool properties: stop when a counter
 * reaches a count, stop on the procedure's return condition, and reset the counter before
 * repeating. It also exposes the count field's coordinator. Each check box's CheckedChanged
 * handler raises a matching public event through a private delegate field. The constructor seeds
 * each field with the no-op Fallback, so the handlers can invoke them without a null check even
 * when nothing has subscribed. Ticking the counter box also enables the count field and the reset
 * box. The designer starts both of these disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Operation {
	public class RepeatStopConditionSetupUI : TitledParamEditPane {
		public RepeatStopConditionSetupUI() {
			InitializeComponent();

			// The fields are seeded only after InitializeComponent. That works because the
			// designer sets the reset box's Checked before attaching its handler, so no event
			// fires while the fields are still null.
			_stopByCounterChanged = Fallback;
			_stopByIterationResponseChanged = Fallback;
			_resetCounterChanged = Fallback;
		}

		#region Designer variable
		//
		// Designer variables
		//
		private System.ComponentModel.IContainer components = null;				// Required by designer
		private System.Windows.Forms.CheckBox iterationProcCheckBox;
		private System.Windows.Forms.CheckBox counterReachCheckBox;
		private TextBoxNumericField counterReachTextBox;
		private System.Windows.Forms.GroupBox repeatStopByGroupBox;
		private System.Windows.Forms.CheckBox resetCounterCheckBox;
		#endregion

		#region Event
		//
		// Events
		//
		public event EventHandler StopByCounterChanged {
			// Fallback stays in the invocation list, so removing every subscriber still leaves the
			// field non-null.
			add { _stopByCounterChanged += value; }
			remove { _stopByCounterChanged -= value; }
		}

		public event EventHandler StopByIterationResponseChanged {
			add { _stopByIterationResponseChanged += value; }
			remove { _stopByIterationResponseChanged -= value; }
		}

		public event EventHandler ResetCounterCheckBoxChanged {
			add { _resetCounterChanged += value; }
			remove { _resetCounterChanged -= value; }
		}
		#endregion
		
		#region Member variables
		//
		// Member variables
		//
		private EventHandler _stopByCounterChanged;
		private EventHandler _stopByIterationResponseChanged;
		private EventHandler _resetCounterChanged;
		#endregion
		
		#region Properties
		//
		// Properties
		//
		public bool StopByCounter {
			get {
				return counterReachCheckBox.Checked;
			}
			// Assigning a value different from the current one raises CheckedChanged. That also
			// toggles the count field and reset box and raises StopByCounterChanged.
			set {
				counterReachCheckBox.Checked = value;
			}
		}

		public bool StopByIterationResponse {
			get {
				return iterationProcCheckBox.Checked;
			}
			set {
				iterationProcCheckBox.Checked = value;
			}
		}

		public bool ResetCounterOnStart {
			get {
				return resetCounterCheckBox.Checked;
			}
			set {
				resetCounterCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// Hands out the count field's own coordinator, because this pane stores no count value
		/// itself.
		/// </summary>
		public INumericTextFieldCoordinator MaxCountCoordinator {
			get {
				return this.counterReachTextBox.Coordinator;
			}
		}
		#endregion

		#region Windows handler
		//
		// Windows Handlers
		//
		private void counterReachCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			// The count field and reset box follow the counter box, so they are editable only
			// while stopping by counter is on.
			counterReachTextBox.Enabled = counterReachCheckBox.Checked;
			resetCounterCheckBox.Enabled = counterReachCheckBox.Checked;
			_stopByCounterChanged(this, EventArgs.Empty);
		}

		private void iterationProcCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			_stopByIterationResponseChanged(this, EventArgs.Empty);
		}

		private void resetCounterCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			_resetCounterChanged(this, EventArgs.Empty);
		}

		private static void Fallback(object sender, EventArgs e) { }
		#endregion

		#region Congenital methods
		//
		// Congenital methods
		//
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer windows
		//
		// Designer windows
		//
		private void InitializeComponent() {
			iterationProcCheckBox = new System.Windows.Forms.CheckBox();
			counterReachCheckBox = new System.Windows.Forms.CheckBox();
			counterReachTextBox = new TextBoxNumericField();
			repeatStopByGroupBox = new System.Windows.Forms.GroupBox();
			resetCounterCheckBox = new System.Windows.Forms.CheckBox();
			basepanel.SuspendLayout();
			repeatStopByGroupBox.SuspendLayout();
			SuspendLayout();
			// 
			// label_Caption
			// 
			this.label_Caption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(194)))), ((int)(((byte)(185)))));
			this.label_Caption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Caption.Size = new System.Drawing.Size(450, 22);
			this.label_Caption.Text = "Repeat Stop Condition";
			// 
			// basepanel
			// 
			this.basepanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(245)))));
			this.basepanel.Controls.Add(this.repeatStopByGroupBox);
			this.basepanel.Size = new System.Drawing.Size(450, 324);
			// 
			// iterationProcCheckBox
			// 
			this.iterationProcCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.iterationProcCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.iterationProcCheckBox.Location = new System.Drawing.Point(75, 81);
			this.iterationProcCheckBox.Name = "iterationProcCheckBox";
			this.iterationProcCheckBox.Size = new System.Drawing.Size(272, 24);
			this.iterationProcCheckBox.TabIndex = 4;
			this.iterationProcCheckBox.Text = "Procedure return condition";
			this.iterationProcCheckBox.CheckedChanged += new System.EventHandler(this.iterationProcCheckBox_CheckedChanged);
			// 
			// counterReachCheckBox
			// 
			this.counterReachCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.counterReachCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.counterReachCheckBox.Location = new System.Drawing.Point(75, 24);
			this.counterReachCheckBox.Name = "counterReachCheckBox";
			this.counterReachCheckBox.Size = new System.Drawing.Size(178, 24);
			this.counterReachCheckBox.TabIndex = 1;
			this.counterReachCheckBox.Text = "Counter reaching to :";
			this.counterReachCheckBox.CheckedChanged += new System.EventHandler(this.counterReachCheckBox_CheckedChanged);
			// 
			// counterReachTextBox
			// 
			this.counterReachTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.counterReachTextBox.Enabled = false;
			this.counterReachTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.counterReachTextBox.Location = new System.Drawing.Point(253, 26);
			this.counterReachTextBox.Name = "counterReachTextBox";
			this.counterReachTextBox.PasswordChar = '\0';
			this.counterReachTextBox.ReadOnly = false;
			this.counterReachTextBox.Size = new System.Drawing.Size(88, 22);
			this.counterReachTextBox.TabIndex = 2;
			this.counterReachTextBox.ToggledNumericKeyPadButton = false;
			// 
			// repeatStopByGroupBox
			// 
			this.repeatStopByGroupBox.Controls.Add(this.resetCounterCheckBox);
			this.repeatStopByGroupBox.Controls.Add(this.counterReachCheckBox);
			this.repeatStopByGroupBox.Controls.Add(this.counterReachTextBox);
			this.repeatStopByGroupBox.Controls.Add(this.iterationProcCheckBox);
			this.repeatStopByGroupBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.repeatStopByGroupBox.Location = new System.Drawing.Point(3, 8);
			this.repeatStopByGroupBox.Name = "repeatStopByGroupBox";
			this.repeatStopByGroupBox.Size = new System.Drawing.Size(431, 115);
			this.repeatStopByGroupBox.TabIndex = 4;
			this.repeatStopByGroupBox.TabStop = false;
			this.repeatStopByGroupBox.Text = "Stop Repeating by :";
			// 
			// resetCounterCheckBox
			// 
			this.resetCounterCheckBox.Checked = true;
			this.resetCounterCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.resetCounterCheckBox.Enabled = false;
			this.resetCounterCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.resetCounterCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.resetCounterCheckBox.Location = new System.Drawing.Point(110, 51);
			this.resetCounterCheckBox.Name = "resetCounterCheckBox";
			this.resetCounterCheckBox.Size = new System.Drawing.Size(250, 24);
			this.resetCounterCheckBox.TabIndex = 3;
			this.resetCounterCheckBox.Text = "Reset counter before repeating";
			this.resetCounterCheckBox.CheckedChanged += new System.EventHandler(this.resetCounterCheckBox_CheckedChanged);
			// 
			// RepeatStopConditionSetupUI
			// 
			this.Name = "RepeatStopConditionSetupUI";
			this.Size = new System.Drawing.Size(450, 346);
			this.basepanel.ResumeLayout(false);
			this.repeatStopByGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
