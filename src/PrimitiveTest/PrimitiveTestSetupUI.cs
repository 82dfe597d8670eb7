/*
 * Builds a page with a left panel (an instrument label above a list of test kinds), a splitter,
 * and a scrolling host on the right for one editor control. The host fills the list with
 * SetTestKinds and swaps the editor with ShowEditor. A user's pick in the list raises
 * TestKindSelected, but changes the code makes itself do not. Focus changes on the list are passed
 * on as SelectUIEnter and SelectUILeave, and Editable and SetAccountMenu both decide whether the
 * list is enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Profile;

namespace Agilent.B1500.Test.Operation.PrimitiveTest
{
	/// <summary>
	/// The classic test page: on the left the list of test kinds, on the right the editor of the
	/// working setup.
	/// </summary>
	public class PrimitiveTestSetupUI : UserControl, IPrimitiveTestSetupUI
	{
		private readonly Label instrumentLabel = new Label();
		private readonly ListBox selector = new ListBox();
		private readonly Panel selectorPanel = new Panel();
		private readonly Splitter splitter = new Splitter();
		private readonly Panel editorHost = new Panel();
		private Control editor;
		private bool editable = true;
		/// <summary>
		/// True while the code itself refills the list or sets its selection, so that
		/// Selector_SelectedIndexChanged raises no TestKindSelected.
		/// </summary>
		private bool filling;

		public PrimitiveTestSetupUI()
		{
			instrumentLabel.Dock = DockStyle.Top;
			instrumentLabel.Height = 22;
			instrumentLabel.TextAlign = ContentAlignment.MiddleLeft;
			selector.Dock = DockStyle.Fill;
			selector.IntegralHeight = false;
			selector.Name = "selector";
			selector.SelectedIndexChanged += Selector_SelectedIndexChanged;
			selector.Enter += (s, e) => SelectUIEnter?.Invoke(this, EventArgs.Empty);
			selector.Leave += (s, e) => SelectUILeave?.Invoke(this, EventArgs.Empty);
			selectorPanel.Dock = DockStyle.Left;
			selectorPanel.Width = 170;
			// WinForms docks the control added last first, so adding the label after the list lets
			// the label take the top edge and the list fill the rest.
			selectorPanel.Controls.Add(selector);
			selectorPanel.Controls.Add(instrumentLabel);
			splitter.Dock = DockStyle.Left;
			editorHost.Dock = DockStyle.Fill;
			editorHost.AutoScroll = true;
			// Added fill-first for the same reason: selectorPanel takes the left edge, the
			// splitter sits to its right, and editorHost fills what is left.
			Controls.Add(editorHost);
			Controls.Add(splitter);
			Controls.Add(selectorPanel);
			Name = "PrimitiveTestSetupUI";
			Size = new Size(795, 566);
		}

		public event EventHandler TestKindSelected;

		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest;

		/// <summary>
		/// Raised when the selector gets the focus.
		/// </summary>
		public event EventHandler SelectUIEnter;

		/// <summary>
		/// Raised when the selector loses the focus.
		/// </summary>
		public event EventHandler SelectUILeave;

		/// <summary>
		/// Gets or sets whether the tab page should scroll a focused control into view.
		/// </summary>
		public bool AutoScrollControlIntoView { get; set; }

		/// <summary>
		/// Gets the account state last given by the host.
		/// </summary>
		public MenuStateList.UserAccountState AccountState { get; private set; }

		public Control SelectorUI
		{
			get { return selectorPanel; }
		}

		public string SelectedTestKind
		{
			get { return selector.SelectedItem as string; }
			set
			{
				filling = true;
				// Null clears the selection; a name missing from the list also gives IndexOf -1
				// and clears it.
				selector.SelectedIndex = value == null ? -1 : selector.Items.IndexOf(value);
				filling = false;
			}
		}

		public bool Editable
		{
			get { return editable; }
			set
			{
				editable = value;
				// Unlike SetAccountMenu, this does not check write access, so whichever of the two
				// runs last decides the list's state.
				selector.Enabled = value;
			}
		}

		public void SetTestKinds(string instrument, string[] kinds)
		{
			filling = true;
			instrumentLabel.Text = instrument;
			selector.Items.Clear();
			selector.Items.AddRange(kinds);
			filling = false;
		}

		public void ShowEditor(Control editor)
		{
			// Passing the editor already shown, or null twice, does nothing, so the host is not
			// cleared and refilled.
			if (this.editor == editor)
			{
				return;
			}
			editorHost.Controls.Clear();
			this.editor = editor;
			if (editor != null)
			{
				editor.Dock = DockStyle.Fill;
				editorHost.Controls.Add(editor);
			}
		}

		public void RequestEditMenuChange(int[] list, IEditMenu menu)
		{
			EditMenuChangeRequest?.Invoke(list, menu);
		}

		public void FixedLayout(bool fixedLayout)
		{
			splitter.Enabled = !fixedLayout;
		}

		public void SetAccountMenu(MenuStateList.UserAccountState userAccountState)
		{
			AccountState = userAccountState;
			// The list stays enabled only when the page is editable and the account has write
			// access.
			selector.Enabled = editable && UserAccountControl.WriteAccess;
		}

		private void Selector_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index -1, as after a refill or a cleared selection, raises nothing.
			if (!filling && selector.SelectedIndex >= 0)
			{
				TestKindSelected?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
