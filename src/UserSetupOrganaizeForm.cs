/*
 * Provides the preset-group organize form and the editor that ties it to an on-hand setup list
 * set. The form holds a list-set panel, a move/copy panel and a Close button that only hides it.
 * The editor builds the form once and pairs each panel with a sub-editor that shares the same list
 * set. It forwards itemizers and messengers to the sub-editors, and refreshes the move/copy side
 * whenever the list-set editor reports a preset group change. While a rename is in progress, it
 * turns off closing by Enter and Esc.
 */
using System;
using System.Windows.Forms;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
	#region Outer User Setup Organaize Form Editor

	public partial class OnHandSetupOrganaizeForm
		: AutoForm
	{
		private OnHandSetupListSetOperationUI onHandSetupListSetUI;
		private OnHandSetupMoveCopyUI onHandSetupMoveCopyUI;

		public OnHandSetupOrganaizeForm()
			: base()
		{
			this.InitializeComponent();
		}

		public OnHandSetupListSetOperationUI OhlsSetOpeUI
		{
			get { return this.onHandSetupListSetUI; }
		}

		public OnHandSetupMoveCopyUI MoveCopyUI
		{
			get { return this.onHandSetupMoveCopyUI; }
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Keeps the button centered horizontally. At width 739 with an 86-pixel button, Left
			// is (739 - 86) / 2 = 326.
			this.closeButton.Left = (this.ClientSize.Width - this.closeButton.Width) / 2;
		}

		public void EnableCloseButton(bool enable)
		{
			// With Accept and Cancel cleared, Enter and Esc no longer trigger Close, but clicking
			// the button still does.
			this.AcceptButton = (enable) ? this.closeButton : null;
			this.CancelButton = (enable) ? this.closeButton : null;
		}

		public void SetItemizer(IItemizer itemizer)
		{
			this.onHandSetupMoveCopyUI.SetItemizer(itemizer);
		}

		private void closeButton_Click(object sender, System.EventArgs e)
		{
			// Hiding ends ShowDialog but keeps the form, so ShowForm can show the same instance
			// again until the editor disposes it.
			this.Hide();
		}
	}

	public class OnHandSetupOrganizeFormEditor
		: SingleAutoRefHolder, IItemizing, IMessaging
	{
		private IOnhandSetupListSet listSet;
		private OnHandSetupOrganaizeForm form;
		private OnHandSetupListSetOpeUIEditor listSetEditor;
		private OnHandSetupMoveCopyUIEditor moveCopyEditor;

		public OnHandSetupOrganizeFormEditor(IOnhandSetupListSet listSet)
			: base(listSet)
		{
			// The base constructor receives listSet before this null check runs.
			if (listSet == null)
				throw new ArgumentNullException();
			this.listSet = listSet;
			this.form = new OnHandSetupOrganaizeForm();
			// Both sub-editors receive the same list set and their matching panel from the form.
			this.listSetEditor = new OnHandSetupListSetOpeUIEditor(listSet, this.form.OhlsSetOpeUI);
			this.listSetEditor.PresetGroupChanged += new EventHandler(this.listSetEditor_PresetGroupChanged);
			this.moveCopyEditor = new OnHandSetupMoveCopyUIEditor(listSet, this.form.MoveCopyUI);
			this.moveCopyEditor.OnRenameStart += new EventHandler(memCopyEditor_RenameStart);
			this.moveCopyEditor.OnRenameEnd += new EventHandler(memCopyEditor_RenameEnd);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				// Handlers are removed before the move/copy editor is disposed.
				this.moveCopyEditor.OnRenameStart -= new EventHandler(this.memCopyEditor_RenameStart);
				this.moveCopyEditor.OnRenameEnd -= new EventHandler(this.memCopyEditor_RenameEnd);
				this.moveCopyEditor.Dispose();
				this.listSetEditor.Dispose();
				this.form.Dispose();
			}
			base.Dispose(disposing);
		}

		public void SetItemizer(IItemizer itemizer)
		{
			this.moveCopyEditor.SetItemizer(itemizer);
			this.form.SetItemizer(itemizer);
		}

		public void SetMessenger(IMessenger messenger)
		{
			this.listSetEditor.SetMessenger(messenger);
			this.moveCopyEditor.SetMessenger(messenger);
		}

		public void ShowForm()
		{
			this.form.ShowDialog();
		}

		public void Refresh(IOnhandSetupListSet listSet)
		{
			// The field is replaced first, so later preset group changes refresh with the new set;
			// both sub-editors are then refreshed.
			this.RenewAutoRef(this.listSet = listSet);
			this.listSetEditor.Refresh(listSet);
			this.moveCopyEditor.Refresh(listSet);
		}

		private void listSetEditor_PresetGroupChanged(object sender, System.EventArgs e)
		{
			// Reads the field, so the refresh always uses the list set from the latest Refresh
			// call.
			this.moveCopyEditor.Refresh(this.listSet);
		}

		private void memCopyEditor_RenameStart(object sender, System.EventArgs e)
		{
			// Rename start and end switch the Enter and Esc shortcuts off and back on.
			form.EnableCloseButton(false);
		}

		private void memCopyEditor_RenameEnd(object sender, System.EventArgs e)
		{
			form.EnableCloseButton(true);
		}
	}

	#endregion
}
