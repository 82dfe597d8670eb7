/*
 * Shows the password dialog modally and reports whether the entered password matched the expected
 * value. The form's OK and Cancel events are wired to handlers that set checkResult, and
 * ShowGuiAsModal reads it once ShowGuiWsOperation returns.
 */
using System;
using Agilent.B1500.InterOpModels;

namespace Agilent.B1500.Test.Operation
{
	internal class OnHandSetupPasswordInput
		: SingleAutoRefHolder
	{
		private OnHandSetupPasswordInputDialog form;
		private string password;

		// true if okay by passsword check
		private bool checkResult;

		/// <summary>
		/// argPassword is the expected value, which the form's CheckPassword compares with its hash
		/// of the typed text.
		/// </summary>
		public OnHandSetupPasswordInput(OnHandSetupPasswordInputDialog argForm, string argPassword) : base(argPassword)
		{
			//check arguments
			if (argForm == null) {
				throw new System.ArgumentException("Null Argument");
			}
			form = argForm;
			password = argPassword;

			//initialize event handler
			form.ClickedOk += new EventHandler(this.clickedOk);
			form.ClickedCancel += new EventHandler(this.clickedCancel);
			checkResult = false;
		}

		//execute input password
		public bool ShowGuiAsModal(string argPassword, string name)
		{
			// Resetting the flag stops a success from an earlier call carrying over.
			password = argPassword;
			checkResult = false;
			form.ShowGuiWsOperation(name);
			return checkResult;
		}

		//forms eventhandler(ok button clicked)
		private void clickedOk(object sender, EventArgs e)
		{
			// On a mismatch the form stays open, so the user can try again.
			if (form.CheckPassword(password)) {
				form.Close();
				checkResult = true;
			}
		}

		//forms eventhandler(cancel button clicked)
		private void clickedCancel(object sender, EventArgs e)
		{
			checkResult = false;
			form.Close();
		}
	}
}
