/*
 * Exercises the favorites panel, its menus and the main window's File menu in a running program.
 * It covers storing, recalling, renaming, duplicating, deleting and reordering favorites, as well
 * as creating, switching, locking, exporting and importing preset groups. Helpers reach private
 * controls by field name and call protected On... methods by reflection in place of user gestures.
 * Panel actions update the list through the message loop, so tests pump with Pump.Until until the
 * list or group reaches the expected state. Confirmations, password prompts and refusal messages
 * are answered by callbacks given to Dialogs.Answer or Dialogs.FileDialog; several callbacks count
 * their calls because one action can open more than one dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.Test.Bench;
using Xunit;

namespace Agilent.B1500.Test.Operation.Tests
{
	/// <summary>
	/// Favorites (on-hand setups) and preset groups, driven through the favorites panel, its menus
	/// and the main window as Program.Main joins them.
	/// </summary>
	public class FavoritesTests
	{
		/// <summary>
		/// Casts the panel interface to its concrete class to reach its fields and actions.
		/// </summary>
		private static OnHandSetupListSetUI Panel(ProgramFixture program)
		{
			return (OnHandSetupListSetUI)program.Session.Gui.OHSLSetUI;
		}

		private static ListView List(ProgramFixture program)
		{
			// Goes two fields deep: first the panel's list control, then that control's ListView.
			return ProgramFixture.Field<ListView>(ProgramFixture.Field<OnHandSetupListUI>(Panel(program), "onHandSetupListUI"), "onHandSetupListView");
		}

		private static string[] Names(ProgramFixture program)
		{
			// Returns the item texts in display order, which the tests compare with the expected
			// order.
			return List(program).Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
		}

		private static OnhandSetupListSet Groups(ProgramFixture program)
		{
			return program.Session.Bench.Groups;
		}

		private static TestSetup Working(ProgramFixture program)
		{
			// The working fixture's setup: Store names it and Recall replaces it.
			return program.Session.Bench.FixtureSet.WorkingFixture.TestSetup;
		}

		/// <summary>Stores the working setup, named name, with the panel's Store button.</summary>
		private static void Store(ProgramFixture program, string name)
		{
			// The Store button stores the setup under its current name, so renaming it first sets
			// the favorite's name.
			Working(program).Rename(name);
			ProgramFixture.Field<Button>(ProgramFixture.Field<OnHandSetupRegisterUI>(Panel(program), "onHandSetupRegisterUI"), "setupStoreButton").PerformClick();
			// Waits, because the list is refreshed after the click through the message loop.
			Pump.Until(() => Names(program).Contains(name));
		}

		/// <summary>Picks the preset group in the panel's group combo, as the user does.</summary>
		private static void PickGroup(ProgramFixture program, string name)
		{
			ComboBox combo = ProgramFixture.Field<ComboBox>(Panel(program), "groupComboBox");
			// Finds the group by its display text; a name missing from the combo gives an IndexOf
			// of -1, which clears the selection.
			combo.SelectedIndex = combo.Items.Cast<object>().Select(item => item.ToString()).ToList().IndexOf(name);
			// Setting SelectedIndex from code does not raise SelectionChangeCommitted, which
			// WinForms raises only for user changes, so the handler is called directly.
			Protected(combo, "OnSelectionChangeCommitted", EventArgs.Empty);
		}

		/// <summary>Calls a control's protected On... method: what the control does on the user's gesture.</summary>
		private static void Protected(Control control, string method, EventArgs args)
		{
			// Finds the non-public instance method that takes exactly the argument's runtime type;
			// if there is none, GetMethod returns null and the Invoke call throws
			// NullReferenceException.
			control.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
			// Pumps the message loop so the handler's effects appear before the caller asserts.
			Pump.Events();
		}

		/// <summary>Selects the favorites of these names (only them).</summary>
		private static void Select(ProgramFixture program, params string[] names)
		{
			// Sets the selection of every item, so items not named are deselected.
			foreach (ListViewItem item in List(program).Items)
				item.Selected = names.Contains(item.Text);
			Pump.Events();
		}

		/// <summary>Fills in a name input dialog and presses OK.</summary>
		private static void EnterName(Form form, string name)
		{
			TextBox box = ProgramFixture.Field<TextBox>(form, "textBoxString");
			box.Text = name;
			ProgramFixture.Field<Button>(form, "buttonOK").PerformClick();
		}

		[Fact]
		public void SavingADuplicateNameFromTheFileMenuAsksBeforeOverwriting()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// Stores 21 points under the working setup's own name, then changes the value to
				// 33 so an overwrite can be seen.
				Working(program).Points = 21;
				Store(program, Working(program).Name);
				Working(program).Points = 33;
				// Saving under a name already in use asks first; Cancel keeps the stored 21.
				Dialogs.Answer(() => program.ClickMenu("File", "Save Setup to My Favorite"), DialogResult.Cancel);
				Assert.Equal(21, Groups(program).Effective.Sequence.ItemAt(0).Setup.Points);

				Dialogs.Answer(() => program.ClickMenu("File", "Save Setup to My Favorite"), DialogResult.OK);
				// OK overwrites in place, so the list still holds one entry, now with 33 points.
				Assert.Single(Names(program));
				Assert.Equal(33, Groups(program).Effective.Sequence.ItemAt(0).Setup.Points);
			}
		}

		[Fact]
		public void DoubleClickAndTheFileMenuRecallTheSelectedFavorite()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Store(program, "First");
				Store(program, "Second");

				Select(program, "First");
				// OnItemActivate is what a double-click on the selected item raises.
				Protected(List(program), "OnItemActivate", EventArgs.Empty);
				Pump.Events();
				Assert.Equal("First", Working(program).Name);

				Select(program, "Second");
				program.ClickMenu("File", "Recall Setup from My Favorite");
				Assert.Equal("Second", Working(program).Name);
			}
		}

		[Fact]
		public void RenameDuplicateDeleteAndDeleteAllChangeTheFavorites()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Store(program, "A");
				Store(program, "B");

				Select(program, "A");
				// Rename starts editing the selected label; calling OnAfterLabelEdit with item 0
				// and a new label plays the user finishing the edit.
				Panel(program).Rename();
				Protected(List(program), "OnAfterLabelEdit", new LabelEditEventArgs(0, "Renamed"));
				Pump.Until(() => Names(program).SequenceEqual(new[] { "Renamed", "B" }));

				Select(program, "B");
				Panel(program).Duplicate();
				// The copy of B is appended with the name "B (2)".
				Pump.Until(() => Names(program).SequenceEqual(new[] { "Renamed", "B", "B (2)" }));

				Select(program, "Renamed");
				// Delete asks for confirmation; Cancel leaves all three favorites.
				Dialogs.Answer(() => Panel(program).Delete(), DialogResult.Cancel);
				Assert.Equal(3, Names(program).Length);
				Dialogs.Answer(() => Panel(program).Delete(), DialogResult.OK);
				Pump.Until(() => Names(program).SequenceEqual(new[] { "B", "B (2)" }));

				Dialogs.Answer(() => Panel(program).DeleteAll(), DialogResult.OK);
				Pump.Until(() => Names(program).Length == 0);
				// Checks the group's stored sequence, not just the displayed list.
				Assert.Equal(0, Groups(program).Effective.Sequence.Count);
			}
		}

		[Fact]
		public void RenamingToANameInUseIsRefused()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Store(program, "A");
				Store(program, "B");
				Select(program, "A");
				Panel(program).Rename();
				// The refusal message is answered OK; the stored keys keep their names and order.
				Dialogs.Answer(() => Protected(List(program), "OnAfterLabelEdit", new LabelEditEventArgs(0, "B")), DialogResult.OK);
				Pump.Events();
				Assert.Equal(new[] { "A", "B" }, Groups(program).Effective.Sequence.ToArray().Select(item => item.Key).ToArray());
			}
		}

		[Fact]
		public void PresetGroupsAreCreatedRenamedSwitchedDuplicatedAndDeleted()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Store(program, "Kept");
				Dialogs.Answer(() => Panel(program).GroupNew(), form => EnterName(form, "Second"));
				// A new group becomes the effective one and starts empty.
				Pump.Until(() => Groups(program).Effective.Name == "Second" && Names(program).Length == 0);

				Dialogs.Answer(() => Panel(program).GroupRename(), form => EnterName(form, "Renamed"));
				Pump.Until(() => Groups(program).Effective.Name == "Renamed");
				// Renaming leaves the group with a file at its path.
				Assert.True(File.Exists(Groups(program).Effective.FilePath));

				// Switching back to the first group shows its stored favorite again.
				PickGroup(program, "My Favorite");
				Pump.Until(() => Groups(program).Effective.Name == "My Favorite" && Names(program).SequenceEqual(new[] { "Kept" }));

				// Duplicate copies the effective group, here the one holding Kept.
				Dialogs.Answer(() => Panel(program).GroupDuplicate(), form => EnterName(form, "Copy"));
				Pump.Until(() => Groups(program).Find("Copy") != null);
				Assert.Equal("Kept", Groups(program).Find("Copy").Sequence.ItemAt(0).Key);

				// Deletes the effective group, which is My Favorite at this point; of My Favorite,
				// Renamed and Copy, two remain.
				string deleted = Groups(program).Effective.Name;
				Dialogs.Answer(() => Panel(program).GroupDelete(), DialogResult.OK);
				Pump.Until(() => Groups(program).Find(deleted) == null);
				Assert.Equal(2, Groups(program).Enumerate().Length);
			}
		}

		private static MenuItem PanelMenu(ProgramFixture program, string name)
		{
			return ProgramFixture.Field<MenuItem>(Panel(program), name);
		}

		/// <summary>Answers the password dialog with password (OK), then cancels it when it comes back (after a refusal).</summary>
		private static Action<Form> Password(string password)
		{
			// shown and last are captured by the returned lambda and kept across calls during one
			// action, so a second appearance of the same dialog instance can be told apart from
			// the first.
			int shown = 0;
			Form last = null;
			return form =>
			{
				// Answers a visible modal message box first, such as the refusal after a wrong
				// password, whatever form the call was made for.
				Form message = Application.OpenForms.OfType<Agilent.B1500.GuiModels.MessageDialog>().FirstOrDefault(shownMessage => shownMessage.Visible && shownMessage.Modal);
				if (message != null)
					message.DialogResult = DialogResult.OK;
				else if (form is OnHandSetupPasswordInputDialog)
				{
					// On the first sight of this dialog instance, enters the password and presses
					// OK.
					if (form != last || shown == 0)
					{
						shown++;
						last = form;
						ProgramFixture.Field<TextBox>(form, "passwordTextBox").Text = password;
						// Clicked after this answer returns: a refusal opens a message box of its own.
						form.BeginInvoke(new MethodInvoker(ProgramFixture.Field<Button>(form, "buttonOK").PerformClick));
					}
					else
					{
						// The same instance coming back means the password was refused, so Cancel
						// ends the prompt.
						ProgramFixture.Field<Button>(form, "buttonCancel").PerformClick();
					}
				}
				else
				{
					// Other dialogs, such as the delete confirmation, get OK.
					form.DialogResult = DialogResult.OK;
				}
			};
		}

		[Fact]
		public void ALockedGroupIsUnlockedOnlyWithItsPassword()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Dialogs.Answer(() => PanelMenu(program, "menuPasswordSetting").PerformClick(), form =>
				{
					ProgramFixture.Field<TextBox>(form, "newPasswordTextBox").Text = "secret";
					ProgramFixture.Field<TextBox>(form, "confirmPasswordTextBox").Text = "secret";
					ProgramFixture.Field<Button>(form, "buttonOK").PerformClick();
				});
				// The group stores the hash of the password it was given, not the text.
				Assert.Equal(OnhandSetupList.Hash("secret"), Groups(program).Effective.GetPassword());
				// A lock image shows while a password is set.
				Assert.NotNull(ProgramFixture.Field<PictureBox>(Panel(program), "passwordLockPictureBox").Image);

				// A wrong password is refused, the prompt is cancelled and the stored hash stays.
				Dialogs.Answer(() => PanelMenu(program, "menuPasswordUnlock").PerformClick(), Password("wrong"));
				Assert.Equal(OnhandSetupList.Hash("secret"), Groups(program).Effective.GetPassword());

				Dialogs.Answer(() => PanelMenu(program, "menuPasswordUnlock").PerformClick(), Password("secret"));
				// The right password clears the stored value to empty and removes the lock image.
				Assert.Equal(string.Empty, Groups(program).Effective.GetPassword());
				Assert.Null(ProgramFixture.Field<PictureBox>(Panel(program), "passwordLockPictureBox").Image);
			}
		}

		[Fact]
		public void ALockedGroupAsksThePasswordBeforeAFavoriteIsDeleted()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Store(program, "A");
				Store(program, "B");
				Dialogs.Answer(() => PanelMenu(program, "menuPasswordSetting").PerformClick(), form =>
				{
					ProgramFixture.Field<TextBox>(form, "newPasswordTextBox").Text = "secret";
					ProgramFixture.Field<TextBox>(form, "confirmPasswordTextBox").Text = "secret";
					ProgramFixture.Field<Button>(form, "buttonOK").PerformClick();
				});
				Select(program, "A");
				// With a wrong password the delete is refused; with the right one, one favorite
				// goes.
				Dialogs.Answer(() => Panel(program).Delete(), Password("wrong"));
				Assert.Equal(2, Groups(program).Effective.Sequence.Count);
				Dialogs.Answer(() => Panel(program).Delete(), Password("secret"));
				Assert.Equal(1, Groups(program).Effective.Sequence.Count);

				// Closed by its title-bar box, the dialog refuses, though the password was right the time before.
				Select(program, "B");
				// Closing the prompt without OK refuses the delete, so a right password given
				// earlier does not carry over to the next deletion.
				Dialogs.Answer(() => Panel(program).Delete(), form =>
				{
					if (form is OnHandSetupPasswordInputDialog)
						form.Close();
					else
						form.DialogResult = DialogResult.OK;
				});
				Assert.Equal(1, Groups(program).Effective.Sequence.Count);
			}
		}

		[Fact]
		public void AReadOnlyGroupRefusesAStore()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// menuReadOnly marks the effective group read-only.
				PanelMenu(program, "menuReadOnly").PerformClick();
				Pump.Events();
				Assert.True(Groups(program).Effective.GetReadOnly());
				// The panel's Store button and the window's save command both turn off.
				Assert.False(program.Session.Gui.OHSRegisterUI.StoreEnabled);
				Assert.False(program.Window.FavoriteSaveEnabled);
			}
		}

		[Fact]
		public void APresetGroupExportedToAFileIsImportedUnderANewNameOnANameClash()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Store(program, "A");
				string file = Path.Combine(program.DataFolder, "group.xml");
				// Writes the group to the chosen file; the favorite's name appears quoted in it.
				Dialogs.FileDialog(() => Panel(program).GroupExport(), file, form => form.DialogResult = DialogResult.OK);
				Pump.Until(() => File.Exists(file));
				Assert.Contains("\"A\"", File.ReadAllText(file));

				// Importing the same group clashes with its existing name, so a name prompt
				// appears and the group is added as Imported.
				Dialogs.FileDialog(() => Panel(program).GroupImport(), file, form => EnterName(form, "Imported"));
				Pump.Until(() => Groups(program).Find("Imported") != null);
				Assert.Equal("A", Groups(program).Find("Imported").Sequence.ItemAt(0).Key);
				// The original group plus the imported one.
				Assert.Equal(2, Groups(program).Enumerate().Length);
			}
		}

		[Fact]
		public void FavoriteSetupsAreExportedOneOrSeveralAtOnceAndImportedBack()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// Sets the points before storing A so the import can be checked by value.
				Working(program).Points = 17;
				Store(program, "A");
				Store(program, "B");
				string single = Path.Combine(program.DataFolder, "single.xts");
				Select(program, "A");
				// One selected favorite is exported through a file dialog.
				Dialogs.FileDialog(() => Panel(program).Export(), single, form => form.DialogResult = DialogResult.OK);
				Pump.Until(() => File.Exists(single));

				string folder = Path.Combine(program.DataFolder, "several");
				Select(program, "A", "B");
				// With several favorites selected, a folder export form opens instead and writes
				// one .xts file per favorite, named after it.
				Dialogs.Answer(() => Panel(program).Export(), form =>
				{
					ApplicationTest.TestDefinitionFolderExportForm exportForm = (ApplicationTest.TestDefinitionFolderExportForm)form;
					exportForm.FolderPathUI.ExportPathName = folder;
					ProgramFixture.Field<Button>(exportForm, "buttonOK").PerformClick();
				});
				Pump.Until(() => File.Exists(Path.Combine(folder, "A.xts")) && File.Exists(Path.Combine(folder, "B.xts")));

				// Deletes every favorite first so the import is the only source of A.
				Dialogs.Answer(() => Panel(program).DeleteAll(), DialogResult.OK);
				Pump.Until(() => Names(program).Length == 0);
				Dialogs.FileDialog(() => Panel(program).Import(), single, form => form.DialogResult = DialogResult.OK);
				Pump.Until(() => Names(program).SequenceEqual(new[] { "A" }));
				// The imported favorite keeps its stored value of 17 points.
				Assert.Equal(17, Groups(program).Effective.Sequence.ItemAt(0).Setup.Points);
			}
		}

		[Fact]
		public void TheOrganizerMovesAndCopiesFavoritesBetweenGroups()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Store(program, "A");
				Dialogs.Answer(() => Panel(program).GroupNew(), form => EnterName(form, "Other"));
				Pump.Until(() => Groups(program).Effective.Name == "Other");
				OnhandSetupList favorite = Groups(program).Find("My Favorite");
				OnhandSetupList other = Groups(program).Find("Other");

				// step counts the answer's calls on the organizer: the first moves, the second
				// copies back and any later call closes it.
				int step = 0, leftAfterMove = -1;
				Dialogs.Answer(() => Panel(program).GroupOrganize(), form =>
				{
					OnHandSetupMoveCopyUI moveCopy = ((OnHandSetupOrganaizeForm)form).MoveCopyUI;
					// Each pane's ListView is found among its child controls; the left one shows
					// My Favorite and the right one the new group, as the final assertions show.
					ListView left = ProgramFixture.Descendants(ProgramFixture.Field<Control>(moveCopy, "onHandSetupListL")).OfType<ListView>().First();
					ListView right = ProgramFixture.Descendants(ProgramFixture.Field<Control>(moveCopy, "onHandSetupListR")).OfType<ListView>().First();
					if (step == 0)
					{
						// With copy off, the button moves the favorite, so A leaves the left list
						// and leftAfterMove becomes 0.
						ProgramFixture.Field<CheckBox>(moveCopy, "copyCheckBox").Checked = false;
						left.Items[0].Selected = true;
						ProgramFixture.Field<Button>(moveCopy, "moveRightButton").PerformClick();
						leftAfterMove = left.Items.Count;
					}
					else if (step == 1)
					{
						// With copy on, A is copied back to the left, so both groups end up
						// holding A.
						ProgramFixture.Field<CheckBox>(moveCopy, "copyCheckBox").Checked = true;
						right.Items[0].Selected = true;
						ProgramFixture.Field<Button>(moveCopy, "moveLeftButton").PerformClick();
					}
					else
					{
						ProgramFixture.Field<Button>(form, "closeButton").PerformClick();
					}
					step++;
				});
				Assert.Equal(0, leftAfterMove);
				Assert.Equal(new[] { "A" }, other.Sequence.ToArray().Select(item => item.Key).ToArray());
				Assert.Equal(new[] { "A" }, favorite.Sequence.ToArray().Select(item => item.Key).ToArray());
				// The effective group is Other, which holds A.
				Pump.Until(() => Names(program).SequenceEqual(new[] { "A" }));
			}
		}

		[Fact]
		public void DraggingAFavoriteOntoAnotherReordersTheGroup()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Store(program, "A");
				Store(program, "B");
				Store(program, "C");
				ListView list = List(program);
				// Takes the centre of the third item, converted to screen coordinates because
				// DragEventArgs carries screen positions.
				System.Drawing.Rectangle target = list.Items[2].GetBounds(ItemBoundsPortion.Entire);
				System.Drawing.Point drop = list.PointToScreen(new System.Drawing.Point(target.X + target.Width / 2, target.Y + target.Height / 2));
				// Dropping the first item A onto C moves A to C's place at the end: B, C, A.
				Protected(list, "OnDragDrop", new DragEventArgs(new DataObject(list.Items[0]), 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));
				Pump.Until(() => Names(program).SequenceEqual(new[] { "B", "C", "A" }));
				Assert.Equal(new[] { "B", "C", "A" }, Groups(program).Effective.Sequence.ToArray().Select(item => item.Key).ToArray());
			}
		}

		[Fact]
		public void TheViewMenuSwitchesLargeAndSmallIcons()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Store(program, "A");
				PanelMenu(program, "menuViewSmallIcons").PerformClick();
				Pump.Events();
				// The small icons command switches the list to the Details view.
				Assert.Equal(View.Details, List(program).View);
				PanelMenu(program, "menuViewLargeIcons").PerformClick();
				Pump.Events();
				Assert.Equal(View.LargeIcon, List(program).View);
			}
		}

		[Fact]
		public void TheOrganizerAddsAndDeletesPresetGroups()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				bool added = false, deleted = false;
				Dialogs.Answer(() => Panel(program).GroupOrganize(), form =>
				{
					OnHandSetupOrganaizeForm organizer = form as OnHandSetupOrganaizeForm;
					// The callback serves every dialog the organizer opens: the group name prompt
					// gets Added, other prompts get OK, and the organizer itself is driven in
					// three stages.
					if (organizer == null && form.GetType().Name == "OnHandSetupNameInputForm")
						EnterName(form, "Added");
					else if (organizer == null)
						form.DialogResult = DialogResult.OK;
					else if (!added)
					{
						added = true;
						// Clicks Add through BeginInvoke so this call returns before Add opens its
						// name prompt.
						organizer.BeginInvoke(new MethodInvoker(ProgramFixture.Field<Button>(organizer.OhlsSetOpeUI, "AddButton").PerformClick));
					}
					else if (Groups(program).Find("Added") != null && !deleted)
					{
						deleted = true;
						// Selects only the Added entry in the organizer's group list before
						// clicking Delete.
						ListView groups = ProgramFixture.Descendants(organizer.OhlsSetOpeUI).OfType<ListView>().First();
						foreach (ListViewItem item in groups.Items)
							item.Selected = item.Text == "Added";
						organizer.BeginInvoke(new MethodInvoker(ProgramFixture.Field<Button>(organizer.OhlsSetOpeUI, "deleteButton").PerformClick));
					}
					else if (deleted && Groups(program).Find("Added") == null)
						ProgramFixture.Field<Button>(organizer, "closeButton").PerformClick();
				});
				Assert.True(added && deleted);
				// Only the first group remains.
				Assert.Equal(new[] { "My Favorite" }, Groups(program).Enumerate().Select(group => group.Name).ToArray());
			}
		}

		[Fact]
		public void ANewGroupNamedLikeAnotherIsRefusedAndABrokenSetupFileIsNotImported()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				int asked = 0;
				Dialogs.Answer(() => Panel(program).GroupNew(), form =>
				{
					if (form is Agilent.B1500.GuiModels.MessageDialog)
						form.DialogResult = DialogResult.OK;
					else if (asked++ == 0)
					{
						// The first prompt gets a name already in use, with OK clicked after this
						// call returns so the refusal message can open.
						ProgramFixture.Field<TextBox>(form, "textBoxString").Text = "My Favorite";
						form.BeginInvoke(new MethodInvoker(ProgramFixture.Field<Button>(form, "buttonOK").PerformClick));
					}
					else
						ProgramFixture.Field<Button>(form, "buttonCancel").PerformClick();
				});
				// The name prompt came back after the refusal, at least twice in all, and was then
				// cancelled, so no group was added.
				Assert.True(asked >= 2);
				Assert.Single(Groups(program).Enumerate());

				string broken = Path.Combine(program.DataFolder, "broken.xts");
				// Writes text that is not a setup file.
				File.WriteAllText(broken, "not a setup");
				bool told = false;
				// The callback answers the dialog shown after the file is picked; told records
				// that one appeared, here the import error.
				Dialogs.FileDialog(() => Panel(program).Import(), broken, form => { told = true; form.DialogResult = DialogResult.OK; });
				Pump.Events();
				Assert.True(told);
				Assert.Empty(Names(program));
			}
		}

		[Fact]
		public void StoreThenRecallReplacesTheWorkingSetupAndKeepsTheFavoriteAcrossARestart()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Working(program).Points = 21;
				Store(program, "Gate leak");
				Working(program).Rename("Changed");
				Working(program).Points = 99;

				Select(program, "Gate leak");
				// Recall replaces the working setup with the selected favorite, name and points
				// both.
				ProgramFixture.Field<Button>(ProgramFixture.Field<OnHandSetupRegisterUI>(Panel(program), "onHandSetupRegisterUI"), "setupRecallButton").PerformClick();
				Pump.Events();
				Assert.Equal("Gate leak", Working(program).Name);
				Assert.Equal(21, Working(program).Points);

				// A second session reads the groups again, so the favorite must have been saved.
				Session again = Session.Start();
				try
				{
					Assert.Equal(new[] { "Gate leak" }, again.Bench.Groups.Effective.Sequence.ToArray().Select(item => item.Key).ToArray());
				}
				finally
				{
					// Closes the second session's window and disposes the session even if the
					// assertion fails.
					again.Window.Close();
					again.Dispose();
				}
			}
		}
	}
}
