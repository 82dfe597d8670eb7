/*
 * A titled pane holding a "Setup Name" label and a text field whose coordinator receives the name
 * proxy, itemizer and messenger. Value changes reported by the coordinator are re-raised as
 * ValueChanged. Entering the field requests the text-box edit-menu state, and leaving the whole
 * pane requests the initial state, both passing nameField as the menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
	{
	/// <summary>
	/// Setup name pane
	/// </summary>
	public class DataSetupPane : GuiModels.Composition.TitledParamEditPane, IItemizing, IMessaging
		{
        private System.Windows.Forms.Label nameLabel;
        private Agilent.B1500.GuiModels.TextBoxStringField nameField;

        private System.ComponentModel.IContainer components = null;


        private event EditMenuChangeRequestEventHandler editMenuChangeRequest;


        /// <summary>
        /// Holds the no-op Fallback from the start, so OnValueChanged never meets a null delegate.
        /// </summary>
        private event System.EventHandler valueChanged = new System.EventHandler(Fallback);


        /// <summary>
        /// Supplies the state arrays passed as the first argument of each edit-menu request.
        /// </summary>
        private MenuStateList stateList = new MenuStateList();


        /// <summary>
        /// Fallback method for the plug-in configuration event handling.
        /// </summary>
        private static void Fallback(object sender, EventArgs e)
            {
            }


        public DataSetupPane()
            {
            InitializeComponent();

            // Hooked after InitializeComponent, since nameField does not exist before it runs.
            nameField.Coordinator.ValueChanged += new EventHandler(NameField_ValueChanged);
            }


        public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
            {
            add
                {
                editMenuChangeRequest += value;
                }
            remove
                {
                editMenuChangeRequest -= value;
                }
            }


        /// <summary>
        /// A null proxy throws before the field is touched. Reading proxy.Name builds the name
        /// StringProxy on first use.
        /// </summary>
        internal void SetProxy(DataSetupProxySet proxy)
            {
            if (proxy == null)
                throw new ArgumentNullException();

            nameField.Coordinator.Proxy = proxy.Name;
            }


        private void NameField_ValueChanged(object sender, EventArgs e)
            {
            OnValueChanged();
            }


        public void SetItemizer(IItemizer itemizer)
            {
            nameField.Coordinator.Itemizer = itemizer;
            }


        public void SetMessenger(IMessenger messenger)
            {
            nameField.Coordinator.Messenger = messenger;
            }


        internal event EventHandler ValueChanged
            {
            add {valueChanged += value;}
            remove {valueChanged -= value;}
            }


        protected void OnValueChanged()
            {
            valueChanged(this, EventArgs.Empty);
            }


        private void nameField_Enter(object sender, System.EventArgs e)
            {
            if(editMenuChangeRequest != null)
                {
                // The null check is required because editMenuChangeRequest has no default handler.
                editMenuChangeRequest(stateList.MenuEditTextBoxSelectState, nameField);
                }
            }

        /// <summary>
        /// Leave fires when focus moves out of the whole pane, not just the field, resetting the
        /// edit menu to its initial state.
        /// </summary>
        private void DataSetupPane_Leave(object sender, System.EventArgs e)
        {
            if(editMenuChangeRequest != null)
            {
                editMenuChangeRequest(stateList.MenuEditInitState, nameField);
            }
        }


        #region Component Designer generated code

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

        private void InitializeComponent()
            {
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameField = new Agilent.B1500.GuiModels.TextBoxStringField();
            this.basepanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Caption
            // 
            this.label_Caption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(194)))), ((int)(((byte)(185)))));
            this.label_Caption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label_Caption.Text = "Display Setup";
            // 
            // basepanel
            // 
            this.basepanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.basepanel.Controls.Add(this.nameField);
            this.basepanel.Controls.Add(this.nameLabel);
            this.basepanel.Size = new System.Drawing.Size(640, 40);
            // 
            // nameLabel
            // 
            this.nameLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.nameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.nameLabel.Location = new System.Drawing.Point(3, 9);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(111, 24);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Setup Name :";
            this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nameField
            // 
            this.nameField.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.nameField.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nameField.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nameField.Location = new System.Drawing.Point(120, 9);
            this.nameField.Name = "nameField";
            this.nameField.ReadOnly = false;
            this.nameField.Size = new System.Drawing.Size(488, 24);
            this.nameField.TabIndex = 1;
            this.nameField.Enter += new System.EventHandler(this.nameField_Enter);
            // 
            // DataSetupPane
            // 
            this.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.Name = "DataSetupPane";
            this.Size = new System.Drawing.Size(640, 64);
            this.Leave += new System.EventHandler(this.DataSetupPane_Leave);
            this.basepanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        }
	}
