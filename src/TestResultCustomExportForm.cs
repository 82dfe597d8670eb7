/*
 * Dialog that lets the user pick an XSLT stylesheet and a target file for export. Browse fills a
 * read-only path field, and Export opens a save dialog whose 1-based filter index also selects the
 * output extension. On FileOk, the form runs every Triggered handler with a fresh CancelEventArgs
 * and hides itself unless one of them cancels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;
using Hints = Agilent.B1500.GuiModels.Applications.FileOp.Hints;

namespace Agilent.B1500.Test.Operation
{
	public class TestResultCustomExportForm : AutoForm, IXsltOpUI
	{
		/// <summary>
		/// Fallback values used when the XsltPath or Extension setters receive null or empty input.
		/// </summary>
		private sealed class Default
		{
			public static string XsltPath
			{
				get
				{
					// An empty result leaves the Export button disabled once the field's
					// TextChanged fires.
					return Hints.Xslt.Default.Available ? Hints.Xslt.Default.FullPath : string.Empty;
				}
			}
			/// <summary>
			/// FileDialog.FilterIndex is 1-based, so 1 selects the first filter, CSV.
			/// </summary>
			public const int ExtensionIndex = 1;
		}

		/// <summary>
		/// Five filter entries; the fifth, "All Files", has no candidate, so GetExtension returns
		/// empty for it.
		/// </summary>
		private const string extensionFilter = "CSV Files|*.csv|XML Files|*.xml|Text Files|*.txt|XML Spread Sheet|*.xls|All Files|*.*";
		/// <summary>
		/// Order must match the filter: candidate i corresponds to filter index i+1.
		/// </summary>
		private static readonly string[] extensionCandidates = new string[] {".csv", ".xml", ".txt", ".xls"};

		/// <summary>
		/// Explicit backing delegate so exportDialog_FileOk can invoke the handlers directly.
		/// </summary>
		private CancelEventHandler dg;
		public event CancelEventHandler Triggered
		{
			add
			{
				dg = (CancelEventHandler)Delegate.Combine(dg, value);
			}
			remove
			{
				dg = (CancelEventHandler)Delegate.Remove(dg, value);
			}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label xsltPathLabel;
		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.Button exportButton;
		private System.Windows.Forms.Button cancelButton;
		private TextBoxStringField xsltPathField;
		private System.Windows.Forms.SaveFileDialog exportDialog;
		private System.Windows.Forms.OpenFileDialog browseDialog;

		public TestResultCustomExportForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Keeps dg non-null so the invoke in exportDialog_FileOk does not throw when nobody
			// else subscribed.
			this.Triggered += new CancelEventHandler(Fallback);
			this.xsltPathField.Coordinator.Proxy = new StringProxy
				(
					null,
					new StringProxy.GetValueMethod(GetXsltPath),
					null,
					null,
					null
				);
			// Keeps Export enabled only while the trimmed path is non-empty.
			this.xsltPathField.TextChanged += new EventHandler(HandleXsltPathChange);
			if (Hints.Xslt.Directory.Available)
			{
				this.browseDialog.InitialDirectory = Hints.Xslt.Directory.FullPath;
			}
			if (Hints.UserDataDirectory.Available)
			{
				this.exportDialog.InitialDirectory = Hints.UserDataDirectory.FullPath;
			}
			this.exportDialog.Filter = extensionFilter;
			this.exportDialog.FilterIndex = Default.ExtensionIndex;
		}

		public string XsltPath
		{
			get
			{
				return GetXsltPath();
			}
			set
			{
				if (value == null || value.Length == 0)
				{
					this.xsltPathField.Text = Default.XsltPath;
				}
				else
				{
					this.xsltPathField.Text = value.Trim();
				}
			}
		}

		public string XmlPath
		{
			get
			{
				return this.exportDialog.FileName;
			}
			set
			{
				this.exportDialog.FileName = value == null ? string.Empty : value.Trim();
			}
		}

		public string Extension
		{
			get
			{
				return GetExtension();
			}
			set
			{
				if (value == null || value.Length == 0)
				{
					SetExtensionIndex(Default.ExtensionIndex);
				}
				else
				{
					// Matching is exact: ".xml" gives 2, while ".XML" or ".pdf" give -1, which
					// SetExtensionIndex replaces with the default 1.
					SetExtensionIndex(ExtensionIndexOf(value));
				}
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			ApplyTraits();
		}

		private void ApplyTraits()
		{
			ApplyFieldTraits();
			ApplyButtonTraits();
		}

		private void ApplyFieldTraits()
		{
			FieldLabelTraits traits = new FieldLabelTraits();
			traits.ApplyTo(xsltPathLabel);
		}

		private void ApplyButtonTraits()
		{
			ButtonTraits traits = new ButtonTraits();
			traits.ApplyTo(browseButton);
			traits.ApplyTo(exportButton);
			traits.ApplyTo(cancelButton);
		}

		private string GetXsltPath()
		{
			return xsltPathField.Text.Trim();
		}
			
		private string GetExtension()
		{
			int extensionIndex = exportDialog.FilterIndex;
			// For example, FilterIndex 2 returns ".xml", and 5 ("All Files") returns empty.
			if (1 <= extensionIndex && extensionIndex <= extensionCandidates.Length)
			{
				return extensionCandidates[extensionIndex - 1];
			}
			return string.Empty;
		}

		private void SetExtensionIndex(int index)
		{
			if (1 <= index && index <= extensionCandidates.Length)
			{
				this.exportDialog.FilterIndex = index;
			}
			else
			{
				this.exportDialog.FilterIndex = Default.ExtensionIndex;
			}
			return;
		}

		private void HandleXsltPathChange(object sender, EventArgs e)
		{
			string xsltPath = GetXsltPath();
			this.exportButton.Enabled = (0 < xsltPath.Length);
		}

		private void browseButton_Click(object sender, System.EventArgs e)
		{
			// Preselects the current path; if that name makes ShowDialog throw, OpenFileDialog
			// retries with it blanked.
			browseDialog.FileName = GetXsltPath();
			OpenFileDialog(browseDialog);
		}

		private void exportButton_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog(exportDialog);
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			// Hides rather than disposes, so Refresh can show the same instance again.
			Hide();
		}

		private void browseDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			xsltPathField.Text = browseDialog.FileName;
			return;
		}

		private void exportDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!e.Cancel)
			{
				Agilent.B1500.GuiModels.Applications.FileOp.PreserveCurrentDirectory(exportDialog);
			}
			Cursor backup = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			// Uses fresh arguments so only the Triggered handlers decide, through Cancel, whether
			// the form stays visible.
			CancelEventArgs updateEvent = new CancelEventArgs();
			try
			{
				this.dg(this, updateEvent);
			}
			finally
			{
				Cursor.Current = backup;
				// Runs even if a handler throws, restoring the cursor and setting visibility from
				// whatever Cancel holds.
				this.Visible = updateEvent.Cancel;
			}
		}

		private static int ExtensionIndexOf(string extension)
		{
			int index = Array.IndexOf(extensionCandidates, extension);
			if (index < 0)
			{
				return -1;
			}
			else
			{
				return index + 1;
			}
		}

		private static DialogResult OpenFileDialog(FileDialog dialog)
		{
			try
			{
				return dialog.ShowDialog();
			}
			catch (InvalidOperationException)
			{
				// A failure with the current FileName is retried once with an empty name; a second
				// failure propagates.
				return OpenNoNameFileDialog(dialog);
			}
			catch (ArgumentException)
			{
				return OpenNoNameFileDialog(dialog);
			}
		}

		private static DialogResult OpenNoNameFileDialog(FileDialog dialog)
		{
			dialog.FileName = string.Empty;
			return dialog.ShowDialog();
		}

		private static void Fallback(object sender, CancelEventArgs e)
		{
			return;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.xsltPathLabel = new System.Windows.Forms.Label();
			this.xsltPathField = new Agilent.B1500.GuiModels.TextBoxStringField();
			this.browseButton = new System.Windows.Forms.Button();
			this.exportButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.exportDialog = new System.Windows.Forms.SaveFileDialog();
			this.browseDialog = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// xsltPathLabel
			// 
			this.xsltPathLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.xsltPathLabel.Location = new System.Drawing.Point(16, 16);
			this.xsltPathLabel.Name = "xsltPathLabel";
			this.xsltPathLabel.Size = new System.Drawing.Size(100, 23);
			this.xsltPathLabel.TabIndex = 0;
			this.xsltPathLabel.Text = "My Format :";
			// 
			// xsltPathField
			// 
			this.xsltPathField.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.xsltPathField.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.xsltPathField.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.xsltPathField.Location = new System.Drawing.Point(16, 40);
			this.xsltPathField.Name = "xsltPathField";
			this.xsltPathField.ReadOnly = true;
			this.xsltPathField.Size = new System.Drawing.Size(472, 24);
			this.xsltPathField.TabIndex = 1;
			// 
			// browseButton
			// 
			this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.browseButton.Location = new System.Drawing.Point(496, 40);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new System.Drawing.Size(86, 24);
			this.browseButton.TabIndex = 2;
			this.browseButton.Text = "&Browse...";
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			// 
			// exportButton
			// 
			this.exportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.exportButton.Location = new System.Drawing.Point(400, 92);
			this.exportButton.Name = "exportButton";
			this.exportButton.Size = new System.Drawing.Size(86, 24);
			this.exportButton.TabIndex = 3;
			this.exportButton.Text = "Export As...";
			this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(496, 92);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(86, 24);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// exportDialog
			// 
			this.exportDialog.Filter = extensionFilter;
			this.exportDialog.RestoreDirectory = true;
			this.exportDialog.Title = "Export As";
			this.exportDialog.FileOk += new CancelEventHandler(this.exportDialog_FileOk);
			// 
			// browseDialog
			// 
			this.browseDialog.DefaultExt = "xsl";
			this.browseDialog.Filter = "XML Style Sheet Files|*.xsl;*.xslt|All Files|*.*";
			this.browseDialog.RestoreDirectory = true;
			this.browseDialog.Title = "Select XML Style Sheet File";
			this.browseDialog.FileOk += new CancelEventHandler(this.browseDialog_FileOk);
			// 
			// TestResultCustomExportForm
			// 
			this.AcceptButton = this.exportButton;
			this.ClientSize = new System.Drawing.Size(592, 132);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.exportButton);
			this.Controls.Add(this.browseButton);
			this.Controls.Add(this.xsltPathField);
			this.Controls.Add(this.xsltPathLabel);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TestResultCustomExportForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export in My Format";
			this.ControlBox = false;
			this.CancelButton = this.cancelButton;
			this.MinimumSize = new System.Drawing.Size(216, 160);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Explicit interface implementation that forwards to the modal Form.ShowDialog.
		/// </summary>
		DialogResult IXsltOpUI.ShowDialog()
		{
			return base.ShowDialog();
		}
	}
}
