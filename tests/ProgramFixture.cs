using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Agilent.B1500.Test.Operation.Tests
{
	/// <summary>
	/// The started program on a data folder of its own: the test's session is built the way
	/// Program.Main builds it, with the main window shown.
	/// </summary>
	public sealed class ProgramFixture : IDisposable
	{
		public ProgramFixture(string instrument = null)
		{
			DataFolder = Path.Combine(Path.GetTempPath(), "test-operation-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(DataFolder);
			Environment.SetEnvironmentVariable("TEST_OPERATION_DATA", DataFolder);
			Session = Session.Start(instrument);
			Session.Window.Show();
			Pump.Events();
		}

		public string DataFolder { get; private set; }

		public Session Session { get; private set; }

		public MainWindow Window
		{
			get { return Session.Window; }
		}

		public TestOperationCoordinator Coordinator
		{
			get { return Session.Coordinator; }
		}

		/// <summary>Runs a single measurement from the menu and waits until its record is in the list.</summary>
		public void RunSingle()
		{
			int before = Session.Bench.Records.Count;
			ClickMenu("Measurement", "Single");
			Pump.Until(() => Session.Bench.Records.Count > before && Session.Bench.Console.State.ToString() == "Stand");
		}

		/// <summary>The list view of the result list.</summary>
		public ListView ResultList()
		{
			return Field<ListView>(Session.Gui.ResultListUI, "testResultListView");
		}

		/// <summary>A control of the module by its field name, as the designer named it.</summary>
		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(owner);
		}

		/// <summary>Every control inside parent, depth first.</summary>
		public static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control grandChild in Descendants(child))
					yield return grandChild;
			}
		}

		/// <summary>The messages the program shows beside its window.</summary>
		public static string[] Messages()
		{
			return Application.OpenForms.OfType<Agilent.B1500.GuiModels.MessageDialog>().Where(d => d.Visible).Select(d => d.Message).ToArray();
		}

		/// <summary>Clicks the main window's menu item (texts without their access-key marks).</summary>
		public void ClickMenu(params string[] path)
		{
			MenuItem item = null;
			Menu.MenuItemCollection items = Window.Menu.MenuItems;
			foreach (string text in path)
			{
				item = items.Cast<MenuItem>().First(candidate => candidate.Text.Replace("&", string.Empty).StartsWith(text, StringComparison.Ordinal));
				items = item.MenuItems;
			}
			item.PerformClick();
			Pump.Events();
		}

		public void Dispose()
		{
			Dialogs.CloseAll();
			Session.Window.Close();
			Session.Dispose();
			// Windows the session leaves open (messages, displays) go with it.
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				form.Dispose();
			Pump.Events();
			// A test that turns the cross-thread check on has it off again after it.
			Control.CheckForIllegalCrossThreadCalls = false;
			try
			{
				Directory.Delete(DataFolder, true);
			}
			catch (IOException)
			{
			}
		}
	}

	/// <summary>Runs the UI thread's messages, as the program's message loop would.</summary>
	public static class Pump
	{
		public static void Events()
		{
			for (int i = 0; i < 5; i++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		public static void Until(Func<bool> done, int milliseconds = 15000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (!done())
			{
				if (DateTime.Now > end)
					throw new TimeoutException("the program did not get there in time");
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Events();
		}
	}

	/// <summary>
	/// Answers the modal windows an action opens (message boxes, dialogs) as a user would.
	/// </summary>
	public static class Dialogs
	{
		/// <summary>
		/// Runs action; each modal window it opens is passed to answer, which fills it in and
		/// closes it (for a message box: sets the button's result).
		/// </summary>
		public static void Answer(Action action, Action<Form> answer)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && form.Visible);
				if (modal != null)
					answer(modal);
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
		}

		/// <summary>Answers every modal window with result.</summary>
		public static void Answer(Action action, DialogResult result)
		{
			Answer(action, form => form.DialogResult = result);
		}

		/// <summary>Answers the file dialog that action opens with path (typed into its name box, then Save/Open); then answers what follows with then.</summary>
		public static void FileDialog(Action action, string path, Action<Form> then)
		{
			bool answered = false;
			Answer(action, form =>
			{
				ComboBox name = ProgramFixture.Descendants(form).OfType<ComboBox>().FirstOrDefault(box => box.DropDownStyle == ComboBoxStyle.DropDown);
				Button ok = ProgramFixture.Descendants(form).OfType<Button>().FirstOrDefault(button => button.Text.Replace("&", "") == "Save" || button.Text.Replace("&", "") == "Open");
				if (answered || name == null || ok == null)
				{
					then(form);
					return;
				}
				answered = true;
				name.Text = path;
				form.BeginInvoke(new MethodInvoker(ok.PerformClick));
			});
		}

		public static void CloseAll()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (form.Modal)
					form.DialogResult = DialogResult.Cancel;
			}
		}
	}
}
