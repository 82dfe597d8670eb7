/*
 * Shows the password-setting dialog modally and reports whether a password change went through. OK
 * closes the form and sets workspaceProcessed only when form.ChangePassword accepts the stored
 * password. Cancel clears the flag and closes the form. ShowGuiAsModal returns the flag after the
 * dialog ends.
 */
using System;
using Agilent.B1500.InterOpModels;

namespace Agilent.B1500.Test.Operation
{
	internal class OnHandSetupPasswordSetting
		: SingleAutoRefHolder
	{
		private OnHandSetupPasswordSettingDialog form;
		private string password;
		private bool workspaceProcessed;
		private bool overwrite;

		public OnHandSetupPasswordSetting(OnHandSetupPasswordSettingDialog argForm, string argPassword)
			: base(argPassword)
		{
			//initialize variable
			this.form = argForm;
			// The stored password is what clickedOk later passes to ChangePassword; ShowGuiAsModal
			// replaces it.
			this.password = argPassword;

			//initialize event handler
			this.form.ClickedOk += new EventHandler(this.clickedOk);
			this.form.ClickedCancel += new EventHandler(this.clickedCancel);
		}

		//execute input password
		public bool ShowGuiAsModal(string argPassword)
		{
			password = argPassword;
			// Reset before showing, so a result from an earlier run cannot carry over.
			this.workspaceProcessed = false;
			form.ShowGuiWsOperation();
			return this.workspaceProcessed;
		}

		//forms eventhandler(ok button clicked)
		private void clickedOk(object sender, EventArgs e)
		{
			// When ChangePassword returns false the dialog stays open, and the flag stays false.
			if (form.ChangePassword(password)) {
				this.workspaceProcessed = true;
				form.Close();
			}
		}

		//forms eventhandler(cancel button clicked)
		private void clickedCancel(object sender, EventArgs e)
		{
			this.workspaceProcessed = false;
			form.Close();
		}

		/// <summary>
		/// Keeps the flag and forwards it to the dialog.
		/// </summary>
		public void SetOverwrite(bool value)
		{
			this.overwrite = value;
			form.SetOverwrite(this.overwrite);
		}
	}
}
