using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// The main window of the program: it hosts the test operation module.
    /// </summary>
    public class MainWindow : Form, IMainWindow
    {
        private readonly MenuStrip menuStrip;
        private readonly StatusStrip statusStrip;

        public MainWindow()
        {
            Text = "Test Operation";
            Size = new Size(1280, 900);
            menuStrip = new MenuStrip();
            statusStrip = new StatusStrip();
            MainMenuStrip = menuStrip;
            Controls.Add(statusStrip);
            Controls.Add(menuStrip);
        }

        /// <summary>
        /// The working area of the screen the window is on.
        /// </summary>
        public Rectangle GetWorkingArea()
        {
            return Screen.GetWorkingArea(this);
        }
    }
}
