// Stand-in helper of GuiModels: the soft-key strip that shows an itemizer's items as keys and reports the key pressed.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Shows the items of the current page of an <see cref="ItemizerBase"/> as keys (with page
	/// keys when the items fill several pages). Pressing a key picks its item
	/// (<see cref="ItemizerBase.SelectOnPage"/>). The keys never take the focus, so the list that
	/// offered the items keeps it.
	/// </summary>
	public class SoftKeyPanel : FlowLayoutPanel
	{
		private ItemizerBase itemizer;

		public SoftKeyPanel()
		{
			this.FlowDirection = FlowDirection.LeftToRight;
			this.WrapContents = false;
			this.Height = 34;
		}

		/// <summary>The itemizer whose items are shown; null shows no keys.</summary>
		public ItemizerBase Itemizer
		{
			get { return this.itemizer; }
			set
			{
				if (this.itemizer != null)
				{
					this.itemizer.ItemsChanged -= new EventHandler(this.itemizer_ItemsChanged);
				}
				this.itemizer = value;
				if (this.itemizer != null)
				{
					this.itemizer.ItemsChanged += new EventHandler(this.itemizer_ItemsChanged);
				}
				this.Rebuild();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.itemizer != null)
			{
				this.itemizer.ItemsChanged -= new EventHandler(this.itemizer_ItemsChanged);
				this.itemizer = null;
			}
			base.Dispose(disposing);
		}

		private void itemizer_ItemsChanged(object sender, EventArgs e)
		{
			if (this.IsDisposed)
			{
				return;
			}
			if (this.IsHandleCreated)
			{
				// Later, through the queue: the change may come from another thread, or from a
				// key of this panel that is still handling its click.
				this.BeginInvoke(new MethodInvoker(this.Rebuild));
			}
			else
			{
				this.Rebuild();
			}
		}

		private void Rebuild()
		{
			this.SuspendLayout();
			while (this.Controls.Count > 0)
			{
				Control old = this.Controls[0];
				this.Controls.RemoveAt(0);
				old.Dispose();
			}
			if (this.itemizer != null)
			{
				int page = this.itemizer.CurrentPage;
				int pages = this.itemizer.PageCount;
				if (pages > 1)
				{
					this.Controls.Add(this.NewKey("<", page > 1, delegate { this.itemizer.CurrentPage = page - 1; }));
				}
				object[] items = this.itemizer.ItemsOnPage;
				for (int index = 0; index < items.Length; index++)
				{
					int position = index;
					string text = Convert.ToString(items[index]);
					this.Controls.Add(this.NewKey(text, true, delegate { this.itemizer.SelectOnPage(position); }));
				}
				if (pages > 1)
				{
					this.Controls.Add(this.NewKey(">", page < pages, delegate { this.itemizer.CurrentPage = page + 1; }));
				}
			}
			this.ResumeLayout(true);
		}

		private NonSelectableButton NewKey(string text, bool enabled, EventHandler pressed)
		{
			NonSelectableButton key = new NonSelectableButton();
			key.Text = text;
			key.AutoSize = true;
			key.MinimumSize = new Size(text.Length <= 1 ? 28 : 80, 28);
			key.Enabled = enabled;
			key.UseVisualStyleBackColor = true;
			key.OnClicked += pressed;
			return key;
		}
	}
}
