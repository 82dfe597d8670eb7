using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.Profile;
using Xunit;

namespace Agilent.B1500.Test.Operation.Tests
{
	/// <summary>
	/// The main window's menus, as a user picks them in the started program.
	/// </summary>
	public class MainMenuTests
	{
		private static MenuItem Item(ProgramFixture program, params string[] path)
		{
			MenuItem item = null;
			Menu.MenuItemCollection items = program.Window.Menu.MenuItems;
			foreach (string text in path)
			{
				item = items.Cast<MenuItem>().First(candidate => candidate.Text.Replace("&", string.Empty).StartsWith(text, StringComparison.Ordinal));
				items = item.MenuItems;
			}
			return item;
		}

		private static T Find<T>(Control root, Func<T, bool> match) where T : Control
		{
			foreach (Control child in root.Controls)
			{
				T found = child as T;
				if (found != null && match(found))
					return found;
				found = Find(child, match);
				if (found != null)
					return found;
			}
			return null;
		}

		private static ListView Favorites(ProgramFixture program)
		{
			object listUI = ProgramFixture.Field<object>(program.Session.Gui.OHSLSetUI, "onHandSetupListUI");
			return ProgramFixture.Field<ListView>(listUI, "onHandSetupListView");
		}

		private static string WorkingName(ProgramFixture program)
		{
			return program.Session.Bench.Fixtures.Working.Setup.Profile.Name;
		}

		/// <summary>Types a new setup title into the Classic page's title field.</summary>
		private static void Retitle(ProgramFixture program, string title)
		{
			TextBox field = Find<TextBox>(program.Session.Gui, box => box.Visible && box.Text == WorkingName(program));
			field.Focus();
			field.Text = title;
			program.Session.Gui.SetupUI.PrimitiveTestPage.SelectNextControl(field, true, true, true, true);
			Pump.Events();
		}

		[Fact]
		public void AFavoriteSavedFromTheFileMenuIsRecalledFromIt()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Retitle(program, "Kept IV");
				program.ClickMenu("File", "Save Setup");
				ListView favorites = Favorites(program);
				Pump.Until(() => favorites.Items.Count == 1);
				Assert.Equal("Kept IV", favorites.Items[0].Text);

				Retitle(program, "Other IV");
				Assert.Equal("Other IV", WorkingName(program));
				favorites.Items[0].Selected = true;
				Pump.Events();
				Assert.True(Item(program, "File", "Recall Setup").Enabled);
				program.ClickMenu("File", "Recall Setup");
				Assert.Equal("Kept IV", WorkingName(program));
			}
		}

		[Fact]
		public void TheViewMenuSwitchesTheTestPageAndMovesTheCheckMark()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ITestSetupUI setup = program.Session.Gui.SetupUI;
				program.ClickMenu("View", "Quick Test");
				Assert.Same(setup.QuickTestPage, setup.CurrentPage);
				Assert.True(program.Window.QuickTestChecked);
				Assert.False(program.Window.ClassicTestChecked);

				program.ClickMenu("View", "Application Test");
				Assert.Same(setup.ApplicationTestPage, setup.CurrentPage);
				Assert.True(Item(program, "View", "Application Test").Checked);
				Assert.False(Item(program, "View", "Quick Test").Checked);
			}
		}

		[Fact]
		public void TheSaveIsRefusedWhenTheUserMayNotWrite()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				UserAccountControl.WriteAccess = false;
				try
				{
					program.ClickMenu("File", "Save Setup");
				}
				finally
				{
					UserAccountControl.WriteAccess = true;
				}
				Assert.Empty(Favorites(program).Items);
				Assert.Equal(0, program.Session.Bench.OnhandSetups.EffectiveList.Sequence.Count);
			}
		}
	}
}
