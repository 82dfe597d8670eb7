#region Auto Formatted on 2017/10/09 16:44:36

using System;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Test.Products.ServiceInterface;

#endregion Auto Formatted on 2017/10/09 16:44:36

namespace Agilent.B1500.Test.Operation
{
    ///<summary>
    /// On Hand Setup coordinator
    ///</summary>
    public class OnHandSetupTestCoordinator : SingleAutoRefHolder
    {
        private IOnhandSetupListSet ohslSet;
        private AsyncEvent sequenceChange;
        private OnHandSetupListSetCoordinator ohslCoord;
        private QuickTestSetupCoordinator quickTestCoord;
        private OnHandSetupOrganizeFormEditor organizationEditor;
        private IItemizer itemizer;
        private IMessenger messenger;
        private EventHandler ohsListItemSelected;
        private EventHandler ohsRecallRequested;
        private SoftKeyEventHandler ohsRunRequested;
        private EventHandler quickTestSetupChanged;
        private EventHandler ohsTemporaryUnlockRequest;
        private EventHandler ohsLockAgainRequest;

        ///<Summary>
        /// constructor
        /// <param name="ohslSet"> OnHandSetupListSet</param>
        /// <param name="ohsGui"> interface for onhand setup list </param>
        /// <param name="testGui"> interface for quick test setup</param>
        ///</Summary>

        public OnHandSetupTestCoordinator(
            IOnhandSetupListSet ohslSet, IOnHandSetupListSetUI ohsGui, IQuickTestSetupUI testGui)
            : base(ohslSet)
        {
            this.ohslSet = ohslSet;
            // This watches the Sequence of the list that is effective right now. When a preset
            // group change makes another list effective, UpdateSequenceChangeEvent must rebuild
            // it.
            sequenceChange =
                new AsyncEvent(this.ohslSet.EffectiveList.Sequence.Changed);
            sequenceChange.Asserted +=
                RefreshOnHandSetupGui;

            // The list coordinator and the quick test coordinator share the same list set. Each
            // one's preset group change refreshes only the other view.
            ohslCoord =
                new OnHandSetupListSetCoordinator(ohslSet, ohsGui);
            ohslCoord.ItemSelected +=
                ohslCoord_ItemSelected;
            ohslCoord.PresetGroupChangeRequested +=
                PresetGroupChangeRequested;
            ohslCoord.PresetGroupChanged +=
                ohslCoord_PresetGroupChanged;
            ohslCoord.OrganizationRequested +=
                OrganizationDialogRequested;
            ohslCoord.TemporaryUnlockRequest +=
                ohslCoord_TemporaryUnlockRequest;
            ohslCoord.LockAgainRequest +=
                ohslCoord_LockAgainRequest;

            quickTestCoord =
                new QuickTestSetupCoordinator(ohslSet, testGui);
            quickTestCoord.TestSetupChanged +=
                quickCoord_TestSetupChanged;
            quickTestCoord.RecallTestItemRequested +=
                quickCoord_RecallRequested;
            quickTestCoord.RunTestItemRequested +=
                quickCoord_RunSetupRequested;
            quickTestCoord.PresetGroupChangeRequested +=
                PresetGroupChangeRequested;
            quickTestCoord.PresetGroupChanged +=
                quickTestCoord_PresetGroupChanged;
            quickTestCoord.OrganizationDialogRequested +=
                OrganizationDialogRequested;
            quickTestCoord.MoveAndCopyDialogRequested +=
                OrganizationDialogRequested;

            // The organizer editor is created lazily, on the first organizer request, and then
            // kept for reuse until disposal.
            organizationEditor = null;
            // These defaults serve until SetItemizer or SetMessenger replaces them. A newly
            // created organizer editor receives whichever pair is current at that moment.
            itemizer = new ItemizerBase();
            messenger = new MessageDialog();

            // Each relay starts with a no-op handler so the Invoke calls never meet a null
            // delegate. The handler is private and cannot be removed from outside, so it stays
            // even after every outside subscriber unsubscribes.
            ohsListItemSelected = Fallback;
            ohsRecallRequested = Fallback;
            ohsRunRequested = Fallback;
            quickTestSetupChanged = Fallback;
            ohsTemporaryUnlockRequest = Fallback;
            ohsLockAgainRequest = Fallback;
        }

        //--------------------------------------------------------

        #region property

        ///<summary>
        /// Occurs when new item on On Hand Setup List selected
        ///</summary>
        public event EventHandler OhsListItemSelected
        {
            add
            {
                ohsListItemSelected += value;
            }
            remove
            {
                ohsListItemSelected -= value;
            }
        }

        ///<summary>
        /// Occurs when request to recall test setup is asserted
        ///</summary>
        public event EventHandler OhsRecallRequested
        {
            add
            {
                ohsRecallRequested += value;
            }
            remove
            {
                ohsRecallRequested -= value;
            }
        }

        ///<summary>
        /// Occurs when a favorite of the On Hand Setup List is activated to be recalled
        ///</summary>
        public event EventHandler OhsListRecallRequested
        {
            add
            {
                ohslCoord.RecallRequested += value;
            }
            remove
            {
                ohslCoord.RecallRequested -= value;
            }
        }

        ///<summary>
        /// Occurs when request to run test setup is asserted
        ///</summary>
        public event SoftKeyEventHandler OhsRunRequested
        {
            add
            {
                ohsRunRequested += value;
            }
            remove
            {
                ohsRunRequested -= value;
            }
        }

        ///<summary>
        /// Occurs when 
        /// a new test setup determined from user selection or 
        /// modification of parameter values is asserted
        ///</summary>
        public event EventHandler QuickTestSetupChanged
        {
            add
            {
                quickTestSetupChanged += value;
            }
            remove
            {
                quickTestSetupChanged -= value;
            }
        }

        ///<summary>
        /// Occurs when temporary unlock request on-hand setup list is asserted
        ///</summary>
        public event EventHandler OhsTemporaryUnlockRequest
        {
            add
            {
                ohsTemporaryUnlockRequest += value;
            }
            remove
            {
                ohsTemporaryUnlockRequest -= value;
            }
        }

        ///<summary>
        ///  Occurs when lock again request on-hand setup list  is asserted
        ///</summary>
        public event EventHandler OhsLockAgainRequest
        {
            add
            {
                ohsLockAgainRequest += value;
            }
            remove
            {
                ohsLockAgainRequest -= value;
            }
        }

        #endregion

        //--------------------------------------------------------

        #region protected member function

        ///<summary>
        /// Releases the unmanaged resources used by the OnHandSetupTestCoordinator 
        /// and  optionally releases the managed resources.
        ///</summary>
        ///<param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        ///</param>
        protected override void Dispose(bool disposing)
        {
            // Event handlers are detached before the child coordinators are disposed. This stops a
            // late event from reaching an object that is already torn down.
            if (disposing)
            {
                sequenceChange.Asserted -=
                    RefreshOnHandSetupGui;

                ohslCoord.ItemSelected -=
                    ohslCoord_ItemSelected;
                ohslCoord.PresetGroupChangeRequested -=
                    PresetGroupChangeRequested;
                ohslCoord.PresetGroupChanged -=
                    ohslCoord_PresetGroupChanged;
                ohslCoord.OrganizationRequested -=
                    OrganizationDialogRequested;
                ohslCoord.TemporaryUnlockRequest -=
                    ohslCoord_TemporaryUnlockRequest;
                ohslCoord.LockAgainRequest -=
                    ohslCoord_LockAgainRequest;

                quickTestCoord.TestSetupChanged -=
                    quickCoord_TestSetupChanged;
                quickTestCoord.RecallTestItemRequested -=
                    quickCoord_RecallRequested;
                quickTestCoord.RunTestItemRequested -=
                    quickCoord_RunSetupRequested;
                quickTestCoord.PresetGroupChangeRequested -=
                    PresetGroupChangeRequested;
                quickTestCoord.PresetGroupChanged -=
                    quickTestCoord_PresetGroupChanged;
                quickTestCoord.OrganizationDialogRequested -=
                    OrganizationDialogRequested;
                quickTestCoord.MoveAndCopyDialogRequested -=
                    OrganizationDialogRequested;

                // The editor exists only if the organizer was opened at least once.
                if (organizationEditor != null)
                {
                    organizationEditor.Dispose();
                    organizationEditor = null;
                }

                // The coordinators and the sequence event are owned by this class, so they are
                // disposed here after their handlers are removed.
                ohslCoord.Dispose();
                quickTestCoord.Dispose();
                sequenceChange.Dispose();
            }
            // The base class is disposed in both the disposing and the finalizing path.
            base.Dispose(disposing);
        }

        #endregion

        //--------------------------------------------------------

        #region public member function

        ///<summary>
        /// Gets selected item of on hand setup List
        /// <returns> Selected items of On Hand Setup List </returns>
        ///</summary>
        public OnHandSetupItemCollection GetOhsSelectedItems()
        {
            return ohslCoord.GetSelectedItems();
        }

        ///<summary>
        /// Check readonly state
        /// <returns>
        /// true : target cell is read only
        /// false: otherwise
        /// </returns>
        ///</summary>
        public bool CheckOhsReadOnly()
        {
            return ohslCoord.CheckReadOnly();
        }

        ///<summary>
        /// Check lock state
        /// <returns>
        /// true : target cell is locked
        /// false: otherwise
        /// </returns>
        ///</summary>
        public bool CheckOhsLockState()
        {
            return ohslCoord.CheckLockState();
        }

        ///<summary>
        /// Check lock state
        /// <returns>
        /// true : target on hand setup is locked
        /// false: otherwise
        /// </returns>
        ///</summary>
        public bool CheckOhsLocked()
        {
            return ohslCoord.CheckLocked();
        }

        //--------------------------------------------------------

        ///<summary>
        /// Gets selected parameters of test setup editor
        /// <returns> Selected parameters of test setup editor </returns>
        ///</summary>
        public OnHandSetupItemCollection GetQuickTestSelectedItems()
        {
            return quickTestCoord.GetSelectedItems();
        }

        ///<summary>
        /// Shows current test information
        ///</summary>
        public void ShowTestInformation()
        {
            quickTestCoord.ShowTestInformation();
        }

        ///<summary>
        /// Locks current test setup
        ///<param name="running">
        /// true: lock cell for while of running
        /// false: lock cell.
        ///</param>
        ///</summary>
        public void LockCurrentSetup(bool running)
        {
            quickTestCoord.LockCurrentSetup(running);
        }

        ///<summary>
        /// Unlocks current test setup
        ///</summary>
        public void UnlockCurrentSetup()
        {
            quickTestCoord.UnlockCurrentSetup();
        }

        //--------------------------------------------------------

        ///<summary>
        /// Set itemizer
        /// <param name="itemizer"> itemizer </param>
        ///</summary>
        public void SetItemizer(IItemizer itemizer)
        {
            // Both child coordinators get the same itemizer, so the list and the editor itemize
            // alike.
            ohslCoord.SetItemizer(itemizer);
            quickTestCoord.SetItemizer(itemizer);

            // The itemizer is kept so an organizer editor created later is built with it. An
            // editor that already exists is not updated here.
            this.itemizer = itemizer;
        }

        //--------------------------------------------------------

        ///<summary>
        /// Set messenger
        /// <param name="messenger"> messenger </param>
        ///</summary>
        public void SetMessenger(IMessenger messenger)
        {
            // Both child coordinators get the same messenger.
            ohslCoord.SetMessenger(messenger);
            quickTestCoord.SetMessenger(messenger);

            // The messenger is kept for an organizer editor created later. An editor that already
            // exists is not updated here.
            this.messenger = messenger;
        }

        //--------------------------------------------------------

        ///<summary>
        /// Renews the sequence change event of the effective list
        ///</summary>
        private void UpdateSequenceChangeEvent()
        {
            // The old subscription is disposed before it is replaced. Otherwise a sequence of a
            // list that is no longer effective could still trigger refreshes.
            sequenceChange.Dispose();

            // This reads EffectiveList again, so the new subscription follows the list chosen by
            // the latest preset group change.
            sequenceChange =
                new AsyncEvent(ohslSet.EffectiveList.Sequence.Changed);
            sequenceChange
                .Asserted += RefreshOnHandSetupGui;
        }

        #endregion

        //--------------------------------------------------------

        #region Change State

        ///<summary>
        /// Refresh Display of On Hand Setup GUI
        ///</summary>
        private void RefreshOnHandSetupGui(object sender, EventArgs e)
        {
            // A sequence change affects both views, so both are refreshed.
            ohslCoord.Refresh();
            quickTestCoord.Refresh();
        }

        #endregion

        //--------------------------------------------------------

        #region Change Event

        ///<summary>
        /// OnHandSetupListSetCoordinator Event Reaction collection
        ///</summary>
        private void ohslCoord_ItemSelected(object sender, EventArgs e)
        {
            // This is re-raised with this coordinator as sender and empty arguments. Subscribers
            // never see the inner coordinator.
            ohsListItemSelected.Invoke(this, EventArgs.Empty);
        }

        //--------------------------------------------------------

        private void ohslCoord_PresetGroupChanged(object sender, EventArgs e)
        {
            // Only the quick test view is refreshed, because the list view raised the change
            // itself. The sequence subscription is then moved to the new effective list.
            quickTestCoord.Refresh();

            UpdateSequenceChangeEvent();
        }

        //--------------------------------------------------------

        private void OrganizationDialogRequested(object sender, EventArgs e)
        {
            // The first request builds the editor with the current itemizer and messenger. Later
            // requests only hand it the list set again through Refresh.
            if (organizationEditor == null)
            {
                organizationEditor =
                    new OnHandSetupOrganizeFormEditor(ohslSet);
                organizationEditor.SetItemizer(itemizer);
                organizationEditor.SetMessenger(messenger);
            }
            else
            {
                organizationEditor.Refresh(ohslSet);
            }

            // The refreshes below run after ShowForm returns, so both views and the sequence
            // subscription reflect whatever the organizer changed.
            organizationEditor.ShowForm();

            ohslCoord.Refresh();
            quickTestCoord.Refresh();

            // Organizing can change which list is effective, so the subscription is rebuilt even
            // when nothing was edited.
            UpdateSequenceChangeEvent();
        }

        #endregion

        //--------------------------------------------------------

        #region Change QuickTest Editor

        ///<summary>
        /// QuickTestSetupEditor Event Reaction collection
        ///</summary>

        private void quickCoord_TestSetupChanged(object sender, EventArgs e)
        {
            // This is re-raised with this coordinator as sender and empty arguments.
            quickTestSetupChanged.Invoke(this, EventArgs.Empty);
        }

        ///<summary>
        /// Event reaction when request to recall test setup is asserted
        ///</summary>
        private void quickCoord_RecallRequested(object sender, EventArgs e)
        {
            ohsRecallRequested.Invoke(this, EventArgs.Empty);
        }

        ///<summary>
        /// Event reaction when request to run test setup is asserted
        ///</summary>
        private void quickCoord_RunSetupRequested(
            object sender, SoftKeyEventArgs e)
        {
            // The soft key arguments are passed through unchanged, so subscribers can tell which
            // key asked to run.
            ohsRunRequested.Invoke(this, e);
        }

        private void quickTestCoord_PresetGroupChanged(object sender, EventArgs e)
        {
            // Only the list view is refreshed, because the quick test view raised the change
            // itself. The subscription then follows the new effective list.
            ohslCoord.Refresh();

            UpdateSequenceChangeEvent();
        }

        #endregion

        //--------------------------------------------------------

        #region Change coordinator

        ///<summary>
        /// PresetGroupChangeRequested
        ///</summary>
        private void PresetGroupChangeRequested(object sender, EventArgs e)
        {
            // Dispose event to prevent freezing app while update database
            if (sequenceChange != null)
            {
                // Both coordinators route their requests here. The subscription stays disposed
                // until a PresetGroupChanged handler or the organizer path calls
                // UpdateSequenceChangeEvent, so sequence changes made in between trigger no
                // refresh.
                sequenceChange.Dispose();
            }
        }

        #endregion

        //--------------------------------------------------------

        #region  Change Lock State

        private void ohslCoord_TemporaryUnlockRequest(object sender, EventArgs e)
        {
            // Unlike the other relays, this one forwards the inner sender and arguments as they
            // are.
            ohsTemporaryUnlockRequest.Invoke(sender, e);
        }

        private void ohslCoord_LockAgainRequest(object sender, EventArgs e)
        {
            // The inner sender and arguments are forwarded as they are, the same as for the unlock
            // request.
            ohsLockAgainRequest.Invoke(sender, e);
        }

        #endregion

        //--------------------------------------------------------

        #region fall back reaction

        ///<summary>
        /// fall back reaction
        ///</summary>
        private static void Fallback(object sender, EventArgs args) { }

        ///<summary>
        /// fall back reaction
        ///</summary>
        private static void Fallback(
            object sender, SoftKeyEventArgs args) { }

        #endregion
    }
}
