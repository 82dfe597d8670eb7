/*
 * A user control for editing a test result's keep-or-delete choice, one flag and a remark. Save
 * and Delete are button-style radio buttons sharing one handler that recolours an indicator beside
 * them. The three flag buttons have AutoCheck off, so flagRB_Click toggles them by hand while
 * flagRB_CheckedChanged restyles them and records the flag from their Tag. Two check boxes enable
 * the flag buttons and the remarks box, or are hidden in favour of plain labels. The remark lives
 * in one field written by both the text box's string proxy and its TextChanged handler, and user
 * edits set the Changed flag read by the host.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation {
    public partial class TestResultEditor : UserControl, IItemizing {
        /// <summary>
        /// Public delegate field rather than an event; the constructor seeds it with Fallback so
        /// closeButton_Click can invoke it directly, and hosts add their handlers with +=.
        /// </summary>
        public EventHandler OkButtonClick;

        /// <summary>
        /// The flag button currently checked, or null; flagRB_Click compares the clicked button
        /// against it to decide between clearing and switching.
        /// </summary>
        private RadioButton checkedRB;
        /// <summary>
        /// Holds one of the button Tags "!", "#", "?" or empty. Unchecking a button does not clear
        /// it, so the value survives while the flag check box is off.
        /// </summary>
        private string flag;
        private string remarks;
        private bool changed;

        static void Fallback(object sender, EventArgs args){}

        public TestResultEditor() {
            InitializeComponent();
            // The designer checks saveRB before wiring its CheckedChanged handler, so that handler
            // never bolds it at start-up; it is done here instead.
            saveRB.Font = new Font(saveRB.Font, FontStyle.Bold);

            changed = false;
            // The proxy sends the text box's writes to SetRemarksValue and its reads to
            // GetRemarksValue, both working on the remarks field.
            this.remarksTextBox.Coordinator.Proxy = new StringProxy(
                new StringProxy.SetValueMethod(this.SetRemarksValue),
                    new StringProxy.GetValueMethod(this.GetRemarksValue),
                        null, null, null);
            this.remarksTextBox.TextChanged += new EventHandler(this.remarksTextBox_TextChanged);
            OkButtonClick = new EventHandler(Fallback); // no null check version
        }

        /// <summary>
        /// Becomes true on any change of Save or Delete, including through their setters, on a flag
        /// click, or on a remark edit; only the constructor sets it false.
        /// TestResultEditorForm.PerformModify writes nothing while it is false.
        /// </summary>
        public bool Changed{
            get{
                return changed;
            }
        }

        public bool Discard {
            get {
                return discardRB.Checked;
            }
            set {
                discardRB.Checked = value;
            }
        }
        public bool DiscardEnabled {
            get {
                return discardRB.Enabled;
            }
            set {
                discardRB.Enabled = value;
            }
        }
        public bool Save{
            get {
                return saveRB.Checked;
            }
            set {
                saveRB.Checked = value;
            }
        }
        public bool SaveEnabled{
            get {
                return saveRB.Enabled;
            }
            set {
                saveRB.Enabled = value;
            }
        }

        public string Flag{
            get {
                return flag;
            }
            set {
                // Null is stored as empty. Each button is checked only if its Tag equals the
                // value, so "#" checks validRB and unchecks the others, and any other string
                // leaves all three unchecked.
                flag = value == null ? string.Empty : value;
                importantRB.Checked = flag == importantRB.Tag.ToString();
                validRB.Checked = flag == validRB.Tag.ToString();
                questionableRB.Checked = flag == questionableRB.Tag.ToString();
                
                // checkedRB follows the checked button so that a later click on that button
                // toggles it off.
                if (importantRB.Checked) {checkedRB = importantRB;}
                else if (validRB.Checked) {checkedRB = validRB;}
                else if (questionableRB.Checked) {checkedRB = questionableRB;}

            }
        }
        /// <summary>
        /// Reads and writes the check box, not the buttons; flagCheckBox_CheckedChanged carries the
        /// state over to the buttons' Enabled.
        /// </summary>
        public bool FlagEnabled{ 
            get {
                return flagCheckBox.Checked;
            }
            set {
                flagCheckBox.Checked = value;
            }
        }
        public bool FlagCheckVisible{
            get {
                return flagCheckBox.Visible;
            }
            set {
                // The check box and the label sit at the same place, so exactly one of them is
                // shown.
                flagCheckBox.Visible = value;
                flagLabel.Visible = ! value;
            }
        }
        public string Remarks {
            get {
                return remarks;
            }
            set {
                // Null becomes empty; then the proxy built in the constructor, whose getter
                // returns this field, is told the value changed.
                remarks = value == null ? string.Empty : value;
                ((IStringProxyManip)this.remarksTextBox.Coordinator.Proxy).AssertValueChange();
            }
        }
        public bool RemarksEnabled{
            get {
                return remarksCheckBox.Checked;
            }
            set {
                remarksCheckBox.Checked = value;
            }
        }
        public bool RemarkCheckVisible{
            get {
                return remarksCheckBox.Visible;
            }
            set {
                remarksCheckBox.Visible = value;
                remarksLabel.Visible = ! value;
            }
        }

        public Button OkButton {
            get {return closeButton;}
        }

        /// <summary>
        /// Hands the itemizer to the remarks box's coordinator, its only use here.
        /// </summary>
        public void SetItemizer(IItemizer itemizer){
            this.remarksTextBox.Coordinator.Itemizer = itemizer;
        }
        
        /// <summary>
        /// Shared by saveRB and discardRB; when one becomes checked the other unchecks, so it runs
        /// for both. The indicator reflects the pair: green for Save, rose for Delete, neutral when
        /// neither is checked, as the form sets for records in mixed states. Then the sender alone
        /// is styled.
        /// </summary>
        private void discardRB_CheckedChanged(Object sender, EventArgs e) {
            RadioButton i = (RadioButton)sender;
            
            if (this.saveRB.Checked) {
                this.saveDiscardLabel.ImageIndex = 0;
                this.saveDiscardLabel.BackColor = Color.PaleGreen;
            } else if (this.discardRB.Checked) {
                this.saveDiscardLabel.ImageIndex = 1;
                this.saveDiscardLabel.BackColor = Color.MistyRose;
            } else {
                this.saveDiscardLabel.ImageIndex = 8;
                this.saveDiscardLabel.BackColor = SystemColors.Control;
            }

            if (i.Checked) {
                i.Font = new Font(i.Font, FontStyle.Bold);
                i.BackColor = SystemColors.ControlDark;
            } else {
                i.Font = new Font(i.Font, FontStyle.Regular);
                i.BackColor = SystemColors.Control;
            }
            this.changed = true;
        }
        
        private void flagRB_CheckedChanged(object sender, EventArgs e) {
            RadioButton i = (RadioButton)sender;
            if (i.Checked) {
                i.Font = new Font(i.Font, FontStyle.Bold);
                i.BackColor = SystemColors.ControlDark;
                // Each flag's checked image sits one below its unchecked image: importantRB goes
                // from 3 to 2 when checked and back to 3 when unchecked, validRB 5 to 4,
                // questionableRB 7 to 6.
                i.ImageIndex--;
                // Only checking writes flag; clearing it is left to flagRB_Click.
                flag = i.Tag.ToString();
            } else {
                i.Font = new Font(i.Font, FontStyle.Regular);
                i.BackColor = SystemColors.Control;
                i.ImageIndex++;
            }

        }

        /// <summary>
        /// Needed because AutoCheck is off. Clicking the checked button clears it and the flag;
        /// clicking another one unchecks the previous button first, then the checked handler stores
        /// the new Tag.
        /// </summary>
        private void flagRB_Click(object sender, EventArgs e) {
            RadioButton i = (RadioButton)sender;

            if(this.checkedRB == i){
                i.Checked = false;
                this.checkedRB = null;

                this.flag = string.Empty;
            } else {
                if(this.checkedRB != null){
                    this.checkedRB.Checked = false;
                }
            
                i.Checked = true;
                this.checkedRB = i;
            }

            this.changed = true;
        }

        private void flagCheckBox_CheckedChanged(object sender, EventArgs e) {
            // On enable the buttons are re-checked from the stored flag, which unchecking left
            // intact; on disable all are unchecked but flag keeps its value.
            if(flagCheckBox.Checked){
                this.importantRB.Checked = this.flag == importantRB.Tag.ToString();
                this.validRB.Checked = this.flag == validRB.Tag.ToString();
                this.questionableRB.Checked = this.flag == questionableRB.Tag.ToString();
            } else {
                importantRB.Checked
                    = validRB.Checked
                    = questionableRB.Checked
                    = false;
            }

            this.importantRB.Enabled
                = this.validRB.Enabled
                = this.questionableRB.Enabled
                = flagCheckBox.Checked;
        }
        private void remarksCheckBox_CheckedChanged(object sender, EventArgs e) {
            remarksTextBox.Enabled = remarksCheckBox.Checked;
        }        
        
        /// <summary>
        /// Toggles the matching check box only while it is shown.
        /// </summary>
        private void flagsLabel_Click(object sender, EventArgs e) {
            if(flagCheckBox.Visible){
                flagCheckBox.Checked = ! flagCheckBox.Checked;
            }
        }        
        private void remarksLabel_Click(object sender, EventArgs e) {
            if(remarksCheckBox.Visible){
                remarksCheckBox.Checked = ! remarksCheckBox.Checked;
            }
        }        

        /// <summary>
        /// Forwards the OK click to the handlers in OkButtonClick; the button also carries
        /// DialogResult.OK.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e) {
            OkButtonClick(this, EventArgs.Empty);                
        }

        /// <summary>
        /// Keeps the field in step with typing and marks the editor changed.
        /// </summary>
        private void remarksTextBox_TextChanged(Object sender, EventArgs e){
            remarks = this.remarksTextBox.Text;
            changed = true;
        }

        void SetRemarksValue(string text){
            this.remarks = text;
            changed = true;
        }

        string GetRemarksValue(){
            return remarks;
        }

        /// <summary>
        /// Puts keyboard focus in the remarks box when the control loads.
        /// </summary>
        private void TestResultEditor_Load(object sender, EventArgs e) {
            this.remarksTextBox.Select();
        }
    }
}
