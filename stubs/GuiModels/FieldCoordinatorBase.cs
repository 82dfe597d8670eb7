// Stand-in for Agilent.B1500.GuiModels.FieldCoordinatorBase (internal helper of the field coordinators): draws a field from its proxy and writes the user's text back on Enter or on leaving the field.
using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// What the text, numeric and descriptor field coordinators share. The field shows the
	/// proxy's value; when the user has changed the text and presses Enter or leaves the field,
	/// the text is written back through the proxy and the field is drawn again from it.
	/// Escape drops the edit. Redraw requests from other threads are passed to the UI thread.
	/// </summary>
	internal abstract class FieldCoordinatorBase : ITextFieldCoordinator
	{
		private readonly Control field;
		private readonly object owner;
		private string drawnText;
		private bool drawing;

		protected FieldCoordinatorBase(Control field, object owner)
		{
			this.field = field;
			this.owner = owner ?? field;
			field.KeyDown += this.Field_KeyDown;
			field.Leave += this.Field_Leave;
		}

		/// <summary>
		/// Writes every change the user types at once. Used by tool strip fields: clicking a tool
		/// strip button does not take the focus, so such a field is never left.
		/// </summary>
		public void CommitWhileTyping()
		{
			this.field.TextChanged += this.Field_TextChanged;
		}

		public IItemizer Itemizer { get; set; }

		public IMessenger Messenger { get; set; }

		public event EventHandler ValueChanged;

		/// <summary>The edited control (for strip fields, the hosted text box).</summary>
		protected Control Field
		{
			get { return this.field; }
		}

		/// <summary>True while the field itself writes text drawn from the proxy.</summary>
		protected bool Drawing
		{
			get { return this.drawing; }
		}

		public string FieldText
		{
			get { return this.field.Text; }
		}

		/// <summary>True when the user changed the text since it was last drawn from the proxy.</summary>
		public bool Modified
		{
			get { return this.HasProxy && this.drawnText != null && this.field.Text != this.drawnText; }
		}

		public void FocusField()
		{
			this.field.Focus();
			TextBoxBase textBox = this.field as TextBoxBase;
			if (textBox != null)
			{
				textBox.SelectAll();
			}
			ComboBox comboBox = this.field as ComboBox;
			if (comboBox != null && comboBox.DropDownStyle != ComboBoxStyle.DropDownList)
			{
				comboBox.SelectAll();
			}
		}

		/// <summary>
		/// Writes the user's text through the proxy when it changed. Returns false when the
		/// text was refused: the text stays for correction and the error is reported.
		/// </summary>
		public bool Commit()
		{
			if (!this.Modified || !this.CanWrite)
			{
				return true;
			}
			try
			{
				this.Write(this.field.Text);
			}
			catch (FormatException ex)
			{
				this.Report(ex);
				return false;
			}
			catch (OverflowException ex)
			{
				this.Report(ex);
				return false;
			}
			catch (Exception ex)
			{
				// The owner refused the value: show what it holds now.
				this.Report(ex);
				this.Redraw();
				return false;
			}
			this.Redraw();
			EventHandler handler = this.ValueChanged;
			if (handler != null)
			{
				handler(this.owner, EventArgs.Empty);
			}
			return true;
		}

		/// <summary>Draws the field from the proxy, on the UI thread.</summary>
		public void Redraw()
		{
			if (this.field.InvokeRequired)
			{
				this.field.BeginInvoke(new MethodInvoker(this.RedrawReporting));
				return;
			}
			this.Draw();
		}

		protected abstract bool HasProxy { get; }

		protected abstract bool CanWrite { get; }

		/// <summary>The text that shows the proxy's value.</summary>
		protected abstract string ReadText();

		/// <summary>Parses the text and sets it through the proxy (FormatException when it cannot be read).</summary>
		protected abstract void Write(string text);

		/// <summary>Hook for list fields, called before the text is drawn.</summary>
		protected virtual void BeforeDraw()
		{
		}

		protected void Draw()
		{
			if (!this.HasProxy)
			{
				return;
			}
			this.drawing = true;
			try
			{
				this.BeforeDraw();
				string text = this.ReadText() ?? string.Empty;
				this.field.Text = text;
				this.drawnText = this.field.Text;
			}
			finally
			{
				this.drawing = false;
			}
		}

		/// <summary>Sends the error to the messenger, or shows it in a message box when there is none.</summary>
		protected void Report(Exception ex)
		{
			IMessenger messenger = this.Messenger;
			if (messenger != null)
			{
				messenger.Notify(ex);
				return;
			}
			MessageBox.Show(this.field.FindForm(), ex.Message, "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		protected void ProxyChanged(object sender, EventArgs e)
		{
			this.Redraw();
		}

		private void RedrawReporting()
		{
			try
			{
				this.Draw();
			}
			catch (Exception ex)
			{
				this.Report(ex);
			}
		}

		private void Field_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				ComboBox comboBox = this.field as ComboBox;
				if (comboBox != null && comboBox.DroppedDown)
				{
					return;
				}
				e.Handled = true;
				e.SuppressKeyPress = true;
				if (this.Commit())
				{
					this.FocusField();
				}
			}
			else if (e.KeyCode == Keys.Escape && this.Modified)
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
				this.Redraw();
			}
		}

		private void Field_TextChanged(object sender, EventArgs e)
		{
			if (!this.drawing && this.Modified)
			{
				this.Commit();
			}
		}

		private void Field_Leave(object sender, EventArgs e)
		{
			this.Commit();
		}
	}
}
