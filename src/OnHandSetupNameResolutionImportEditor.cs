/*
 * Imports on-hand setup lists from the package file at path and, when that import reports errors,
 * lets the user enter a name and retries the import under that name. PrePerformeInput runs
 * TryImport and returns true only when the first import failed; PostPerformeInput passes the
 * entered name to TryRenameImport. Both attempts run the import on a thread-pool thread while a
 * modal wait form occupies the UI thread. sourceName is the state the steps share: GetName offers
 * it as the default name, and RenameImport uses it as the name to import from.
 */
using System;
using System.Windows.Forms;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Nls;
using Agilent.B1500.Transport.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	public class OnHandSetupNameResolutionImportEditor
		: OnHandSetupNameInputFormEditor
	{
		private IOnhandSetupListSet onhandSetupListSet;
		private string sourceName, path;

		public OnHandSetupNameResolutionImportEditor(IOnhandSetupListSet onhandSetupListSet, string path)
		{
			if (onhandSetupListSet == null || path == null)
				throw new ArgumentNullException();

			this.onhandSetupListSet = onhandSetupListSet;
			this.sourceName = String.Empty;
			this.path = path;
		}

		#region Base Overriders

		protected override string GetTitle()
		{
			return "Import As";
		}

		protected override string GetName()
		{
			return sourceName;
		}

		protected override bool PrePerformeInput()
		{
			return !this.TryImport();
		}

		protected override bool PostPerformeInput(string name)
		{
			return this.TryRenameImport(name);
		}

		#endregion

		#region Private / Protected

		private bool TryImport()
		{
			try {
				IWaitIndicator indicator = new WaitIndicatorForm();
				ImportInvoker invoker = new ImportInvoker(this.Import);
				// BeginInvoke runs Import on a thread-pool thread. Import ends the indicator in
				// its finally, so ShowDialog returns even when the import throws. WaitOne then
				// makes sure the worker has finished before EndInvoke, which rethrows any
				// exception from Import on this thread.
				IAsyncResult token = invoker.BeginInvoke(indicator, this.path, null, invoker);
				indicator.ShowDialog();
				token.AsyncWaitHandle.WaitOne();
				NlsException[] errors = invoker.EndInvoke(token);
				// Only the first error is checked for a duplicate name. All messages are joined
				// with a separator, so errors A, B and C give "A\n---\nB\n---\nC".
				if (errors.Length > 0) {
					DuplicateOnhandSetupListNameException exception = errors[0] as DuplicateOnhandSetupListNameException;
					if (exception != null) {
						// The conflicting name becomes the default in the prompt. For any other
						// first error, sourceName keeps its previous value, which is empty at
						// first.
						this.sourceName = exception.Name;
					}				
					string message = errors[0].Message;
					for (int i = 1, count = errors.Length; i < count; i++) {
						message += "\n---\n";
						message += errors[i].Message;
					}
					this.messenger.Notify(message);
				}
				return (errors.Length == 0);
			}
			catch (DuplicateOnhandSetupListNameException e) {
				this.messenger.Notify(e);
				this.sourceName = e.Name;
				return false;
			}
		}

		private bool TryRenameImport(string destinationName)
		{
			try {
				IWaitIndicator indicator = new WaitIndicatorForm();
				RenameImportInvoker invoker = new RenameImportInvoker(this.RenameImport);
				IAsyncResult token = invoker.BeginInvoke(indicator, this.path, destinationName, null, invoker);
				indicator.ShowDialog();
				token.AsyncWaitHandle.WaitOne();
				NlsException[] errors = invoker.EndInvoke(token);
				if (errors.Length > 0) {
					// After a failed rename, the attempted name becomes sourceName, so the next
					// prompt shows it and the next RenameImport passes it as the source name.
					this.sourceName = destinationName;
					string message = errors[0].Message;
					for (int i = 1, count = errors.Length; i < count; i++) {
						message += "\n---\n";
						message += errors[i].Message;
					}
					this.messenger.Notify(message);
				}
				return (errors.Length == 0);
			}
			catch (DuplicateOnhandSetupListNameException e) {
				this.messenger.Notify(e);
				this.sourceName = e.Name;
				return false;
			}
		}

		private NlsException[] Import(IWaitIndicator indicator, string path)
		{
			try {
				// The using block disposes the package before the finally ends the indicator.
				using (PackageTransporter package = new PackageTransporter(path)) {
					return this.onhandSetupListSet.Import(package);
				}
			}
			finally {
				indicator.End();
			}
		}

		private NlsException[] RenameImport(IWaitIndicator indicator, string path, string destinationName)
		{
			try {
				using (PackageTransporter package = new PackageTransporter(path)) {
					// sourceName is read here on the worker thread; it was last set on the UI
					// thread before BeginInvoke.
					return this.onhandSetupListSet.Import(package, this.sourceName, destinationName);
				}
			}
			finally {
				indicator.End();
			}
		}
		#endregion

		#region Inner Types
		/// <summary>
		/// These signatures match Import and RenameImport, so those methods can be started through
		/// BeginInvoke and EndInvoke.
		/// </summary>
		private delegate NlsException[] ImportInvoker(IWaitIndicator indicator, string path);
		private delegate NlsException[] RenameImportInvoker(IWaitIndicator indicator, string path, string destinationName);
		private delegate void NotifyInvoker(string message);
		#endregion
	}
}
