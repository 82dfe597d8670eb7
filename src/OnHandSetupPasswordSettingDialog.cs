/*
 * Collects the current password, a new password and its confirmation in masked text boxes, and
 * checks them when the caller passes the stored hash to ChangePassword. The OK and Cancel buttons
 * only raise ClickedOk and ClickedCancel. Whoever subscribes decides whether to call
 * ChangePassword, read GetValueNewPassword and close the form. The overwrite flag is used in two
 * places: it disables the current-password box, and it skips the check of that box. All hashes are
 * lowercase hex MD5 of the Shift-JIS bytes of the text.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using System.Security.Cryptography;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Dialog that sets the password of a preset group. The user types the current password (only
	/// checked when the group is already locked and overwriting is off), the new password and its
	/// confirmation. The password is kept as the same MD5 hash that OnHandSetupPasswordInputDialog
	/// compares against.
	/// </summary>
	public class OnHandSetupPasswordSettingDialog
		: Form
	{
		/// <summary>
		/// OK raises this, and so does Enter through AcceptButton; nothing here checks the input or
		/// closes the form, so the subscriber must do both.
		/// </summary>
		internal event EventHandler ClickedOk;
		internal event EventHandler ClickedCancel;
		/// <summary>
		/// Replaced in OnLoad by a messenger built with this form; the one from the constructor
		/// serves only until the form loads.
		/// </summary>
		private IMessenger messageDialog;

		// hash of the new password, valid after ChangePassword returned true
		private string newPassword;

		// true lets the password be replaced without the current one (administrator)
		private bool overwrite;

		public OnHandSetupPasswordSettingDialog()
			: base()
		{
			InitializeComponent();
			oldPasswordTextBox.PasswordChar = '*';
			newPasswordTextBox.PasswordChar = '*';
			confirmPasswordTextBox.PasswordChar = '*';
			//initialization
			newPassword = string.Empty;
			overwrite = false;

			//create dialog
			messageDialog = new DefaultMessenger();
		}

		//show password setting gui by modal
		public void ShowGuiWsOperation()
		{
			// Clears the boxes so that a reused instance does not show the previous input.
			this.oldPasswordTextBox.Text = string.Empty;
			this.newPasswordTextBox.Text = string.Empty;
			this.confirmPasswordTextBox.Text = string.Empty;
			this.oldPasswordTextBox.Enabled = this.lblOldPassword.Enabled = !this.overwrite;
			this.Text = "Set Password";
			// Blocks until the form closes. Cancel has DialogResult.Cancel and closes it by
			// itself, while OK has no DialogResult, so the form stays open until the subscriber
			// closes it.
			this.ShowDialog();
		}

		/// <summary>
		/// With overwrite on, the current password is not asked for.
		/// </summary>
		public void SetOverwrite(bool value)
		{
			this.overwrite = value;
			this.oldPasswordTextBox.Enabled = this.lblOldPassword.Enabled = !value;
		}

		/// <summary>
		/// Checks the input against the current password hash (empty when the group is not locked).
		/// On success the new password's hash is kept for GetValueNewPassword and true is returned;
		/// otherwise the user is told why and false is returned.
		/// </summary>
		public bool ChangePassword(string value)
		{
			// A null hash is treated as empty, so the current password is not asked for.
			string current = (value == null) ? string.Empty : value;
			if (current != string.Empty && !this.overwrite) {
				// An exact string comparison, so the stored hash must also be lowercase hex to
				// match.
				if (this.ConvertMD5Hash(oldPasswordTextBox.Text) != current) {
					messageDialog.Notify("The current password is not correct.");
					this.ActiveControl = this.oldPasswordTextBox;
					return false;
				}
			}
			// The checks run in order, and only the first failure is reported and focused; an
			// empty new password can never be set.
			if (newPasswordTextBox.Text == string.Empty) {
				messageDialog.Notify("Enter a new password.");
				this.ActiveControl = this.newPasswordTextBox;
				return false;
			}
			if (newPasswordTextBox.Text != confirmPasswordTextBox.Text) {
				messageDialog.Notify("The new password and its confirmation do not match.");
				this.ActiveControl = this.confirmPasswordTextBox;
				return false;
			}

			// Updated only on success, so a failed attempt keeps the hash from the last successful
			// one.
			this.newPassword = this.ConvertMD5Hash(newPasswordTextBox.Text);
			return true;
		}

		/// <summary>
		/// The hash of the password accepted by the last successful ChangePassword.
		/// </summary>
		public string GetValueNewPassword()
		{
			// Empty until ChangePassword has returned true once.
			return this.newPassword;
		}

		//handler triggered clicking ok button
		private void buttonOK_Click(object sender, EventArgs e)
		{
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

		#region Events

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.messageDialog = new DefaultMessenger(this.FindForm(), true);
			// Focuses the first box the user can type in, which is the new-password box when
			// overwrite is on.
			this.ActiveControl = this.oldPasswordTextBox.Enabled ? this.oldPasswordTextBox : this.newPasswordTextBox;
		}

		#endregion

		#region private methods

		// Same hash as OnHandSetupPasswordInputDialog, so either dialog reads what the other wrote.
		private string ConvertMD5Hash(string source)
		{
			Encoding encoding = Encoding.GetEncoding("SHIFT_JIS");
			Byte[] sourceBytes = encoding.GetBytes(source);

			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
			Byte[] resultBytes = md5.ComputeHash(sourceBytes);

			StringBuilder builder = new StringBuilder();
			// Each byte becomes two lowercase hex digits (0x0A gives "0a"), so the 16-byte MD5
			// result gives a 32-character string.
			for (int i = 0; i < resultBytes.Length; i++) {
				builder.Append(resultBytes[i].ToString("x2"));
			}
			return builder.ToString();
		}

		#endregion

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblOldPassword = new System.Windows.Forms.Label();
			this.oldPasswordTextBox = new System.Windows.Forms.TextBox();
			this.lblNewPassword = new System.Windows.Forms.Label();
			this.newPasswordTextBox = new System.Windows.Forms.TextBox();
			this.lblConfirmPassword = new System.Windows.Forms.Label();
			this.confirmPasswordTextBox = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblOldPassword
			// 
			this.lblOldPassword.AutoSize = true;
			this.lblOldPassword.Location = new System.Drawing.Point(12, 14);
			this.lblOldPassword.Name = "lblOldPassword";
			this.lblOldPassword.TabIndex = 0;
			this.lblOldPassword.Text = "Current Password (if locked) :";
			// 
			// oldPasswordTextBox
			// 
			this.oldPasswordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.oldPasswordTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.oldPasswordTextBox.Location = new System.Drawing.Point(12, 32);
			this.oldPasswordTextBox.Name = "oldPasswordTextBox";
			this.oldPasswordTextBox.Size = new System.Drawing.Size(280, 21);
			this.oldPasswordTextBox.TabIndex = 1;
			// 
			// lblNewPassword
			// 
			this.lblNewPassword.AutoSize = true;
			this.lblNewPassword.Location = new System.Drawing.Point(12, 64);
			this.lblNewPassword.Name = "lblNewPassword";
			this.lblNewPassword.TabIndex = 2;
			this.lblNewPassword.Text = "New Password :";
			// 
			// newPasswordTextBox
			// 
			this.newPasswordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.newPasswordTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.newPasswordTextBox.Location = new System.Drawing.Point(12, 82);
			this.newPasswordTextBox.Name = "newPasswordTextBox";
			this.newPasswordTextBox.Size = new System.Drawing.Size(280, 21);
			this.newPasswordTextBox.TabIndex = 3;
			// 
			// lblConfirmPassword
			// 
			this.lblConfirmPassword.AutoSize = true;
			this.lblConfirmPassword.Location = new System.Drawing.Point(12, 114);
			this.lblConfirmPassword.Name = "lblConfirmPassword";
			this.lblConfirmPassword.TabIndex = 4;
			this.lblConfirmPassword.Text = "Confirm New Password :";
			// 
			// confirmPasswordTextBox
			// 
			this.confirmPasswordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.confirmPasswordTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.confirmPasswordTextBox.Location = new System.Drawing.Point(12, 132);
			this.confirmPasswordTextBox.Name = "confirmPasswordTextBox";
			this.confirmPasswordTextBox.Size = new System.Drawing.Size(280, 21);
			this.confirmPasswordTextBox.TabIndex = 5;
			// 
			// buttonOK
			// 
			this.buttonOK.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonOK.Location = new System.Drawing.Point(114, 168);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(86, 32);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonCancel.Location = new System.Drawing.Point(206, 168);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(86, 32);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// OnHandSetupPasswordSettingDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(304, 210);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.confirmPasswordTextBox);
			this.Controls.Add(this.lblConfirmPassword);
			this.Controls.Add(this.newPasswordTextBox);
			this.Controls.Add(this.lblNewPassword);
			this.Controls.Add(this.oldPasswordTextBox);
			this.Controls.Add(this.lblOldPassword);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OnHandSetupPasswordSettingDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set Password";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblOldPassword;
		private System.Windows.Forms.TextBox oldPasswordTextBox;
		private System.Windows.Forms.Label lblNewPassword;
		private System.Windows.Forms.TextBox newPasswordTextBox;
		private System.Windows.Forms.Label lblConfirmPassword;
		private System.Windows.Forms.TextBox confirmPasswordTextBox;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		#endregion
	}
}
