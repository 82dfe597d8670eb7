/*
 * Dialog that asks for a password and checks its hash against an expected value. The OK and Cancel
 * clicks raise ClickedOk and ClickedCancel. The OK button has no DialogResult, so the dialog stays
 * open on OK until a subscriber closes it. The Cancel button's DialogResult closes the modal
 * dialog even when no subscriber is attached. CheckPassword hashes the text box contents, not the
 * value kept by the coordinator.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using System.Security.Cryptography;
using System.Resources;

namespace Agilent.B1500.Test.Operation
{
	public partial class OnHandSetupPasswordInputDialog
		: Form
	{
		private IStringTextFieldCoordinator strCoordinator;

		internal event EventHandler ClickedOk;
		internal event EventHandler ClickedCancel;
		private IMessenger messageDialog;
		private string password;
		private string inputPassword;

		private ResourceManager resources;

		public OnHandSetupPasswordInputDialog()
			: base()
		{
			InitializeComponent();
			passwordTextBox.PasswordChar = '*';
			//initialization
			password = string.Empty;
			inputPassword = string.Empty;

			//data coordinator
			strCoordinator = passwordTextBox.Coordinator;
			// The coordinator's setter and getter store and return the typed text in
			// inputPassword; GetCandidates supplies no candidates.
			strCoordinator.Proxy = new StringProxy(SetValue, GetValue, null, null, GetCandidates);;

			//create dialog
			messageDialog = new DefaultMessenger();
			// Supplies the localized error message that CheckPassword shows on a mismatch.
			this.resources = new ResourceManager(typeof(OnHandSetupPasswordInputDialog));
		}

		//show workspace operation gui by modal
		public void ShowGuiWsOperation(string name)
		{
			// A null or empty name gives the generic prompt; any other name is put into the
			// message.
			if (string.IsNullOrEmpty(name)){
				lblMessage.Text = "Enter Favorite Group Password : ";
			}
			else {
				lblMessage.Text = String.Format("Enter Password for {0} :", name);
			}
			// Clearing both values makes a reopened dialog start empty.
			this.password = string.Empty;
			this.passwordTextBox.Text = string.Empty;
			this.Text = "Enter Password";
			this.ShowDialog(); 

		}
		//handler triggered clicking ok button  
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The event may have no subscribers, so it is raised only when one is attached.
			if (ClickedOk != null) {
				ClickedOk(this, e);
			}

		}

		//handler triggered clicking cancel button
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			if (ClickedCancel != null) {
				ClickedCancel(this, e);
			}

		}

		public bool CheckPassword(string value)
		{
			this.password = this.ConvertMD5Hash(passwordTextBox.Text);
			// value must be the same lowercase hex text that ConvertMD5Hash produces; the
			// comparison is ordinal and case-sensitive.
			if (this.password != value) {
				string message = this.resources.GetString("OnHandSetupPasswordInputPasswordError.NlsMessage");
				messageDialog.Notify(message);
				return false;
			}
		
			return true;
		}


		#region Events

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Replaces the messenger created in the constructor with one tied to this form.
			this.messageDialog = new DefaultMessenger(this.FindForm(), true);
			FieldLabelTraits labelTraits = new FieldLabelTraits();
			labelTraits.ApplyTo(this.lblMessage);
		}

		#endregion

		private void passwordTextBox_TextChanged(object sender, EventArgs e)
		{
		}

		#region private methodishClient

		/// <summary>
		/// Encodes the text as Shift_JIS, hashes it with MD5 and writes each of the 16 digest bytes
		/// as two lowercase hex digits, so the result is 32 characters long; a byte 0x0A, for
		/// example, becomes "0a".
		/// </summary>
		private string ConvertMD5Hash(string source)
		{
			// 厳密にはシフトJIS
			Encoding encoding = Encoding.GetEncoding("SHIFT_JIS");
			Byte[] sourceBytes = encoding.GetBytes(source);

			System.Security.Cryptography.MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
			Byte[] resultBytes = md5.ComputeHash(sourceBytes);

			StringBuilder builder = new StringBuilder();
			for (int i = 0; i < resultBytes.Length; i++){
				builder.Append(resultBytes[i].ToString("x2"));
			}
			return builder.ToString();
		}

		#endregion

		#region Inplement for IStringCoordinater
		private void SetValue(string text)
		{
			this.inputPassword = text;
		}

		private string GetValue()
		{
			return this.inputPassword;
		}

		private string[] GetCandidates()
		{
			return null;
		}

		#endregion

		private void OnHandSetupPasswordInputDialog_Load(object sender, EventArgs e)
		{
			// Puts focus on the password box when the dialog loads, so typing goes there at once.
			this.ActiveControl = this.passwordTextBox;
		}
	}
}
