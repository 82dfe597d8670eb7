// Stand-in for the window of a data display: the graph and list with File and Data menus.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using static Agilent.B1500.GuiModels.Applications.FileOp.Hints;
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Analysis.Operation
{
	/// <summary>
	/// The window of one DataDisplay. Closing a measurement display only hides it so that it can
	/// be reused; closing another display disposes it.
	/// </summary>
	public class DataDisplayForm : Form
	{
		private readonly DataDisplay display;
		private readonly MenuItem appendHere;
		private bool disposing;

		public DataDisplayForm(DataDisplay display)
		{
			this.display = display;
			this.Text = "Data Display";
			this.ClientSize = new Size(560, 480);
			this.StartPosition = FormStartPosition.Manual;
			this.ShowInTaskbar = true;
			display.Coordinator.UI.Dock = DockStyle.Fill;
			this.Controls.Add(display.Coordinator.UI);

			MenuItem saveImage = new MenuItem("Save &Image...", this.SaveImageClicked);
			MenuItem export = new MenuItem("&Export to Spreadsheet...", this.ExportClicked);
			MenuItem close = new MenuItem("&Close", delegate { this.Close(); });
			this.appendHere = new MenuItem("&Append Results Here", this.AppendHereClicked);
			MenuItem store = new MenuItem("&Store Result", delegate { this.display.RequestUpdate(); });
			MenuItem remove = new MenuItem("&Delete Result", delegate { this.display.RequestRemove(); });
			MenuItem setup = new MenuItem("Analysis &Setup...", this.AnalysisSetupClicked);
			MenuItem annotate = new MenuItem("Add A&nnotation...", this.AddAnnotationClicked);
			this.Menu = new MainMenu(new MenuItem[]
			{
				new MenuItem("&File", new MenuItem[] { saveImage, export, new MenuItem("-"), close }),
				new MenuItem("&Data", new MenuItem[] { this.appendHere, setup, annotate, new MenuItem("-"), store, remove }),
			});
			// The handle exists from the start, so that a measurement's read completes after the
			// caller's work on the UI thread (see DataDisplay.Start).
			this.CreateHandle();
		}

		/// <summary>The caption: setup name and number of layers.</summary>
		public string Caption()
		{
			string name = this.display.Coordinator.Vector.Graph.Canvas.Renders.Texts.SetupNameText;
			IAnalysisSuite suite = this.display.AnalysisSuite;
			if (string.IsNullOrEmpty(name) && suite != null && suite.Setup != null)
			{
				name = suite.Setup.Title;
			}
			int count = this.display.Suites.Count;
			string caption = "Data Display";
			if (!string.IsNullOrEmpty(name))
			{
				caption += " - " + name;
			}
			if (count > 1)
			{
				caption += " (" + count + " layers)";
			}
			return caption;
		}

		/// <summary>Lays out the content without showing the window.</summary>
		internal void PrepareOffscreen()
		{
			this.CreateControl();
			this.PerformLayout();
		}

		internal void CloseForDispose()
		{
			this.disposing = true;
			if (!this.IsDisposed)
			{
				this.Close();
				this.Dispose();
			}
		}

		/// <summary>
		/// Closes the window as its close box does (also while another window is modal, where
		/// Close is not delivered).
		/// </summary>
		internal void CloseWindow()
		{
			if (this.IsDisposed)
			{
				return;
			}
			if (this.display.IsBase)
			{
				this.Hide();
				this.display.OnWindowClosed();
			}
			else
			{
				this.display.OnWindowClosed();
				this.display.Dispose();
			}
		}

		internal void SetAppendChecked(bool value)
		{
			this.appendHere.Checked = value;
		}

		/// <summary>Shows an error from a background export.</summary>
		internal void Report(Exception ex)
		{
			MethodInvoker show = delegate
			{
				MessageBox.Show(this, ex.Message, "Data Display", MessageBoxButtons.OK, MessageBoxIcon.Error);
			};
			if (this.IsHandleCreated && !this.IsDisposed)
			{
				this.BeginInvoke(show);
			}
			else
			{
				show();
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (this.disposing || e.Cancel)
			{
				return;
			}
			if (this.display.IsBase)
			{
				e.Cancel = true;
				this.Hide();
				this.display.OnWindowClosed();
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			if (!this.disposing)
			{
				this.display.OnWindowClosed();
				this.display.Dispose();
			}
		}

		private void AppendHereClicked(object sender, EventArgs e)
		{
			if (this.display.Pool != null)
			{
				this.display.Pool.SetAppendDisplay(this.appendHere.Checked ? null : this.display);
			}
		}

		private void SaveImageClicked(object sender, EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "PNG (*.png)|*.png|Bitmap (*.bmp)|*.bmp|GIF (*.gif)|*.gif|JPEG (*.jpg)|*.jpg";
				dialog.InitialDirectory = UserDataDirectory.FullPath;
				dialog.FileName = FileNameOf(this.Caption());
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						this.display.SaveImage(dialog.FileName);
					}
					catch (Exception ex)
					{
						this.Report(ex);
					}
				}
			}
		}

		private void ExportClicked(object sender, EventArgs e)
		{
			IAnalysisSuite suite = this.display.AnalysisSuite;
			if (suite == null)
			{
				return;
			}
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "XML Spreadsheet (*.xls)|*.xls|XML (*.xml)|*.xml|Tab-separated text (*.txt)|*.txt";
				dialog.InitialDirectory = UserDataDirectory.FullPath;
				dialog.FileName = FileNameOf(this.Caption());
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				GraphAnalysisCoordinator graph = this.display.Coordinator.Vector.Graph;
				ExcelExportManager manager = new ExcelExportManager();
				if (graph.SetRecordingSetupToExportManager != null)
				{
					graph.SetRecordingSetupToExportManager(manager);
				}
				manager.Automatic = false;
				manager.SaveAsEnabled = true;
				manager.SameBookEnabled = false;
				manager.SaveFormat = Path.GetExtension(dialog.FileName);
				manager.SaveFullPath = Path.Combine(Path.GetDirectoryName(dialog.FileName), Path.GetFileNameWithoutExtension(dialog.FileName));
				ExcelExportManager.ExcelExportParameters parameters = graph.GetExcelExportParameter(suite);
				parameters.SetupName = suite.Setup.Vector.Graph.Name;
				parameters.Count = suite.Setup.IterationCount;
				parameters = this.display.Coordinator.Vector.List.GetListValues(parameters, null);
				manager.ExportToExcelPerMeasuring(parameters);
				if (manager.HasErrorOccurred)
				{
					MessageBox.Show(this, "The spreadsheet could not be written to " + dialog.FileName + ".", "Data Display", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void AnalysisSetupClicked(object sender, EventArgs e)
		{
			IAnalysisSuite suite = this.display.AnalysisSuite;
			if (suite == null)
			{
				return;
			}
			GraphAnalysisCoordinator graph = this.display.Coordinator.Vector.Graph;
			using (AnalysisSetupForm form = new AnalysisSetupForm(suite, graph.Canvas))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					this.display.Refresh();
					EventHandler changed = graph.OnAutoAnalysisSetupChanged;
					if (changed != null)
					{
						changed(form, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>Puts a text on the last point of the shown result (kept as an annotation of its graph).</summary>
		private void AddAnnotationClicked(object sender, EventArgs e)
		{
			IAnalysisSuite suite = this.display.AnalysisSuite;
			if (suite == null)
			{
				return;
			}
			using (Form form = new Form())
			{
				form.Text = "Add Annotation";
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.MinimizeBox = false;
				form.MaximizeBox = false;
				form.ClientSize = new Size(300, 80);
				TextBox text = new TextBox();
				text.Bounds = new Rectangle(10, 12, 280, 22);
				Button ok = new Button();
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				ok.Bounds = new Rectangle(130, 46, 75, 26);
				Button cancel = new Button();
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				cancel.Bounds = new Rectangle(215, 46, 75, 26);
				form.Controls.AddRange(new Control[] { text, ok, cancel });
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				if (form.ShowDialog(this) != DialogResult.OK || text.Text.Length == 0)
				{
					return;
				}
				System.Collections.Generic.IList<System.Collections.Generic.KeyValuePair<string, double[]>> data = AnalysisCoordinator.Query(suite);
				double x = 0, y = 0;
				if (data.Count > 1 && data[0].Value.Length > 0 && data[1].Value.Length > 0)
				{
					x = data[0].Value[data[0].Value.Length - 1];
					y = data[1].Value[data[1].Value.Length - 1];
				}
				suite.Setup.Vector.Graph.Annotations.Add(text.Text, x, y);
				this.display.Refresh();
			}
		}

		private static string FileNameOf(string text)
		{
			foreach (char c in Path.GetInvalidFileNameChars())
			{
				text = text.Replace(c, '_');
			}
			return text;
		}
	}
}
