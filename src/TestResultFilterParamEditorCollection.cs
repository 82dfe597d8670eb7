using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Scrolling panel holding the rows (TestResultFilterParamEditor) of the result filter, one
	/// under the other, in filter order. One row at a time is the current one; Delete, Up and Down
	/// act on it. The first row has no join (And/Or) and no group.
	/// </summary>
	public class TestResultFilterParamEditorCollection : Panel, ITestResultFilterParamEditorCollectionUI
	{
		private List<TestResultFilterParamEditor> editors;
		private int currentIndex;
		private ParamEditEventHandler objectTypeChanged;

		public TestResultFilterParamEditorCollection()
		{
			this.editors = new List<TestResultFilterParamEditor>();
			this.currentIndex = -1;
			this.AutoScroll = true;
		}

		#region ITestResultFilterParamEditorCollectionUI

		/// <summary>
		/// Raised when a row is clicked; that row has become the current one.
		/// </summary>
		public event ParamEditEventHandler ItemClicked;

		/// <summary>
		/// Raised when the object kind of any row changes; the sender is that row.
		/// </summary>
		public event ParamEditEventHandler ObjectType_Changed
		{
			add { this.objectTypeChanged += value; }
			remove { this.objectTypeChanged -= value; }
		}

		/// <summary>
		/// Number of rows.
		/// </summary>
		public int Count
		{
			get { return this.editors.Count; }
		}

		public ITestResultFilterParamEditorUI this[int index]
		{
			get { return this.editors[index]; }
		}

		/// <summary>
		/// The current row, or null when there is none.
		/// </summary>
		public ITestResultFilterParamEditorUI CurrentEditor
		{
			get { return (this.currentIndex >= 0) ? this.editors[this.currentIndex] : null; }
		}

		/// <summary>
		/// Index of the current row, -1 when there is none.
		/// </summary>
		public int CurrentIndex
		{
			get { return this.currentIndex; }
		}

		/// <summary>
		/// Makes the row at index the current one and clears the mark of all others. An index
		/// outside the rows leaves no row current.
		/// </summary>
		public void SelectSingleEditor(int index)
		{
			this.currentIndex = (index >= 0 && index < this.editors.Count) ? index : -1;
			for (int i = 0; i < this.editors.Count; i++)
			{
				this.editors[i].Selected = (i == this.currentIndex);
			}
			if (this.currentIndex >= 0)
			{
				this.ScrollControlIntoView(this.editors[this.currentIndex]);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return this.editors.GetEnumerator();
		}

		#endregion

		#region row operations

		/// <summary>
		/// Removes every row.
		/// </summary>
		public void Reset()
		{
			this.SuspendLayout();
			try
			{
				while (this.editors.Count > 0)
				{
					this.RemoveEditor(this.editors.Count - 1);
				}
				this.currentIndex = -1;
			}
			finally
			{
				this.ResumeLayout(true);
			}
		}

		/// <summary>
		/// Appends a row and makes it the current one.
		/// </summary>
		public void Add(TestResultFilterParamEditor editor)
		{
			if (editor == null)
			{
				throw new ArgumentNullException("editor");
			}
			editor.Enter += new EventHandler(this.editor_Enter);
			editor.ItemClicked += (sender, e) =>
			{
				this.SelectSingleEditor(this.editors.IndexOf(editor));
				if (this.ItemClicked != null)
				{
					this.ItemClicked(sender, e);
				}
			};
			// Relayed with the row as sender.
			editor.ObjectType_Changed += (sender, e) =>
			{
				if (this.objectTypeChanged != null)
				{
					this.objectTypeChanged(sender, e);
				}
			};
			this.editors.Add(editor);
			this.Controls.Add(editor);
			this.Arrange();
			this.SelectSingleEditor(this.editors.Count - 1);
		}

		/// <summary>
		/// Removes the row at index; the row after it (or else the one before) becomes current.
		/// </summary>
		public void RemoveAt(int index)
		{
			if (index < 0 || index >= this.editors.Count)
			{
				return;
			}
			this.RemoveEditor(index);
			this.Arrange();
			this.SelectSingleEditor(Math.Min(index, this.editors.Count - 1));
		}

		/// <summary>
		/// Moves the row at index by offset places (-1 up, +1 down), staying within the rows. The
		/// moved row stays current.
		/// </summary>
		public void Move(int index, int offset)
		{
			if (index < 0 || index >= this.editors.Count)
			{
				return;
			}
			int target = Math.Max(0, Math.Min(this.editors.Count - 1, index + offset));
			if (target == index)
			{
				return;
			}
			TestResultFilterParamEditor editor = this.editors[index];
			this.editors.RemoveAt(index);
			this.editors.Insert(target, editor);
			this.Arrange();
			this.SelectSingleEditor(target);
		}

		#endregion

		#region private methods

		private void RemoveEditor(int index)
		{
			TestResultFilterParamEditor editor = this.editors[index];
			editor.Enter -= new EventHandler(this.editor_Enter);
			this.editors.RemoveAt(index);
			this.Controls.Remove(editor);
			editor.Dispose();
		}

		/// <summary>
		/// Places the rows one under the other in list order; only rows after the first take a
		/// join.
		/// </summary>
		private void Arrange()
		{
			this.SuspendLayout();
			try
			{
				int y = this.AutoScrollPosition.Y;
				for (int i = 0; i < this.editors.Count; i++)
				{
					TestResultFilterParamEditor editor = this.editors[i];
					editor.Location = new Point(this.AutoScrollPosition.X, y);
					editor.TabIndex = i;
					editor.SetAndOrEnable(i > 0);
					y += editor.Height;
				}
			}
			finally
			{
				this.ResumeLayout(true);
			}
		}

		// A click into a row (its mark or any of its fields) makes it the current one.
		private void editor_Enter(object sender, EventArgs e)
		{
			int index = this.editors.IndexOf(sender as TestResultFilterParamEditor);
			if (index >= 0 && index != this.currentIndex)
			{
				this.SelectSingleEditor(index);
			}
		}

		#endregion
	}
}
