/*
 * Lets the user move or copy on-hand setup items between two setup lists shown side by side, and
 * reorder, rename, duplicate and delete items within each list. The editor keeps the right list
 * (starting at the set's effective list) and the left list (another list from the same set) in two
 * fields. It wires the view's button, selection, rename, drag-and-drop and group-selector events
 * to handlers that change those lists and then rebuild the affected pane. Changes to a list are
 * guarded by uniqueness prompts, confirmation dialogs and a password check. After each rebuild or
 * selection change the move buttons are recomputed from the selections, the copy flag and the
 * lists' read-only state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Nls;
using Agilent.B1500.Profile;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// Takes the list set as its auto-referenced object and drives one IOnHandSetupMoveCopyUI for
    /// its whole lifetime; Refresh swaps in a new set without rewiring the view's events.
    /// </summary>
    public class OnHandSetupMoveCopyUIEditor : SingleAutoRefHolder, IItemizing, IMessaging
    {
        private static readonly ResourceManager resources =
            new ResourceManager(typeof(OnHandSetupMoveCopyUIEditor));

        IOnhandSetupListSet listSet;
        IOnHandSetupMoveCopyUI gui;

        /// <summary>
        /// Right and left lists being edited; both are replaced through the pane group selectors
        /// and by Refresh, and groupL stays null when the set holds fewer than two lists.
        /// </summary>
        IOnhandSetupList groupR = null;
        IOnhandSetupList groupL = null;
        /// <summary>
        /// Holds the most recently enumerated candidate array; every re-enumeration disposes the
        /// previous box and stores a new one, and Dispose releases the last one.
        /// </summary>
        AutoRefBox candidatesAll;

        /// <summary>
        /// Starts as a MessageDialog and is replaced by SetMessenger; rename failures are reported
        /// through it.
        /// </summary>
        IMessenger messenger;
        Profile.UserAccountData.UserAccountClass loginUserClass;
        OnHandSetupPasswordInputDialog passwordInputForm;
        OnHandSetupPasswordInput passwordInputController;

        public OnHandSetupMoveCopyUIEditor(IOnhandSetupListSet listSet, IOnHandSetupMoveCopyUI gui)
        : base(listSet)
        {
            // Only listSet is checked; a null gui fails later at the first event subscription.
            if (listSet == null) throw new ArgumentNullException();
            this.listSet = listSet;
            this.gui = gui;
            this.messenger = new MessageDialog();
            // Each private rename event gets a no-op handler, so the handlers can raise it without
            // a null check even when no outside subscriber exists.
            this.onRenameStart += new EventHandler(Fallback);
            this.onRenameEnd += new EventHandler(Fallback);
            IOnhandSetupList[] candidates = listSet.Enumerate();
            this.candidatesAll = new AutoRefBox(candidates);
            this.groupR = listSet.EffectiveList;
            // The left pane defaults to the first enumerated list whose name differs from the
            // right one: if candidates[0] is the effective list, candidates[1] is used, otherwise
            // candidates[0].
            if (candidates.Length >= 2)
            {
                this.groupL = candidates[0].Name == groupR.Name ? candidates[1] : candidates[0];
            }
            else
            {
                this.groupL = null;
            }

            gui.MoveRightClicked += new EventHandler(gui_MoveRightClicked);
            gui.MoveLeftClicked += new EventHandler(gui_MoveLeftClicked);
            gui.CopyCheckedChanged += new EventHandler(gui_CopyCheckedChanged);

            gui.OhsListRight.SelectedIndexChanged += new EventHandler(OhsListRight_SelectedIndexChanged);
            gui.OhsListRight.ListFocused += new EventHandler(OhsListRight_ListFocused);
            gui.OhsListRight.RenameStarted += new EventHandler(OhsListRight_RenameStarted);
            gui.OhsListRight.RenameRequested += new LabelEditEventHandler(OhsListRight_RenameRequested);
            gui.OhsListRight.DuplicateRequested += new EventHandler(OhsListRight_DuplicateRequested);
            gui.OhsListRight.DeleteRequested += new EventHandler(OhsListRight_DeleteRequested);
            gui.OhsListRight.DragAndDrop += new DragAndDropEventHandler(OhsListRight_DragAndDrop);
            gui.OhsListRight.UpdateButtonsRequested += new EventHandler(OhsListRight_UpdateButtonsRequested);
            // The view calls these delegates to decide whether a list is locked; they pass true so
            // a read-only list also counts as locked for non-administrators.
            gui.OhsListRight.CheckLockedState = checkRightLocked;

            gui.OhsListLeft.SelectedIndexChanged += new EventHandler(OhsListLeft_SelectedIndexChanged);
            gui.OhsListLeft.ListFocused += new EventHandler(OhsListLeft_ListFocused);
            gui.OhsListLeft.RenameStarted += new EventHandler(OhsListLeft_RenameStarted);
            gui.OhsListLeft.RenameRequested += new LabelEditEventHandler(OhsListLeft_RenameRequested);
            gui.OhsListLeft.DuplicateRequested += new EventHandler(OhsListLeft_DuplicateRequested);
            gui.OhsListLeft.DeleteRequested += new EventHandler(OhsListLeft_DeleteRequested);
            gui.OhsListLeft.DragAndDrop += new DragAndDropEventHandler(OhsListLeft_DragAndDrop);
            gui.OhsListLeft.UpdateButtonsRequested += new EventHandler(OhsListLeft_UpdateButtonsRequested);
            gui.OhsListLeft.CheckLockedState = checkLeftLocked;

            // Each pane's group selector reads and writes the current list through these
            // delegates, and asks for its selectable lists through the last one.
            gui.OhsListRight.GroupCoordinator.Proxy = new DescriptorProxy(
                delegate(IDescriptor item) { SetGroupRValue(item); },
                delegate() { return GetGroupRValue(); },
                null, null,
                delegate() { return GetGroupRCandidates(); });
            gui.OhsListLeft.GroupCoordinator.Proxy = new DescriptorProxy(
                delegate(IDescriptor item) { SetGroupLValue(item); },
                delegate() { return GetGroupLValue(); },
                null, null,
                delegate() { return GetGroupLCandidates(); });

            this.loginUserClass = UserAccountControl.LoginAccountClass;
            this.passwordInputForm = new OnHandSetupPasswordInputDialog();
            this.passwordInputController = new OnHandSetupPasswordInput(passwordInputForm, null);

            // Both panes are filled only after all handlers and proxies are attached, since the
            // refresh also recomputes the move buttons from both panes.
            UpdateItemsGroupR();
            UpdateItemsGroupL();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the last candidate box before the base class releases its own auto
                // reference.
                candidatesAll.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both panes share one itemizer.
        /// </summary>
        public void SetItemizer(IItemizer itemizer)
        {
            ((ITextFieldCoordinator)gui.OhsListRight.GroupCoordinator).Itemizer = itemizer;
            ((ITextFieldCoordinator)gui.OhsListLeft.GroupCoordinator).Itemizer  = itemizer;
        }

        public void Refresh(IOnhandSetupListSet listSet)
        {
            // Stores the new set and renews the auto reference to it in one step.
            this.RenewAutoRef(this.listSet = listSet);
            IOnhandSetupList[] candidates = listSet.Enumerate();
            // The using statement captures the old box before the field is reassigned, so the old
            // box is disposed and the new one is kept.
            using (this.candidatesAll)
            {
                this.candidatesAll = new AutoRefBox(candidates);
            }
            this.groupR = listSet.EffectiveList;
            if (candidates.Length >= 2)
            {
                this.groupL = candidates[0].Name == groupR.Name ? candidates[1] : candidates[0];
            }
            else
            {
                this.groupL = null;
            }
            ((IDescriptorProxyManip)gui.OhsListRight.GroupCoordinator.Proxy).AssertCandidatesChange();
            ((IDescriptorProxyManip)gui.OhsListLeft.GroupCoordinator.Proxy ).AssertCandidatesChange();
            ((IDescriptorProxyManip)gui.OhsListRight.GroupCoordinator.Proxy).AssertValueChange();
            ((IDescriptorProxyManip)gui.OhsListLeft.GroupCoordinator.Proxy ).AssertValueChange();
            UpdateItemsGroupR();
            UpdateItemsGroupL();
        }

        #region Update Button State

        /// <summary>
        /// Moving left needs a left list, a selection in the right pane and a writable left list; a
        /// true move also removes items from the right list, so that list must be writable too. For
        /// example, with copy off and a read-only right list, the button stays disabled.
        /// </summary>
        private bool isMoveLeftEnabled()
        {
            bool result = (groupL != null && gui.OhsListRight.GetSelectedIndices().Length > 0);
            result = result && (groupL != null && !groupL.GetReadOnly());
            if (!gui.CopyChecked)
            {
                result = result && groupR != null && !groupR.GetReadOnly();
            }
            return result;
        }

        /// <summary>
        /// Mirror of isMoveLeftEnabled: the left pane's selection, a writable right list, and for a
        /// true move a writable left list.
        /// </summary>
        private bool isMoveRightEnabled()
        {
            bool result = (groupR != null && gui.OhsListLeft.GetSelectedIndices().Length > 0);
            result = result && (groupR != null && !groupR.GetReadOnly());
            if (!gui.CopyChecked)
            {
                result = result && groupL != null && !groupL.GetReadOnly();
            }
            return result;
        }

        void updateMoveButtons()
        {
            gui.MoveLeftEnabled = isMoveLeftEnabled();
            gui.MoveRightEnabled = isMoveRightEnabled();
        }

        #endregion

        #region Data Handling

        /// <summary>
        /// Rebuilds the right pane from the current right list, or leaves it empty when there is
        /// none, and then recomputes the move buttons.
        /// </summary>
        private void UpdateItemsGroupR()
        {
            OnHandSetupItemCollection items = new OnHandSetupItemCollection();
            if (groupR != null)
            {
                ITestSetupSequenceItem[] sequenceItems = groupR.Sequence.ToArray();
                // The sequence items are wrapped in AutoRef objects while the view items are
                // built, and the wrappers are disposed once the collection is ready.
                AutoRef[] arefs = AutoRef.CreateArray(sequenceItems);
                for (int i = 0; i < sequenceItems.Length; ++i)
                {
                    items.Add(new OnHandSetupItem(sequenceItems[i]));
                }
                AutoRef.DisposeArray(arefs);
            }
            gui.OhsListRight.Refresh(items);
            updateMoveButtons();
        }

        private void UpdateItemsGroupL()
        {
            OnHandSetupItemCollection items = new OnHandSetupItemCollection();
            if (groupL != null)
            {
                ITestSetupSequenceItem[] sequenceItems = groupL.Sequence.ToArray();
                AutoRef[] arefs = AutoRef.CreateArray(sequenceItems);
                for (int i = 0; i < sequenceItems.Length; ++i)
                {
                    items.Add(new OnHandSetupItem(sequenceItems[i]));
                }
                AutoRef.DisposeArray(arefs);
            }
            gui.OhsListLeft.Refresh(items);
            updateMoveButtons();
        }

        /// <summary>
        /// Re-enumerates the set on every call and offers every list except the one shown on the
        /// left, so the two panes cannot select the same list.
        /// </summary>
        private IDescriptorSet GetCandidatesForGroupR()
        {
            IOnhandSetupList[] candidates = listSet.Enumerate();
            using (this.candidatesAll)
            {
                this.candidatesAll = new AutoRefBox(candidates);
            }
            DescriptorSet result = new DescriptorSet();
            int n = candidates.Length;
            for (int sIndex = 0; sIndex < n; ++sIndex)
            {                
                if (groupL != null && candidates[sIndex].Name != groupL.Name)
                {
                    result.ForceAdd(candidates[sIndex]);
                }
            }
            return result;
        }
        /// <summary>
        /// Offers every list except the one shown on the right; compared by Name, so any list with
        /// the same name as the right one is left out.
        /// </summary>
        private IDescriptorSet GetCandidatesForGroupL()
        {
            IOnhandSetupList[] candidates = listSet.Enumerate();
            using (this.candidatesAll)
            {
                this.candidatesAll = new AutoRefBox(candidates);
            }
            DescriptorSet result = new DescriptorSet();
            for (int sIndex = 0, n = candidates.Length; sIndex < n; ++sIndex)
            {
                if (candidates[sIndex].Name != groupR.Name)
                {
                    result.ForceAdd(candidates[sIndex]);
                }
            }
            return result;
        }

        /// <summary>
        /// Called by the right group selector; swaps the right list and rebuilds its pane under a
        /// wait cursor, and the finally block restores the previous cursor even if the rebuild
        /// throws.
        /// </summary>
        private void SetGroupRValue(IDescriptor item)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.groupR = (IOnhandSetupList)item;
                UpdateItemsGroupR();
            }
            finally
            {
                Cursor.Current = current;
            }
        }
        private IDescriptor GetGroupRValue()
        {
            return this.groupR;
        }
        private IDescriptorSet GetGroupRCandidates()
        {
            return GetCandidatesForGroupR();
        }
        /// <summary>
        /// Left counterpart of SetGroupRValue.
        /// </summary>
        private void SetGroupLValue(IDescriptor item)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.groupL = (IOnhandSetupList)item;
                UpdateItemsGroupL();
            }
            finally
            {
                Cursor.Current = current;
            }
        }
        /// <summary>
        /// Has side effects beyond returning the value: when there is no left list, both move
        /// buttons and the whole left pane are disabled.
        /// </summary>
        private IDescriptor GetGroupLValue()
        {
            if (groupL == null)
            {
                gui.MoveLeftEnabled = gui.MoveRightEnabled = false;
            }
            gui.OhsListLeft.Enabled = groupL != null;
            return this.groupL;
        }
        private IDescriptorSet GetGroupLCandidates()
        {
            return GetCandidatesForGroupL();
        }

        /// <summary>
        /// Remove duplicate test setup from move target list, and return results of unique indices in target list.
        /// </summary>
        private int[] GetUniqueSetupIndices(IOnhandSetupList source, int[] indices, IOnhandSetupList destination)
        {
            // Indices that pass the check, or whose overwrite the user accepts, are kept in their
            // original order; for example, with {0,2,3} and a rejected overwrite at 2, the result
            // is {0,3}.
            int[] result = new int[0];
            foreach (int i in indices)
            {
                try
                {
                    // AssertUniqueness reports a conflict by throwing NlsException; its message is
                    // shown to the user, who decides whether this index is kept.
                    destination.AssertUniqueness(source.Sequence[i].Profile);
                    result = AddIntArray(result, i);
                }
                catch (NlsException exception)
                {
                    bool overwrite = ConfirmAssertUniquness(exception);
                    if (overwrite)
                    {
                        result = AddIntArray(result, i);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// OK is the default button here, so pressing Enter accepts the overwrite; the delete
        /// confirmations default to Cancel instead.
        /// </summary>
        private bool ConfirmAssertUniquness(NlsException exception)
        {
            string message = exception.Message + Environment.NewLine + Environment.NewLine;
            message += resources.GetString("ConfirmationForOverwritingOnhandSetup");
            string title = resources.GetString("InstructionForOverwritingOnhandSetup");
            DialogResult answer = MessageBox.Show(message, title, MessageBoxButtons.OKCancel,
                                                  MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return answer == DialogResult.OK;
        }

        /// <summary>
        /// Returns a new array one element longer, so callers must use the returned value; for
        /// example, [4,7] with 9 becomes [4,7,9].
        /// </summary>
        private int[] AddIntArray(int[] array, int i)
        {
            // The receiver is evaluated before the argument, so CopyTo copies the old array into
            // the new, larger one that the assignment creates.
            array.CopyTo((array = new int[array.Length + 1]), 0);
            array[array.Length - 1] = i;
            return array;
        }
        /// <summary>
        /// Each selected item's profile is copied into the same list; the indices are read from the
        /// sequence captured before the first copy.
        /// </summary>
        private void DuplicateOnHandSetupItems(IOnhandSetupList list, int[] indices)
        {
            ITestSetupSequence seq = list.Sequence;
            AutoRef aref = new AutoRef(seq);
            for (int i = 0; i < indices.Length; i++)
            {
                list.CopySetup(seq[indices[i]].Profile);
            }
            aref.Dispose();
        }
        /// <summary>
        /// Returns false with nothing deleted when the selection is empty or the user cancels; the
        /// caller removes rows from the view only when true is returned.
        /// </summary>
        private bool DeleteOnHandSetupItems(IOnhandSetupList list, int[] indices)
        {
            bool result = false;

            // One item is confirmed by list and item name, several items by list name and count.
            if (indices.Length == 1)
            {
                result = ConfirmDeletingSingleItem(list.Name, list.Sequence[indices[0]].Profile.Name);
            }
            else if (indices.Length > 1)
            {
                result = ConfirmDeletingPluralItems(list.Name, indices.Length);
            }
            if (result)
            {
                DeleteItems(list, indices);
            }
            return result;
        }
        private void DeleteItems(IOnhandSetupList list, int[] indices)
        {
            ITestSetupSequence seq = list.Sequence;
            AutoRef aref = new AutoRef(seq);
            // Removes from the last index to the first, so with ascending indices the earlier
            // positions still refer to the same items as each removal happens.
            for (int i = indices.Length - 1; i >= 0; --i)
            {
                seq.Remove(seq[indices[i]]);
            }
            aref.Dispose();
        }
        private bool ConfirmDeletingSingleItem(string group, string name)
        {
            string title = resources.GetString("InstructionForDeletingSelectedItems");
            string message = resources.GetString("ConfirmationForDeletingSingleItem");
            // The single-item resource string receives the list name as {0} and the item name as
            // {1}.
            return Confirm(title, String.Format(message, group, name));
        }
        private bool ConfirmDeletingPluralItems(string group, int number)
        {
            string title = resources.GetString("InstructionForDeletingSelectedItems");
            string message = resources.GetString("ConfirmationForDeletingPluralItems");
            // The plural resource string receives the count as {0} and the list name as {1}.
            return Confirm(title, String.Format(message, number, group));
        }
        private bool Confirm(string instruction, string message)
        {
            // Button2, Cancel, is the default, so pressing Enter does not delete.
            DialogResult answer = MessageBox.Show(message, instruction, MessageBoxButtons.OKCancel,
                                                  MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            return answer == DialogResult.OK;
        }

        private void gui_MoveRightClicked(object sender, EventArgs e)
        {
            // Uniqueness prompts come first; if every index is dropped, nothing else is checked
            // and nothing happens.
            int[] moveIndices = GetUniqueSetupIndices(groupL, gui.OhsListLeft.GetSelectedIndices(), groupR);
            if (0 == moveIndices.Length)
            {
                return;
            }

            // The destination is checked for a password only, not for read-only state; the
            // button's enabled state already depends on read-only status.
            if (checkLocked(groupR, false))
            {
                return;
            }

            // Copy leaves the left list unchanged, so only the right pane is rebuilt; a true move
            // also needs the source unlocked and rebuilds both panes.
            if (gui.CopyChecked)
            {
                groupL.Sequence.Copy(moveIndices, groupR.Sequence);
            }
            else
            {
                if (checkLocked(groupL, false))
                {
                    return;
                }

                groupL.Sequence.Move(moveIndices, groupR.Sequence);
                UpdateItemsGroupL();
            }
            UpdateItemsGroupR();
        }

        /// <summary>
        /// Mirror of gui_MoveRightClicked: the right pane's selection goes into the left list.
        /// </summary>
        private void gui_MoveLeftClicked(object sender, EventArgs e)
        {
            int[] moveIndices = GetUniqueSetupIndices(groupR, gui.OhsListRight.GetSelectedIndices(), groupL);
            if (moveIndices.Length <= 0)
            {
                return;
            }
            
            if (checkLocked(groupL, false))
            {
                return;
            }

            if (gui.CopyChecked)
            {
                groupR.Sequence.Copy(moveIndices, groupL.Sequence);
            }
            else
            {
                if (checkLocked(groupR, false))
                {
                    return;
                }

                groupR.Sequence.Move(moveIndices, groupL.Sequence);
                UpdateItemsGroupR();
            }
            UpdateItemsGroupL();
        }

        private void gui_CopyCheckedChanged(object sender, EventArgs e)
        {
            updateMoveButtons();
        }

        /// <summary>
        /// Any selection change in either pane can change which move direction is allowed.
        /// </summary>
        private void OhsListRight_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.updateMoveButtons();
        }
        private void OhsListRight_RenameStarted(object sender, EventArgs e)
        {
            onRenameStart(this, EventArgs.Empty);
        }
        private void OhsListRight_RenameRequested(object sender, LabelEditEventArgs e)
        {
            // A null label means the user cancelled the edit, so nothing is renamed, but the
            // end-of-rename event is still raised.
            if (e.Label != null)
            {
                try
                {
                    // The list performs the rename; the view row is then replaced with a fresh
                    // item built from the renamed sequence entry at the same position.
                    groupR.RenameSetup(groupR.Sequence[e.Item].Profile, e.Label);
                    gui.OhsListRight.ReplaceListItem(new OnHandSetupItem(groupR.Sequence[e.Item]), e.Item);
                }
                catch (NlsException exception)
                {
                    this.messenger.Notify(exception);
                    // A rejected name is reported and the edit is cancelled, so the row goes back
                    // to its old label.
                    e.CancelEdit = true;
                }
            }
            onRenameEnd(this, EventArgs.Empty);
        }
        private void OhsListRight_DuplicateRequested(object sender, EventArgs e)
        {
            // Duplicates are added to the list by CopySetup, so the pane is rebuilt from the list
            // afterwards.
            DuplicateOnHandSetupItems(groupR, gui.OhsListRight.GetSelectedIndices());
            UpdateItemsGroupR();
        }
        private void OhsListRight_DeleteRequested(object sender, EventArgs e)
        {
            int[] selectedIndices = gui.OhsListRight.GetSelectedIndices();
            // On confirmation only the deleted rows are removed from the view, with no full
            // rebuild; the buttons are recomputed either way.
            if (DeleteOnHandSetupItems(groupR, selectedIndices))
            {
                gui.OhsListRight.RemoveListItems(selectedIndices);
            }
            updateMoveButtons();
        }
        /// <summary>
        /// Focusing one pane clears the other pane's selection, so only one pane has selected items
        /// at a time.
        /// </summary>
        private void OhsListRight_ListFocused(object sender, EventArgs e)
        {
            gui.OhsListLeft.ClearSelection();
        }

        private void OhsListLeft_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.updateMoveButtons();
        }
        private void OhsListLeft_RenameStarted(object sender, EventArgs e)
        {
            onRenameStart(this, EventArgs.Empty);
        }
        private void OhsListLeft_RenameRequested(object sender, LabelEditEventArgs e)
        {
            if (e.Label != null)
            {
                try
                {
                    groupL.RenameSetup(groupL.Sequence[e.Item].Profile, e.Label);
                    gui.OhsListLeft.ReplaceListItem(new OnHandSetupItem(groupL.Sequence[e.Item]), e.Item);
                }
                catch (NlsException exception)
                {
                    messenger.Notify(exception);
                    e.CancelEdit = true;
                }
            }
            onRenameEnd(this, EventArgs.Empty);
        }
        private void OhsListLeft_DuplicateRequested(object sender, EventArgs e)
        {
            DuplicateOnHandSetupItems(groupL, gui.OhsListLeft.GetSelectedIndices());
            UpdateItemsGroupL();
        }
        private void OhsListLeft_DeleteRequested(object sender, EventArgs e)
        {
            int[] selectedIndices = gui.OhsListLeft.GetSelectedIndices();
            if (DeleteOnHandSetupItems(groupL, selectedIndices))
            {
                gui.OhsListLeft.RemoveListItems(selectedIndices);
            }
            updateMoveButtons();
        }
        private void OhsListLeft_ListFocused(object sender, EventArgs e)
        {
            gui.OhsListRight.ClearSelection();
        }

        /// <summary>
        /// The dropped item is located by checking which list holds it at the reported source
        /// index: a right-list item is reordered, and a left-list item is moved or copied into the
        /// right list at the drop position.
        /// </summary>
        private void OhsListRight_DragAndDrop(object sender, DragAndDropEventArgs e)
        {
            if (e.Source is ITestSetupSequenceItem)
            {
                ITestSetupSequenceItem source = (ITestSetupSequenceItem)e.Source;
                int sourceIndex = e.SourceIndex;
                int targetIndex = e.TargetIndex;
                if (groupR.Sequence.IndexOf(source) == sourceIndex)
                {
                    if (sourceIndex != targetIndex)
                    {
                        // A drop past the last row reports Count as the target; it is moved to
                        // Count - 1, the last position. For example, with 5 items, a drop at 5
                        // moves the item to 4.
                        groupR.Sequence.Move(sourceIndex, targetIndex == groupR.Sequence.Count ? targetIndex - 1 : targetIndex);
                        UpdateItemsGroupR();
                    }
                    return;
                }
                else if (groupL.Sequence.IndexOf(source) == sourceIndex)
                {
                    // A cross-list drop goes through the same uniqueness prompt as the move
                    // buttons, with a one-element index array.
                    int[] moveIndices = GetUniqueSetupIndices(groupL, new int[]{ sourceIndex }, groupR);
                    if (moveIndices.Length>0)
                    {
                        // A cross-list drop follows the copy checkbox like the buttons do, but it
                        // does not show the password check.
                        if (gui.CopyChecked)
                        {
                            groupL.Sequence.Copy(moveIndices[0], groupR.Sequence, targetIndex);
                        }
                        else
                        {
                            groupL.Sequence.Move(moveIndices[0], groupR.Sequence, targetIndex);
                            UpdateItemsGroupL();
                        }
                        UpdateItemsGroupR();
                    }
                }
            }
        }
        /// <summary>
        /// Mirror of OhsListRight_DragAndDrop for drops onto the left pane.
        /// </summary>
        private void OhsListLeft_DragAndDrop(object sender, DragAndDropEventArgs e)
        {
            if (e.Source is ITestSetupSequenceItem)
            {
                ITestSetupSequenceItem source = (ITestSetupSequenceItem)e.Source;
                int sourceIndex = e.SourceIndex;
                int targetIndex = e.TargetIndex;
                if (groupL.Sequence.IndexOf(source) == sourceIndex)
                {
                    if (sourceIndex != targetIndex)
                    {
                        groupL.Sequence.Move(sourceIndex, targetIndex == groupL.Sequence.Count ? targetIndex - 1 : targetIndex);
                        UpdateItemsGroupL();
                    }
                    return;
                }
                else if (groupR.Sequence.IndexOf(source) == sourceIndex)
                {
                    int[] moveIndices = GetUniqueSetupIndices(groupR, new int[] { sourceIndex }, groupL);
                    if (moveIndices.Length > 0)
                    {
                        if (gui.CopyChecked)
                        {
                            groupR.Sequence.Copy(moveIndices[0], groupL.Sequence, targetIndex);
                        }
                        else
                        {
                            groupR.Sequence.Move(moveIndices[0], groupL.Sequence, targetIndex);
                            UpdateItemsGroupR();
                        }
                        UpdateItemsGroupL();
                    }
                }
            }
        }

        /// <summary>
        /// Computes the pane's button states from its item and selection counts; a read-only list
        /// turns off delete, duplicate and the single-selection flag. For example, with 3 items and
        /// all 3 selected, isItemExisted is false while delete and duplicate stay on for a writable
        /// list.
        /// </summary>
        private void OhsList_UpdateButtonsRequested(
            IOnHandSetupListOpeUI ui, IOnhandSetupList osl)
        {
            int countTotal = ui.GetItemCount();
            int countSelected = ui.GetSelectedCount();

            bool isItemExisted = countTotal > 0 && countSelected < countTotal;
            bool isItemSelected = countSelected > 0;
            bool isSingleItemSelected = countSelected == 1;
            bool isDeleteEnabled = countSelected > 0;
            bool isDuplicateEnabled = countSelected > 0;
            if (osl != null && osl.GetReadOnly())
            {
                isDeleteEnabled = isDuplicateEnabled = isSingleItemSelected = false;
            }

            ui.UpdateButtonsEnabled(
                isItemExisted,
                isItemSelected,
                isSingleItemSelected,
                isDeleteEnabled,
                isDuplicateEnabled
            );
        }
        private void OhsListRight_UpdateButtonsRequested(object sender, EventArgs e)
        {
            OhsList_UpdateButtonsRequested(gui.OhsListRight, groupR);
        }
        private void OhsListLeft_UpdateButtonsRequested(object sender, EventArgs e)
        {
            OhsList_UpdateButtonsRequested(gui.OhsListLeft, groupL);
        }

        /// <summary>
        /// Returns true when the list must be treated as locked. A missing list is never locked,
        /// and administrators skip both the read-only check and the password prompt.
        /// </summary>
        private bool checkLocked(IOnhandSetupList osl, bool bCheckReadOnly)
        {
            if (osl == null) return false;

            if (bCheckReadOnly && osl.GetReadOnly())
            {
                if (!UserAccountControl.IsAdministratorClass)
                {
                    return true;
                }
            }

            // When the list returns a password other than String.Empty, a non-administrator gets
            // the modal password dialog, and any result other than true counts as locked.
            string password = osl.GetPassword();
            if (password != String.Empty && !UserAccountControl.IsAdministratorClass)
            {
                if (!passwordInputController.ShowGuiAsModal(password, osl.Name))
                {
                    return true;
                }
            }

            return false;
        }
        private bool checkRightLocked()
        {
            return checkLocked(groupR, true);
        }
        private bool checkLeftLocked()
        {
            return checkLocked(groupL, true);
        }
        #endregion

        #region IMessaging Members

        /// <summary>
        /// Passes the messenger to both group coordinators, and this editor uses it for rename
        /// errors too.
        /// </summary>
        public void SetMessenger(IMessenger messenger)
        {
            ((ITextFieldCoordinator)gui.OhsListRight.GroupCoordinator).Messenger = messenger;
            ((ITextFieldCoordinator)gui.OhsListLeft.GroupCoordinator).Messenger = messenger;
            this.messenger = messenger;
        }

        #endregion
        #region Deleagates definitions
        /// <summary>
        /// No-op handler attached to the private rename events in the constructor.
        /// </summary>
        private void Fallback(object sender, EventArgs e) {}

        private event EventHandler onRenameStart;
        /// <summary>
        /// Public add and remove go through the private event, so outside subscribers are added
        /// next to the no-op handler.
        /// </summary>
        public event EventHandler OnRenameStart
        {
            add { onRenameStart += value; }
            remove { onRenameStart -= value; }
        }

        private event EventHandler onRenameEnd;
        public event EventHandler OnRenameEnd
        {
            add { onRenameEnd += value; }
            remove { onRenameEnd -= value; }
        }
        #endregion
    }
}
