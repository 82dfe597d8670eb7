/*
 * Supplies the settings form with three fixed labels for saving options.
 */
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;

namespace Agilent.B1500.Test.Operation
{
    public partial class ExcelSettings : Form
    {
        /// <summary>
        /// Readonly fixes only the array reference; its shared elements can still be replaced.
        /// </summary>
        private static readonly string[] extensionCandidates = new string[] { "Save with measurement data", "Do not save", "Save as separate file" };
    }
}
