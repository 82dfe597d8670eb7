/*
 * Tests of the Quick Test page. Each test starts the program through Start, which saves one
 * favorite per title into the effective preset group and opens the Quick Test view. The test then
 * drives the page's controls through their private designer fields and their protected event
 * raisers. The checks read three things: the model's sequence (Sequence, Names), the rows of the
 * list view (ListNames) and the records the bench keeps after a run (RecordNames). Any modal
 * window a click opens is answered by the Dialogs timer helpers while the click runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Bench;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;
using Xunit;

namespace Agilent.B1500.Test.Operation.Tests
{
	/// <summary>
	/// The Quick Test page: the items of the effective preset group, stored as favorites through
	/// the program, edited and run from the page.
	/// </summary>
	public class QuickTestTests
	{
		/// <summary>
		/// The flag check box sets Subjected on the selected items. With one of three items
		/// excluded, two stay subjected, which is enough to keep Single and Repeat enabled.
		/// </summary>
		[Fact]
		public void ExcludingItemsCountsSubjectedAndSingleAndRepeatNeedOne()
		{
			using (ProgramFixture program = Start("Alpha", "Beta", "Gamma"))
			{
				Select(program, 0);
				Click(Ui<CheckBox>(program, "flagCheckBox"));
				Assert.False(Sequence(program)[0].Subjected);
				Assert.Equal(2, Sequence(program).CountSubjected());
				Assert.True(program.Window.SingleEnabled && program.Window.RepeatEnabled);

				// With a mixed selection, the first click turns every selected item on (3
				// subjected) and the second turns them all off (0). With none left to run, Single
				// and Repeat are disabled.
				Select(program, 0, 1, 2);
				Click(Ui<CheckBox>(program, "flagCheckBox"));
				Assert.Equal(3, Sequence(program).CountSubjected());
				Click(Ui<CheckBox>(program, "flagCheckBox"));
				Assert.Equal(0, Sequence(program).CountSubjected());
				Assert.False(program.Window.SingleEnabled || program.Window.RepeatEnabled);
			}
		}

		/// <summary>
		/// Alpha is excluded and Beta has recording off. So Beta runs but leaves no record, and
		/// Gamma is the only name recorded.
		/// </summary>
		[Fact]
		public void SingleOnTheQuickPageRunsTheSubjectedItemsAndRecordsOnlyThoseWithRecordingOn()
		{
			using (ProgramFixture program = Start("Alpha", "Beta", "Gamma"))
			{
				Select(program, 0);
				Click(Ui<CheckBox>(program, "flagCheckBox"));
				Select(program, 1);
				Click(Ui<CheckBox>(program, "recordingCheckBox"));
				Assert.False(Sequence(program)[1].Recording);

				program.ClickMenu("Measurement", "Single");
				// The run is over when the console is back in "Stand" and the one expected record
				// is in.
				Pump.Until(() => program.Session.Bench.Console.State.ToString() == "Stand" && program.Session.Bench.Records.Count == 1);
				Assert.Equal(new[] { "Gamma" }, RecordNames(program));
			}
		}

		/// <summary>
		/// Moving Gamma up from row 2 gives Alpha, Gamma, Beta. Moving the last row down and the
		/// first row up then changes nothing.
		/// </summary>
		[Fact]
		public void MoveUpAndDownReorderTheGroupAndStopAtItsEnds()
		{
			using (ProgramFixture program = Start("Alpha", "Beta", "Gamma"))
			{
				Select(program, 2);
				Click(Ui<Button>(program, "moveUpButton"));
				Assert.Equal(new[] { "Alpha", "Gamma", "Beta" }, Names(program));
				// The list rows must follow the model's order, not only the model itself.
				Assert.Equal(Names(program), ListNames(program));

				Select(program, 2);
				Click(Ui<Button>(program, "moveDownButton"));
				Select(program, 0);
				Click(Ui<Button>(program, "moveUpButton"));
				Assert.Equal(new[] { "Alpha", "Gamma", "Beta" }, Names(program));
			}
		}

		/// <summary>
		/// Alpha gets a repeat count of 3. The non-number "x" is refused, so Beta keeps the default
		/// of 1.
		/// </summary>
		[Fact]
		public void EditingTheRepeatCountRunsTheItemThatOftenAndNonNumbersAreRefused()
		{
			using (ProgramFixture program = Start("Alpha", "Beta"))
			{
				Edit(program, 0, "editRepeatButton", "3");
				Assert.Equal(3, Sequence(program)[0].TestRepeatCount);
				Edit(program, 1, "editRepeatButton", "x");
				Assert.Equal(1, Sequence(program)[1].TestRepeatCount);

				program.ClickMenu("Measurement", "Single");
				// A single run then makes 3 + 1 = 4 records: three for Alpha and one for Beta.
				Pump.Until(() => program.Session.Bench.Console.State.ToString() == "Stand" && program.Session.Bench.Records.Count == 4);
				Assert.Equal(3, RecordNames(program).Count(name => name == "Alpha"));
			}
		}

		/// <summary>
		/// The copy is inserted right after its source, at row 1, with a name starting with
		/// "Alpha". Beta therefore moves to row 2.
		/// </summary>
		[Fact]
		public void DuplicateAddsACopyAndDeleteRemovesTheSelectedItemsOnlyWhenConfirmed()
		{
			using (ProgramFixture program = Start("Alpha", "Beta", "Gamma"))
			{
				Select(program, 0);
				Click(Ui<Button>(program, "duplicateButton"));
				Pump.Until(() => QuickList(program).Items.Count == 4);
				Assert.Equal(4, Sequence(program).Count);
				Assert.StartsWith("Alpha", Names(program)[1]);

				// Rows 0 and 2 are now Alpha and Beta. Cancelling the confirmation keeps all four
				// items; OK removes the two, leaving the copy and Gamma.
				Select(program, 0, 2);
				Dialogs.Answer(() => Click(Ui<Button>(program, "deleteButton")), DialogResult.Cancel);
				Assert.Equal(4, Sequence(program).Count);
				Dialogs.Answer(() => Click(Ui<Button>(program, "deleteButton")), DialogResult.OK);
				Pump.Until(() => QuickList(program).Items.Count == 2);
				Assert.Equal(new[] { Names(program)[0], "Gamma" }, Names(program));
				Assert.DoesNotContain("Beta", Names(program));
			}
		}

		/// <summary>
		/// Favorites &gt; Recall loads Beta's setup into the working fixture. The Quick Test view
		/// is chosen again before the page's own recall button is tried with Alpha.
		/// </summary>
		[Fact]
		public void RecallPutsTheItemIntoTheWorkingSetup()
		{
			using (ProgramFixture program = Start("Alpha", "Beta"))
			{
				Select(program, 1);
				program.ClickMenu("Favorites", "Recall");
				Assert.Equal("Beta", program.Session.Bench.Fixtures.Working.Setup.Profile.Name);
				program.ClickMenu("View", "Quick Test");
				Select(program, 0);
				Click(Ui<Button>(program, "recallButton"));
				Assert.Equal("Alpha", program.Session.Bench.Fixtures.Working.Setup.Profile.Name);
			}
		}

		/// <summary>
		/// The list gets focus before the window's button whose text is the item title "Beta" is
		/// looked up and clicked. Only Beta's run is expected.
		/// </summary>
		[Fact]
		public void ASoftKeyRunsOnlyItsItem()
		{
			using (ProgramFixture program = Start("Alpha", "Beta"))
			{
				QuickList(program).Focus();
				Pump.Events();
				Button key = ProgramFixture.Descendants(program.Window).OfType<Button>().First(button => button.Text == "Beta");
				Click(key);
				Pump.Until(() => program.Session.Bench.Console.State.ToString() == "Stand" && program.Session.Bench.Records.Count == 1);
				Assert.Equal(new[] { "Beta" }, RecordNames(program));
			}
		}

		[Fact]
		public void SelectAllSelectsEveryItem()
		{
			using (ProgramFixture program = Start("Alpha", "Beta"))
			{
				Click(Ui<Button>(program, "selectAllButton"));
				Assert.Equal(2, QuickList(program).SelectedItems.Count);
			}
		}

		/// <summary>
		/// Alpha, dropped on row 2, ends up last: Beta, Gamma, Alpha.
		/// </summary>
		[Fact]
		public void DragAndDropMovesTheItemToTheRowItIsDroppedOn()
		{
			using (ProgramFixture program = Start("Alpha", "Beta", "Gamma"))
			{
				Drag(program, 0, 2);
				Assert.Equal(new[] { "Beta", "Gamma", "Alpha" }, Names(program));
				Assert.Equal(Names(program), ListNames(program));
			}
		}

		/// <summary>
		/// After a move up, a move down and a drag, every cell of each row must share the row's
		/// top. This shows that no cell was left drawn at an old position.
		/// </summary>
		[Fact]
		public void MovedRowsDrawTheirNameAndCountInTheirOwnRow()
		{
			using (ProgramFixture program = Start("Alpha", "Beta", "Gamma"))
			{
				Select(program, 2);
				Click(Ui<Button>(program, "moveUpButton"));
				Select(program, 0);
				Click(Ui<Button>(program, "moveDownButton"));
				Drag(program, 2, 0);
				foreach (ListViewItem row in QuickList(program).Items)
					Assert.All(row.SubItems.Cast<ListViewItem.ListViewSubItem>(), cell => Assert.Equal(row.Bounds.Top, cell.Bounds.Top));
				Assert.Equal(Names(program), ListNames(program));
			}
		}

		/// <summary>
		/// Organize from the group menu and Move/Copy from the context menu are each expected to
		/// open the organizer form once. The close answer records the form's name and closes it.
		/// </summary>
		[Fact]
		public void OrganizeAndMoveCopyOpenTheOrganizer()
		{
			using (ProgramFixture program = Start("Alpha"))
			{
				List<string> opened = new List<string>();
				Action<Form> close = form => { opened.Add(form.Name); form.Close(); };
				Dialogs.Answer(() => GroupMenu(program, "menuOrganize").PerformClick(), close);
				ContextMenu menu = Ui<ContextMenu>(program, "quickTestMenu");
				MenuItem moveCopy = menu.MenuItems.Cast<MenuItem>().First(item => item.Text == "&Move/Copy...");
				// An item is selected before the context menu's Move/Copy is clicked.
				Select(program, 0);
				Dialogs.Answer(() => moveCopy.PerformClick(), close);
				Assert.Equal(new[] { "OnHandSetupOrganaizeForm", "OnHandSetupOrganaizeForm" }, opened);
			}
		}

		private static MenuItem GroupMenu(ProgramFixture program, string name)
		{
			// The group menu items are private fields of the group-name control, not of the page.
			return ProgramFixture.Field<MenuItem>(program.Session.Gui.SetupUI.QuickTestSetupUI.GroupName, name);
		}

		[Fact]
		public void RenamingAnItemRenamesItInTheGroupAndTheList()
		{
			using (ProgramFixture program = Start("Alpha", "Beta"))
			{
				Edit(program, 0, "renameButton", "Zeta");
				Assert.Equal(new[] { "Zeta", "Beta" }, Names(program));
				Assert.Equal(Names(program), ListNames(program));
			}
		}

		/// <summary>
		/// Duplicating the group under the name "Second" makes it the effective group with the same
		/// two items.
		/// </summary>
		[Fact]
		public void TheGroupMenuDuplicatesTheGroupWithItsItemsAndTheComboSwitchesGroups()
		{
			using (ProgramFixture program = Start("Alpha", "Beta"))
			{
				Dialogs.Answer(() => GroupMenu(program, "menuDuplicate").PerformClick(), form =>
				{
					ProgramFixture.Field<TextBox>(form, "textBoxString").Text = "Second";
					ProgramFixture.Field<Button>(form, "buttonOK").PerformClick();
				});
				Pump.Until(() => program.Session.Bench.Groups.Effective.Name == "Second");
				Assert.Equal(new[] { "Alpha", "Beta" }, Names(program));
				Assert.Equal(Names(program), ListNames(program));

				// Renaming in Second must not touch My Favorite. Switching back to Second shows
				// the rename, so each group holds its own items.
				Edit(program, 0, "renameButton", "Zeta");
				PickGroup(program, "My Favorite");
				Pump.Until(() => program.Session.Bench.Groups.Effective.Name == "My Favorite");
				Assert.Equal(new[] { "Alpha", "Beta" }, ListNames(program));
				PickGroup(program, "Second");
				Pump.Until(() => ListNames(program).SequenceEqual(new[] { "Zeta", "Beta" }));
			}
		}

		[Fact]
		public void AnEmptyItemOrGroupNameIsRefusedWithAMessageAndChangesNothing()
		{
			using (ProgramFixture program = Start("Alpha"))
			{
				// An empty item name is refused. The item keeps its name, and a message dialog
				// stays open until its OK button is pressed here.
				Edit(program, 0, "renameButton", string.Empty);
				Assert.Equal(new[] { "Alpha" }, Names(program));
				Assert.Equal(Names(program), ListNames(program));
				MessageDialog message = Application.OpenForms.OfType<MessageDialog>().Single(form => form.Visible);
				ProgramFixture.Field<Button>(message, "okButton").PerformClick();

				int asked = 0;
				Dialogs.Answer(() => GroupMenu(program, "menuDuplicate").PerformClick(), form =>
				{
					// The first window gets an empty group name, and OK is posted with BeginInvoke
					// so the timer's handler returns before the click is handled. The window asked
					// next is cancelled.
					if (asked++ == 0)
					{
						ProgramFixture.Field<TextBox>(form, "textBoxString").Text = string.Empty;
						form.BeginInvoke(new MethodInvoker(ProgramFixture.Field<Button>(form, "buttonOK").PerformClick));
					}
					else
						ProgramFixture.Field<Button>(form, "buttonCancel").PerformClick();
				});
				// The refusal message is still open, and no second group was made.
				Assert.NotEmpty(ProgramFixture.Messages());
				Assert.Single(program.Session.Bench.Groups.Enumerate());
			}
		}

		/// <summary>Picks the preset group in the page's group combo, as the user does.</summary>
		private static void PickGroup(ProgramFixture program, string name)
		{
			ComboBox combo = ProgramFixture.Field<ComboBox>(program.Session.Gui.SetupUI.QuickTestSetupUI.GroupName, "ohsGroupComboBox");
			// A name not in the combo gives IndexOf -1, which clears the selection.
			combo.SelectedIndex = combo.Items.Cast<object>().Select(item => item.ToString()).ToList().IndexOf(name);
			// Setting SelectedIndex from code does not raise SelectionChangeCommitted, so the
			// protected raiser is invoked to act as the user's pick.
			typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(combo, new object[] { EventArgs.Empty });
			Pump.Events();
		}

		[Fact]
		public void ALockedGroupAsksItsPasswordForAMenuDuplicateAndIsUnlockedWithIt()
		{
			using (ProgramFixture program = Start("Alpha"))
			{
				// The view is switched away and back after the password is set on the effective
				// group.
				program.Session.Bench.Groups.Effective.SetPassword("secret");
				program.ClickMenu("View", "Classic Test");
				program.ClickMenu("View", "Quick Test");
				Select(program, 0);
				// The Favorites > Duplicate window is cancelled, so no item is added.
				Dialogs.Answer(() => program.ClickMenu("Favorites", "Duplicate"), form => ProgramFixture.Field<Button>(form, "buttonCancel").PerformClick());
				Assert.Equal(1, Sequence(program).Count);
				Dialogs.Answer(() => Click(Ui<Button>(program, "unlockButton")), form =>
				{
					// Only the password window is answered. OK is posted with BeginInvoke so the
					// timer's handler returns first.
					if (form is OnHandSetupPasswordInputDialog)
					{
						ProgramFixture.Field<TextBox>(form, "passwordTextBox").Text = "secret";
						form.BeginInvoke(new MethodInvoker(ProgramFixture.Field<Button>(form, "buttonOK").PerformClick));
					}
				});
				// Unlocking with the right password leaves the group with an empty password.
				Assert.Equal(string.Empty, program.Session.Bench.Groups.Effective.GetPassword());
			}
		}

		[Fact]
		public void TheGroupMenuExportsTheGroupAndImportsItUnderANewNameOnANameClash()
		{
			using (ProgramFixture program = Start("Alpha", "Beta"))
			{
				string file = Path.Combine(program.DataFolder, "quick.xpg");
				// The group is exported to a file in the test's own data folder. Any window after
				// the file dialog is answered with OK.
				Dialogs.FileDialog(() => GroupMenu(program, "menuExport").PerformClick(), file, form => form.DialogResult = DialogResult.OK);
				Pump.Until(() => File.Exists(file));

				// Importing the same file clashes with the existing group's name. The window that
				// follows is given the new name "Imported", which leaves two groups in all, and
				// the imported group has the same item keys.
				Dialogs.FileDialog(() => GroupMenu(program, "menuImport").PerformClick(), file, form =>
				{
					ProgramFixture.Field<TextBox>(form, "textBoxString").Text = "Imported";
					ProgramFixture.Field<Button>(form, "buttonOK").PerformClick();
				});
				Pump.Until(() => program.Session.Bench.Groups.Find("Imported") != null);
				Assert.Equal(new[] { "Alpha", "Beta" }, program.Session.Bench.Groups.Find("Imported").Sequence.ToArray().Select(item => item.Key).ToArray());
				Assert.Equal(2, program.Session.Bench.Groups.Enumerate().Length);
			}
		}

		[Fact]
		public void TestInformationDescribesTheOneSelectedItem()
		{
			using (ProgramFixture program = Start("Alpha", "Beta"))
			{
				List<string> captions = new List<string>();
				// Each window that opens adds its caption and is closed with OK.
				Action<Form> close = form => { captions.Add(form.Text); form.DialogResult = DialogResult.OK; };
				Select(program, 1);
				Dialogs.Answer(() => program.ClickMenu("View", "Test Information"), close);
				// With two items selected no window is expected, so exactly one caption is
				// collected, from the single-selection case.
				Select(program, 0, 1);
				Dialogs.Answer(() => program.ClickMenu("View", "Test Information"), close);
				Assert.Equal(new[] { "About " + Sequence(program)[1].Profile.TestProfile.Name }, captions);
			}
		}

		// ---- helpers

		private static ProgramFixture Start(params string[] titles)
		{
			// Each title is typed into the visible title box and saved to My Favorite in turn.
			// Item i is therefore titles[i], an order the tests rely on.
			ProgramFixture program = new ProgramFixture();
			foreach (string title in titles)
			{
				TextBox box = ProgramFixture.Descendants(program.Window).OfType<TextBox>().First(t => t.Name == "titleBox" && t.Visible);
				box.Text = title;
				program.ClickMenu("File", "Save Setup to My Favorite");
			}
			program.ClickMenu("View", "Quick Test");
			// The helper waits until the list has one row per title before a test touches it.
			Pump.Until(() => QuickList(program).Items.Count == titles.Length);
			return program;
		}

		private static ITestSetupSequence Sequence(ProgramFixture program)
		{
			// This is the model's sequence of the effective list, read without the UI.
			return program.Session.Bench.OnhandSetups.EffectiveList.Sequence;
		}

		private static string[] Names(ProgramFixture program)
		{
			return Sequence(program).ToArray().Select(item => item.Key).ToArray();
		}

		private static string[] ListNames(ProgramFixture program)
		{
			// Column 1 of each row holds the item name that the tests compare with the keys.
			return QuickList(program).Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToArray();
		}

		private static string[] RecordNames(ProgramFixture program)
		{
			// Each record names the leaf test setup that produced it.
			return program.Session.Bench.Heap.ToArray().Select(record => record.LeafTestSetup).ToArray();
		}

		private static ListView QuickList(ProgramFixture program)
		{
			return Ui<ListView>(program, "quickTestListView");
		}

		private static T Ui<T>(ProgramFixture program, string name)
		{
			// Page controls are reached through the page's private fields, by the names the
			// designer gave them.
			return ProgramFixture.Field<T>(program.Session.Gui.SetupUI.QuickTestSetupUI, name);
		}

		private static void Select(ProgramFixture program, params int[] indices)
		{
			// Rows whose index is not listed are deselected, and indices beyond the last row
			// select nothing.
			ListView list = QuickList(program);
			list.Focus();
			foreach (ListViewItem item in list.Items)
				item.Selected = indices.Contains(item.Index);
			Pump.Events();
		}

		/// <summary>Selects the item, clicks the button that opens the cell editor, types the text and presses Enter.</summary>
		private static void Edit(ProgramFixture program, int index, string button, string text)
		{
			Select(program, index);
			Ui<Button>(program, button).PerformClick();
			Pump.Events();
			// The button opens the page's cell editor. Setting its box text and calling EndEdit
			// commits the edit the way Enter would.
			ListViewEditCoordinator editor = Ui<ListViewEditCoordinator>(program, "listViewEditCoord");
			editor.EditBoxControl.Text = text;
			editor.EndEdit();
			Pump.Events();
		}

		/// <summary>Selects the row from and drops it on the row to, as a drag with the mouse ends.</summary>
		private static void Drag(ProgramFixture program, int from, int to)
		{
			ListView list = QuickList(program);
			Select(program, from);
			// The helper waits until the list accepts drops after the selection.
			Pump.Until(() => list.AllowDrop);
			System.Drawing.Rectangle target = list.Items[to].Bounds;
			// DragEventArgs takes screen coordinates. The point is 5 pixels in from the target
			// row's left edge, at its vertical middle; for a row with Top 40 and Height 17 that is
			// y = 40 + 8 = 48 before conversion.
			System.Drawing.Point at = list.PointToScreen(new System.Drawing.Point(target.Left + 5, target.Top + target.Height / 2));
			DragEventArgs drop = new DragEventArgs(new DataObject(list.Items[from]), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move);
			// The protected OnDragDrop is invoked directly with the dragged row as data, so no
			// real mouse drag is needed.
			typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { drop });
			Pump.Events();
		}

		private static void Click(Control control)
		{
			// Click is raised through the protected OnClick, so the control needs no focus. A
			// CheckBox with AutoCheck toggles its state in OnClick, which the flag and recording
			// tests rely on.
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
			Pump.Events();
		}

	}
}
