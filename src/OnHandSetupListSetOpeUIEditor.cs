/*
 * Mediates between a set of preset groups and the list view that shows them. It fills the view
 * from the set and handles the view's button events by running a name-input, import or
 * confirmation step, changing the set and then refilling the view. A change that completes ends
 * with Refresh followed by the PresetGroupChanged event, so listeners see the refilled view.
 * Selected row indices are mapped back to groups by calling Enumerate again, which relies on the
 * view listing groups in the order Refresh gave them. Export runs on a worker thread while a modal
 * wait indicator blocks the UI.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;
using Agilent.B1500.Nls;
using Agilent.B1500.Profile;
using Agilent.B1500.Profile.UserAccountData;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.Transport.ServiceInterface;

using FileOp = Agilent.B1500.GuiModels.Applications.FileOp;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// A controller on the pair of <see cref="IOnhandSetupListSet"/> and <see cref="IOnHandSetupListSetOpeUI"/>.
    /// </summary>
    public class OnHandSetupListSetOpeUIEditor : 
        Agilent.B1500.InterOpModels.SingleAutoRefHolder, 
        Agilent.B1500.GuiModels.IItemizing, 
        Agilent.B1500.GuiModels.IMessaging
    {
        private static readonly ResourceManager resources = new ResourceManager(typeof(OnHandSetupListSetOpeUIEditor));

        /// <summary>
        /// The set being edited. Each Refresh call replaces it, and every button event reads it
        /// again.
        /// </summary>
        private IOnhandSetupListSet listSet;

        private IOnHandSetupListSetOpeUI gui;
        /// <summary>
        /// Handed to each child editor when that editor is created, so a later SetItemizer or
        /// SetMessenger call affects only editors created afterwards. The messenger also reports
        /// NlsException failures from import and export.
        /// </summary>
        private IItemizer itemizer;
        private IMessenger messenger;

        /// <summary>
        /// Because Fallback is private, subscribers can never remove it through PresetGroupChanged,
        /// so this delegate is never null when it is invoked after a change.
        /// </summary>
        private EventHandler presetGroupChanged;

        private UserAccountClass loginUserClass;
        /// <summary>
        /// One password dialog and its controller are built per editor and reused by every prompt
        /// from checkLocked.
        /// </summary>
        private OnHandSetupPasswordInputDialog passwordInputForm;
        private OnHandSetupPasswordInput passwordInputController;

        public OnHandSetupListSetOpeUIEditor(IOnhandSetupListSet listSet, IOnHandSetupListSetOpeUI gui)
            : base(listSet)
        {
            // Only listSet is checked here; gui is dereferenced a few lines below when the
            // handlers are attached.
            if (listSet == null) throw new System.ArgumentNullException();

            this.listSet = listSet;
            this.gui = gui;

            // Event handlers are supposed to be given in some way or
            // not given at all. That means a sender doesn't wonder
            // whether event handlers are attached actually or not
            // while it is expected to send a notice by Invoke() method.
            // Using private static method Fallback is the standard solution.
            this.presetGroupChanged = Fallback;

            this.itemizer = new ItemizerBase();
            this.messenger = new MessageDialog();

            // Attach
            this.gui.AddClicked += new EventHandler(this.gui_AddClicked);
            this.gui.RenameClicked += new EventHandler(this.gui_RenameClicked);
            this.gui.DuplicateClicked += new EventHandler(this.gui_DuplicateClicked);
            this.gui.DeleteClicked += new EventHandler(this.gui_DeleteClicked);
            this.gui.ImportRequested += new FileOp.EventHandler(this.gui_ImportRequested);
            this.gui.QueryExportPath += new FileOp.EventHandler(this.gui_QueryExportPath);
            this.gui.ExportRequested += new FileOp.EventHandler(this.gui_ExportRequested);
            this.gui.UpdateButtonsRequested += new System.EventHandler(this.gui_UpdateButtonsRequested);

            this.loginUserClass = UserAccountControl.LoginAccountClass;
            this.passwordInputForm = new OnHandSetupPasswordInputDialog();
            this.passwordInputController = new OnHandSetupPasswordInput(this.passwordInputForm, null);

            // Fills the view once so that it shows the set before any user action.
            this.Refresh(listSet);
        }

        public event System.EventHandler PresetGroupChanged
        {
            add
            {
                this.presetGroupChanged += value;
            }
            remove
            {
                this.presetGroupChanged -= value;
            }
        }

        /// <summary>
        /// Rebinds the editor to listSet and rebuilds the view's rows: one name and one attribute
        /// code per group, in Enumerate order.
        /// </summary>
        public void Refresh(IOnhandSetupListSet listSet)
        {
            this.RenewAutoRef(this.listSet = listSet);

            IOnhandSetupList[] setups = listSet.Enumerate();
            string[] items = new string[setups.Length];
            int[] attr = new int[setups.Length];
            for (int i = 0; i < setups.Length; i++)
            {
                items[i] = setups[i].Name;

                // Bit 1 marks a read-only group and bit 2 a group whose password is not the empty
                // string. The view uses the result as an image index, so a read-only group with a
                // password gets 1 | 2 = 3.
                attr[i] = 0;

                if (setups[i].GetReadOnly())
                {
                    attr[i] |= 1;
                }
                
                if (setups[i].GetPassword() != string.Empty)
                {
                    attr[i] |= 2;
                }
            }

            // Passing both arrays in one call lets the view clear and refill its list and then
            // re-evaluate its buttons.
            this.gui.Refresh(items, attr);
        }

        /// <summary>
        /// Builds the caption and the message from this class's resources, inserting the group name
        /// into the localized confirmation format.
        /// </summary>
        private bool ConfirmDeletingPresetGroup(string group)
        {
            string instruction = resources.GetString("InstructionForDeletingPresetGroup");
            string confirmationFormat = resources.GetString("ConfirmationForDeletingPresetGroup");

            return this.Confirm(instruction, string.Format(confirmationFormat, group));
        }

        private bool Confirm(string instruction, string message)
        {
            // Button2 (Cancel) is the default, so pressing Enter dismisses the prompt without
            // deleting; only an explicit OK returns true.
            return MessageBox.Show(
                message, instruction,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Exclamation,
                MessageBoxDefaultButton.Button2)
                == DialogResult.OK;
        }

        /// <seealso cref="IItemizing" />
        public void SetItemizer(IItemizer itemizer)
        {
            this.itemizer = itemizer;
        }

        /// <seealso cref="IMessaging" />
        public void SetMessenger(IMessenger messenger)
        {
            this.messenger = messenger;
        }

        /// <summary>
        /// Adding needs no selection and no password check. The name-input editor adds the group
        /// itself and reports success through Completed.
        /// </summary>
        private void gui_AddClicked(object sender, System.EventArgs e)
        {
            OnHandSetupAddNameInputEditor inputNameEditor = new OnHandSetupAddNameInputEditor(this.listSet);
            inputNameEditor.SetItemizer(this.itemizer);
            inputNameEditor.SetMessenger(this.messenger);

            // Point New Preset Name dialog relative to the ope UI.
            inputNameEditor.Run(this.gui.PointToScreen(new System.Drawing.Point(0, 0)));

            // A cancelled dialog leaves the view and the listeners untouched.
            if (inputNameEditor.Completed)
            {
                this.Refresh(this.listSet);
                this.presetGroupChanged(this, System.EventArgs.Empty);
            }
        }

        private void gui_RenameClicked(object sender, System.EventArgs e)
        {
            int index = this.gui.GetSelectedIndex();
            
            // checkLocked may show a password prompt, and a failed prompt ends the rename here; an
            // index of -1 or 0 never prompts.
            if (checkLocked(index))
            {
                return;
            }

            if (index >= 0)
            {
                // Enumerating again maps the view's row index to a group, relying on Refresh
                // having filled the view in this same order.
                IOnhandSetupList[] setups = this.listSet.Enumerate();

                OnHandSetupRenameInputEditor inputNameEditor = new OnHandSetupRenameInputEditor(this.listSet, setups[index]);
                inputNameEditor.SetItemizer(this.itemizer);
                inputNameEditor.SetMessenger(this.messenger);

                // Point New Preset Name dialog relative to the opeUI.
                inputNameEditor.Run(this.gui.PointToScreen(new System.Drawing.Point(0, 0)));

                if (inputNameEditor.Completed)
                {
                    this.Refresh(this.listSet);
                    this.presetGroupChanged(this, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as rename, but hands the selected group to the duplicate editor.
        /// </summary>
        private void gui_DuplicateClicked(object sender, System.EventArgs e)
        {
            int index = this.gui.GetSelectedIndex();

            if (checkLocked(index))
            {
                return;
            }

            if (index >= 0)
            {
                IOnhandSetupList[] setups = this.listSet.Enumerate();

                OnHandSetupDuplicateNameInputEditor inputNameEditor = new OnHandSetupDuplicateNameInputEditor(this.listSet, setups[index]);
                inputNameEditor.SetItemizer(this.itemizer);
                inputNameEditor.SetMessenger(this.messenger);

                // Point New Preset Name dialog relative to the opeUI.
                inputNameEditor.Run(this.gui.PointToScreen(new System.Drawing.Point(0, 0)));

                if (inputNameEditor.Completed)
                {
                    this.Refresh(this.listSet);
                    this.presetGroupChanged(this, System.EventArgs.Empty);
                }
            }
        }

        private void gui_DeleteClicked(object sender, System.EventArgs e)
        {
            int index = this.gui.GetSelectedIndex();
            
            if (checkLocked(index))
            {
                return;
            }

            if (index >= 0)
            {
                IOnhandSetupList[] setups = this.listSet.Enumerate();

                // Removal happens only after the OK confirmation; the view is then refilled so the
                // deleted row disappears.
                if (ConfirmDeletingPresetGroup(setups[index].Name))
                {
                    this.listSet.Remove(setups[index]);
                    this.Refresh(this.listSet);
                    this.presetGroupChanged(this, System.EventArgs.Empty);
                }
            }
        }
        
        private void gui_ImportRequested(object sender, Agilent.B1500.GuiModels.Applications.FileOp.EventArgs args)
        {
            // An empty path cancels the request without touching the set.
            if (args.Path.Length > 0)
            {
                try
                {
                    OnHandSetupNameResolutionImportEditor nameResolutionImportEditor = new OnHandSetupNameResolutionImportEditor(this.listSet, args.Path);
                    nameResolutionImportEditor.SetItemizer(this.itemizer);
                    nameResolutionImportEditor.SetMessenger(this.messenger);
                    // The view is refilled and listeners are notified whenever Run returns without
                    // throwing, because no Completed flag is checked here.
                    nameResolutionImportEditor.Run(FormStartPosition.CenterParent);

                    this.Refresh(this.listSet);
                    this.presetGroupChanged(this, System.EventArgs.Empty);
                }
                catch (NlsException nlsx)
                {
                    // An NlsException is shown through the messenger, and the request is marked
                    // cancelled.
                    this.messenger.Notify(nlsx);

                    args.Cancel = true;
                }
            }
            else
            {
                args.Cancel = true;
            }
        }

        delegate NlsException[] ImportDelegate(IWaitIndicator indicator, string path);
        
        private NlsException[] ImportListSet(IWaitIndicator indicator, string path)
        {
            try
            {
                using (PackageTransporter transporter = new PackageTransporter(path))
                {
                    return this.listSet.Import(transporter);
                }
            }
            finally
            {
                indicator.End();
            }
        }

        /// <summary>
        /// Supplies the default file name for the export dialog: the selected group's name, or an
        /// empty string when nothing is selected.
        /// </summary>
        private void gui_QueryExportPath(object sender, Agilent.B1500.GuiModels.Applications.FileOp.EventArgs args)
        {
            IOnhandSetupList[] setups = this.listSet.Enumerate();
            
            int index = this.gui.GetSelectedIndex();
            
            args.Path = index >= 0 ? setups[index].Name : string.Empty;
        }

        private void gui_ExportRequested(object sender, Agilent.B1500.GuiModels.Applications.FileOp.EventArgs args)
        {
            int selected = this.gui.GetSelectedIndex();

            // A failed password prompt cancels the export before any file is written.
            if (checkLocked(selected))
            {
                args.Cancel = true;

                return;
            }

            if (args.Path.Length > 0)
            {
                // With a path but no selection, nothing is exported and the request is not
                // cancelled.
                if (selected >= 0)
                {
                    try
                    {
                        // BeginInvoke runs ExportListSet on a pool thread, while ShowDialog blocks
                        // here until that method calls indicator.End in its finally block.
                        // EndInvoke then rethrows any exception from the worker, which is how an
                        // NlsException from the export reaches the catch below.
                        IWaitIndicator indicator = new WaitIndicatorForm();
                        ExportDelegate work = new ExportDelegate(this.ExportListSet);
                        IAsyncResult async = work.BeginInvoke(indicator, args.Path, selected, null, work);
                        indicator.ShowDialog();
                        async.AsyncWaitHandle.WaitOne();
                        work.EndInvoke(async);
                    }
                    catch (NlsException nlsx)
                    {
                        this.messenger.Notify(nlsx);

                        args.Cancel = true;
                    }
                }
            }
            else
            {
                args.Cancel = true;
            }
        }

        delegate void ExportDelegate(IWaitIndicator indicator, string path, int selected);

        /// <summary>
        /// Runs on the worker thread. It exports only the selected group into a package, writes
        /// that package to path and disposes it afterwards.
        /// </summary>
        private void ExportListSet(IWaitIndicator indicator, string path, int selected)
        {
            try
            {
                IOnhandSetupList[] setups = this.listSet.Enumerate();

                using (PackageTransporter transporter = this.listSet.Export(new IOnhandSetupList[] { setups[selected] }))
                {
                    transporter.StoreTo(path);
                }
            }
            finally
            {
                // Ending the indicator in finally closes the modal wait dialog even when the
                // export throws, so the UI thread is not left blocked in ShowDialog.
                indicator.End();
            }
        }

        /// <summary>
        /// Defines methods which does nothing as fallback of invokation.
        /// </summary>
        /// <param name="sender">The sender of the event to which event will be hooked.</param>
        /// <param name="args">the event arguments.</param>
        private static void Fallback(object sender, System.EventArgs args)
        {
            // Do nothing.
        }

        #region "UI events"
        /// <summary>
        /// Updates the enabled property of the buttons.
        /// </summary>
        /// <remarks>
        /// Updates the enabled property of the buttons if the selected preset is available.
        /// If no preset is selected, sets the enabled property to false.
        /// </remarks>
        private void gui_UpdateButtonsRequested(object sender, global::System.EventArgs e)
        {
            // Every button stays false unless a row past the first is selected, so an index of -1
            // or 0 disables all four.
            bool renameEnabled = false;
            bool duplicateEnabled = false;
            bool deleteEnabled = false;
            bool exportEnabled = false;
            
            int index = gui.GetSelectedIndex();

            if (index > 0)
            {
                IOnhandSetupList[] setups = this.listSet.Enumerate();
                
                // A read-only group can still be duplicated and exported, but not renamed or
                // deleted.
                if (setups[index].GetReadOnly())
                {
                    duplicateEnabled = exportEnabled = true;
                }
                else
                {
                    renameEnabled = duplicateEnabled = deleteEnabled = exportEnabled = true;
                }
            }

            this.gui.UpdateButtonsEnabled(renameEnabled, duplicateEnabled, deleteEnabled, exportEnabled);
            
        }

        /// <summary>
        /// Returns true only when the selected group has a password, the logged-in user is not in
        /// the administrator class, and the password prompt is not confirmed. Every other case lets
        /// the operation go on.
        /// </summary>
        private bool checkLocked(int selectedIndex)
        {
            if (selectedIndex <= 0)
            {
                // index 0 -- Don't care. Not Use.
                return false;
            }
            
            IOnhandSetupList[] setups = this.listSet.Enumerate();

            string password = setups[selectedIndex].GetPassword();

            if (password != string.Empty)
            {
                if (UserAccountControl.IsAdministratorClass == false)
                {
                    // The group's stored password is passed to the prompt, and the prompt's result
                    // decides whether the group counts as locked.
                    bool confirmPass = this.passwordInputController.ShowGuiAsModal(password, string.Empty);
                    if (confirmPass == false)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion UI Events
    }
}
