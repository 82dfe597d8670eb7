/*
 * Keeps an on-hand setup list model (abs) and a list UI (gui) in step. It subscribes to the GUI's
 * requests, applies them to the model's Sequence under one lock, and rebuilds its own item cache
 * and the GUI list from that sequence. The constructor wires the GUI events and does a forced
 * fill. SetOnHandSetupList swaps the model and forces a refill, while ShowOnHandSetupList()
 * refills only when the cache no longer matches the sequence. Recall, select and lock requests are
 * re-raised to this class's subscribers, deletions ask for confirmation in a message box, and
 * rename failures go to the messenger.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Nls;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
    public class OnHandSetupListCoordinator : SingleAutoRefHolder, IMessaging
    {
        /// <summary>
        /// The model whose Sequence is shown; it is replaced by SetOnHandSetupList.
        /// </summary>
        private IOnhandSetupList abs;

        /// <summary>
        /// Cache that mirrors abs.Sequence index for index and is handed to the GUI list, so cache
        /// indices double as GUI list indices in DeleteOnHandSetupItem and RenameItem.
        /// </summary>
        private OnHandSetupItemCollection items;

        private IOnHandSetupListUI gui;

        /// <summary>
        /// One lock shared by the public operations and the GUI handlers, serialising access to
        /// items, abs.Sequence and GUI list updates.
        /// </summary>
        private object sync;

        /// <summary>
        /// Receives the NlsException from a failed rename; it starts as a MessageDialog and
        /// SetMessenger can replace it.
        /// </summary>
        private IMessenger messenger;

        /// <summary>
        /// Backing delegates for the custom events below; each also holds Fallback, so it is never
        /// null when raised.
        /// </summary>
        private EventHandler onRecall;

        private EventHandler onSelectChanged;

        private static readonly ResourceManager resources = new ResourceManager(typeof(OnHandSetupListCoordinator));

        private EventHandler onTemporaryUnlockRequest;

        private EventHandler onLockAgainRequest;

        public OnHandSetupListCoordinator(IOnhandSetupList abs, IOnHandSetupListUI gui): base(abs)
        {
            this.abs = abs;

            items = new OnHandSetupItemCollection();
            
            this.gui = gui;
            // Each GUI request goes to a private handler; Dispose removes the same pairs.
            this.gui.RecallRequested += new EventHandler(RecallItems);
            this.gui.RenameRequested += new LabelEditEventHandler(RenameItem);
            this.gui.DeleteRequested += new EventHandler(DeleteItems);
            this.gui.SelectChanged += new EventHandler(SelectItem);
            this.gui.DragAndDrop += new DragAndDropEventHandler(DragAndDropItem);

            this.gui.TemporaryUnlockRequest += new EventHandler(TemporaryUnlockSet);
            this.gui.LockAgainRequest += new EventHandler(LockAgainSet);

            sync = new object();

            messenger = new MessageDialog();

            // Recall, select and the lock requests are raised without a null check, so a no-op
            // handler is installed up front; with no subscribers they still never throw.
            onRecall = Fallback;
            onSelectChanged = Fallback;
            onTemporaryUnlockRequest = Fallback;
            onLockAgainRequest = Fallback;

            // A forced fill rebuilds even when an empty cache happens to match an empty sequence,
            // so the GUI list is always populated once.
            ShowOnHandSetupList(true);
        }

        /// <summary>
        /// The accessors add to and remove from the backing field, and the private Fallback stays
        /// in the chain whatever outside subscribers do.
        /// </summary>
        public event EventHandler RecallRequested
        {
            add
            {
                onRecall += value;
            }
            remove
            {
                onRecall -= value;
            }
        }

        public event EventHandler SelectChanged
        {
            add
            {
                onSelectChanged += value;
            }
            remove
            {
                onSelectChanged -= value;
            }
        }

        /// <summary>
        /// Like recall and select, this event starts with a no-op handler, so a GUI unlock request
        /// before anyone subscribes does nothing.
        /// </summary>
        public event EventHandler TemporaryUnlockRequest
        {
            add
            {
                onTemporaryUnlockRequest += value;
            }
            remove
            {
                onTemporaryUnlockRequest -= value;
            }
        }

        public event EventHandler LockAgainRequest
        {
            add
            {
                onLockAgainRequest += value;
            }
            remove
            {
                onLockAgainRequest -= value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a new delegate instance works because delegate equality compares target
                // and method, not instance.
                gui.RecallRequested -= new EventHandler(RecallItems);
                gui.RenameRequested -= new LabelEditEventHandler(RenameItem);
                gui.DeleteRequested -= new EventHandler(DeleteItems);
                gui.SelectChanged -= new EventHandler(SelectItem);
                gui.DragAndDrop -= new DragAndDropEventHandler(DragAndDropItem);

                gui.TemporaryUnlockRequest -= new EventHandler(TemporaryUnlockSet);
                gui.LockAgainRequest -= new EventHandler(LockAgainSet);

                // The cache's items are disposed before it is cleared.
                for (int i = 0; i < items.Count; i++) items[i].Dispose();
                items.Clear();
            }
            base.Dispose(disposing);
        }

        public OnHandSetupItemCollection GetSelectedItems()
        {
            return gui.GetSelectedItems();
        }

        public void SetOnHandSetupList(IOnhandSetupList newList)
        {
            // abs is reassigned first, then passed to RenewAutoRef, and the refill is forced so
            // the cache is rebuilt from the new list.
            RenewAutoRef(abs = newList);
            ShowOnHandSetupList(true);
        }

        /// <summary>
        /// A non-forced refresh picks up changes that reach only the model, such as
        /// DeleteAllOnHandSetupItem or a drag move, because TestConsistency then reports a
        /// mismatch.
        /// </summary>
        public void ShowOnHandSetupList()
        {
            ShowOnHandSetupList(false);
        }

        public void RenameOnHandSetupItem()
        {
            gui.BeginEditSelected();
        }

        public void DuplicateOnHandSetupItem()
        {
            OnHandSetupItemCollection es;
            lock (sync)
            {
                es = gui.GetSelectedItems();
                foreach (OnHandSetupItem e in es)
                {
                    // Each selected item's Tag is cast to a sequence item and its Profile is
                    // copied by the model; the cache and GUI list are not touched here.
                    abs.CopySetup(((ITestSetupSequenceItem)e.Tag).Profile);
                }
            }
        }

        public void DeleteOnHandSetupItem()
        {
            lock (sync)
            {
                OnHandSetupItemCollection es = gui.GetSelectedItems();
                // Two or more selected items get the generic prompt; otherwise the prompt names
                // the list and the first selected item.
                if (es.Count >= 2 ? ConfirmDeletingSelectedItems() : ConfirmDeletingSelectedItems(abs.Name, es[0].Name))
                {
                    foreach (OnHandSetupItem e in es)
                    {
                        // Each item is looked up in the cache by its tag, and that one index is
                        // then used for both the cache and the GUI list; items not found are
                        // skipped.
                        int i = items.IndexOfTestTag(e);
                        if (i >= 0)
                        {
                            items.RemoveAt(i);
                            gui.RemoveListItemAt(i);
                            abs.Sequence.Remove((ITestSetupSequenceItem)e.Tag);
                        }
                    }
                }
            }
        }

        public void DeleteAllOnHandSetupItem()
        {
            lock (sync)
            {
                // Only the model's sequence changes here; the cache and GUI list keep their
                // entries until a later refresh finds the length mismatch.
                OnHandSetupItemCollection es = gui.GetItems();
                if (ConfirmDeletingAllItems(abs.Name))
                {
                    foreach (OnHandSetupItem e in es)
                    {
                        abs.Sequence.Remove((ITestSetupSequenceItem)e.Tag);
                    }
                }
            }
        }

        public void SetMessenger(IMessenger messenger)
        {
            this.messenger = messenger;
        }

        private bool ConfirmDeletingSelectedItems()
        {
            string instruction = resources.GetString("InstructionForDeletingSelectedItems");
            string message     = resources.GetString("ConfirmationForDeletingSelectedItems.NlsMessage");
            
            return Confirm(instruction, message);
        }

        private bool ConfirmDeletingSelectedItems(string group, string name)
        {
            string instruction = resources.GetString("InstructionForDeletingSelectedItems");
            string message     = resources.GetString("ConfirmationForDeletingSelectedItems");

            // The list name and item name fill the message's format arguments in that order.
            return Confirm(instruction, string.Format(message, group, name));
        }

        private bool ConfirmDeletingAllItems(string group)
        {
            string instruction = resources.GetString("InstructionForDeletingAllItems");
            string message     = resources.GetString("ConfirmationForDeletingAllItems");

            return Confirm(instruction, string.Format(message, group));
        }

        private bool Confirm(string instruction, string message)
        {
            // Cancel (Button2) is the default button, so pressing Enter or closing the box returns
            // false and nothing is deleted.
            return MessageBox.Show(message, instruction, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.OK;
        }

        private void ShowOnHandSetupList(object sender, EventArgs args)
        {
            ShowOnHandSetupList(false);
        }

        private void ShowOnHandSetupList(bool coercive)
        {
            lock (sync)
            {
                ITestSetupSequenceItem[] t = abs.Sequence.ToArray();

                using (new AutoRefBox(t))
                {
                    // With coercive false, the cache and GUI list are rebuilt only when
                    // TestConsistency finds the snapshot differs from the cache.
                    if (coercive || !TestConsistency(t))
                    {
                        items.Clear();
                        // Items are built from the snapshot in order, which keeps cache indices
                        // aligned with sequence indices before the whole cache goes to the GUI.
                        for (int i = 0; i < t.Length; i++) items.Add(new OnHandSetupItem(t[i]));
                        gui.AddRangeListItems(items);
                    }
                }
            }
        }

        private bool TestConsistency(ITestSetupSequenceItem[] setups)
        {
            // The cache matches only if the lengths are equal and, at every index, the entry has
            // the same object reference, checked state, profile name and key. For example, after a
            // drag swaps entries 0 and 1, the references at index 0 differ, so this returns false
            // and the list is rebuilt.
            if (setups.Length != items.Count) return false;

            for (int i = 0; i < setups.Length; i++)
            {
                ITestSetupSequenceItem setup = setups[i];

                if ((object)setup != items[i].Tag
                    || setup.Subjected != items[i].Subjected
                    || setup.Profile.Name != items[i].Name
                    || setup.Key != items[i].Key)
                {
                    return false;
                }
            }

            return true;
        }

        private void RecallItems(object sender, EventArgs args)
        {
            // Subscribers see this coordinator as the sender, not the GUI.
            onRecall(this, args);
        }

        private void ChangeSequence(object sender, ItemCheckEventArgs args)
        {
            abs.Sequence[args.Index].Subjected = args.NewValue.Equals(CheckState.Checked);
        }

        private void RenameItem(object sender, LabelEditEventArgs e)
        {
            lock (sync)
            {
                // WinForms gives a null Label when an edit ends with no change, so nothing is
                // renamed then.
                if (e.Label != null)
                {
                    try
                    {
                        // The model is renamed first; if it throws NlsException, the cache and GUI
                        // keep their old entries and CancelEdit restores the old label.
                        abs.RenameSetup(abs.Sequence[e.Item].Profile, e.Label);
                        // Rebuilding the item from the renamed model entry keeps the cached name
                        // equal to the profile name, so TestConsistency still matches.
                        items[e.Item] = new OnHandSetupItem(abs.Sequence[e.Item]);
                        gui.ReplaceListItem(items[e.Item], e.Item);
                    }
                    catch (NlsException impl)
                    {
                        messenger.Notify(impl);
                        e.CancelEdit = true;
                    }
                }
            }
        }

        private void DeleteItems(object sender, EventArgs args)
        {
            DeleteOnHandSetupItem();
        }

        private void SelectItem(object sender, EventArgs e)
        {
            onSelectChanged(this, e);
        }

        private void DragAndDropItem(object sender, DragAndDropEventArgs e)
        {
            lock (sync)
            {
                // Only sequence items are moved, and only when the indices differ; the cache is
                // left for a later refresh to rebuild.
                if (e.Source is ITestSetupSequenceItem)
                {
                    int s = e.SourceIndex;
                    int d = e.TargetIndex;
                    if (s != d) abs.Sequence.Move(s, d);
                }
            }
        }

        private void TemporaryUnlockSet(object sender, EventArgs e)
        {
            // Unlike recall and select, the lock requests forward the GUI's original sender.
            onTemporaryUnlockRequest(sender, e);
        }

        private void LockAgainSet(object sender, EventArgs e)
        {
            onLockAgainRequest(sender, e);
        }

        /// <summary>
        /// The no-op handler that every backing delegate starts with.
        /// </summary>
        private static void Fallback(object sender, EventArgs args)
        {
            // no action
        }

    }
}
