/*
 * A check box control that raises DisplayChanged whenever its checked state changes, whether by
 * the user or through Recordable.
 */
using System;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Operation {
    public partial class TestResultEditorVisibleControlUI : UserControl {
        private EventHandler dh;
        public event EventHandler DisplayChanged {
            add    {dh += value;}
            remove {dh -= value;}
        }

        /// <summary>
        /// Private event over the same delegate, used in the constructor to add Fallback so dh is
        /// not null when the check box handler raises it.
        /// </summary>
        private event EventHandler onDisplayChanged {
            add    {dh += value;}
            remove {dh -= value;}
        }

        public TestResultEditorVisibleControlUI() {
            InitializeComponent();
            onDisplayChanged += new EventHandler(Fallback);
        }

        public Boolean Recordable{
            get { return editorVisibleCheckBox.Checked; }            
            set { editorVisibleCheckBox.Checked = value; }            
        }
        private void dataRecordCheckBox_CheckedChanged(Object sender, EventArgs args) {
            dh(this, EventArgs.Empty);
        }
        static void Fallback(object sender, EventArgs args){}       
    }
}
