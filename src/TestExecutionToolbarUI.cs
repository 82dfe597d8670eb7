/*
 * Wraps a row of draggable tool strips (run control, device ID, counter, admin icons, input
 * assistance, run animation, workspace name) in a control that turns button clicks into public
 * events, lets other threads toggle button states, and keeps its own height matched to the strips
 * it holds. Each click handler invokes a handler field that the constructor seeds with a no-op,
 * and the event accessors combine subscribers into those fields. Enable setters marshal to the UI
 * thread with Invoke, which waits, while AllowSaveLastData and SetBusy use BeginInvoke, which does
 * not. The mouse-button swap state is read at construction and written back in Dispose, so any
 * swap made through the swap button lasts only while the control exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Scripting.Operation;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// A User Control designed for a toolbar to be used in the test development thin client.
    /// </summary>
    public partial class TestExecutionToolbarUI : UserControl, ITestExecutionToolbarUI
    {
        #region Protected Fields

        /// <summary>
        /// The on single invoker
        /// </summary>
        protected EventHandler onSingle;

        /// <summary>
        /// The on append invoker
        /// </summary>
        protected EventHandler onAppend;

        /// <summary>
        /// The on abort invoker
        /// </summary>
        protected EventHandler onAbort;

        /// <summary>
        /// The on repeat invoker
        /// </summary>
        protected EventHandler onRepeat;

        /// <summary>
        /// The on counter reset invoker
        /// </summary>
        protected EventHandler onCounterReset;

        /// <summary>
        /// The on save last data requested invoker
        /// </summary>
        private event EventHandler onSaveLastDataRequested;

        /// <summary>
        /// The on graph list request invoker
        /// </summary>
        protected EventHandler onGraphList;

        /// <summary>
        /// The on calibration invoker
        /// </summary>
        protected EventHandler onCalibration;

        /// <summary>
        /// The on configuration invoker
        /// </summary>
        protected EventHandler onConfiguration;

        /// <summary>
        /// The on matrix operation invoker
        /// </summary>
        protected EventHandler onMatrixOperation;

        /// <summary>
        /// The on standby invoker
        /// </summary>
        protected EventHandler onStandby;

        #endregion

        /// <summary>
        /// Tracks whether saving was last allowed through AllowSaveLastData; the button's Enabled
        /// state can differ, since a click or SaveLastDataButtonButtonEnabled changes Enabled
        /// without touching this flag.
        /// </summary>
        private bool showSaveLastDataButton;

        /// <summary>
        /// Signature used to marshal the bool-taking Set...Enabled helpers through Control.Invoke.
        /// </summary>
        private delegate void SetStatusMethod(bool status);

        /// <summary>
        /// Initializes a new instance of the <see cref="TestExecutionToolbarUI"/> class.
        /// </summary>
        public TestExecutionToolbarUI()
        {
            // Builds every strip and item first; the handler seeding and swap icon below touch
            // controls that only exist after this call.
            InitializeComponent();

            runControlToolStrip.CausesValidation = true;

            // Each handler field starts with the no-op Fallback, so the click handlers can invoke
            // a field directly with no null check even when nobody has subscribed; removing every
            // subscriber later still leaves Fallback in place.
            this.onSingle = new EventHandler(Fallback);
            this.onAppend = new EventHandler(Fallback);
            this.onAbort = new EventHandler(Fallback);
            this.onRepeat = new EventHandler(Fallback);
            this.onCounterReset = new EventHandler(Fallback);
            this.onSaveLastDataRequested = new EventHandler(Fallback);
            this.onGraphList = new EventHandler(Fallback);
            this.onCalibration = new EventHandler(Fallback);
            this.onConfiguration = new EventHandler(Fallback);
            this.onMatrixOperation = new EventHandler(Fallback);
            this.onStandby = new EventHandler(Fallback);
            

            // Remembers the system-wide swap setting so Dispose can put it back after the swap
            // button has changed it.
            mouseButtonsSwapped = SystemInformation.MouseButtonsSwapped;         
            if (SystemInformation.MouseButtonsSwapped == false) {
                // Index 0 of imageList is the icon for unswapped buttons and index 1 the icon for
                // swapped ones; swapButton_Click switches between the same two.
                this.swapButton.Image = this.imageList.Images[0];
            } else {
                this.swapButton.Image = this.imageList.Images[1];
            }
            // The swap button starts hidden; the constructor only chooses its icon.
            this.swapButton.Visible = false;
        }

        #region Events

        /// <summary>
        /// Occurs when Single button is clicked.
        /// </summary>
        public event EventHandler Single
        {
            // Custom accessors combine subscribers into the seeded field instead of a
            // compiler-made backing field, so Fallback stays first in the invocation list.
            add { onSingle += value; }
            remove { onSingle -= value; }
        }

        /// <summary>
        /// Occurs when Append button is clicked.
        /// </summary>
        public event EventHandler Append
        {
            add { onAppend += value; }
            remove { onAppend -= value; }
        }

        /// <summary>
        /// Occurs when Abort button is clicked.
        /// </summary>
        public event EventHandler Abort
        {
            add { onAbort += value; }
            remove { onAbort -= value; }
        }

        /// <summary>
        /// Occurs when Repeat button is clicked.
        /// </summary>
        public event EventHandler Repeat
        {
            add { onRepeat += value; }
            remove { onRepeat -= value; }
        }

        /// <summary>
        /// Occurs when Reset button of Counter is clicked.
        /// </summary>
        public event EventHandler CounterReset
        {
            add { onCounterReset += value; }
            remove { onCounterReset -= value; }
        }

#region events: SaveLastDataRequested

        /// <summary>
        /// Occurs when Save Last Data button is clicked.
        /// </summary>
        public event EventHandler SaveLastDataRequested
        {
            // Unlike the other events, this one forwards to a private field-like event, which is
            // still seeded with Fallback in the constructor.
            add { onSaveLastDataRequested += value; }
            remove { onSaveLastDataRequested -= value; }
        }
#endregion


        /// <summary>
        /// Occurs when Graph button is clicked.
        /// </summary>
        public event EventHandler GraphList
        {
            add { onGraphList += value; }
            remove { onGraphList -= value; }
        }


        /// <summary>
        /// Event to request open error correction dialog.
        /// </summary>
        public event EventHandler Calibration
        {
            add
            {
                onCalibration += value;
            }
            remove
            {
                onCalibration -= value;
            }
        }

        /// <summary>
        /// Event to request open instrument cinfiguration dialog.
        /// </summary>
        public event EventHandler Configuration
        {
            add
            {
                onConfiguration += value;
            }
            remove
            {
                onConfiguration -= value;
            }
        }
        /// <summary>
        /// Event to request open switching matrix operation dialog
        /// </summary>
        public event EventHandler MatrixOperation
        {
            add
            {
                onMatrixOperation += value;
            }
            remove
            {
                onMatrixOperation -= value;
            }
        }
        /// <summary>
        /// Event to request open standby channel definition dialog
        /// </summary>
        public event EventHandler Standby
        {
            add
            {
                onStandby += value;
            }
            remove
            {
                onStandby -= value;
            }
        }

        #endregion

        

#region Public Properties

        /// <summary>
        /// Gets the counter coordinator.
        /// </summary>
        /// <returns>A <see cref = "INumericTextFieldCoordinator" /> interface object.</returns>
        public INumericTextFieldCoordinator CounterCoordinator
        {
            // Hands out the numeric field's own coordinator, so callers read and drive the counter
            // value through it rather than through this control.
            get { return counterTextBox.CounterCoordinator; }
        }


        /// <summary>
        /// Gets the Target ID coordinator.
        /// </summary>
        /// <returns>A <see cref = "IStringTextFieldCoordinator" /> interface object.</returns>
        public IStringTextFieldCoordinator TargetIdCoordinator
        {
            get { return targetIdTextBox.TargetIdCoordinator; }
        }

        /// <summary>
        /// Gets a value indicating whether the Save Last Data button is allowed.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if the button is allowed; otherwise, <c>false</c>.
        /// </returns>
        public bool AllowSaveLastDataEnable
        {
            // Returns the flag set by AllowSaveLastData, not whether the button is currently
            // enabled.
            get { return this.showSaveLastDataButton; }
        }


        /// <summary>
        /// Gets or sets the name of the workspace.
        /// </summary>
        /// <value>The name of the workspace.</value>
        public string WorkspaceNameText
        {
            get { return this.workspaceNameLabel.Text; }
            set { 
                // Writes both labels because the second one, when shown, carries the same name
                // inside the overflow menu.
                this.workspaceNameLabel.Text = this.workspaceNameLabel2.Text = value; 
            }
        }

        /// <summary>
        /// Gets or sets the width of the workspace name.
        /// </summary>
        /// <value>The width of the workspace name.</value>
        public int WorkspaceNameWidth
        {
            get { return this.workspaceNameLabel.Width; }
            set {

                // Compares the requested width with the rendered text width; for example, if the
                // name measures 150 pixels and value is 100, the name no longer fits, so the
                // full-width second label is shown at 150 while the first is cut to 100.
                if (value <= TextRenderer.MeasureText(this.workspaceNameLabel2.Text, this.workspaceNameLabel2.Font).Width)
                {
                    // The second label is set to Overflow Always in the designer, so making it
                    // visible puts the full name in the strip's overflow dropdown while the
                    // truncated first label stays on the bar.
                    this.workspaceNameLabel.Overflow = ToolStripItemOverflow.Never;
                    this.workspaceNameLabel2.Visible = true;
                    this.workspaceNameLabel2.Width= TextRenderer.MeasureText(this.workspaceNameLabel2.Text, this.workspaceNameLabel2.Font).Width;
                }
                else
                { 
                    // With value wider than the text, for example 200 against 150, the whole name
                    // fits, so the duplicate is hidden and the first label may move to overflow on
                    // its own if space runs out.
                    this.workspaceNameLabel.Overflow = ToolStripItemOverflow.AsNeeded;
                    this.workspaceNameLabel2.Visible = false;
                }
                // Strip and label get the same width so the strip does not add space around the
                // name.
                this.workspaceNameLabel.Width = value;
                this.workspaceNameToolStrip.Width = value;
            }
        }


        /// <summary>
        /// Width of the whole toolbar; any value of zero or less is replaced by 1280, so setting 0
        /// or -5 both yield a 1280-pixel toolbar.
        /// </summary>
        public int ToolbarWidth
        {
            get { return this.Width; }
            set
            {
                if (value > 0)
                    this.Width = value;
                else
                    this.Width = 1280;
            }
        }

        
        /// <summary>
        /// Gets or sets a value indicating whether the Single button is enabled.
        /// </summary>
        /// <value><c>true</c> if Single button enabled; otherwise, <c>false</c>.</value>
        public bool SingleButtonEnabled
        {
            get { return this.singleButton.Enabled; }
            set
            {
                // Setting from a worker thread goes through synchronous Invoke, so the caller
                // blocks until the UI thread has applied the new state; the same pattern repeats
                // in the other Enabled setters below.
                if (this.InvokeRequired)
                    this.Invoke(new SetStatusMethod(this.SetSingleButtonEnabled), new object[] { value });
                else
                    this.SetSingleButtonEnabled(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Append button is enabled.
        /// </summary>
        /// <value><c>true</c> if Append button enabled; otherwise, <c>false</c>.</value>
        public bool AppendButtonEnabled
        {
            get { return this.appendButton.Enabled; }
            set
            {
                if (this.InvokeRequired)
                    this.Invoke(new SetStatusMethod(this.SetAppendButtonEnabled), new object[] { value });
                else
                    this.SetAppendButtonEnabled(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Abort button is enabled.
        /// </summary>
        /// <value><c>true</c> if Abort button enabled; otherwise, <c>false</c>.</value>
        public bool AbortButtonEnabled
        {
            get { return this.abortButton.Enabled; }
            set
            {
                if (this.InvokeRequired)
                    this.Invoke(new SetStatusMethod(this.SetAbortButtonEnabled), new object[] { value });
                else
                    this.SetAbortButtonEnabled(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Counter control is enabled.
        /// </summary>
        /// <value><c>true</c> if the Counter control is enabled; otherwise, <c>false</c>.</value>
        public bool CounterEnabled
        {
            get { return this.counterTextBox.Enabled; }
            set
            {
                if (this.InvokeRequired)
                    this.Invoke(new SetStatusMethod(this.SetCounterEnabled), new object[] { value });
                else
                    this.SetCounterEnabled(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Repeat button is enabled.
        /// </summary>
        /// <value><c>true</c> if Repeat button enabled; otherwise, <c>false</c>.</value>
        public bool RepeatButtonEnabled
        {
            get { return this.repeatButton.Enabled; }
            set
            {
                if (this.InvokeRequired)
                    this.Invoke(new SetStatusMethod(this.SetRepeatButtonEnabled), new object[] { value });
                else
                    this.SetRepeatButtonEnabled(value);
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the Counter Reset button is enabled.
        /// </summary>
        /// <value><c>true</c> if Counter Reset button enabled; otherwise, <c>false</c>.</value>
        public bool CounterResetButtonEnabled
        {
            get { return this.counterResetButton.Enabled; }
            set
            {
                if (this.InvokeRequired)
                    this.Invoke(new SetStatusMethod(this.SetCounterResetButtonEnabled), new object[] { value });
                else
                    this.SetCounterResetButtonEnabled(value);
            }
        }
        /// <summary>
        /// Gets or sets a boolean value that whether to display or hide the Switching Matrix Operation button
        /// </summary>
        
        public bool MatrixButtonVisible
        {
            get { return this.matrixButton.Visible; }
            set
            {
                // Unlike the Enabled setters, this writes Visible directly with no thread
                // marshaling, so it must be called on the UI thread.
                this.matrixButton.Visible = value; 
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Save Last Data button is enabled.
        /// </summary>
        /// <value><c>true</c> if the button is enabled; otherwise, <c>false</c>.</value>
        public bool SaveLastDataButtonButtonEnabled
        {
            // Reports and sets only the button's Enabled state; showSaveLastDataButton and
            // AllowSaveLastDataEnable are left as they were.
            get { return this.saveLastDataButton.Enabled; }
            set
            {
                if (this.InvokeRequired)
                    this.Invoke(new SetStatusMethod(this.SetSaveLastDataButtonEnabled), new object[] { value });
                else
                    this.SetSaveLastDataButtonEnabled(value);
            }
        }

        #endregion

        #region Methods

        #region private methods

        private void SetSingleButtonEnabled(bool value)
        {
            this.singleButton.Enabled = value;
        }

        private void SetAppendButtonEnabled(bool value)
        {
            this.appendButton.Enabled = value;
        }

        private void SetAbortButtonEnabled(bool value)
        {
            this.abortButton.Enabled = value;
            // The run animation label follows the Abort button, so it is enabled exactly when
            // aborting is possible.
            this.runAnimationLabel.Enabled = value;
        }

        private void SetCounterEnabled(bool value)
        {
            // Label and text box are toggled together so the caption greys out with the field.
            this.counterTextBox.Enabled = this.counterLabel.Enabled = value;
        }

        private void SetRepeatButtonEnabled(bool value)
        {
            this.repeatButton.Enabled = value;
        }

        private void SetSaveLastDataButtonEnabled(bool value)
        {
            this.saveLastDataButton.Enabled = value;
        }

        private void SetCounterResetButtonEnabled(bool value)
        {
            this.counterResetButton.Enabled = value;
        }

        #endregion

        /// <summary>
        /// Allows or disallows saving the last data.
        /// </summary>
        /// <param name = "allow"><c>true</c> to allow; otherwise, <c>false</c>.</param>
        public void AllowSaveLastData(bool allow)
        {
            // Off the UI thread this posts the change with BeginInvoke and returns at once, so the
            // button and flag may still hold their old values when the call returns.
            if (this.InvokeRequired)
                this.BeginInvoke(allow ? (MethodInvoker)this.ShowSaveLastDataButton : (MethodInvoker)this.HideSaveLastDataButton);
            else if (allow)
                this.ShowSaveLastDataButton();
            else
                this.HideSaveLastDataButton();
        }

        private void ShowSaveLastDataButton()
        {
            // Enables the button and records the permission together, so AllowSaveLastDataEnable
            // reports true afterwards.
            saveLastDataButton.Enabled = true;
            this.showSaveLastDataButton = true;
        }

        private void HideSaveLastDataButton()
        {
            // Disables the button and clears the permission flag in the same step.
            this.saveLastDataButton.Enabled = false;
            this.showSaveLastDataButton = false;
        }

        /// <summary>
        /// Sets the entire UI to busy or unbusy.
        /// </summary>
        /// <param name = "busy"><c>true</c> to set busy; otherwise, <c>false</c>.</param>
        public void SetBusy(bool busy)
        {
            // Posts the cursor change asynchronously when called off the UI thread, like
            // AllowSaveLastData; the private overloads below do the actual work.
            if (this.InvokeRequired)
                this.BeginInvoke(busy ? (MethodInvoker)this.SetBusy : (MethodInvoker)this.SetUnbusy);
            else if (busy) this.SetBusy();
            else this.SetUnbusy();
        }

        private void SetBusy()
        {
            // Changes only this control's cursor; it does not disable any button.
            this.Cursor = Cursors.WaitCursor;
        }

        private void SetUnbusy()
        {
            this.Cursor = Cursors.Default;
        }

        private void singleButton_Click(object sender, EventArgs e)
        {
            // Raised with this control as sender rather than the button, so subscribers see the
            // toolbar; the other forwarding handlers do the same.
            this.onSingle(this, e);
        }

        private void appendButton_Click(object sender, EventArgs e)
        {
            this.onAppend(this, e);
        }

        private void repeatButton_Click(object sender, EventArgs e)
        {
            this.onRepeat(this, e);
        }

        private void abortButton_Click(object sender, EventArgs e)
        {
            this.onAbort(this, e);
        }

        private void saveLastDataButton_Click(object sender, EventArgs e)
        {
            // Passes EventArgs.Empty instead of the click's args, then disables the button so each
            // save needs a new AllowSaveLastData(true) or SaveLastDataButtonButtonEnabled set
            // before it can be clicked again.
            this.onSaveLastDataRequested(this, EventArgs.Empty);
            this.saveLastDataButton.Enabled = false;
        }

        private void counterLabel_Click(object sender, EventArgs e)
        {
            // Only acts when the counter box has been pushed into the overflow menu and its value
            // fails ValueCheck; the dropdown is opened so the box is on screen before it receives
            // focus.
            if (this.counterTextBox.Placement == ToolStripItemPlacement.Overflow && !this.counterTextBox.ValueCheck())
            {
                this.counterToolStrip.OverflowButton.ShowDropDown();
                this.counterTextBox.Focus();
            }
        }

        private void counterResetButton_Click(object sender, EventArgs e)
        {
            this.onCounterReset(this, e);
        }

        private void toolStripLabel1_Click(object sender, EventArgs e)
        {
            // Same check as counterLabel_Click, but it opens the run-control strip's overflow menu
            // instead of the counter strip's.
            if (this.counterTextBox.Placement == ToolStripItemPlacement.Overflow && !this.counterTextBox.ValueCheck())
            {
                this.runControlToolStrip.OverflowButton.ShowDropDown();
                this.counterTextBox.Focus();
            }
        }

        private void graphButton_Click(object sender, EventArgs e)
        {
            this.onGraphList(this, e);
        }


        private void correctionButton_Click(object sender, EventArgs e)
        {
            // Shows the wait cursor while calibration subscribers run and restores the previous
            // cursor in finally, even if a subscriber throws.
            Cursor cs = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.onCalibration(this, e);
            }
            finally
            {
                Cursor.Current = cs;
            }
        }

        private void configButton_Click(object sender, EventArgs e)
        {
            this.onConfiguration(this, e);
        }

        private void matrixButton_Click(object sender, EventArgs e)
        {
            this.onMatrixOperation(this, e);
        }

        private void standbyButton_Click(object sender, EventArgs e)
        {
            this.onStandby(this, e);
        }

        private void oskButton_Click(object sender, EventArgs e)
        {
            // Receives the old redirection value from Wow64DisableWow64FsRedirection; it is only
            // passed back when disabling succeeded.
            IntPtr ptr = new IntPtr();
            Boolean sucessfullyDisabled = false;
            try
            {

                // A non-empty ProgramW6432Dir under the Wow6432Node key marks 64-bit Windows;
                // there, file system redirection is turned off for this thread so osk.exe resolves
                // to the real system copy rather than the redirected one.
                string programFilesPathX64 = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion", "ProgramW6432Dir", "");
                       if (null != programFilesPathX64 && (programFilesPathX64.Length > 0))
                { 
                    sucessfullyDisabled = TestExecutionToolbarUI.Wow64DisableWow64FsRedirection(ref ptr);
                } 

                // Closes the main window of the first running osk process before starting a new
                // one; other processes with that name are left as they are.
                System.Diagnostics.Process[] oskProcesses = System.Diagnostics.Process.GetProcessesByName("osk");
                if (oskProcesses.Length != 0)
                {
                    oskProcesses[0].CloseMainWindow();
                }
                System.Diagnostics.Process.Start("osk.exe");
            }
            catch (System.Exception)
            {
                // Any failure, from the registry read to the process start, ends in this one
                // generic message box.
                System.Windows.Forms.MessageBox.Show("can not run osk.exe", "Runtime Error");
            }
            finally
            {
                // Redirection is restored only when it was actually turned off, and in finally so
                // a failed launch does not leave this thread with redirection disabled.
                if (sucessfullyDisabled)
                {
                    TestExecutionToolbarUI.Wow64RevertWow64FsRedirection(ptr);       
                }
            }
        }

        /// <summary>
        /// Turns off WOW64 file system redirection for the calling thread and returns the previous
        /// state through ptr.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64DisableWow64FsRedirection(ref IntPtr ptr);

        /// <summary>
        /// Restores the redirection state saved by Wow64DisableWow64FsRedirection.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool Wow64RevertWow64FsRedirection(IntPtr ptr);

        /// <summary>
        /// Swaps or restores the left and right mouse buttons for the whole session, not only for
        /// this application.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]   
        private static extern bool SwapMouseButton(bool fSwap);  

        /// <summary>
        /// System swap state captured in the constructor and written back in Dispose.
        /// </summary>
        private bool mouseButtonsSwapped;
        /// <summary>
        /// Set by a right-button press on the swap button while buttons are swapped, and consumed
        /// by swapButton_MouseUp.
        /// </summary>
        private bool mouseswap = false; 

        private void swapButton_Click(object sender, EventArgs e)
        {        
                // Decides from the current system state rather than from a stored field, so the
                // button always toggles whatever setting is in force, even one changed outside
                // this control.
                if (SystemInformation.MouseButtonsSwapped == false)
            {
                    SwapMouseButton(true);
                    this.swapButton.Image = this.imageList.Images[1];
                    // While swapped, a right press on the overflow button must open the dropdown
                    // by hand so the swap button stays reachable from the overflow menu.
                    this.inputAssistanceToolStrip.OverflowButton.MouseDown += OverflowButton_MouseDown;
            }
            else
            {
                    SwapMouseButton(false);
                    this.swapButton.Image = this.imageList.Images[0];
                    // Removing a handler that was never attached, as when the system was already
                    // swapped before the first click, leaves the event unchanged.
                    this.inputAssistanceToolStrip.OverflowButton.MouseDown -= OverflowButton_MouseDown;
            }
        }

        private void OverflowButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Acts only when the swap button sits in the overflow menu, the press is reported as
            // Right, and buttons are currently swapped.
            if (this.swapButton.Placement == ToolStripItemPlacement.Overflow && (e.Button & MouseButtons.Right) == MouseButtons.Right && SystemInformation.MouseButtonsSwapped)
            {
                this.inputAssistanceToolStrip.OverflowButton.ShowDropDown();
            }
        }

        public bool ToolbarCounterBoxCheck()
        {
            // Runs the field's validation first so ValidatingCancel below reflects the current
            // text.
            counterTextBox.NumericFieldValidating();
            // On a failed value the box is focused, with the overflow menu opened first if that is
            // where it sits, and false is returned; with any other placement, such as None, a
            // failed value still returns true.
            if (this.counterTextBox.Placement == ToolStripItemPlacement.Overflow && counterTextBox.ValidatingCancel)
            {
                this.counterToolStrip.OverflowButton.ShowDropDown();
                counterTextBox.Focus();
                return false;
            }
            else if (this.counterTextBox.Placement == ToolStripItemPlacement.Main && counterTextBox.ValidatingCancel)
            {
                counterTextBox.Focus();
                return false;
            }
            return true;
        }

        public void DefaultToolStrip()
        {
            // toolstrip name in toolstrip panel

            Dictionary<string, ToolStrip> existToolStrips = new Dictionary<string, ToolStrip>();

            // Layout is suspended while strips are removed and rejoined so the panel does not lay
            // out after each step.
            this.SuspendLayout();

            // Indexes the panel's current strips by Name; every child is cast to ToolStrip, and
            // two children with the same Name would make Add throw.
            foreach (Control tsControl in this.toolStripPanel.Controls)
            { existToolStrips.Add(tsControl.Name, (ToolStrip)tsControl); }

            // Every strip is removed before rejoining so the panel is rebuilt only from the names
            // in defaultToolStrips, in that array's order.
            this.toolStripPanel.Controls.Clear();
            for (int i = 0; i < defaultToolStrips.Length; i++)
            {
                ToolStrip defaultToolStrip = null;
                if (existToolStrips.ContainsKey(defaultToolStrips[i]))
                {
                    defaultToolStrip = existToolStrips[defaultToolStrips[i]];
                    defaultToolStrip.Visible = true;
                    // AutoSize is turned off while joining and turned back on for all strips in
                    // the loop below.
                    defaultToolStrip.AutoSize = false;      
                }
                else
                {
                    // A strip that is no longer in the panel, for example one dragged elsewhere,
                    // is found by a recursive search of this control; it is used only if exactly
                    // one control with that name is found and it is a ToolStrip.
                    Control[] findToolStrip = this.Controls.Find(defaultToolStrips[i], true);
                    if (findToolStrip != null && findToolStrip.Length == 1 && findToolStrip[0] is ToolStrip)
                    {
                        defaultToolStrip = (ToolStrip)findToolStrip[0];
                        defaultToolStrip.Visible = true;
                    }
                }
                // Names that match no strip are skipped, so the panel can end up with fewer strips
                // than the array lists.
                if (defaultToolStrip != null) { this.toolStripPanel.Join(defaultToolStrip); }
            }

            foreach(ToolStrip ts in this.toolStripPanel.Controls)
            {
                ts.AutoSize = true;
            }
            // Resumes without forcing an immediate layout pass.
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Names must match the strips' Name values set in the designer, since DefaultToolStrip
        /// looks strips up by these strings.
        /// </summary>
        public readonly string[] defaultToolStrips = new string[] { "runAnimationToolStrip", "inputAssistanceToolStrip", "adminIconToolStrip", "counterToolStrip", "deviceIDToolStrip", "runControlToolStrip", "workspaceNameToolStrip" };


        public void WorkspaceNameVisible(bool visible)
        {
            // The height handler is attached only around this one Visible change, so the panel
            // height is recomputed for it and later visibility changes of this strip are not
            // tracked; the methods below follow the same pattern.
            workspaceNameToolStrip.VisibleChanged += toolStrip_VisibleChanged;
            workspaceNameToolStrip.Visible = visible; 
            workspaceNameToolStrip.VisibleChanged -= toolStrip_VisibleChanged;
        }

        public void RunControlVisible(bool visible)
        {
            runControlToolStrip.VisibleChanged += toolStrip_VisibleChanged;
            runControlToolStrip.Visible = visible;
            runControlToolStrip.VisibleChanged -= toolStrip_VisibleChanged;
        }

        public void CounterVisible(bool visible)
        {
            counterToolStrip.VisibleChanged += toolStrip_VisibleChanged;
            counterToolStrip.Visible = visible;
            counterToolStrip.VisibleChanged -= toolStrip_VisibleChanged;
        }

        public void DeviceIDVisible(bool visible)
        {
            deviceIDToolStrip.VisibleChanged += toolStrip_VisibleChanged;
            deviceIDToolStrip.Visible = visible;
            deviceIDToolStrip.VisibleChanged -= toolStrip_VisibleChanged;
        }

        public void AdminToolsVisible(bool visible)
        {
            adminIconToolStrip.VisibleChanged += toolStrip_VisibleChanged;
            adminIconToolStrip.Visible = visible;
            adminIconToolStrip.VisibleChanged -= toolStrip_VisibleChanged;
        }

        public void InputAssistanceToolStripVisible(bool visible, bool relocatable)
        {
            // This strip already has toolStrip_VisibleChanged attached from the designer, so
            // during this change the height recomputation runs twice with the same result.
            inputAssistanceToolStrip.VisibleChanged += toolStrip_VisibleChanged;

            // A relocatable strip disables the swap button, and a fixed one enables it; this is
            // decided before the visibility change.
            if (relocatable == true)
            { this.swapButton.Enabled = false; }
            else
            { this.swapButton.Enabled = true; }

            inputAssistanceToolStrip.Visible = visible;
            inputAssistanceToolStrip.VisibleChanged -= toolStrip_VisibleChanged;
        }

        public void RunAnimationVisible(bool visible)
        {
            runAnimationToolStrip.VisibleChanged += toolStrip_VisibleChanged;
            runAnimationToolStrip.Visible = visible;
            runAnimationToolStrip.VisibleChanged -= toolStrip_VisibleChanged;
        }

        public void RunControlFoucs()
        {
            // Gives focus to the strip control itself, not to any of its items.
            runControlToolStrip.Focus();            
        }

        public void CounterFoucs()
        {
            counterToolStrip.Focus();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Shared no-op target that keeps each handler field non-null.
        /// </summary>
        private static void Fallback(object sender, EventArgs args) { }

        #endregion



        /// <summary>
        /// Starts from a recorded placement of None, so the first resize that gives the counter box
        /// a real placement triggers a check; for example, when the strip shrinks and the box moves
        /// from Main to Overflow while its value fails ValueCheck, the overflow menu opens and the
        /// box gets focus.
        /// </summary>
        private void counterToolStrip_Resize(object sender, EventArgs e)
        {
            //if user want a  Counter StrupMenu to select, dropdown the Counter StripMenu when count updated to the overflow state
            if (this.counterTextBox.Placement != toolStripButtonPlacement)
            {
                if (this.counterTextBox.Placement == ToolStripItemPlacement.Overflow)
                {
                    if (!this.counterTextBox.ValueCheck())
                    {
                        this.counterToolStrip.OverflowButton.ShowDropDown();
                        this.counterTextBox.Focus();
                    }
                }
                else if (this.counterTextBox.Placement == ToolStripItemPlacement.Main)
                {
                    if (!this.counterTextBox.ValueCheck())
                        this.counterTextBox.Focus();
                }
                // Recording the new placement means later resizes that leave the box where it is
                // do not reopen the menu or steal focus again.
                toolStripButtonPlacement = this.counterTextBox.Placement;
            }
        }

        /// <summary>
        /// for load and override the font in designer
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Runs after base loading so the default Tahoma 9 font overrides the fonts set in the
            // designer, such as the counter box's 11-point font.
            base.OnLoad(e);
            this.counterTextBox.SetFont(defaultFont);
            this.targetIdTextBox.SetFont(defaultFont);
        }
        /// <summary>
        /// for save the Placement of Counter StripMenu when count updated to Main or Overflow state 
        /// </summary>
        private ToolStripItemPlacement toolStripButtonPlacement = ToolStripItemPlacement.None;
        /// <summary>
        /// for save the location of Tool Strip when dragging
        /// </summary>
        private Point toolStripLocation = new Point();
        /// <summary>
        /// for save the default font
        /// </summary>
        private Font defaultFont = new Font("Tahoma",9f);


        /// <summary>
        /// The panel width follows the control, which lets the strips wrap into extra rows when the
        /// toolbar narrows.
        /// </summary>
        private void TestExecutionToolbarUI_SizeChanged(object sender, EventArgs e)
        {
            this.toolStripPanel.Width = this.Width;
        }

        private void toolStripPanel1_SizeChanged(object sender, EventArgs e)
        {
            // The control height follows the panel, so when the strips wrap into more rows the
            // whole toolbar grows with them.
            Height = this.toolStripPanel.Height;
        }

        private void toolStrip_LocationChanged(object sender, EventArgs e)
        {
            this.toolStripPanelHeightChange();
        }
        private void toolStrip_VisibleChanged(object sender, EventArgs e)
        {
            this.toolStripPanelHeightChange();
        }

        private void toolStripPanelHeightChange()
        {
            // 31 pixels is the floor, the height of a single row; with every strip hidden the
            // panel still stays 31 pixels tall.
            int height = 31;
           
            foreach(Control ts in this.toolStripPanel.Controls)
            {
                // Takes the lowest bottom edge among visible strips; for example, strips with
                // bottoms 31 and 62 give a panel height of 62.
                if (ts is ToolStrip && height <= ((ToolStrip)ts).Bottom && ((ToolStrip)ts).Visible)
                {height = ((ToolStrip)ts).Bottom; }
            }
            this.toolStripPanel.Height = height;
        }


        /// <summary>
        /// Panel the dragged strip started in, remembered by toolStrip_BeginDrag and kept after the
        /// drag ends.
        /// </summary>
        private ToolStripPanel toolStripParent;
        private void toolStrip_BeginDrag(object sender, EventArgs e)
        {
            ToolStrip ts = (ToolStrip)sender;
            // Records the starting panel and position only when the strip is docked in a
            // ToolStripPanel.
            if (ts.Parent != null && ts.Parent is ToolStripPanel)
            {
                this.toolStripParent = (ToolStripPanel)ts.Parent;
                this.toolStripLocation = ts.Location;
            }
        }

        private void toolStrip_EndDrag(object sender, EventArgs e)
        {
            ToolStrip ts = (ToolStrip)sender;
            // If the strip was dropped outside its original panel, including when it has no parent
            // at all, it is joined back to that panel at the position it had when the drag began.
            if (this.toolStripParent != null && !this.toolStripParent.Equals(ts.Parent)) 
            { this.toolStripParent.Join(ts, this.toolStripLocation); }
        }

        private void counterToolStrip_AutoSizeChanged(object sender, EventArgs e)
        { counterTextBox.SetFont(defaultFont); }

        private void swapButton_MouseDown(object sender, MouseEventArgs e)
        {
            // With buttons swapped, a right-button press on the swap button is remembered so the
            // release can act as a click.
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right && SystemInformation.MouseButtonsSwapped)
            { this.mouseswap = true; }
        }

        private void swapButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.mouseswap)
            {
                // PerformClick raises Click, which runs swapButton_Click and flips the swap state;
                // the flag is then cleared so only one click results per press.
                this.swapButton.PerformClick();
                this.mouseswap = false;
            }
        }


        protected override void Dispose(bool disposing)
        {
            // Writes back the swap setting read at construction whether or not disposing is true,
            // undoing any swap made through the button.
            TestExecutionToolbarUI.SwapMouseButton(mouseButtonsSwapped);

            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
