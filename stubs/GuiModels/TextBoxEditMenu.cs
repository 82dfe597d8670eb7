// Stand-in helper of GuiModels: the Edit menu's commands (cut, copy, paste, delete, select all) acting on a text box.
using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Lets the window's Edit menu act on a text box while it is being edited: cut, copy and paste
	/// through the clipboard, delete of the selected text, select all and unselect all.
	/// Commands that have no meaning in a text box do nothing.
	/// </summary>
	public class TextBoxEditMenu : IEditMenu
	{
		private readonly TextBoxBase textBox;

		public TextBoxEditMenu(TextBoxBase textBox)
		{
			if (textBox == null)
			{
				throw new ArgumentNullException("textBox");
			}
			this.textBox = textBox;
		}

		/// <summary>The text box the commands act on.</summary>
		public TextBoxBase TextBox
		{
			get { return this.textBox; }
		}

		public void Cut()
		{
			if (!this.textBox.ReadOnly)
			{
				this.textBox.Cut();
			}
		}

		public void Copy()
		{
			this.textBox.Copy();
		}

		public void Paste()
		{
			if (!this.textBox.ReadOnly)
			{
				this.textBox.Paste();
			}
		}

		/// <summary>Deletes the selected text, or the character after the caret.</summary>
		public void Delete()
		{
			if (this.textBox.ReadOnly)
			{
				return;
			}
			int start = this.textBox.SelectionStart;
			int length = this.textBox.SelectionLength;
			if (length == 0 && start < this.textBox.TextLength)
			{
				length = 1;
			}
			if (length > 0)
			{
				this.textBox.Text = this.textBox.Text.Remove(start, length);
				this.textBox.SelectionStart = start;
			}
		}

		/// <summary>Clears the text.</summary>
		public void DeleteAll()
		{
			if (!this.textBox.ReadOnly)
			{
				this.textBox.Clear();
			}
		}

		public void SelectAll()
		{
			this.textBox.Focus();
			this.textBox.SelectAll();
		}

		public void UnSelectAll()
		{
			this.textBox.SelectionLength = 0;
		}

		/// <summary>Gives the focus back to the text box.</summary>
		public void Select()
		{
			this.textBox.Focus();
		}

		/// <summary>A text box has no rename; nothing to do.</summary>
		public void Rename()
		{
		}

		/// <summary>A text box has no extended command; nothing to do.</summary>
		public void Extended()
		{
		}

		/// <summary>A text box carries no flag; nothing to do.</summary>
		public void RemarkFlag()
		{
		}
	}
}
