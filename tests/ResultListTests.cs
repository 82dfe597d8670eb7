/*
 * Tests for the result list that drive the running program the way a user would. Each test starts
 * its own ProgramFixture, makes records with Single or Append runs, and reaches menu items and
 * controls through their private designer fields using reflection. Modal windows are answered from
 * a timer through Dialogs, and every wait goes through Pump.Until, which times out after 15 s by
 * default. Each test then checks the result twice: once in the list view's cells and once in the
 * records of Bench.Heap, which deleted records stay in with Preserved false.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.Test.Bench;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.Transport.CSVExport.ServiceInterface;
using Agilent.B1500.GuiModels;
using Xunit;

namespace Agilent.B1500.Test.Operation.Tests
{
	/// <summary>The test result list: records made by Single runs, driven through the list's menus and dialogs.</summary>
	public class ResultListTests
	{
		/// <summary>
		/// Reads a private MenuItem field of the result list module by its designer name.
		/// PerformClick on that item runs its handler without the context menu being open.
		/// </summary>
		private static MenuItem Menu(ProgramFixture program, string name)
		{
			return ProgramFixture.Field<MenuItem>(program.Session.Gui.ResultListUI, name);
		}

		/// <summary>Runs Single count times (device IDs DUT-1, DUT-2, ...) and waits for the rows.</summary>
		private static ListView Run(ProgramFixture program, int count)
		{
			// Starting at 1 gives the tags DUT-1 to DUT-count. TargetTag is set before each run so
			// that run's record carries that device ID. With count 2, DUT-1 is run first, so the
			// list shows DUT-2 above DUT-1.
			for (int i = 1; i <= count; i++)
			{
				program.Session.Bench.TargetTag = "DUT-" + i;
				program.RunSingle();
			}
			ListView list = program.ResultList();
			// RunSingle waits only for the bench's record count and the console state, not for the
			// list rows. Here the wait expects exactly count rows, so Run suits a list that starts
			// empty; a list with earlier rows would time out.
			Pump.Until(() => list.Items.Count == count);
			return list;
		}

		private static void Select(ListView list, params int[] rows)
		{
			// Every item is assigned, so rows that are not named get deselected. Indexes are view
			// positions, not run numbers, and an index past the end matches nothing.
			foreach (ListViewItem item in list.Items)
				item.Selected = rows.Contains(item.Index);
			Pump.Events();
		}

		private static string Cell(ListView list, int row, string header)
		{
			// The column is found by its header text, and First throws InvalidOperationException
			// when no column has that text, as with a hidden Remarks column. The header's position
			// in Columns is used as the sub-item index.
			ColumnHeader column = list.Columns.Cast<ColumnHeader>().First(c => c.Text == header);
			return list.Items[row].SubItems[column.Index].Text;
		}

		private static string[] Column(ListView list, string header)
		{
			return Enumerable.Range(0, list.Items.Count).Select(row => Cell(list, row, header)).ToArray();
		}

		/// <summary>Answers the file dialog that action opens with path; what follows is answered OK.</summary>
		private static void FileDialog(Action action, string path)
		{
			// Any window after the file dialog gets OK, and so does a file dialog the helper
			// cannot fill.
			Dialogs.FileDialog(action, path, form => form.DialogResult = DialogResult.OK);
		}

		/// <summary>Clicks (or double-clicks) the list's cell of row under header, as the mouse would.</summary>
		private static void ClickCell(ListView list, int row, string header, bool twice = false)
		{
			ColumnHeader column = list.Columns.Cast<ColumnHeader>().First(c => c.Text == header);
			System.Drawing.Rectangle bounds = list.Items[row].SubItems[column.Index].Bounds;
			// The point is 3 pixels in from the cell's left edge, at its vertical middle. The
			// click count is 2 for a double-click.
			MouseEventArgs args = new MouseEventArgs(MouseButtons.Left, twice ? 2 : 1, bounds.X + 3, bounds.Y + bounds.Height / 2, 0);
			// Mouse-down is raised before the click, in the order a real click raises them, by
			// calling the protected handlers directly.
			Raise(list, "OnMouseDown", args);
			Raise(list, twice ? "OnMouseDoubleClick" : "OnMouseClick", args);
			Pump.Events();
		}

		private static void Raise(Control control, string method, EventArgs args)
		{
			// GetMethod matches the exact runtime type of args, so args must be the type the
			// handler takes, for example EventArgs.Empty for OnLeave. When no method matches,
			// GetMethod returns null and Invoke throws NullReferenceException.
			control.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new Type[] { args.GetType() }, null).Invoke(control, new object[] { args });
		}

		/// <summary>Answers the first modal window (the confirmation) with result; the progress window that may follow closes itself.</summary>
		private static void Confirm(Action action, DialogResult result)
		{
			// The flag makes the callback answer only the first modal window it sees. Any later
			// window, such as a progress window, is left to close by itself.
			bool answered = false;
			Dialogs.Answer(action, form =>
			{
				if (!answered)
				{
					answered = true;
					form.DialogResult = result;
				}
			});
		}

		private static TestRecord Record(ProgramFixture program, string device)
		{
			// Single throws when no record or more than one record has that device ID. Callers
			// therefore use it only where the ID is unique; an appended chain shares one ID.
			return program.Session.Bench.Heap.ToArray().Single(r => r.TestTarget == device);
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
				// Deleting does not take the record out of the heap. It clears Preserved, which
				// the next assertion checks, and that is what Show Deleted Data makes visible
				// again.
				Confirm(() => Menu(program, "menuDeleteResult").PerformClick(), DialogResult.OK);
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
				// Cancel at the confirmation must leave both the row and the record's Preserved
				// flag as they were.
				Confirm(() => Menu(program, "menuDeleteResult").PerformClick(), DialogResult.Cancel);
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
				// These are the program's own export settings, so they are changed before the
				// export reads them. A tab delimiter and double quotes give the expected line
				// DeviceID, tab, "DUT-1".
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
				// This is the first variable's name. If it had 5 values, its line would split on
				// tabs into 3 + 5 = 8 fields.
				string first = record.Data[0].Key;
				// Column wise: one line per variable (its size, name, unit, then its values).
				Assert.Contains(lines, l => l.Contains("\t\"" + first + "\"\t") && l.Split('\t').Length == 3 + record.Data[0].Value.Length);
			}
		}

		[Fact]
		public void FilterDialogKeepsTheResultsOfTheDeviceAndOrAddsAnother()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 3);
				// Two Add clicks create two editor rows. The first keeps results whose ID equals
				// DUT-2, and the second ORs in IDs containing "-3". Of DUT-1 to DUT-3 that keeps
				// DUT-3 and DUT-2.
				Dialogs.Answer(() => Menu(program, "menuFilterData").PerformClick(), form =>
				{
					TestResultFilterParamCollectionEditPane pane = ProgramFixture.Field<TestResultFilterParamCollectionEditPane>(form, "filterPane");
					Button add = ProgramFixture.Field<Button>(pane, "button_Add");
					add.PerformClick();
					add.PerformClick();
					ITestResultFilterParamEditorUIManipulator first = (ITestResultFilterParamEditorUIManipulator)pane.Editors[0];
					first.ParamObject = "Device ID";
					first.StrOperator = "Equal";
					first.DeviceIdValue = "DUT-2";
					ITestResultFilterParamEditorUIManipulator second = (ITestResultFilterParamEditorUIManipulator)pane.Editors[1];
					second.AndOr = "OR";
					second.ParamObject = "Device ID";
					second.StrOperator = "Contains";
					second.DeviceIdValue = "-3";
					ProgramFixture.Field<Button>(form, "buttonOK").PerformClick();
				});
				// The filtered list keeps its newest-first order.
				Pump.Until(() => list.Items.Count == 2);
				Assert.Equal(new[] { "DUT-3", "DUT-2" }, Column(list, "Device ID"));
			}
		}

		[Fact]
		public void FilterDialogRefusesACountThatIsNoNumberAndKeepsTheList()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 2);
				bool stayedOpen = false;
				Dialogs.Answer(() => Menu(program, "menuFilterData").PerformClick(), form =>
				{
					// Any other modal window, such as the message a refused OK may raise, is
					// answered OK. The filter form is then handled on a later tick.
					if (!(form is TestResultFilterForm))
					{
						form.DialogResult = DialogResult.OK;
						return;
					}
					TestResultFilterParamCollectionEditPane pane = ProgramFixture.Field<TestResultFilterParamCollectionEditPane>(form, "filterPane");
					// Editor rows exist only after the first fill, so the filling runs once. On
					// later ticks the form is only cancelled.
					if (pane.Editors.Count == 0)
					{
						ProgramFixture.Field<Button>(pane, "button_Add").PerformClick();
						ITestResultFilterParamEditorUIManipulator row = (ITestResultFilterParamEditorUIManipulator)pane.Editors[0];
						row.ParamObject = "Count";
						row.MinCount = "x";
						ProgramFixture.Field<Button>(form, "buttonOK").PerformClick();
						// Read right after OK: if the form is still visible, the count "x" was
						// refused.
						stayedOpen = form.Visible;
					}
					// Cancel closes the filter form without filtering, so both rows remain.
					form.DialogResult = DialogResult.Cancel;
				});
				Pump.Events();
				Assert.True(stayedOpen);
				Assert.Equal(2, list.Items.Count);
			}
		}

		[Fact]
		public void FlagAndRemarksDialogSavesBoth()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 1);
				Select(list, 0);
				Dialogs.Answer(() => Menu(program, "menuEditFlagRemarks").PerformClick(), form =>
				{
					// The flag and the remarks are each enabled before being set, then saved with
					// the editor's OK button.
					TestResultEditor editor = ((TestResultEditorForm)form).ResultEditor;
					editor.FlagEnabled = true;
					editor.Flag = "#";
					editor.RemarksEnabled = true;
					editor.Remarks = "leaky gate";
					editor.OkButton.PerformClick();
				});
				// The wait is on the remarks cell. After that the flag cell and the record's
				// fields are checked directly.
				Pump.Until(() => Cell(list, 0, "Remarks") == "leaky gate");
				Assert.Equal("#", Cell(list, 0, "Flag"));
				Assert.Equal("#", Record(program, "DUT-1").Flag);
				Assert.Equal("leaky gate", Record(program, "DUT-1").Remarks);
			}
		}

		[Fact]
		public void ClickingTheFlagCellCyclesTheFlag()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 1);
				Select(list, 0);
				// Each click on the flag cell moves it on: the first gives "!" and the second "#".
				// The record keeps the last flag.
				ClickCell(list, 0, "Flag");
				Pump.Until(() => Cell(list, 0, "Flag") == "!");
				ClickCell(list, 0, "Flag");
				Pump.Until(() => Cell(list, 0, "Flag") == "#");
				Assert.Equal("#", Record(program, "DUT-1").Flag);
			}
		}

		[Fact]
		public void RemarksAndDeviceIdAreEditedInTheirCells()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 1);
				// This private coordinator owns the in-place edit box. A click on an editable cell
				// opens the box, the text is written into EditBoxControl, and EndEdit commits it.
				Agilent.B1500.GuiModels.ListViewEditCoordinator edit = ProgramFixture.Field<Agilent.B1500.GuiModels.ListViewEditCoordinator>(program.Session.Gui.ResultListUI, "resultListViewEditCoord");
				Select(list, 0);
				ClickCell(list, 0, "Remarks");
				edit.EditBoxControl.Text = "retest";
				edit.EndEdit();
				Pump.Until(() => Cell(list, 0, "Remarks") == "retest");
				// The row is selected again before the second edit rather than assuming the
				// selection survives the first commit.
				Select(list, 0);
				ClickCell(list, 0, "Device ID");
				edit.EditBoxControl.Text = "W2-D9";
				edit.EndEdit();
				Pump.Until(() => Cell(list, 0, "Device ID") == "W2-D9");
				TestRecord record = program.Session.Bench.Heap.ToArray()[0];
				Assert.Equal("retest", record.Remarks);
				Assert.Equal("W2-D9", record.TestTarget);
			}
		}

		[Fact]
		public void ColumnClickSortsDescendingAndAgainAscending()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 3);
				ColumnHeader device = list.Columns.Cast<ColumnHeader>().First(c => c.Text == "Device ID");
				// The column-click handler is raised directly. The first click sorts descending
				// and the second ascending. Run already leaves DUT-3 on top, so only the second
				// click changes the order.
				Raise(list, "OnColumnClick", new ColumnClickEventArgs(device.Index));
				Pump.Events();
				Assert.Equal(new[] { "DUT-3", "DUT-2", "DUT-1" }, Column(list, "Device ID"));
				Raise(list, "OnColumnClick", new ColumnClickEventArgs(device.Index));
				Pump.Events();
				Assert.Equal(new[] { "DUT-1", "DUT-2", "DUT-3" }, Column(list, "Device ID"));
			}
		}

		[Fact]
		public void ExportedTestResultAndCompressedTestResultImportIntoAnotherSession()
		{
			// The folder sits outside the fixture's DataFolder because the first fixture deletes
			// that folder on Dispose, while the files must survive into the second session. It is
			// deleted in the finally block.
			string folder = Path.Combine(Path.GetTempPath(), "results-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string raw = Path.Combine(folder, "one.xtr");
			string zip = Path.Combine(folder, "two.ztr");
			try
			{
				using (ProgramFixture program = new ProgramFixture())
				{
					ListView list = Run(program, 2);
					// Row 1 is DUT-1, the older run, and row 0 is DUT-2. Each is exported alone,
					// one as plain XML and one compressed.
					Select(list, 1);
					FileDialog(() => Menu(program, "menuExportAsTestResult").PerformClick(), raw);
					Select(list, 0);
					FileDialog(() => Menu(program, "menuExportAsCompressedTestResult").PerformClick(), zip);
					Pump.Until(() => File.Exists(raw) && File.Exists(zip));
					Assert.Contains("DUT-1", File.ReadAllText(raw));
				}
				using (ProgramFixture program = new ProgramFixture())
				{
					ListView list = program.ResultList();
					// The package reader takes either plain XML or a zip whose first entry is the
					// XML, so one import menu handles both files.
					FileDialog(() => Menu(program, "menuImportResult").PerformClick(), raw);
					Pump.Until(() => list.Items.Count == 1);
					FileDialog(() => Menu(program, "menuImportResult").PerformClick(), zip);
					Pump.Until(() => list.Items.Count == 2);
					// DUT-2 was imported last, so it lands on top.
					Assert.Equal(new[] { "DUT-2", "DUT-1" }, Column(list, "Device ID"));
					Assert.NotEmpty(Record(program, "DUT-2").Data);
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void CsvAndXmlSpreadsheetExportsHoldTheRecordsData()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 1);
				Select(list, 0);
				string csv = Path.Combine(program.DataFolder, "data.csv");
				string xml = Path.Combine(program.DataFolder, "data.xml");
				FileDialog(() => Menu(program, "menuExportAsCsv").PerformClick(), csv);
				FileDialog(() => Menu(program, "menuExportAsXmlss").PerformClick(), xml);
				Pump.Until(() => File.Exists(csv) && File.Exists(xml));
				TestRecord record = Record(program, "DUT-1");
				string value = record.Data[0].Value.Last().ToString("R", System.Globalization.CultureInfo.InvariantCulture);
				Assert.Contains("DUT-1", File.ReadAllText(csv));
				Assert.Contains(record.Data[0].Key, File.ReadAllText(csv));
				string sheet = File.ReadAllText(xml);
				// This namespace is the one the Excel XML Spreadsheet format declares.
				Assert.Contains("urn:schemas-microsoft-com:office:spreadsheet", sheet);
				Assert.Contains("DUT-1", sheet);
			}
		}

		[Fact]
		public void FolderExportWritesEachSelectedResultInTheChosenFormat()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 2);
				Select(list, 0, 1);
				string folder = Path.Combine(program.DataFolder, "exported");
				Dialogs.Answer(() => Menu(program, "menuExportToFolder").PerformClick(), form =>
				{
					TestResultFolderExportForm export = form as TestResultFolderExportForm;
					// Other windows, and an export form that is already hidden, are skipped. The
					// form is filled only while it is showing.
					if (export == null || !export.Visible)
						return;
					export.ExportPathName = folder;
					export.SaveDataChecked = true;
					export.CsvFormatSelected = true;
					export.SaveImageChecked = false;
					export.SaveExcelChecked = false;
					ProgramFixture.Field<Button>(export, "buttonOK").PerformClick();
				});
				Pump.Until(() => Directory.Exists(folder) && Directory.GetFiles(folder, "*.csv").Length == 2);
				string[] csv = Directory.GetFiles(folder, "*.csv").Select(File.ReadAllText).ToArray();
				Assert.Contains(csv, text => text.Contains("DUT-1"));
				Assert.Contains(csv, text => text.Contains("DUT-2"));
				// The folder picked in this dialog must not become the auto-export path.
				Assert.Equal(string.Empty, program.Session.Bench.Recording.ExportPath);
			}
		}

		[Fact]
		public void MyFormatExportTransformsTheResultThroughTheUsersXslt()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 1);
				Select(list, 0);
				string xslt = Path.Combine(program.DataFolder, "mine.xsl");
				// The stylesheet outputs plain text: "device=" followed by the TestTarget
				// attribute of each TestRecord element. One record gives "device=DUT-1".
				File.WriteAllText(xslt, "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:output method=\"text\"/>"
					+ "<xsl:template match=\"/\"><xsl:for-each select=\"//TestRecord\">device=<xsl:value-of select=\"@TestTarget\"/></xsl:for-each></xsl:template></xsl:stylesheet>");
				string output = Path.Combine(program.DataFolder, "mine.txt");
				// started makes the custom form get filled only once. waits counts the ticks after
				// that.
				bool started = false;
				int waits = 0;
				Dialogs.Answer(() => Menu(program, "menuExportUsingXslt").PerformClick(), form =>
				{
					TestResultCustomExportForm custom = form as TestResultCustomExportForm;
					if (custom != null)
					{
						// Still open long after Export As... was clicked: the export was refused.
						if (started && ++waits > 50)
							custom.Hide();
						// At a 200 ms interval, 50 ticks is about 10 s, which is within
						// Pump.Until's 15 s wait.
						if (started)
							return;
						started = true;
						custom.XsltPath = xslt;
						custom.Extension = "txt";
						Button export = ProgramFixture.Field<Button>(custom, "exportButton");
						// The click is posted so this tick returns before the save dialog starts
						// its own modal loop. The save dialog is answered on a later tick.
						custom.BeginInvoke(new Action(export.PerformClick));
						return;
					}
					// Any other window is treated as the save dialog and gets its name box and
					// Save button filled.
					ComboBox name = ProgramFixture.Descendants(form).OfType<ComboBox>().FirstOrDefault(box => box.DropDownStyle == ComboBoxStyle.DropDown);
					Button save = ProgramFixture.Descendants(form).OfType<Button>().FirstOrDefault(button => button.Text.Replace("&", "") == "Save");
					if (name != null && save != null)
					{
						name.Text = output;
						save.PerformClick();
					}
				});
				Pump.Until(() => File.Exists(output));
				Assert.Equal("device=DUT-1", File.ReadAllText(output).Trim());
				// The chosen XSLT path is kept on the custom exporter.
				Assert.Equal(xslt, program.Session.Bench.Recording.CustomExporter.XsltPath);
			}
		}

		[Fact]
		public void ExportButtonWritesTheSelectedResultWithTheAutoExportSettings()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 2);
				string folder = Path.Combine(program.DataFolder, "auto");
				// These auto-export settings are what the export button uses, so they are set
				// before the click.
				program.Session.Bench.Recording.ExportPath = folder;
				program.Session.Bench.Recording.RawExporter.Enabled = true;
				Select(list, 1);
				// The protected OnClick is raised through reflection, and the empty answer leaves
				// any modal window alone. Only row 1 is selected, which is DUT-1, so the file must
				// not hold DUT-2.
				Dialogs.Answer(() => ProgramFixture.Field<Control>(program.Session.Gui.ResultListUI, "exportButton").GetType().GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(ProgramFixture.Field<Control>(program.Session.Gui.ResultListUI, "exportButton"), new object[] { EventArgs.Empty }), form => { });
				Pump.Until(() => Directory.Exists(folder) && Directory.GetFiles(folder, "*.xtr").Length == 1);
				string text = File.ReadAllText(Directory.GetFiles(folder, "*.xtr")[0]);
				Assert.Contains("DUT-1", text);
				Assert.DoesNotContain("DUT-2", text);
			}
		}

		[Fact]
		public void SettingsLimitTheDeletedAndTheViewableResults()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// With DUT-4 to DUT-1 listed, row 2 is DUT-2 on the first pass. After DUT-2 is
				// hidden, row 2 is DUT-1, so DUT-2 is deleted first.
				ListView list = Run(program, 4);
				foreach (int count in new[] { 3, 2 })
				{
					Select(list, 2);
					Confirm(() => Menu(program, "menuDeleteResult").PerformClick(), DialogResult.OK);
					Pump.Until(() => list.Items.Count == count);
				}
				Dialogs.Answer(() => Menu(program, "menuCustomize").PerformClick(), form =>
				{
					if (!(form is TestResultSettingsForm) || !form.Visible)
						return;
					TextBoxNumericField grace = ProgramFixture.Field<TextBoxNumericField>(form, "graceTextBox");
					TextBoxNumericField frame = ProgramFixture.Field<TextBoxNumericField>(form, "frameSizeTextBox");
					// OnLeave is raised after each typed value because leaving the field is what
					// hands the text on. A grace of 1 and a frame size of 1 are then read back
					// from the heap.
					grace.Text = "1";
					Raise(grace, "OnLeave", EventArgs.Empty);
					frame.Text = "1";
					Raise(frame, "OnLeave", EventArgs.Empty);
					form.Close();
				});
				// The trim runs on a worker thread behind the progress window.
				Pump.Until(() => list.Items.Count == 1 && program.Session.Bench.Heap.ToArray().Length == 3);
				// Saved records stay; of the deleted DUT-2 and DUT-1 the first deleted goes.
				Assert.Equal(new[] { "DUT-4", "DUT-3", "DUT-1" }, program.Session.Bench.Heap.ToArray().Select(r => r.TestTarget));
				Assert.Equal(1, program.Session.Bench.Heap.Grace);
				Assert.Equal(1, program.Session.Bench.Heap.FrameSize);
			}
		}

		[Fact]
		public void DisplayDataShowsTheSelectedResultInADataDisplay()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 2);
				// The display is found by the record key of its suite, so only a display of DUT-1
				// counts.
				Guid key = Record(program, "DUT-1").Key;
				Func<bool> shown = () => Application.OpenForms.OfType<Agilent.B1500.Analysis.Operation.DataDisplayForm>().Any(form => form.Visible
					&& ProgramFixture.Field<Agilent.B1500.Analysis.Operation.DataDisplay>(form, "display").Suites.Any(suite => suite.StoreKey == key));
				Assert.False(shown());
				// Row 1 is DUT-1.
				Select(list, 1);
				Menu(program, "menuDisplayResult").PerformClick();
				Pump.Until(shown);
			}
		}

		[Fact]
		public void RecallPutsTheResultsSetupBackButIsRefusedDuringAnExcelExport()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 1);
				TestSetupFixture working = program.Session.Bench.FixtureSet.WorkingFixture;
				// Points is moved by 7 so that a later recall shows up as a change back.
				int points = working.TestSetup.Points;
				working.TestSetup.Points = points + 7;
				Select(list, 0);
				// Setting this private static count to 1 makes an Excel export look in progress.
				// The finally block sets it back to 0 because static state outlives the fixture.
				System.Reflection.FieldInfo exports = typeof(Agilent.B1500.Analysis.Operation.ExcelExportManager).GetField("processCount", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
				exports.SetValue(null, 1);
				string refusal = null;
				try
				{
					Dialogs.Answer(() => Menu(program, "menuRecallResult").PerformClick(), form => { refusal = form.Text; form.DialogResult = DialogResult.OK; });
				}
				finally
				{
					exports.SetValue(null, 0);
				}
				// The refusal window's title is captured. The setup must stay unchanged.
				Assert.Equal("Recall Result", refusal);
				Assert.Equal(points + 7, program.Session.Bench.FixtureSet.WorkingFixture.TestSetup.Points);

				Select(list, 0);
				// With no export counted, the recall goes through and restores the result's point
				// count.
				Dialogs.Answer(() => Menu(program, "menuRecallResult").PerformClick(), DialogResult.OK);
				Pump.Until(() => program.Session.Bench.FixtureSet.WorkingFixture.TestSetup.Points == points);
			}
		}

		/// <summary>Appends a run to the last one from the menu and waits until its record is in.</summary>
		private static void Append(ProgramFixture program)
		{
			// Waits the same way RunSingle does, on the record count and then the console's Stand
			// state.
			int before = program.Session.Bench.Records.Count;
			program.ClickMenu("Measurement", "Append");
			Pump.Until(() => program.Session.Bench.Records.Count > before && program.Session.Bench.Console.State.ToString() == "Stand");
		}

		[Fact]
		public void AppendedRunsFoldIntoTheirLastRunUntilAllAppendDataIsShown()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 1);
				Append(program);
				Append(program);
				Pump.Until(() => list.Items.Count == 1);
				// The header of the first column is empty. A folded chain shows "..." in it.
				Assert.Equal(new[] { "..." }, Column(list, ""));

				Menu(program, "menuShowAppend").PerformClick();
				Pump.Until(() => list.Items.Count == 3);
				// With all append data shown, the appended runs are marked "A" above the single
				// run "S".
				Assert.Equal(new[] { "A", "A", "S" }, Column(list, ""));
				Menu(program, "menuExpandAppl").PerformClick();
				Pump.Events();
				Assert.Equal(3, list.Items.Count);

				Select(list, 0);
				// Clicking that cell on the top row folds the chain back into one row.
				ClickCell(list, 0, "");
				Pump.Until(() => list.Items.Count == 1);
				Assert.Equal(new[] { "..." }, Column(list, ""));
			}
		}

		[Fact]
		public void AFoldedRowDisplaysAndDeletesEveryRunOfItsChain()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 2);
				Append(program);
				Pump.Until(() => list.Items.Count == 2);
				// Two records share DUT-2, so Where is used here instead of Record, which would
				// throw.
				Guid[] chain = program.Session.Bench.Heap.ToArray().Where(r => r.TestTarget == "DUT-2").Select(r => r.Key).ToArray();
				Assert.Equal(2, chain.Length);

				Select(list, 0);
				Menu(program, "menuDisplayResult").PerformClick();
				// Displaying the folded row must show a suite for every key in the chain.
				Pump.Until(() => Application.OpenForms.OfType<Agilent.B1500.Analysis.Operation.DataDisplayForm>().Any(form => form.Visible
					&& chain.All(key => ProgramFixture.Field<Agilent.B1500.Analysis.Operation.DataDisplay>(form, "display").Suites.Any(suite => suite.StoreKey == key))));

				Select(list, 0);
				Confirm(() => Menu(program, "menuDeleteResult").PerformClick(), DialogResult.OK);
				Pump.Until(() => list.Items.Count == 1);
				Assert.Equal("DUT-1", Cell(list, 0, "Device ID"));
				// Deleting the folded row clears Preserved on every record of the chain.
				Assert.All(program.Session.Bench.Heap.ToArray().Where(r => chain.Contains(r.Key)), r => Assert.False(r.Preserved));
			}
		}

		[Fact]
		public void RecallIsLockedWhileARunGoesOn()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 1);
				Select(list, 0);
				ContextMenu menu = ProgramFixture.Field<ContextMenu>(program.Session.Gui.ResultListUI, "testResultMenu");
				// The context menu's Popup handler is raised directly. The test reads Enabled
				// after it, as a menu opening would.
				Action popup = () => typeof(ContextMenu).GetMethod("OnPopup", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(menu, new object[] { EventArgs.Empty });
				TimeSpan pointTime = BenchConsole.PointTime;
				// PointTime is static, so the finally block restores it for later fixtures. The
				// final wait allows 30 s.
				BenchConsole.PointTime = TimeSpan.FromMilliseconds(50);
				try
				{
					program.ClickMenu("Measurement", "Single");
					Pump.Until(() => program.Session.Bench.Console.State.ToString() == "Running");
					popup();
					Assert.False(Menu(program, "menuRecallResult").Enabled);
					Pump.Until(() => program.Session.Bench.Console.State.ToString() == "Stand" && list.Items.Count == 2, 30000);
				}
				finally
				{
					BenchConsole.PointTime = pointTime;
				}
				Select(list, 0);
				popup();
				Assert.True(Menu(program, "menuRecallResult").Enabled);
			}
		}

		[Fact]
		public void TheListHandleExpandsAndShrinksTheListArea()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Control ui = (Control)program.Session.Gui.ResultListUI;
				int height = ui.Height;
				// The handle's protected OnClick toggles the area. The first click grows it by
				// more than 100 pixels, and the second brings it back under that.
				ProgramFixture.Field<Control>(ui, "testResultListHandle").GetType().GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(ProgramFixture.Field<Control>(ui, "testResultListHandle"), new object[] { EventArgs.Empty });
				Pump.Events();
				Assert.True(ui.Height > height + 100, ui.Height + " after " + height);
				ProgramFixture.Field<Control>(ui, "testResultListHandle").GetType().GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(ProgramFixture.Field<Control>(ui, "testResultListHandle"), new object[] { EventArgs.Empty });
				Pump.Events();
				Assert.True(ui.Height < height + 100, ui.Height + " after " + height);
			}
		}

		[Fact]
		public void DeletingMoreThanAHundredResultsMarksEachOnceInChunks()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Run(program, 1);
				string path = Path.Combine(program.DataFolder, "many.xtr");
				// The one real record is exported to a package, and its element is taken out. The
				// import then adds only 150 clones, each with a fresh Key and TestTarget N0 to
				// N149.
				using (Agilent.B1500.Transport.ServiceInterface.PackageTransporter package = program.Session.Bench.Heap.Export(program.Session.Bench.Heap.ToArray()))
				{
					System.Xml.XmlElement first = (System.Xml.XmlElement)package.Root.GetElementsByTagName("TestRecord")[0];
					package.Root.RemoveChild(first);
					for (int i = 0; i < 150; i++)
					{
						System.Xml.XmlElement copy = (System.Xml.XmlElement)first.CloneNode(true);
						copy.SetAttribute("Key", Guid.NewGuid().ToString());
						copy.SetAttribute("TestTarget", "N" + i);
						package.Root.AppendChild(copy);
					}
					package.StoreTo(path);
				}
				ListView list = program.ResultList();
				FileDialog(() => Menu(program, "menuImportResult").PerformClick(), path);
				// The 150 imported records plus DUT-1 give 151 rows.
				Pump.Until(() => list.Items.Count == 151);
				Select(list, Enumerable.Range(0, 151).Where(row => Cell(list, row, "Device ID").StartsWith("N")).ToArray());
				Confirm(() => Menu(program, "menuDeleteResult").PerformClick(), DialogResult.OK);
				Pump.Until(() => list.Items.Count == 1);
				TestRecord[] deleted = program.Session.Bench.Heap.ToArray().Where(r => r.TestTarget.StartsWith("N")).ToArray();
				Assert.Equal(150, deleted.Length);
				Assert.All(deleted, r => Assert.False(r.Preserved));
				// Each of the 150 deleted records must carry its own DeleteTime.
				Assert.Equal(150, deleted.Select(r => r.DeleteTime).Distinct().Count());
				Assert.Equal("DUT-1", Cell(list, 0, "Device ID"));
			}
		}

		[Fact]
		public void DoubleClickingASetupNameCellOpensThePreview()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 1);
				Select(list, 0);
				// Passing true sends a double-click.
				ClickCell(list, 0, "Setup Name", true);
				Pump.Until(() => Application.OpenForms.OfType<DisplayPreviewForm>().Any(form => form.Visible));
			}
		}

		[Fact]
		public void PropertiesShowTheSelectedResultsDialog()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				ListView list = Run(program, 2);
				Select(list, 0, 1);
				Dialogs.Answer(() => Menu(program, "menuResultProperties").PerformClick(), DialogResult.OK);
				Pump.Until(() => Application.OpenForms.OfType<PropertyDialog>().Any(form => form.Visible));
			}
		}

		[Fact]
		public void ColumnPreferenceHidesAnUncheckedColumn()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// No runs are made yet. The loop first hides Remarks, then shows it again.
				ListView list = program.ResultList();
				Assert.Contains(list.Columns.Cast<ColumnHeader>(), c => c.Text == "Remarks");
				foreach (bool visible in new[] { false, true })
				{
					Dialogs.Answer(() => Menu(program, "menuColumns").PerformClick(), form =>
					{
						ProgramFixture.Descendants(form).OfType<CheckBox>().Single(box => box.Name == "checkBox_Remarks").Checked = visible;
						ProgramFixture.Descendants(form).OfType<Button>().Single(button => button.Name == "okButton").PerformClick();
					});
					Pump.Events();
					Assert.Equal(visible, list.Columns.Cast<ColumnHeader>().Any(c => c.Text == "Remarks"));
					Assert.Contains(list.Columns.Cast<ColumnHeader>(), c => c.Text == "Device ID");
					// The row is made and selected while Remarks is hidden. It is checked after
					// Remarks comes back.
					if (!visible)
						Select(Run(program, 1), 0);
				}
				// The selected row, made while Remarks was hidden, stays selected and gets a cell for each column.
				Assert.True(list.Items[0].Selected);
				Assert.Equal(list.Columns.Count, list.Items[0].SubItems.Count);
			}
		}
	}
}
