/*
 * Drives the text and spreadsheet export settings dialogs of a running program through
 * ProgramFixture and checks what they leave behind. Each test answers a modal dialog inside
 * Dialogs.Answer and reaches its controls by their field names. It then reads the recording setup
 * twice: from the live session, and from a fresh TestRecordingSetup built from the data folder's
 * file, so a stored choice is checked both in memory and on disk. Export output is checked by
 * substring, which ties the assertions to the chosen delimiter and quotation. The lock test
 * changes static coordinator state and unlocks it again in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.Test.Bench;
using Agilent.B1500.Test.Operation.Common;
using Agilent.B1500.Transport.CSVExport.ServiceInterface;
using Xunit;

namespace Agilent.B1500.Test.Operation.Tests
{
	/// <summary>
	/// The text and Excel export settings dialogs, opened from the program's menus: OK stores the
	/// choice in the recording setup (kept in the data folder), the preview follows the options, the
	/// exports write in the chosen layout and the dialogs are locked while a measurement runs.
	/// </summary>
	public class ExportSettingsTests
	{
		/// <summary>
		/// Reads a dialog's control by its field name through ProgramFixture.Field; the names are
		/// plain strings, so a renamed field is caught only when a test runs.
		/// </summary>
		private static T Control<T>(Form form, string name)
		{
			return ProgramFixture.Field<T>(form, name);
		}

		/// <summary>
		/// The option checkboxes are ExtendedCheckBox wrappers, so the tick is set on the inner
		/// CheckBox they expose.
		/// </summary>
		private static void Tick(Form form, string name, bool value)
		{
			Control<ExtendedCheckBox>(form, name).CheckBox.Checked = value;
		}

		/// <summary>
		/// Sets each named radio button in turn; passing one name per option group (delimiter,
		/// quotation, orientation) sets several options in one call.
		/// </summary>
		private static void Choose(Form form, params string[] radios)
		{
			foreach (string radio in radios)
				Control<RadioButton>(form, radio).Checked = true;
		}

		/// <summary>The recording setup as the restarted program reads it from the data folder.</summary>
		private static TestRecordingSetup Restarted()
		{
			// Builds a new setup object from the stored file rather than reusing the session's, so
			// the assertions see what was written to disk.
			return new TestRecordingSetup(BenchFiles.RecordingSetupFile);
		}

		[Fact]
		public void TextExportSettingsOkStoresTheChoiceKeepsItAndTheTextExportWritesIt()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// Device ID gets a value that is easy to find, so its absence from the export can
				// be checked once its identification item is unticked.
				program.Session.Bench.TargetTag = "DUT-9";
				// Runs a measurement first so the record list has a record to export.
				program.RunSingle();
				Dialogs.Answer(() => program.ClickMenu("Options", "Text Export Settings"), form =>
				{
					Assert.IsType<CSVSettings>(form);
					Choose(form, "tabDelimiter", "doubleQuote");
					// identificationSectionItem6 is the item bound to IdentificationDeviceID, as
					// the assertion on the stored setting below shows.
					Tick(form, "identificationSectionItem6", false);
					Control<Button>(form, "okBtn").PerformClick();
				});

				CSVDataExportSettings stored = program.Session.Bench.RecordingSetup.CSVSettings;
				Assert.Equal(EDelimiter.Tab, stored.Delimiter);
				Assert.Equal(EQuotation.DoubleQuote, stored.Quotation);
				Assert.False(stored.IdentificationDeviceID);
				CSVDataExportSettings kept = Restarted().CSVSettings;
				// Compares the three values read back from disk as one array, so a mismatch
				// reports all of them at once.
				Assert.Equal(new object[] { EDelimiter.Tab, EQuotation.DoubleQuote, false }, new object[] { kept.Delimiter, kept.Quotation, kept.IdentificationDeviceID });

				string path = Path.Combine(program.DataFolder, "out.txt");
				// Exports every record (range 0 to Count) to a file, which uses the stored text
				// settings.
				program.Session.Bench.Records.Export(program.Session.Bench.Records.GetRange(0, program.Session.Bench.Records.Count), path);
				string text = File.ReadAllText(path);
				// A tab after the tag followed by an opening double quote shows that both the
				// delimiter and the quotation took effect.
				Assert.Contains("SetupTitle\t\"", text);
				// The tag value is missing because the Device ID item was unticked.
				Assert.DoesNotContain("DUT-9", text);
				Assert.Contains("Data Name\t\"V\"\t\"I\"", text);
			}
		}

		[Fact]
		public void ExcelExportSettingsOkStoresTheChoiceKeepsItAndTheExcelTextFollowsIt()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				program.RunSingle();
				Dialogs.Answer(() => program.ClickMenu("Options", "Excel Export Settings"), form =>
				{
					Assert.IsType<ExcelSettings>(form);
					// Only the orientation is chosen here; the spreadsheet settings are tab
					// delimited from their constructor, so the tab checks below come from that
					// default.
					Choose(form, "columnWise");
					Tick(form, "identificationSectionItem6", false);
					Tick(form, "autoListCheckBox", true);
					Tick(form, "manualGraphCheckBox", false);
					Tick(form, "filenameTimeCheckBox", false);
					Control<Button>(form, "okBtn").PerformClick();
				});

				// Runs the same checks on the live setup and on the one read back from the file.
				foreach (ExcelDataExportSettings settings in new[] { program.Session.Bench.RecordingSetup.ExcelSettings, Restarted().ExcelSettings })
				{
					Assert.Equal(EOrientation.ColumnInMeasNo, settings.DataValueOrientation);
					Assert.False(settings.IdentificationDeviceID);
					Assert.True(settings.AutoList);
					Assert.False(settings.ManualGraph);
					Assert.False(settings.FileNameTime);
				}
				// The text export keeps its row-wise orientation, so the two dialogs write
				// separate settings objects.
				Assert.Equal(EOrientation.RowInMeasNo, program.Session.Bench.RecordingSetup.CSVSettings.DataValueOrientation);

				// The cells handed to the sheet: tab separated, column wise (the tags are the first line).
				string sheet = program.Session.Bench.Records.ExportToStream(program.Session.Bench.Records.GetRange(0, 1))[0];
				// The element at index 0 is the sheet text of the one record passed in; a tab
				// follows the tag.
				Assert.Contains("SetupTitle\t", sheet);
				// Column wise, the dimension, name, unit and value headers sit side by side on one
				// tab-separated line.
				Assert.Contains("Dimension1\tData Name\tData Unit\tData Value", sheet);
				// No DeviceID tag appears because its item was unticked.
				Assert.DoesNotContain("DeviceID", sheet);
			}
		}

		[Fact]
		public void ThePreviewUsesTheChosenDelimiterAndQuotation()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				string before = null, after = null;
				Dialogs.Answer(() => program.ClickMenu("Options", "Text Export Settings"), form =>
				{
					// Reads the preview before and after a change while the dialog is still open,
					// showing that it is redrawn from the current options rather than the stored
					// ones.
					RichTextBox preview = Control<RichTextBox>(form, "textBoxAll");
					before = preview.Text;
					Choose(form, "spaceDelimiter", "singleQuote");
					after = preview.Text;
					// Cancel closes without storing, which the check of the default comma
					// delimiter below confirms.
					form.DialogResult = DialogResult.Cancel;
				});
				// The default layout uses a comma delimiter and no quotes; after the change, a
				// space and single quotes.
				Assert.Contains("SetupTitle,IdVd", before);
				Assert.Contains("SetupTitle 'IdVd'", after);
				Assert.Equal(EDelimiter.Comma, program.Session.Bench.RecordingSetup.CSVSettings.Delimiter);

				string[][] rows = null;
				Dialogs.Answer(() => program.ClickMenu("Options", "Excel Export Settings"), form =>
				{
					DataGridView grid = Control<DataGridView>(form, "dataGridView");
					// Takes the first two cells of the grid's first row as strings: the tag and
					// its value.
					Func<string[]> first = () => grid.Rows[0].Cells.Cast<DataGridViewCell>().Take(2).Select(cell => Convert.ToString(cell.Value)).ToArray();
					string[] before2 = first();
					// Unticking identificationSectionItem1 drops the setup title row, so the test
					// kind row becomes the first row.
					Tick(form, "identificationSectionItem1", false);
					rows = new[] { before2, first() };
					form.DialogResult = DialogResult.Cancel;
				});
				Assert.Equal(new[] { "SetupTitle", "IdVd" }, rows[0]);
				Assert.Equal(new[] { "PrimitiveTest", "I/V-Sweep" }, rows[1]);
			}
		}

		[Fact]
		public void TheResultListsExportOptionsOpenTheSettingsDialogs()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Type opened = null;
				// Fetches the result list's menu item by field name and clicks it as the user's
				// menu choice would.
				Dialogs.Answer(() => ProgramFixture.Field<MenuItem>(program.Session.Gui.ResultListUI, "csvExportingOptions").PerformClick(), form =>
				{
					opened = form.GetType();
					Choose(form, "tabDelimiter");
					Control<Button>(form, "okBtn").PerformClick();
				});
				// The result list's items open the same dialog types as the Options menu, and OK
				// there stores the choice in the same recording setup.
				Assert.Equal(typeof(CSVSettings), opened);
				Assert.Equal(EDelimiter.Tab, program.Session.Bench.RecordingSetup.CSVSettings.Delimiter);

				Dialogs.Answer(() => ProgramFixture.Field<MenuItem>(program.Session.Gui.ResultListUI, "excelExportingOptions").PerformClick(), form =>
				{
					opened = form.GetType();
					form.DialogResult = DialogResult.Cancel;
				});
				Assert.Equal(typeof(ExcelSettings), opened);
			}
		}

		[Fact]
		public void WhileLockedTheDialogsRefuseOkAndDefaultAndKeepTheSettings()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// The lock is static coordinator state seen by every dialog, so the finally block
				// unlocks it even when an assertion fails, leaving later tests unlocked.
				try
				{
					// Locked before opening (as during a run): OK and Default are off, Cancel closes
					// without storing.
					CSVSettingsCoordinator.LockCSVSettings();
					bool[] enabled = null;
					Dialogs.Answer(() => program.ClickMenu("Options", "Text Export Settings"), form =>
					{
						// The option is changed before Cancel to show that an unsaved change never
						// reaches the setup.
						Choose(form, "tabDelimiter");
						enabled = new[] { Control<Button>(form, "okBtn").Enabled, Control<Button>(form, "dfltBtn").Enabled, Control<Button>(form, "cancelBtn").Enabled };
						Control<Button>(form, "cancelBtn").PerformClick();
					});
					// While locked, OK and Default are disabled and Cancel stays enabled.
					Assert.Equal(new[] { false, false, true }, enabled);
					Assert.Equal(EDelimiter.Comma, program.Session.Bench.RecordingSetup.CSVSettings.Delimiter);

					// Locked and unlocked while the Excel dialog is open.
					CSVSettingsCoordinator.UnLockCSVSettings();
					Dialogs.Answer(() => program.ClickMenu("Options", "Excel Export Settings"), form =>
					{
						Button ok = Control<Button>(form, "okBtn");
						bool open = ok.Enabled;
						// Locking while the dialog is open disables OK at once, and unlocking
						// enables it again, so the dialog follows the coordinator while it is
						// shown.
						CSVSettingsCoordinator.LockCSVSettings();
						bool locked = ok.Enabled;
						CSVSettingsCoordinator.UnLockCSVSettings();
						enabled = new[] { open, locked, ok.Enabled };
						form.DialogResult = DialogResult.Cancel;
					});
					Assert.Equal(new[] { true, false, true }, enabled);
				}
				finally
				{
					CSVSettingsCoordinator.UnLockCSVSettings();
				}
			}
		}
	}
}
