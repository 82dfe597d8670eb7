/*
 * Builds the application test page from docked WinForms controls: a category list on the left, the
 * definition list view on top with a debug mode box, and a host panel below that takes the
 * editor's control. SetDefinitions stores the definitions and rebuilds the category list, and
 * FillLibrary shows those of the chosen category. The filling flag is set while the code itself
 * changes a selection or the debug box, so the change events this triggers are not passed on as
 * user actions. Locking is split into editable, set through Editable, and writeAccess, read from
 * the user account; the editor area needs both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.Profile;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Operation.ApplicationTest
{
	/// <summary>
	/// The application test page: the category list on the left (the select panel), the library
	/// of definitions on top and the editor of the working setup below.
	/// </summary>
	public class ApplicationTestSetupCoordinatorUI : UserControl, IApplicationTestSetupCoordinatorUI
	{
		/// <summary>
		/// Restored by SetDefault; the splitter distance is the library's height in pixels.
		/// </summary>
		private const int DefaultSelectPanelWidth = 113;
		private const int DefaultSplitterDistance = 150;
		/// <summary>
		/// First entry of the category list; choosing it shows every definition.
		/// </summary>
		private const string AllCategories = "(All)";
		private readonly ListBox categoryList = new ListBox();
		private readonly Splitter categorySplitter = new Splitter();
		private readonly Splitter librarySplitter = new Splitter();
		private readonly ListView library = new ListView();
		private readonly ImageList largeImages = new ImageList();
		private readonly ImageList smallImages = new ImageList();
		private readonly CheckBox debugBox = new CheckBox();
		private readonly Panel editorHost = new Panel();
		/// <summary>
		/// Full list last given to SetDefinitions; the chosen category filters it for display.
		/// </summary>
		private IApplicationTestDescriptor[] definitions = new IApplicationTestDescriptor[0];
		private Control editor;
		private bool editable = true;
		private bool writeAccess = true;
		/// <summary>
		/// True while the code changes the lists or the box itself; the handlers check it to tell
		/// their own changes from user input.
		/// </summary>
		private bool filling;

		public ApplicationTestSetupCoordinatorUI()
		{
			categoryList.Dock = DockStyle.Left;
			categoryList.Width = DefaultSelectPanelWidth;
			categoryList.IntegralHeight = false;
			categoryList.Name = "categoryList";
			// Picking a category refills the library; SetDefinitions holds this back through
			// filling until the category list is rebuilt.
			categoryList.SelectedIndexChanged += (s, e) => FillLibrary();
			categorySplitter.Dock = DockStyle.Left;
			largeImages.ImageSize = new Size(32, 32);
			// Each image list holds a single icon at index 0, which every library item uses.
			largeImages.Images.Add(MakeIcon(32));
			smallImages.ImageSize = new Size(16, 16);
			smallImages.Images.Add(MakeIcon(16));
			library.Dock = DockStyle.Top;
			library.Height = DefaultSplitterDistance;
			library.LargeImageList = largeImages;
			library.SmallImageList = smallImages;
			library.View = View.LargeIcon;
			library.MultiSelect = false;
			library.HideSelection = false;
			library.Name = "library";
			library.SelectedIndexChanged += Library_SelectedIndexChanged;
			ContextMenu menu = new ContextMenu();
			menu.MenuItems.Add("Large Icons", (s, e) => LargeIconsRequested?.Invoke(this, EventArgs.Empty));
			menu.MenuItems.Add("Small Icons", (s, e) => SmallIconsRequested?.Invoke(this, EventArgs.Empty));
			menu.MenuItems.Add("-");
			menu.MenuItems.Add("Open Test Definition...", (s, e) => DefinitionOpenRequested?.Invoke(this, EventArgs.Empty));
			// Activating an item raises the same open request as the menu entry.
			library.ItemActivate += (s, e) => DefinitionOpenRequested?.Invoke(this, EventArgs.Empty);
			library.ContextMenu = menu;
			debugBox.Text = "Debug mode";
			debugBox.Dock = DockStyle.Top;
			debugBox.Name = "debugBox";
			debugBox.CheckedChanged += (s, e) =>
			{
				if (!filling)
				{
					DebugModeChanged?.Invoke(this, EventArgs.Empty);
				}
			};
			editorHost.Dock = DockStyle.Fill;
			librarySplitter.Dock = DockStyle.Top;
			// Docked controls are laid out from the last added to the first, so the category list
			// takes the left edge, the library the top of the rest, and the editor host fills what
			// remains.
			Controls.Add(editorHost);
			Controls.Add(debugBox);
			Controls.Add(librarySplitter);
			Controls.Add(library);
			Controls.Add(categorySplitter);
			Controls.Add(categoryList);
			Name = "ApplicationTestSetupCoordinatorUI";
			Size = new Size(795, 566);
		}

		public event EventHandler DefinitionSelected;

		public event EventHandler LargeIconsRequested;

		public event EventHandler SmallIconsRequested;

		public event EventHandler DebugModeChanged;

		public event EventHandler DefinitionOpenRequested;

		public IApplicationTestDescriptor SelectedDefinition
		{
			get
			{
				// Null when nothing is selected; MultiSelect is off, so at most one item is
				// selected.
				return library.SelectedItems.Count > 0 ? (IApplicationTestDescriptor)library.SelectedItems[0].Tag : null;
			}
			set
			{
				// Only the item whose Tag is the same object gets selected; null or an unlisted
				// value deselects all, and filling keeps this from raising DefinitionSelected.
				filling = true;
				foreach (ListViewItem item in library.Items)
				{
					item.Selected = item.Tag == value;
				}
				filling = false;
			}
		}

		public bool DebugMode
		{
			get { return debugBox.Checked; }
			set
			{
				// Setting it from code does not raise DebugModeChanged.
				filling = true;
				debugBox.Checked = value;
				filling = false;
			}
		}

		public bool Editable
		{
			get { return editable; }
			set
			{
				editable = value;
				library.Enabled = value;
				categoryList.Enabled = value;
				// For example editable true without write access keeps the lists usable but the
				// editor area disabled.
				editorHost.Enabled = value && writeAccess;
			}
		}

		public int SelectPanelWidth
		{
			get { return categoryList.Width; }
			set { categoryList.Width = value; }
		}

		public int SplitterDistance
		{
			get { return library.Height; }
			set
			{
				// Zero or negative heights are ignored.
				if (value > 0)
				{
					library.Height = value;
				}
			}
		}

		/// <summary>
		/// Gets whether the library shows large icons.
		/// </summary>
		public bool LargeIcons
		{
			get { return library.View == View.LargeIcon; }
		}

		public void SetDefinitions(IApplicationTestDescriptor[] definitions)
		{
			// The old selection and category are read first so they can be restored once the lists
			// are rebuilt.
			IApplicationTestDescriptor selected = SelectedDefinition;
			this.definitions = definitions ?? new IApplicationTestDescriptor[0];
			string category = categoryList.SelectedItem as string;
			filling = true;
			categoryList.Items.Clear();
			categoryList.Items.Add(AllCategories);
			// Categories are distinct and sorted, with null counted as empty; for example B, A,
			// null, A gives (All), "", A, B.
			foreach (string c in this.definitions.Select(d => d.Category ?? string.Empty).Distinct().OrderBy(c => c))
			{
				categoryList.Items.Add(c);
			}
			// A category that no longer exists falls back to index 0, which is (All).
			int index = category == null ? 0 : categoryList.Items.IndexOf(category);
			categoryList.SelectedIndex = index < 0 ? 0 : index;
			filling = false;
			// filling is cleared first, otherwise FillLibrary would return at once.
			FillLibrary();
			// Reselects the old definition object if it is still listed.
			SelectedDefinition = selected;
		}

		public void ShowEditor(Control editor)
		{
			// Showing the same control again does nothing, so it is not removed and added back.
			if (this.editor == editor)
			{
				return;
			}
			// Clear only removes the old control; disposing it is left to the caller.
			editorHost.Controls.Clear();
			this.editor = editor;
			if (editor != null)
			{
				editor.Dock = DockStyle.Fill;
				editorHost.Controls.Add(editor);
			}
		}

		public void CategoryVisible(bool categoryChecked, bool libraryChecked)
		{
			categoryList.Visible = categoryChecked;
			categorySplitter.Visible = categoryChecked;
			library.Visible = libraryChecked;
			librarySplitter.Visible = libraryChecked;
		}

		public void LibraryVisible(bool categoryChecked, bool libraryChecked)
		{
			CategoryVisible(categoryChecked, libraryChecked);
		}

		public void SetIconViewStyle(bool largeIcons)
		{
			// Any value but true gives SmallIcon; LargeIcons reads the view back.
			library.View = largeIcons ? View.LargeIcon : View.SmallIcon;
		}

		public void SetDefault()
		{
			SelectPanelWidth = DefaultSelectPanelWidth;
			SplitterDistance = DefaultSplitterDistance;
			CategoryVisible(true, true);
		}

		public void FixedLayout(bool fixedLayout)
		{
			categorySplitter.Enabled = !fixedLayout;
			librarySplitter.Enabled = !fixedLayout;
		}

		public void SetAccountMenu()
		{
			// Running the Editable setter again applies the new write access without changing
			// editable.
			writeAccess = UserAccountControl.WriteAccess;
			Editable = editable;
		}

		private void FillLibrary()
		{
			// Skipped while SetDefinitions rebuilds the category list; it calls FillLibrary itself
			// afterwards.
			if (filling)
			{
				return;
			}
			string category = categoryList.SelectedItem as string;
			// Null or (All) shows everything; definitions without a category match the empty
			// entry.
			IEnumerable<IApplicationTestDescriptor> shown = category == null || category == AllCategories
				? definitions
				: definitions.Where(d => (d.Category ?? string.Empty) == category);
			// Set during the refill so that clearing the items is not reported as a pick.
			filling = true;
			library.BeginUpdate();
			library.Items.Clear();
			foreach (IApplicationTestDescriptor d in shown)
			{
				library.Items.Add(new ListViewItem(d.Name, 0) { Tag = d, ToolTipText = d.Description });
			}
			library.EndUpdate();
			filling = false;
		}

		private void Library_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Deselection also fires SelectedIndexChanged; only a new selection is passed on.
			if (!filling && SelectedDefinition != null)
			{
				DefinitionSelected?.Invoke(this, EventArgs.Empty);
			}
		}

		private static Bitmap MakeIcon(int size)
		{
			Bitmap icon = new Bitmap(size, size);
			using (Graphics g = Graphics.FromImage(icon))
			{
				g.Clear(Color.Transparent);
				// A blue square with a 2-pixel margin and a white diagonal; for size 16 the square
				// is 12 by 12 pixels.
				g.FillRectangle(Brushes.SteelBlue, 2, 2, size - 4, size - 4);
				g.DrawLine(Pens.White, 4, size - 6, size - 5, 5);
			}
			return icon;
		}
	}
}
