/*
 * A titled pane with one check box that turns the thermo-trigger on and a button that opens its
 * list setup. The caller can set the button's text and colors and later restore the defaults.
 * Toggling the check box raises ThermoTriggerChanged, and clicking the button raises
 * ThermoTriggerRequested. Each goes through a private delegate field that the constructor seeds
 * with the no-op Fallback, so it can be invoked without a null check. The pane opens nothing
 * itself; the subscribers to ThermoTriggerRequested act on the click.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Operation {
    public class RepeatThermoTriggerSetupUI : TitledParamEditPane {
		public RepeatThermoTriggerSetupUI() {
			InitializeComponent();

			_thermoTriggerChanged = Fallback;
			_requestThermoTrigger = Fallback;
		}
		/// <summary>
		/// Matches the text the designer gives the button, so ResetSetupButtonText returns it to
		/// its first look.
		/// </summary>
		private static readonly String defaultSetupButtonText = "N1265A Thermo-trigger List...";

		#region Designer variable
		//
		// Designer variables
		//
        private System.ComponentModel.IContainer components = null;				// Required by designer
		private System.Windows.Forms.CheckBox thermoTriggerCheckBox;
		private System.Windows.Forms.Button n1265AThermoTriggerSetupButton;
        #endregion
		
		#region Events
		//
		// Events
		//
		public event EventHandler ThermoTriggerChanged {
			add { _thermoTriggerChanged += value; }
			remove { _thermoTriggerChanged -= value; }
		}

		public event EventHandler ThermoTriggerRequested {
			add { _requestThermoTrigger += value; }
			remove { _requestThermoTrigger -= value; }
		}
		#endregion

		#region Member variables
		//
		// Memeber variables
		//
		private EventHandler _thermoTriggerChanged;
		private EventHandler _requestThermoTrigger;
		#endregion
		
		#region Properties
		//
		// Properties
		//
		public bool ThermoTriggerEnabled {
			// Maps to the check box's Enabled, not Checked. Disabling it leaves the checked state
			// as it was.
			get {
				return thermoTriggerCheckBox.Enabled;
			}
			set {
				thermoTriggerCheckBox.Enabled = value;
			}
		}

		public bool ThermoTriggerChecked {
			get {
				return thermoTriggerCheckBox.Checked;
			}
			set {
				thermoTriggerCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// The three button properties are write-only; ResetSetupButtonText is the only way back to
		/// the defaults.
		/// </summary>
		public string SetupButtonText {
			set {
				n1265AThermoTriggerSetupButton.Text = value;
			}
		}

		public Color SetupButtonBackColor {
			set {
				n1265AThermoTriggerSetupButton.BackColor = value;
			}
		}

		public Color SetupButtonForeColor {
			set {
				n1265AThermoTriggerSetupButton.ForeColor = value;
			}
		}

		/// <summary>
		/// Restores the designer's text and Control back color, plus ControlText as the fore color.
		/// Because UseVisualStyleBackColor is false, a back color set through SetupButtonBackColor
		/// stays visible until this runs.
		/// </summary>
		public void ResetSetupButtonText() {
			this.n1265AThermoTriggerSetupButton.Text = defaultSetupButtonText;
			this.n1265AThermoTriggerSetupButton.BackColor = SystemColors.Control;
			this.n1265AThermoTriggerSetupButton.ForeColor = SystemColors.ControlText;
		}
		#endregion

		#region Windows handlers
		//
		// Windows Handlers
		//
		private void ThermoTriggerCheckBox_CheckedChanged(object sender, EventArgs e) {
			// Also fires when ThermoTriggerChecked is assigned a new value, not only on a user
			// click.
			_thermoTriggerChanged(this, EventArgs.Empty);
		}

		private static void Fallback(object sender, EventArgs e) { }

		private void n1265AThermoTriggerSetupButton_Click(object sender, EventArgs e) {
			_requestThermoTrigger(this, EventArgs.Empty);
		}
		#endregion
			
		#region Congenital methods
		//
		// Congenital methods
        //		
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Designer windows
		//
		// Designer windows
		//
        private void InitializeComponent() {
			this.thermoTriggerCheckBox = new System.Windows.Forms.CheckBox();
			this.n1265AThermoTriggerSetupButton = new System.Windows.Forms.Button();
			this.basepanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_Caption
			// 
			this.label_Caption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(194)))), ((int)(((byte)(185)))));
			this.label_Caption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Caption.Size = new System.Drawing.Size(440, 22);
			this.label_Caption.Text = "Thermo-trigger";
			// 
			// basepanel
			// 
			this.basepanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.basepanel.Controls.Add(this.n1265AThermoTriggerSetupButton);
			this.basepanel.Controls.Add(this.thermoTriggerCheckBox);
			this.basepanel.Size = new System.Drawing.Size(440, 53);
			// 
			// thermoTriggerCheckBox
			// 
			this.thermoTriggerCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.thermoTriggerCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.thermoTriggerCheckBox.Location = new System.Drawing.Point(23, 12);
			this.thermoTriggerCheckBox.Name = "thermoTriggerCheckBox";
			this.thermoTriggerCheckBox.Size = new System.Drawing.Size(198, 24);
			this.thermoTriggerCheckBox.TabIndex = 15;
			this.thermoTriggerCheckBox.Text = "Enable Thermo-trigger";
			this.thermoTriggerCheckBox.CheckedChanged += new System.EventHandler(this.ThermoTriggerCheckBox_CheckedChanged);
			// 
			// n1265AThermoTriggerSetupButton
			// 
			this.n1265AThermoTriggerSetupButton.BackColor = System.Drawing.SystemColors.Control;
			this.n1265AThermoTriggerSetupButton.Font = new System.Drawing.Font("Tahoma", 9F);
			this.n1265AThermoTriggerSetupButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.n1265AThermoTriggerSetupButton.Location = new System.Drawing.Point(222, 12);
			this.n1265AThermoTriggerSetupButton.Name = "n1265AThermoTriggerSetupButton";
			this.n1265AThermoTriggerSetupButton.Size = new System.Drawing.Size(192, 24);
			this.n1265AThermoTriggerSetupButton.TabIndex = 16;
			this.n1265AThermoTriggerSetupButton.Text = "N1265A Thermo-trigger List...";
			this.n1265AThermoTriggerSetupButton.UseVisualStyleBackColor = false;
			this.n1265AThermoTriggerSetupButton.Click += new System.EventHandler(this.n1265AThermoTriggerSetupButton_Click);
			// 
			// RepeatThermoTriggerSetupUI
			// 
			this.Name = "RepeatThermoTriggerSetupUI";
			this.Size = new System.Drawing.Size(440, 75);
			this.basepanel.ResumeLayout(false);
			this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
