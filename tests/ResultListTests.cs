using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.Test.Bench;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.Transport.CSVExport.ServiceInterface;
using Xunit;

namespace Agilent.B1500.Test.Operation.Tests
{
	/// <summary>The test result list: records made by Single runs, driven through the list's menus and dialogs.</summary>
	public class ResultListTests
	{
		private static MenuItem Menu(ProgramFixture program, string name)
		{
			return ProgramFixture.Field<MenuItem>(program.Session.Gui.ResultListUI, name);
		}

		/// <summary>Runs Single count times (device IDs DUT-1, DUT-2, ...) and waits for the rows.</summary>
		private static ListView Run(ProgramFixture program, int count)
		{
			for (int i = 1; i <= count; i++)
			{
				program.Session.Bench.TargetTag = "DUT-" + i;
				program.RunSingle();
			}
			ListView list = program.ResultList();
			Pump.Until(() => list.Items.Count == count);
			return list;
		}

		private static void Select(ListView list, params int[] rows)
		{
			foreach (ListViewItem item in list.Items)
				item.Selected = rows.Contains(item.Index);
			Pump.Events();
		}

		private static string Cell(ListView list, int row, string header)
		{
			ColumnHeader column = list.Columns.Cast<ColumnHeader>().First(c => c.Text == header);
			return list.Items[row].SubItems[column.Index].Text;
		}

		private static string[] Column(ListView list, string header)
		{
			return Enumerable.Range(0, list.Items.Count).Select(row => Cell(list, row, header)).ToArray();
		}

		/// <summary>Answers the file dialog that action opens with path (typed into its name box, then Save/Open).</summary>
		private static void FileDialog(Action action, string path)
		{
			bool answered = false;
			Dialogs.Answer(action, form =>
			{
				if (answered)
				{
					form.DialogResult = DialogResult.OK;
					return;
				}
				ComboBox name = Controls(form).OfType<ComboBox>().FirstOrDefault(box => box.DropDownStyle == ComboBoxStyle.DropDown);
				Button ok = Controls(form).OfType<Button>().FirstOrDefault(button => button.Text.Replace("&", "") == "Save" || button.Text.Replace("&", "") == "Open");
				if (name == null || ok == null)
				{
					form.DialogResult = DialogResult.OK;
					return;
				}
				answered = true;
				name.Text = path;
				ok.PerformClick();
			});
		}

		private static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control inner in Controls(child))
					yield return inner;
			}
		}

		[Fact]
		public void EachRunPutsItsRecordOnTopOfTheList()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 2);
				Assert.Equal(new[] { "DUT-2", "DUT-1" }, Column(list, "Device ID"));
			}
		}

		[Fact]
		public void DeleteHidesTheResultAndShowDeletedDataBringsItBack()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 2);
				Select(list, 0);
				Dialogs.Answer(() => Menu(program, "menuDeleteResult").PerformClick(), DialogResult.OK);
				Pump.Until(() => list.Items.Count == 1);
				Assert.Equal(new[] { "DUT-1" }, Column(list, "Device ID"));
				Assert.False(program.Session.Bench.Heap.ToArray().Single(r => r.TestTarget == "DUT-2").Preserved);

				Menu(program, "menuShowNonPreserve").PerformClick();
				Pump.Until(() => list.Items.Count == 2);
				Assert.Equal(new[] { "DUT-2", "DUT-1" }, Column(list, "Device ID"));
			}
		}

		[Fact]
		public void DeleteCancelledAtTheConfirmationKeepsTheResult()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 1);
				Select(list, 0);
				Dialogs.Answer(() => Menu(program, "menuDeleteResult").PerformClick(), DialogResult.Cancel);
				Pump.Events();
				Assert.Single(list.Items.Cast<ListViewItem>());
				Assert.True(program.Session.Bench.Heap.ToArray()[0].Preserved);
			}
		}

		[Fact]
		public void TextFileExportWritesTheLayoutOfTheTextExportSettings()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 1);
				CSVDataExportSettings settings = program.Session.Bench.Recording.CSVSettings;
				settings.Delimiter = EDelimiter.Tab;
				settings.Quotation = EQuotation.DoubleQuote;
				settings.IdentificationRemarks = false;
				settings.DataValueOrientation = EOrientation.ColumnInMeasNo;
				Select(list, 0);
				string path = Path.Combine(program.DataFolder, "out.txt");
				FileDialog(() => Menu(program, "customizedDataExport").PerformClick(), path);
				Pump.Until(() => File.Exists(path));
				string[] lines = File.ReadAllLines(path);
				Assert.Contains("DeviceID\t\"DUT-1\"", lines);
				Assert.DoesNotContain(lines, l => l.StartsWith("Remarks"));
				TestRecord record = program.Session.Bench.Heap.ToArray()[0];
				string first = record.Data[0].Key;
				Assert.Contains(lines, l => l.StartsWith("DataValue\t\"" + first + "\"\t") && l.Split('\t').Length == 3 + record.Data[0].Value.Length);
			}
		}
	}
}
