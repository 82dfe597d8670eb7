/*
 * Connects a test recording setup's custom exporter settings to an XSLT export dialog. Refresh
 * copies the exporter's XSLT path and extension into the dialog and shows it modally. When the
 * dialog raises Triggered, RequestExport writes the dialog values back to the exporter and then
 * raises ExportRequested. An NlsException from that path is reported through the messenger and
 * cancels the event, so the dialog stays open.
 */
using System;
using System.ComponentModel;

using Agilent.B1500.InterOpModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Nls;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	public class TestResultCustomExportCoordinator : SingleAutoRefHolder, IMessaging
	{
		public CancelEventHandler ExportRequested;

		private ITestRecordingSetup setup;
		private IXsltOpUI gui;
		private IMessenger messenger;

		public TestResultCustomExportCoordinator(ITestRecordingSetup setup, IXsltOpUI gui) : base(setup)
		{
			if (setup == null || gui == null)
			{
				throw new ArgumentNullException();
			}
			this.setup = setup;
			this.gui = gui;
			this.gui.Triggered += new CancelEventHandler(RequestExport);
			this.messenger = new MessageDialog();
			// Keeps ExportRequested non-null while this handler is attached, so invoking it in
			// RequestExport does not throw a null reference when nobody else subscribed.
			this.ExportRequested += new CancelEventHandler(Fallback);
		}

		public void Refresh()
		{
			UpdateFields();
			gui.ShowDialog();
		}

		public void SetMessenger(IMessenger messenger)
		{
			if (messenger != null)
			{
				this.messenger = messenger;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				gui.Triggered -= new CancelEventHandler(RequestExport);
			}
			base.Dispose(disposing);
		}

		private void UpdateFields()
		{
			gui.XsltPath = setup.CustomExporter.XsltPath;
			gui.Extension = setup.CustomExporter.Extension;
			return;
		}

		private void RequestExport(object sender, CancelEventArgs e)
		{
			try
			{
				setup.CustomExporter.XsltPath = gui.XsltPath;
				// An empty extension, such as the "All Files" filter, leaves the exporter's
				// current extension unchanged.
				if (gui.Extension.Length > 0)
				{
					setup.CustomExporter.Extension = gui.Extension;
				}
				ExportRequested(sender, e);
			}
			catch (NlsException ee)
			{
				messenger.Notify(ee);
				// The form sets its Visible to this Cancel flag, so cancelling keeps the dialog on
				// screen.
				e.Cancel = true;
			}
			return;
		}

		private static void Fallback(object sender, CancelEventArgs e)
		{
			return;
		}
	}
}
