/*
 * A user control with a label and a string text field which asks listeners to switch the edit
 * menu's state as focus moves into and out of it. Entering raises the private
 * editMenuChangeRequest delegate with the text-box-select state and the text box; leaving raises
 * it with the initial state. Outside code subscribes through EditMenuChangeRequest and reaches the
 * field's coordinator through TargetIdCoordinator.
 */
using System.ComponentModel;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.Test.Operation;

namespace Agilent.B1500.Test.Operation {
    #region TestTargetIdUI

    public partial class TestTargetIdUI : System.Windows.Forms.UserControl, ITestTargetIdUI {
        public TestTargetIdUI() {

            InitializeComponent();

        }

        #region Control Events

        #region Message Distribution

        event EditMenuChangeRequestEventHandler editMenuChangeRequest;

        void TestTargetIdUI_Enter(object sender, System.EventArgs e) {
            // The null check lets the control take focus with no subscribers.
            if(editMenuChangeRequest != null)
                editMenuChangeRequest(stateList.MenuEditTextBoxSelectState, targetIdTextBox);
        }

        void TestTargetIdUI_Leave(object sender, System.EventArgs e) {
            if(editMenuChangeRequest != null)
                editMenuChangeRequest(stateList.MenuEditInitState, targetIdTextBox);
        }

        #endregion // Message Distribution

        #region External Events

        /// <summary>
        /// Explicit accessors forward to the private delegate so the Enter and Leave handlers can
        /// invoke it directly.
        /// </summary>
        public event EditMenuChangeRequestEventHandler EditMenuChangeRequest {
            add { editMenuChangeRequest += value; }
            remove { editMenuChangeRequest -= value; }
        }

        #endregion // External Events

        #endregion

        #region Public Mehods / Properties

        public IStringTextFieldCoordinator TargetIdCoordinator { get { return targetIdTextBox.Coordinator; } }

        /// <summary>
        /// Each control gets its own MenuStateList, which supplies the state objects passed to
        /// subscribers.
        /// </summary>
        MenuStateList stateList = new MenuStateList();

        #endregion // Public Methods / Properties

        #region Event Sink

        static void Fallback(object sender, CancelEventArgs args) {
        }

        #endregion // Event Sink

        protected override void Dispose( bool disposing )  {
            if( disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }
    }
    #endregion //TestTargetIdUI
}
