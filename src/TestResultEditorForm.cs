/*
 * A tool window hosting a TestResultEditor that applies one keep-or-delete choice, flag and remark
 * to a set of test records. The constructor taking a record heap prefills from the first record,
 * enables both fields without check boxes and shows without taking focus. For that form, OK calls
 * PerformModify, which writes the editor's values to every record and passes them to the heap's
 * Modify before closing. The constructor taking only records prefills just the values all records
 * share and leaves the heap null, so OK modifies nothing here.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Agilent.B1500.GuiModels;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Operation {
    public class TestResultEditorForm : AutoForm{
        private ITestRecord[] records;
        private AutoRef recordsRef;
        private ITestRecordHeap abs;
        private AutoRef absRef;
        private bool showWithoutActivationFlag;

        private Container components;
        private Panel basePanel;
        private TestResultEditor testResultEditor;

        /// <summary>
        /// Used with a store. It starts from the first record's state, flag and remark, enables both
        /// fields directly and shows without taking focus. The records array must be non-null and
        /// non-empty.
        /// </summary>
        public TestResultEditorForm(ITestRecordHeap abs, ITestRecord[] records)
            : this() {
            if (abs == null || records == null)
                throw new ArgumentNullException();
            if (records.Length == 0)
                throw new ArgumentException();

            this.absRef = new AutoRef((this.abs = abs));
            this.recordsRef = new AutoRef((this.records = records));

            // Set as a complementary pair from the first record only; the other records' states
            // are not compared.
            this.testResultEditor.Discard = !records[0].Preserved;
            this.testResultEditor.Save = records[0].Preserved;
            this.testResultEditor.FlagEnabled = this.testResultEditor.RemarksEnabled = true;
            this.testResultEditor.FlagCheckVisible = this.testResultEditor.RemarkCheckVisible = false;
            this.testResultEditor.Flag = records[0].Flag;
            this.testResultEditor.Remarks = records[0].Remarks;

            this.showWithoutActivationFlag = true;
        }

        /// <summary>
        /// The heap stays null, so testResultEditor_OkButtonClick writes nothing through this form.
        /// </summary>
        public TestResultEditorForm(ITestRecord[] records) : this(){
            if(records == null)
                throw new ArgumentNullException();
            if(records.Length == 0)
                throw new ArgumentException();

            this.recordsRef = new AutoRef((this.records = records));

            // If the records differ, both Save and Delete end unchecked, which the editor shows as
            // a neutral indicator.
            if(IsSameState(records)){ 
                this.testResultEditor.Discard = ! records[0].Preserved;
                this.testResultEditor.Save = records[0].Preserved;
            } else {
                this.testResultEditor.Discard = this.testResultEditor.Save = false;
            } 
            // A field that is not shared keeps the designer's state, unchecked and empty; for
            // flags "!" and "#" the flag buttons stay disabled.
            if(IsSameFlags(records)){
                this.testResultEditor.FlagEnabled = true;
                this.testResultEditor.Flag = records[0].Flag;
            }
            if(IsSameRemarks(records)){
                this.testResultEditor.RemarksEnabled = true;
                this.testResultEditor.Remarks = records[0].Remarks;
            } 

            this.showWithoutActivationFlag = false;
        }

        public TestResultEditorForm(){
            InitializeComponent();
            testResultEditor.OkButtonClick += new EventHandler(testResultEditor_OkButtonClick);
            // Empty values before either record constructor fills them.
            testResultEditor.Flag = testResultEditor.Remarks = string.Empty;
        }

        public TestResultEditor ResultEditor {
            get {
                return this.testResultEditor;
            }
        }

        protected override bool ShowWithoutActivation {
            get {
                return showWithoutActivationFlag;
            }
        }

        /// <summary>
        /// When the editor reports no change nothing is written, but the owner is still focused and
        /// the form closed.
        /// </summary>
        public void PerformModify() {
            if (testResultEditor.Changed) {
                Cursor cursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try {
                    // Walks backwards while n counts up. Deleting three records, records[2] gets
                    // its DateTime.Now plus 0 ticks, records[1] plus 1 and records[0] plus 2, so
                    // records read at the same clock value still get distinct delete times.
                    for(int i = records.Length - 1, n = 0; 0 <= i ; --i, ++n){
                        records[i].Preserved = ! testResultEditor.Discard;
                        if (testResultEditor.Discard) {
                            records[i].DeleteTime = DateTime.Now;
                            records[i].DeleteTime = records[i].DeleteTime.AddTicks(n);
                        }
                        records[i].Flag = testResultEditor.Flag;
                        records[i].Remarks = testResultEditor.Remarks;                
                    }
                    this.abs.Modify(records);
                } finally {
                    // Restored in finally so a throwing Modify does not leave the wait cursor
                    // showing.
                    Cursor.Current = cursor;
                }
            }
            
            if(Owner != null){
                Owner.Focus();
            }

            Close();
        }
        
        /// <summary>
        /// Each of these compares every record to the first with value equality; the loop starting
        /// at 0 checks records[0] against itself.
        /// </summary>
        private bool IsSameState(ITestRecord[] records){
            bool state = records[0].Preserved;
            for(int i = 0, n = records.Length; i < n; ++i){
                if(records[i].Preserved != state)
                    return false;
            }
            return true;
        }
        private bool IsSameFlags(ITestRecord[] records){
            string flag = records[0].Flag;
            for(int i = 0, n = records.Length; i < n; ++i){
                if(records[i].Flag != flag)
                    return false;
            }
            return true;
        }
        private bool IsSameRemarks(ITestRecord[] records){
            string remarks = records[0].Remarks;
            for(int i = 0, n = records.Length; i < n; ++i){
                if(records[i].Remarks != remarks)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Only the heap constructor sets abs.
        /// </summary>
        private void testResultEditor_OkButtonClick(object sender, EventArgs e) {
            if(this.abs != null){
                PerformModify();
            }
        }

        #region Designer generated code
        protected override void Dispose(bool disposing){
            if(disposing){
                if(components != null){
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer defaults: Save checked, both check boxes shown and unchecked, empty flag and
        /// remark; the constructors override these afterwards.
        /// </summary>
        private void InitializeComponent(){
			this.basePanel = new System.Windows.Forms.Panel();
			this.testResultEditor = new Agilent.B1500.Test.Operation.TestResultEditor();
			this.basePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// basePanel
			// 
			this.basePanel.Controls.Add(this.testResultEditor);
			this.basePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.basePanel.Location = new System.Drawing.Point(0, 0);
			this.basePanel.Name = "basePanel";
			this.basePanel.Size = new System.Drawing.Size(550, 69);
			this.basePanel.TabIndex = 0;
			// 
			// testResultEditor
			// 
			this.testResultEditor.Discard = false;
			this.testResultEditor.DiscardEnabled = true;
			this.testResultEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.testResultEditor.Flag = "";
			this.testResultEditor.FlagCheckVisible = true;
			this.testResultEditor.FlagEnabled = false;
			this.testResultEditor.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.testResultEditor.Location = new System.Drawing.Point(0, 0);
			this.testResultEditor.Name = "testResultEditor";
			this.testResultEditor.RemarkCheckVisible = true;
			this.testResultEditor.Remarks = "";
			this.testResultEditor.RemarksEnabled = false;
			this.testResultEditor.Save = true;
			this.testResultEditor.SaveEnabled = true;
			this.testResultEditor.Size = new System.Drawing.Size(550, 69);
			this.testResultEditor.TabIndex = 0;
			// 
			// TestResultEditorForm
			// 
			this.ClientSize = new System.Drawing.Size(550, 69);
			this.Controls.Add(this.basePanel);
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TestResultEditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Test Result Editor";
			this.basePanel.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion
    }
}
