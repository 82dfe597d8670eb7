/*
 * A user control that stacks four editing panes inside one panel that fills the control. A name
 * pane sits on top, an XY graph pane below it, and list and scalar panes sit side by side at the
 * bottom. Edit-menu requests from all four panes are relayed unchanged through this control's
 * EditMenuChangeRequest event. Only the setup pane's value changes are re-raised as ValueChanged.
 * Proxy, itemizer and messenger calls are passed on only to the setup pane.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	public class DataSetupEditorUI : System.Windows.Forms.UserControl,
        IItemizing, IMessaging
        {
        private System.Windows.Forms.Panel panel1;
        private DataSetupPane setupPane;
        private OutputParamCollectionEditPane scalarPane;
        private ListDisplayParamCollectionEditPane listPane;
        private XYGraphParamCollectionEditPane graphPane;

        private System.ComponentModel.Container components = null;


        private event EditMenuChangeRequestEventHandler editMenuChangeRequest;


        /// <summary>
        /// Starts with the no-op Fallback handler, so OnValueChanged can invoke the delegate
        /// without a null check. Outside code cannot remove Fallback, so the delegate stays
        /// non-null even after every subscriber unsubscribes.
        /// </summary>
        private event System.EventHandler valueChanged = new System.EventHandler(Fallback);


        /// <summary>
        /// Needs the null check because editMenuChangeRequest, unlike valueChanged, has no default
        /// handler and is null until someone subscribes.
        /// </summary>
        private void Pane_EditMenuChangeRequest(int[] list, IEditMenu menu)
            {
            if (editMenuChangeRequest != null)
                {
                editMenuChangeRequest(list, menu);
                }
            }


        internal XYGraphParamCollectionEditPane GraphPane
            {
            get
                {
                return this.graphPane;
                }
            }


        internal ListDisplayParamCollectionEditPane ListPane
            {
            get
                {
                return this.listPane;
                }
            }


        internal OutputParamCollectionEditPane ScalarPane
            {
            get
                {
                return this.scalarPane;
                }
            }


        /// <summary>
        /// The subscriptions must come after InitializeComponent, because the pane fields are null
        /// until it creates them.
        /// </summary>
        public DataSetupEditorUI()
            {
            InitializeComponent();

            // Only the setup pane's ValueChanged is wired here, so edits in the graph, list or
            // scalar panes never raise this control's ValueChanged.
            setupPane.ValueChanged             += Pane_ValueChanged;
            setupPane.EditMenuChangeRequest    += Pane_EditMenuChangeRequest;
            graphPane.EditMenuChangeRequest    += Pane_EditMenuChangeRequest;
            listPane.EditMenuChangeRequest     += Pane_EditMenuChangeRequest;
            scalarPane.EditMenuChangeRequest   += Pane_EditMenuChangeRequest;
            }

        internal void SetProxy(DataSetupProxySet proxy)
            {
            setupPane.SetProxy(proxy);
            }

        public void SetItemizer(IItemizer itemizer)
            {
            setupPane.SetItemizer(itemizer);
            }

        public void SetMessenger(IMessenger messenger)
            {
            setupPane.SetMessenger(messenger);
            }


        private void Pane_ValueChanged(object sender, EventArgs e)
            {
            OnValueChanged();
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


        internal event EventHandler ValueChanged
            {
            add {valueChanged += value;}
            remove {valueChanged -= value;}
            }


        /// <summary>
        /// The event fires with this control as sender, not the pane that changed, so listeners
        /// cannot tell which pane raised it.
        /// </summary>
        protected void OnValueChanged()
            {
            valueChanged(this, EventArgs.Empty);
            }



        /// <summary>
        /// Fallback method for the plug-in configuration event handling.
        /// </summary>
        private static void Fallback(object sender, EventArgs e)
            {
            }


        protected override void Dispose(bool disposing)
            {
            if (disposing)
                {
                if (components != null)
                    {
                    components.Dispose();
                    }
                }
            base.Dispose(disposing);
            }

        #region Component Designer generated code
        /// <summary>
        /// The pane layout tiles the 840 by 463 panel exactly. The setup pane covers y 0 to 64 and
        /// the graph pane y 64 to 296. The list pane (x 0) and scalar pane (x 420), each 420 wide,
        /// cover y 296 to 296 + 167 = 463.
        /// </summary>
        private void InitializeComponent()
            {
            this.panel1 = new System.Windows.Forms.Panel();
            this.setupPane = new DataSetupPane();
            this.scalarPane = new OutputParamCollectionEditPane();
            this.listPane = new ListDisplayParamCollectionEditPane();
            this.graphPane = new XYGraphParamCollectionEditPane();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.setupPane);
            this.panel1.Controls.Add(this.scalarPane);
            this.panel1.Controls.Add(this.listPane);
            this.panel1.Controls.Add(this.graphPane);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(840, 463);
            this.panel1.TabIndex = 0;
            // 
            // setupPane
            // 
            this.setupPane.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.setupPane.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.setupPane.Location = new System.Drawing.Point(0, 0);
            this.setupPane.Name = "setupPane";
            this.setupPane.Size = new System.Drawing.Size(840, 64);
            this.setupPane.TabIndex = 5;
            // 
            // scalarPane
            // 
            this.scalarPane.Add_Enabled = true;
            this.scalarPane.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.scalarPane.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.scalarPane.Delete_Enabled = true;
            this.scalarPane.Down_Enabled = true;
            this.scalarPane.Font = new System.Drawing.Font("MS UI Gothic", 8.25F);
            this.scalarPane.Location = new System.Drawing.Point(420, 296);
            this.scalarPane.Name = "scalarPane";
            this.scalarPane.Size = new System.Drawing.Size(420, 167);
            this.scalarPane.TabIndex = 8;
            this.scalarPane.Up_Enabled = true;
            // 
            // listPane
            // 
            this.listPane.Add_Enabled = true;
            this.listPane.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.listPane.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.listPane.Delete_Enabled = true;
            this.listPane.Down_Enabled = true;
            this.listPane.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.listPane.Location = new System.Drawing.Point(0, 296);
            this.listPane.Name = "listPane";
            this.listPane.Size = new System.Drawing.Size(420, 167);
            this.listPane.TabIndex = 7;
            this.listPane.Up_Enabled = true;
            // 
            // graphPane
            // 
            this.graphPane.Add_Enabled = true;
            this.graphPane.AutoScaling = false;
            this.graphPane.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.graphPane.Delete_Enabled = true;
            this.graphPane.Down_Enabled = true;
            this.graphPane.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.graphPane.Location = new System.Drawing.Point(0, 64);
            this.graphPane.Name = "graphPane";
            this.graphPane.ParamEnabled = true;
            this.graphPane.Size = new System.Drawing.Size(840, 232);
            this.graphPane.TabIndex = 6;
            this.graphPane.Up_Enabled = true;
            // 
            // DataSetupEditorUI
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DataSetupEditorUI";
            this.Size = new System.Drawing.Size(840, 463);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

            }
        #endregion
        }
}
