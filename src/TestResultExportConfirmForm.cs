/*
 * A two-choice confirmation dialog. The OK and Cancel handlers set DialogResult and hide the form,
 * so the instance stays usable and the caller can read UseFolderExport afterwards. UseFolderExport
 * mirrors the first radio button, which the designer checks by default. ExportConfirmEventArgs
 * carries a file type string as read-only event data.
 */
using System;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Operation
{
    public partial class TestResultExportConfirmForm : Form
    {
        public TestResultExportConfirmForm()
        {
            InitializeComponent();
        }

        public bool UseFolderExport
        {
            get
            {
                return this.radioButtonUseFolderExport.Checked;
            }
            set
            {
                // Setting false only unchecks this button and does not check the other one by
                // itself.
                this.radioButtonUseFolderExport.Checked = value;
            }
        }

        private void TestResultExportConfirmForm_Load(object sender, EventArgs e)
        {

        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            // Hide keeps the form instance alive, so the caller can read UseFolderExport after the
            // dialog returns.
            this.Hide();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Hide();
        }
    }

    public class ExportConfirmEventArgs : EventArgs
    {
        private string fileType;

        public ExportConfirmEventArgs(string fileType)
        {
            this.fileType = fileType;
        }

        public string FileType
        {
            get { return this.fileType; }
        }
    }

}
