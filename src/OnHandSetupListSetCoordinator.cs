/*
 * Connects a set of named setup lists (groups) with its UI. UI requests to rename, duplicate,
 * delete or organize entries go to a list coordinator. Group add, rename, duplicate, delete,
 * switch, import and export, and the password and read-only attributes, act on the set's
 * EffectiveList. Most changing actions run inside an AutoUnlockerHandler built from the unlock and
 * lock-again handlers, and go ahead only when it reports Unlocked. File transfers run through a
 * delegate's BeginInvoke while a modal indicator blocks the UI thread. After the current group
 * changes, the group proxy is asserted and UpdateOnhands rebinds the list, restarts warm-up and
 * resets the lock display; a SyncEvent on the effective list starts the same refresh.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using Agilent.B1500.Nls;
using Agilent.B1500.Transport.ServiceInterface;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.DataModels;
using Agilent.B1500.DialogboxInterface.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Profile;


namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// The set is passed to the SingleAutoRefHolder base and also kept in abs. The UI, the list
	/// coordinator, the property dialogs and the password dialogs are all reached through fields
	/// set up in the constructor.
	/// </summary>
	public class OnHandSetupListSetCoordinator : SingleAutoRefHolder, IItemizing, IMessaging
	{
		/// <summary>
		/// Holds the localized caption and message strings for the overwrite and delete
		/// confirmations, looked up by key.
		/// </summary>
		private static readonly ResourceManager resources = new ResourceManager(typeof(OnHandSetupListSetCoordinator));

		/// <summary>
		/// Property dialogs are cached by name, so asking again for the same setup refreshes and
		/// refocuses the existing dialog instead of opening a second one. Entries are only added
		/// here and are closed and disposed in Dispose.
		/// </summary>
		private Dictionary<string, PropertyDialog> singlePropertyDict;
		/// <summary>
		/// Keyed by the name of the focus item of a multi-selection, not by the whole selection.
		/// </summary>
		private Dictionary<string, PropertyDialog> multiPropertyDict;
		/// <summary>
		/// Keyed by the effective group's name at the time the dialog was first requested.
		/// </summary>
		private Dictionary<string, PropertyDialog> groupPropertyDict;

		/// <summary>
		/// The set whose EffectiveList is the group currently shown and edited.
		/// </summary>
		private IOnhandSetupListSet abs;
		/// <summary>
		/// Holds the most recent group enumeration so those lists stay referenced while the
		/// dropdown shows them. It is replaced, and the old box disposed, on each candidate query.
		/// </summary>
		private InterOpModels.AutoRefBox candidates;

		private IOnHandSetupListSetUI gui;
		private OnHandSetupListCoordinator listCoordinator;

		/// <summary>
		/// Each backing delegate starts as the no-op Fallback, so it can be invoked without a null
		/// check, even after every outside subscriber has been removed.
		/// </summary>
		private EventHandler onOrganization;
		private EventHandler onItemSelected;
		private EventHandler onGroupChangeRequested;
		private EventHandler onGroupChanged;
		private EventHandler onTemporaryUnlockRequest;
		private EventHandler onLockAgainRequest;

		private IItemizer itemizer;
		private IMessenger messenger;

		/// <summary>
		/// Raises SyncOnhands when the set asserts that its effective list changed. It may fire off
		/// the UI thread, which is why SyncOnhands marshals.
		/// </summary>
		private SyncEvent effectiveListWatcher;

        /// <summary>
        /// The password dialogs and controllers are built once in the constructor and reused for
        /// every prompt, so any setting such as overwrite stays in force between uses.
        /// </summary>
        private OnHandSetupPasswordSettingDialog passwordSettingForm = null;
        private OnHandSetupPasswordSetting passwordSettingController = null;
        private OnHandSetupPasswordInputDialog passwordInputForm = null;
        private OnHandSetupPasswordInput passwordInputController = null;
        
        public event EventHandler OrganizationRequested
		{
			add { onOrganization += value; }
			remove { onOrganization -= value; }
		}

		public event EventHandler ItemSelected
		{
			add { onItemSelected += value; }
			remove { onItemSelected -= value; }
		}
		

		public event EventHandler PresetGroupChangeRequested
		{
			add { onGroupChangeRequested += value; }
			remove { onGroupChangeRequested -= value; }
		}

		public event EventHandler PresetGroupChanged
		{
			add	{ onGroupChanged += value; }
			remove { onGroupChanged -= value; }
		}

		/// <summary>
		/// A favorite of the list was activated (double-click or Enter) to be recalled.
		/// </summary>
		public event EventHandler RecallRequested
		{
			// Subscriptions are stored on the list coordinator, not in a field here, so the list
			// coordinator raises this event with its own sender.
			add { listCoordinator.RecallRequested += value; }
			remove { listCoordinator.RecallRequested -= value; }
		}

		public event EventHandler TemporaryUnlockRequest
		{
			add { onTemporaryUnlockRequest += value; }
			remove { onTemporaryUnlockRequest -= value; }
		}

		public event EventHandler LockAgainRequest
		{
			add { onLockAgainRequest += value; }
			remove { onLockAgainRequest -= value; }
		}

		#region Constructor/Destructor
		/// <summary>
		/// Builds the list coordinator on the current EffectiveList before anything else, because
		/// later steps and every handler use it. It then wires all UI events, installs the group
		/// proxy and the change watcher, and starts warm-up. Last, it shows the initial lock state:
		/// a non-empty password counts as locked.
		/// </summary>
		public OnHandSetupListSetCoordinator(IOnhandSetupListSet abs, IOnHandSetupListSetUI gui) : base(abs)
		{
			this.abs = abs;
			// Starts with an empty box so the first candidate query has an object to dispose.
			this.candidates = new AutoRefBox(null);
			this.gui = gui;
			this.listCoordinator = new OnHandSetupListCoordinator(abs.EffectiveList, gui.SetupListUI);
			this.listCoordinator.SelectChanged += new EventHandler(listCoordinator_SelectChanged);
            // Unlock requests from the list coordinator are passed on through the same forwarding
            // methods as those from the UI. Outside subscribers therefore see one pair of events.
            this.listCoordinator.TemporaryUnlockRequest += new EventHandler(TemporaryUnlockRequestSet);
            this.listCoordinator.LockAgainRequest += new EventHandler(LockAgainRequesttSet);

			// No-op defaults, so raising an event with no outside subscriber does nothing instead
			// of throwing.
			this.onOrganization = new EventHandler(Fallback);
			this.onItemSelected = new EventHandler(Fallback);			
			this.onGroupChangeRequested = new EventHandler(Fallback);
			this.onGroupChanged = new EventHandler(Fallback);
			this.onTemporaryUnlockRequest = new EventHandler(Fallback);
			this.onLockAgainRequest = new EventHandler(Fallback);
                                 
			this.gui.RenameRequested += new EventHandler(RequestRename);
			this.gui.DuplicateRequested += new EventHandler(RequestDuplicate);
			this.gui.DeleteRequested += new EventHandler(RequestDelete);
			this.gui.DeleteAllRequested += new EventHandler(RequestDeleteAll);
			this.gui.OrganizationRequested += new EventHandler(RequestOrganization);

			this.gui.DeleteGroupRequested += new EventHandler(RequestDeleteGroup);
			this.gui.AddGroupRequested += new EventHandler(RequestAddGroup);
			this.gui.RenameGroupRequested += new EventHandler(RequestRenameGroup);
			this.gui.DuplicateGroupRequested += new EventHandler(RequestDuplicateGroup);
            this.gui.PasswordSettingRequested += new EventHandler(PasswordSetting);
            this.gui.ReadOnlyRequested += new EventHandler(ReadOnly);
            this.gui.PasswordUnlockRequested += new EventHandler(PasswordUnlock);

			this.gui.PresetGroupImportRequested += new FileOp.EventHandler(ImportPresetGroup);
			this.gui.QueryPresetGroupExportPath += new FileOp.EventHandler(RespondPresetGroupExportPath);
			this.gui.PresetGroupExportRequested += new FileOp.EventHandler(ExportPresetGroup);
			this.gui.ExportRequest += new OnHandSetupFileOpEventHandler(RequestFavoriteSetupExport);
			this.gui.ImportRequest += new FileOp.EventHandler(RequestFavoriteSetupImport);
			this.gui.GroupPropertiesRequest += new EventHandler(RequestGroupProperties);
			this.gui.SetupPropertiesRequest += new EventHandler(RequestSetupProperties);

			this.gui.TemporaryUnlockRequest += new EventHandler(TemporaryUnlockRequestSet);
			this.gui.LockAgainRequest += new EventHandler(LockAgainRequesttSet);

			// The group dropdown reads the current group through GetGroupListValue, lists the
			// choices through GetGroupListCandidates, and switches groups through
			// SetGroupListValue.
			this.gui.GroupCoordinator.Proxy = new DescriptorProxy(new DescriptorProxy.SetValueMethod(SetGroupListValue), new DescriptorProxy.GetValueMethod(GetGroupListValue), null, null, new DescriptorProxy.EnumeratingMethod(GetGroupListCandidates));

			singlePropertyDict = new Dictionary<string, PropertyDialog>();
			multiPropertyDict = new Dictionary<string, PropertyDialog>();
			groupPropertyDict = new Dictionary<string, PropertyDialog>();

			this.itemizer = new ItemizerBase();
			this.messenger = new MessageDialog();
            // Set up only after the list coordinator and proxy exist, because SyncOnhands calls
            // Refresh, which uses both.
            effectiveListWatcher = new SyncEvent(abs.EffectiveListChangeAsserter, abs.EffectiveListChangeSyncer);
			effectiveListWatcher.Asserted += new EventHandler(SyncOnhands);

			// Starts warming up the current list at once, with a zero delay.
			this.abs.StartWarmingUpEffectiveList(TimeSpan.Zero);

			this.passwordSettingForm = new OnHandSetupPasswordSettingDialog();
			this.passwordSettingController = new OnHandSetupPasswordSetting(this.passwordSettingForm, null);
			this.passwordInputForm = new OnHandSetupPasswordInputDialog();
			this.passwordInputController = new OnHandSetupPasswordInput(this.passwordInputForm, null);

			// For example, password "" gives locked false, and "abc" gives locked true, with the
			// password itself passed on to the UI.
			string password = abs.EffectiveList.GetPassword();
            bool locked = password != string.Empty;
            this.gui.SetAttribute(locked, abs.EffectiveList.GetReadOnly(), password);
		}

		/// <summary>
		/// Each unsubscription builds a new delegate, which still removes the one added in the
		/// constructor because delegate removal matches target and method, not instance.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				this.listCoordinator.SelectChanged -= new EventHandler(listCoordinator_SelectChanged);
				this.listCoordinator.TemporaryUnlockRequest -= new EventHandler(TemporaryUnlockRequestSet);
				this.listCoordinator.LockAgainRequest -= new EventHandler(LockAgainRequesttSet);

				gui.RenameRequested -= new EventHandler(RequestRename);
                gui.DuplicateRequested -= new EventHandler(RequestDuplicate);
                gui.DeleteRequested -= new EventHandler(RequestDelete);
                gui.DeleteAllRequested -= new EventHandler(RequestDeleteAll);
                gui.OrganizationRequested -= new EventHandler(RequestOrganization);

				gui.DeleteGroupRequested -= new EventHandler(RequestDeleteGroup);
				gui.AddGroupRequested -= new EventHandler(RequestAddGroup);
				gui.RenameGroupRequested -= new EventHandler(RequestRenameGroup);
				gui.DuplicateGroupRequested -= new EventHandler(RequestDuplicateGroup);
                gui.PasswordSettingRequested -= new EventHandler(PasswordSetting);
                gui.ReadOnlyRequested -= new EventHandler(ReadOnly);
                gui.PasswordUnlockRequested -= new EventHandler(PasswordUnlock);

                gui.PasswordSettingRequested -= new EventHandler(PasswordSetting);

				gui.PresetGroupImportRequested -= new FileOp.EventHandler(ImportPresetGroup);
				gui.QueryPresetGroupExportPath -= new FileOp.EventHandler(RespondPresetGroupExportPath);
				gui.PresetGroupExportRequested -= new FileOp.EventHandler(ExportPresetGroup);
				gui.ExportRequest -= new OnHandSetupFileOpEventHandler(RequestFavoriteSetupExport);
				gui.ImportRequest -= new FileOp.EventHandler(RequestFavoriteSetupImport);
				gui.GroupPropertiesRequest -= new EventHandler(RequestGroupProperties);
				gui.SetupPropertiesRequest -= new EventHandler(RequestSetupProperties);

				gui.TemporaryUnlockRequest -= new EventHandler(TemporaryUnlockRequestSet);
				gui.LockAgainRequest -= new EventHandler(LockAgainRequesttSet);

				// Clears the proxy so the group coordinator stops calling back into this object.
				gui.GroupCoordinator.Proxy = null;

				effectiveListWatcher.Asserted -= new EventHandler(SyncOnhands);

				#region Dispose
				// Each cached property dialog is closed and then disposed.
				if(singlePropertyDict != null) {
					foreach(string key in singlePropertyDict.Keys) {
						singlePropertyDict[key].Close();
						singlePropertyDict[key].Dispose();
					}
				}

				if(multiPropertyDict != null) {
					foreach(string key in multiPropertyDict.Keys) {
						multiPropertyDict[key].Close();
						multiPropertyDict[key].Dispose();
					}
				}

				if(groupPropertyDict != null) {
					foreach(string key in groupPropertyDict.Keys) {
						groupPropertyDict[key].Close();
						groupPropertyDict[key].Dispose();
					}
				}
				#endregion

				// The owned coordinator, the candidate box and the watcher are disposed only after
				// every event has been unhooked.
				this.listCoordinator.Dispose();
				this.candidates.Dispose();
				this.effectiveListWatcher.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// The selection comes from the list coordinator, which owns the setup list UI.
		/// </summary>
		public OnHandSetupItemCollection GetSelectedItems()
		{
			return this.listCoordinator.GetSelectedItems();
		}

		/// <summary>
		/// Asserts a change in the group candidates, then in the current value, the same order used
		/// after every group change in this class. It then rebinds the list to the current
		/// EffectiveList.
		/// </summary>
		public void Refresh()
		{
			((IDescriptorProxyManip)this.gui.GroupCoordinator.Proxy).AssertCandidatesChange();
			((IDescriptorProxyManip)this.gui.GroupCoordinator.Proxy).AssertValueChange();
			UpdateOnhands();
		}

		/// <summary>
		/// Stored here as well, because the group name editors created later receive this itemizer.
		/// </summary>
		public void SetItemizer(IItemizer itemizer)
		{
			this.gui.GroupCoordinator.Itemizer = itemizer;
			this.itemizer = itemizer;
		}

		/// <summary>
		/// Passed on to the group coordinator and the list coordinator, and used here for error
		/// notices from imports and exports.
		/// </summary>
		public void SetMessenger(IMessenger messenger)
		{
			this.gui.GroupCoordinator.Messenger = messenger;
			this.listCoordinator.SetMessenger(messenger);
			this.messenger = messenger;
		}

        public void LockCurrentSetup(bool running)
        {
        }

        public void UnlockCurrentSetup()
        {
        }

        /// <summary>
        /// Reports only the read-only flag of the current group, ignoring any password.
        /// </summary>
        public bool CheckReadOnly()
        {
            if (this.abs.EffectiveList.GetReadOnly())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True exactly when the current group has a non-empty password, whatever the read-only
        /// flag or the user's class.
        /// </summary>
        public bool CheckLockState()
        {
            string password = this.abs.EffectiveList.GetPassword();
            if (password != string.Empty)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True means the action is blocked. Read-only blocks every user, administrators included.
        /// A password blocks only users who are not in the administrator class, and only if they
        /// cancel or fail the modal password prompt. For example, with read-only false and password
        /// "x", a standard user who cancels gets true, and an administrator gets false without
        /// being prompted.
        /// </summary>
        public bool CheckLocked()
        {
            if (this.abs.EffectiveList.GetReadOnly())
            {
                return true;
            }

            string password = this.abs.EffectiveList.GetPassword();
            if (   ( password != string.Empty )
                && ( ! UserAccountControl.IsAdministratorClass ) )
            {
                bool ret = this.passwordInputController.ShowGuiAsModal(password, string.Empty);
                if (!ret)
                {
                    return true;
                }
            }
            return false;
        }
		#endregion

		#region Operate on setups
		/// <summary>
		/// Organization is forwarded to outside subscribers only while the AutoUnlockerHandler
		/// reports Unlocked. The using block disposes the handler afterwards.
		/// </summary>
		private void RequestOrganization(object sender, EventArgs args)
		{
			using(AutoUnlockerHandler autoUnlocker = new AutoUnlockerHandler(this.onTemporaryUnlockRequest, this.onLockAgainRequest, this, EventArgs.Empty, false))
			{
				if(autoUnlocker.Unlocked)
				{
					onOrganization(this, args);
				}
			}
		}

		/// <summary>
		/// Duplicates the selected entries through the list coordinator, but only if unlocked.
		/// </summary>
		private void RequestDuplicate(object sender, EventArgs e)
		{
			using(AutoUnlockerHandler autoUnlocker = new AutoUnlockerHandler(this.onTemporaryUnlockRequest, this.onLockAgainRequest, this, EventArgs.Empty, false))
			{
				if(autoUnlocker.Unlocked)
				{
					listCoordinator.DuplicateOnHandSetupItem();
				}
			}
		}

		/// <summary>
		/// Unlike duplicate and delete, rename calls the list coordinator directly, with no
		/// AutoUnlockerHandler.
		/// </summary>
		private void RequestRename(object sender, EventArgs e)
		{
			listCoordinator.RenameOnHandSetupItem();
		}

		private void RequestDelete(object sender, EventArgs args)
		{
			using(AutoUnlockerHandler autoUnlocker = new AutoUnlockerHandler(this.onTemporaryUnlockRequest, this.onLockAgainRequest, this, EventArgs.Empty, false))
			{
				if(autoUnlocker.Unlocked)
				{
					listCoordinator.DeleteOnHandSetupItem();
				}
			}
		}

		private void RequestDeleteAll(object sender, EventArgs args)
		{
			using(AutoUnlockerHandler autoUnlocker = new AutoUnlockerHandler(this.onTemporaryUnlockRequest, this.onLockAgainRequest, this, EventArgs.Empty, false))
			{
				if(autoUnlocker.Unlocked)
				{
					listCoordinator.DeleteAllOnHandSetupItem();
				}
			}
		}
		#endregion

		#region Favorite setup File Operation
		/// <summary>
		/// Imports one package on the calling thread. The error array returned by ImportSetup is
		/// not looked at.
		/// </summary>
		private void ImportFavoriteFile(string path)
		{
			using(PackageTransporter pkt = new PackageTransporter(path))
			{
				abs.ImportSetup(pkt);
			}
		}

		/// <summary>
		/// More than one path goes to the progress-reporting worker, otherwise the single args.Path
		/// goes to the wait-indicator worker. In both cases BeginInvoke runs the worker on a pool
		/// thread, and ShowDialog blocks the UI until the worker calls End. WaitOne makes sure the
		/// worker has returned before EndInvoke passes on its result or exception. Any failure sets
		/// args.Cancel.
		/// </summary>
		private void RequestFavoriteSetupImport(object sender, FileOp.EventArgs args)
		{
			if(args.Paths.Count > 1) {
				string message = string.Empty;
				IProgressIndicator indicator = new ProgressIndicatorForm();
				ImportFavoritesDelegate importFavorites = new ImportFavoritesDelegate(ImportFavoriteSetups);
				// The value passed by ref here is not written back. The worker's final message is
				// obtained through EndInvoke(ref message).
				IAsyncResult asyncResult = importFavorites.BeginInvoke(indicator, args.Paths, ref message, null, importFavorites);
				indicator.ShowDialog();
				asyncResult.AsyncWaitHandle.WaitOne();
				try {
					importFavorites.EndInvoke(ref message, asyncResult);
					// The message holds the per-file error text joined together, or stays empty
					// when no error was collected.
					messenger.Notify(message, "Import Error List");
				} catch(NlsException e) {
					messenger.Notify(e);
					args.Cancel = true;
				}
			} else {
				IWaitIndicator indicator = new WaitIndicatorForm();
				ImportFavoriteDelegate importFavorite = new ImportFavoriteDelegate(ImportFavoriteSetup);
				IAsyncResult asyncResult = importFavorite.BeginInvoke(indicator, args.Path, null, importFavorite);
				indicator.ShowDialog();
				asyncResult.AsyncWaitHandle.WaitOne();
				try {
					NlsException[] errors = importFavorite.EndInvoke(asyncResult);
					// Null means the user declined to overwrite a duplicate name, and an empty
					// array means success. Several errors are joined with separator lines, for
					// example "A\n---\nB".
					if(errors == null) {
						args.Cancel = true;
					} else if(errors.Length > 0) {
						string message = errors[0].Message;
						for(int index = 1, count = errors.Length; index < count; index++) {
							message += "\n" + "---" + "\n";
							message += errors[index].Message;
						}
						messenger.Notify(message, "Import Error List"); //Additional error messages
						args.Cancel = true;
					}
				} catch(NlsException e) {
					messenger.Notify(e);
					args.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Runs on the worker thread. Exists throws DuplicateOnhandSetupNameException when the name
		/// is already present, and the user is then asked whether to overwrite. Cancel returns null
		/// without importing. The finally block calls End on success, refusal or exception, so the
		/// blocked ShowDialog on the UI thread can return.
		/// </summary>
		private NlsException[] ImportFavoriteSetup(IWaitIndicator indicator, string path)
		{
			try {
				using(PackageTransporter pkt = new PackageTransporter(path)) {
					try {
						abs.Exists(pkt);
					} catch(DuplicateOnhandSetupNameException e) {
						string message = e.Message + "\n\n" + resources.GetString("ConfirmationForOverwritingOnhandSetup");
						string instructon = resources.GetString("InstructionForOverwritingOnhandSetup");
						if(MessageBox.Show(message, instructon, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.OK) {
							return null;
						}
					}
					return abs.ImportSetup(pkt);
				}
			} finally {
				indicator.End();
			}
		}

		/// <summary>
		/// Signatures used only for the asynchronous BeginInvoke/EndInvoke calls in this class.
		/// ExportDelegate serves the group export.
		/// </summary>
		private delegate void ExportDelegate(IWaitIndicator indicator, string path);
		private delegate NlsException[] ImportFavoriteDelegate(IWaitIndicator indicator, string path);
		private delegate void ImportFavoritesDelegate(IProgressIndicator indicator, StringCollection paths, ref string message);
		private delegate void ExportFavoriteDelegate(IWaitIndicator indicator, OnHandSetupItem item, string path);
		private delegate void ExportFavoritesDelegate(IProgressIndicator indicator, OnHandSetupItemCollection items, StringCollection paths);
		
		/// <summary>
		/// Imports each path in turn on the worker thread. A duplicate name the user refuses to
		/// overwrite is skipped and not counted as an error. On a transport or NLS error, Retry
		/// records the error with its path and moves on to the next file, and Cancel stops the
		/// loop. The per-file text built at the end comes back through the ref parameter.
		/// </summary>
		private void ImportFavoriteSetups(IProgressIndicator indicator, StringCollection paths, ref string message)
		{
			try {
				ArrayList errors = new ArrayList();
				StringCollection failedPaths = new StringCollection();

				int count = paths.Count;
				indicator.Begin(0, count);
				indicator.SetMessage("Importing...");

				for(int index = 0; index < count; index++) {
					try {
						using(PackageTransporter pkt = new PackageTransporter(paths[index])) {
							try {
								abs.Exists(pkt);
							} catch(DuplicateOnhandSetupNameException e) {
								string msg = e.Message + "\n\n" + resources.GetString("ConfirmationForOverwritingOnhandSetup");
								string instructon = resources.GetString("InstructionForOverwritingOnhandSetup");
								if(MessageBox.Show(msg, instructon, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.OK) {
									continue;
								}
							} catch(Agilent.B1500.Transport.ServiceInterface.TransportFunctionException e) {
                                string msg = e.Message;
                                if(MessageBox.Show(msg, "Message ID: " + e.NlsMessage.Id, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Retry) {
                                    errors.Add(e);
                                    failedPaths.Add(paths[index]); //retain failed path
                                    continue;
                                } else {
                                    break;
                                }
							}
							NlsException[] ret = abs.ImportSetup(pkt);
							// Only the first error reported for a file is kept, so errors and
							// failedPaths stay the same length.
							if(ret.Length > 0) {
								errors.Add(ret[0]);
								failedPaths.Add(paths[index]);	//retain failed path
							}
						}
					} catch(NlsException e) {
                        string msg = e.Message;
                        if(MessageBox.Show(msg, "Message ID: " + e.NlsMessage.Id, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Retry) {
                            errors.Add(e);
                            failedPaths.Add(paths[index]); //retain failed path
                            continue;
                        } else {
                            break;
                        }
					}
					// Abort is checked only after a file finishes, so the current file always
					// completes.
					if(indicator.IsAborting) {
						break;
					}
					
					int errorCount = errors.Count;
					// Counts processed files minus recorded errors. For example, at index 4 with
					// one error, 4 files are reported as imported. Files skipped by continue do
					// not reach this update.
					int success = index + 1 - errorCount;
					indicator.SetMessage(success + " of " + count + ((success < 2)? " file has been imported" : " files have been imported."));
					indicator.SetValue(success);
				}

				// Each error was added together with its path, so exceptions[i] matches
				// failedPaths[i]. Each block reads "FileName: x\nMessage ID: n\n<message>", with
				// "---" lines between blocks.
				if (errors.Count > 0)
				{
                    NlsException[] exceptions = (NlsException[])errors.ToArray(typeof(NlsException));
                    string fileName = Path.GetFileName(failedPaths[0]);
				    message = "FileName: " + fileName + "\nMessage ID: " + exceptions[0].NlsMessage.Id + "\n" + exceptions[0].Message;
                    for (int i = 1, l = exceptions.Length; i < l; ++i)
                    {
				        message += "\n" + "---" + "\n";
                        fileName = Path.GetFileName(failedPaths[i]);
                        message += "FileName: " + fileName + "\nMessage ID: " + exceptions[i].NlsMessage.Id + "\n" + exceptions[i].Message;
				    }
                }
			} finally {
				indicator.End();
			}
		}

		/// <summary>
		/// Two or more paths use the progress worker, with Targets converted to an item collection
		/// whose entries pair with Paths by index. Otherwise the single Target is written to the
		/// single Path. An NlsException from either worker is shown and cancels the operation.
		/// </summary>
		private void RequestFavoriteSetupExport(object sender, OnHandSetupFileOpEventArgs args)
		{
			OnHandSetupItemCollection items;

			if(args.Paths.Count >= 2) {
				items = new OnHandSetupItemCollection((OnHandSetupItem[])args.Targets.ToArray(typeof(OnHandSetupItem)));
				IProgressIndicator indicator = new ProgressIndicatorForm();
				ExportFavoritesDelegate exports = new ExportFavoritesDelegate(ExportFavoriteSetups);
				IAsyncResult asyncResult = exports.BeginInvoke(indicator, items, args.Paths, null, exports);
				indicator.ShowDialog();
				asyncResult.AsyncWaitHandle.WaitOne();
				try {
					exports.EndInvoke(asyncResult);
				} catch(NlsException e) {
					messenger.Notify(e);
					args.Cancel = true;
				}
			} else {
				try {
					IWaitIndicator indicator = new WaitIndicatorForm();
					ExportFavoriteDelegate export = new ExportFavoriteDelegate(ExportFavoriteSetup);
					IAsyncResult asyncResult = export.BeginInvoke(indicator, args.Target, args.Path, null, export);
					indicator.ShowDialog();
					asyncResult.AsyncWaitHandle.WaitOne();
					// EndInvoke sits inside the try, so an NlsException thrown on the worker is
					// caught here.
					export.EndInvoke(asyncResult);
				} catch(NlsException e) {
					messenger.Notify(e);
					args.Cancel = true;
				}
			}
		}

		/// <summary>
		/// The item's Tag must be an ITestSetupSequenceItem, or the cast throws. End in finally
		/// releases the waiting dialog.
		/// </summary>
		private void ExportFavoriteSetup(IWaitIndicator indicator, OnHandSetupItem item, string path)
		{
			try {
				using(PackageTransporter pkt = abs.ExportFavoriteSetup(((ITestSetupSequenceItem)item.Tag).Profile)) {
					pkt.StoreTo(path);
				}
			} finally {
				indicator.End();
			}
		}

		/// <summary>
		/// The loop count comes from paths, and items[index] is written to paths[index], so items
		/// must hold at least as many entries. For example, after the second of five files the text
		/// reads "2 of 5 files have been exported.".
		/// </summary>
		private void ExportFavoriteSetups(IProgressIndicator indicator, OnHandSetupItemCollection items, StringCollection paths)
		{
			try {
				int count = paths.Count;
				indicator.Begin(0, count);
				indicator.SetMessage("Exporting...");

				for(int index = 0; index < count; index++) {
					OnHandSetupItem item = items[index];
					using(PackageTransporter pkt = abs.ExportFavoriteSetup(((ITestSetupSequenceItem)item.Tag).Profile)) {
						pkt.StoreTo(paths[index]);
					}
					if(indicator.IsAborting) {
						break;
					}
					indicator.SetMessage((index + 1) + " of " + count + ((index + 1 < 2)? " file has been exported." : " files have been exported."));
					indicator.SetValue(index + 1);
				}
			} finally {
				indicator.End();
			}
		}

		#endregion

		#region Favorite Group Browser
		/// <summary>
		/// After confirmation, GroupChangeRequested is raised before the removal and GroupChanged
		/// after the UI has been rebound. UpdateOnhands binds to whatever EffectiveList the set
		/// reports once the current one is removed.
		/// </summary>
		private void RequestDeleteGroup(object sender, EventArgs e)
		{
			using(AutoUnlockerHandler autoUnlocker = new AutoUnlockerHandler(this.onTemporaryUnlockRequest, this.onLockAgainRequest, this, EventArgs.Empty, false))
			{
				if(autoUnlocker.Unlocked) {
                    if ( ConfirmDeletingPresetGroup(abs.EffectiveList.Name))
                    {
				        onGroupChangeRequested(this, EventArgs.Empty);
					    abs.Remove(abs.EffectiveList);
				        ((IDescriptorProxyManip)gui.GroupCoordinator.Proxy).AssertCandidatesChange();
                        ((IDescriptorProxyManip)gui.GroupCoordinator.Proxy).AssertValueChange();
                        UpdateOnhands();
				        onGroupChanged(this, EventArgs.Empty);
                    }
                }
			}
		}

		/// <summary>
		/// GroupChangeRequested and GroupChanged are both raised whether or not the editor
		/// completes, so listeners always get the pair. A completed editor's new list becomes the
		/// effective group.
		/// </summary>
		private void RequestAddGroup(object sender, EventArgs e)
		{
			using(AutoUnlockerHandler autoUnlocker = new AutoUnlockerHandler(this.onTemporaryUnlockRequest, this.onLockAgainRequest, this, EventArgs.Empty, false))
			{
				if(autoUnlocker.Unlocked) {
                    onGroupChangeRequested(this, EventArgs.Empty);

					OnHandSetupAddNameInputEditor inputNameEditor = new OnHandSetupAddNameInputEditor(abs);
					inputNameEditor.SetItemizer(itemizer);
					inputNameEditor.SetMessenger(messenger);
					Point location = gui.PointToScreen(new Point(0, 0));
					// Places the editor to the left of and above the UI's origin. For example,
					// with the origin at (500,300) and an editor width of 200, the editor opens at
					// (278,260).
					inputNameEditor.Run(new Point(location.X - inputNameEditor.GuiWidth - 22, location.Y - 40));
					if(inputNameEditor.Completed) {
						SwitchOnhands(inputNameEditor.OnHandSetupList);
                        ((IDescriptorProxyManip)gui.GroupCoordinator.Proxy).AssertCandidatesChange();
                        ((IDescriptorProxyManip)gui.GroupCoordinator.Proxy).AssertValueChange();
                        UpdateOnhands();
                    }

                    onGroupChanged(this, EventArgs.Empty);
                }
            }
		}
		
		/// <summary>
		/// A rename keeps the same group current, so only the proxy is asserted to show the new
		/// name. No group-change events are raised and the list is not rebound.
		/// </summary>
		private void RequestRenameGroup(object sender, EventArgs e)
		{
			using(AutoUnlockerHandler autoUnlocker = new AutoUnlockerHandler(this.onTemporaryUnlockRequest, this.onLockAgainRequest, this, EventArgs.Empty, false))
			{
				if(autoUnlocker.Unlocked) {
					OnHandSetupRenameInputEditor inputNameEditor = new OnHandSetupRenameInputEditor(abs, abs.EffectiveList);
					inputNameEditor.SetItemizer(itemizer);
					inputNameEditor.SetMessenger(messenger);
					Point location = gui.PointToScreen(new Point(0, 0));
					inputNameEditor.Run(new Point(location.X - inputNameEditor.GuiWidth - 22, location.Y - 40));
					if(inputNameEditor.Completed) {
                        ((IDescriptorProxyManip)gui.GroupCoordinator.Proxy).AssertCandidatesChange();
                        ((IDescriptorProxyManip)gui.GroupCoordinator.Proxy).AssertValueChange();
                    }
                }
            }
		}

		/// <summary>
		/// Works like adding a group, except that the editor starts from the current list and a
		/// completed copy becomes the effective group.
		/// </summary>
		private void RequestDuplicateGroup(object sender, EventArgs e)
		{
			using(AutoUnlockerHandler autoUnlocker = new AutoUnlockerHandler(this.onTemporaryUnlockRequest, this.onLockAgainRequest, this, EventArgs.Empty, false))
			{
				if(autoUnlocker.Unlocked) {
                    onGroupChangeRequested(this, EventArgs.Empty);

                    OnHandSetupDuplicateNameInputEditor inputNameEditor = new OnHandSetupDuplicateNameInputEditor(abs, abs.EffectiveList);
					inputNameEditor.SetItemizer(itemizer);
					inputNameEditor.SetMessenger(messenger);
					Point location = gui.PointToScreen(new Point(0, 0));
					inputNameEditor.Run(new Point(location.X - inputNameEditor.GuiWidth - 22, location.Y - 40));
					if(inputNameEditor.Completed) {
						SwitchOnhands(inputNameEditor.OnHandSetupList);
						((IDescriptorProxyManip)gui.GroupCoordinator.Proxy).AssertCandidatesChange();
                        ((IDescriptorProxyManip)gui.GroupCoordinator.Proxy).AssertValueChange();
                        UpdateOnhands();
                    }

                    onGroupChanged(this, EventArgs.Empty);
                }
            }
		}
		#endregion

        #region Password Setting
        /// <summary>
        /// Administrators get overwrite enabled on the shared controller, and nothing here sets it
        /// back. On OK the new password is stored, and an empty one leaves the group unlocked.
        /// </summary>
        private void PasswordSetting(object sender, EventArgs e)
        {
            if (UserAccountControl.IsAdministratorClass)
            {
                this.passwordSettingController.SetOverwrite(true);
            }

            string password = abs.EffectiveList.GetPassword();
            bool ret = this.passwordSettingController.ShowGuiAsModal(password);
            if (ret)
            {
                password = this.passwordSettingForm.GetValueNewPassword();
                abs.EffectiveList.SetPassword(password);

                bool locked = password != string.Empty;
                gui.SetAttribute(locked, abs.EffectiveList.GetReadOnly(), password);

                onGroupChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A standard user must enter the current password first, while an administrator clears it
        /// directly. Clearing sets an empty password, which the UI shows as unlocked.
        /// </summary>
        private void PasswordUnlock(object sender, EventArgs e)
        {
            string password = abs.EffectiveList.GetPassword();

            if ( ! UserAccountControl.IsAdministratorClass )
            {
                bool ret = this.passwordInputController.ShowGuiAsModal(password, string.Empty);
                if (ret)
                {
                    abs.EffectiveList.SetPassword(string.Empty);
                    gui.SetAttribute(false, abs.EffectiveList.GetReadOnly(), string.Empty);
                    onGroupChanged(this, EventArgs.Empty);
                }
            }
            else
            {
                abs.EffectiveList.SetPassword(string.Empty);
                gui.SetAttribute(false, abs.EffectiveList.GetReadOnly(), string.Empty);
                onGroupChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Flips the read-only flag, for example true to false, and then shows the flag as read
        /// back along with the unchanged password state.
        /// </summary>
        private void ReadOnly(object sender, EventArgs e)
        {
            bool bReadOnly = abs.EffectiveList.GetReadOnly();

            abs.EffectiveList.SetReadOnly( ! bReadOnly);

            string password = abs.EffectiveList.GetPassword();

            bool locked = password != string.Empty;
            gui.SetAttribute(locked, abs.EffectiveList.GetReadOnly(), password);
            onGroupChanged(this, EventArgs.Empty);
        }
        #endregion Password Setting

		#region Import/Export Group
		/// <summary>
		/// An empty path cancels at once. Otherwise the name-resolution editor runs centred on its
		/// parent, and the proxy and list are refreshed afterwards whatever the editor's result. An
		/// NlsException is shown and cancels.
		/// </summary>
		private void ImportPresetGroup(object sender, FileOp.EventArgs args)
		{
			if(args.Path.Length > 0) {
				try {
					onGroupChangeRequested(this, EventArgs.Empty);
					OnHandSetupNameResolutionImportEditor theEditor = new OnHandSetupNameResolutionImportEditor(abs, args.Path);
					theEditor.SetItemizer(itemizer);
					theEditor.SetMessenger(messenger);
					theEditor.Run(FormStartPosition.CenterParent);
					((IDescriptorProxyManip)gui.GroupCoordinator.Proxy).AssertCandidatesChange();
                    ((IDescriptorProxyManip)gui.GroupCoordinator.Proxy).AssertValueChange();
					UpdateOnhands();
					
					onGroupChanged(this, EventArgs.Empty);
				} catch(NlsException e) {
					messenger.Notify(e);
					args.Cancel = true;
				}
			} else {
				args.Cancel = true;
			}
		}
		
		/// <summary>
		/// Offers the current group's name as the default export path.
		/// </summary>
		private void RespondPresetGroupExportPath(object sender, FileOp.EventArgs args) 
		{
			args.Path = abs.EffectiveList.Name;
		}

		/// <summary>
		/// Event-handler overload. The ExportDelegate below binds to the worker overload with the
		/// matching signature.
		/// </summary>
		private void ExportPresetGroup(object sender, FileOp.EventArgs args)
		{
			if(args.Path.Length > 0) {
				try {
					IWaitIndicator indicator = new WaitIndicatorForm();
					ExportDelegate theExport = new ExportDelegate(ExportPresetGroup);
					IAsyncResult result = theExport.BeginInvoke(indicator, args.Path, null, theExport);
					indicator.ShowDialog();
					result.AsyncWaitHandle.WaitOne();
					theExport.EndInvoke(result);
				} catch(NlsException e) {
					messenger.Notify(e);
					args.Cancel = true;
				}
			} else {
				args.Cancel = true;
			}
		}

		/// <summary>
		/// Runs on the worker thread and always calls End, so the UI's modal wait can return.
		/// </summary>
		private void ExportPresetGroup(IWaitIndicator indicator, string path)
		{
			try {
				using(PackageTransporter pkt = abs.ExportEffectiveList()) {
					pkt.StoreTo(path);
				}
			} finally {
				indicator.End();
			}
		}
		#endregion

		#region Group properties dialog
		/// <summary>
		/// Sizes are combined from index 0 and index 1 of the item's own list and its children's
		/// list. For example, own [100,20] and children [50,5] give 150 and 25. With several items
		/// selected, the sums cover all of them, and the dialog is keyed and labelled by the
		/// clicked item, or by the first item if the clicked one is not selected.
		/// </summary>
		private void RequestSetupProperties(object sender, EventArgs e)
		{
			long fileSize = 0;
			long childrenFileSize = 0;
			List<long> setupFileSize;
			List<long> setupChildFileSize;
			OnHandSetupItemCollection items = listCoordinator.GetSelectedItems();

			if(items.Count > 0) {
				if(items.Count > 1) {
					OnHandSetupItem selectItem = (gui.SetupListUI.ClickItem != null) ? gui.SetupListUI.ClickItem : items[0];
					if(items.IndexOf(selectItem) < 0) {
						selectItem = items[0];
					}

					foreach(OnHandSetupItem item in items) {
						setupFileSize = ((ITestSetupSequenceItem)item.Tag).GetFileSize();
						setupChildFileSize = ((ITestSetupSequenceItem)item.Tag).GetChildrenFileSize();

						fileSize += setupFileSize[0] + setupChildFileSize[0];
						childrenFileSize += setupFileSize[1] + setupChildFileSize[1];
					}

					if(multiPropertyDict.ContainsKey(selectItem.Name) == true) {
						PropertyDialog dlg = multiPropertyDict[selectItem.Name];
						dlg.SetMyFavoriteProperty(items.Count, selectItem.Name, PropertyDialog.Type.MyFavoriteSetup, fileSize, childrenFileSize, ((ITestSetupSequenceItem)selectItem.Tag).GetLastWriteTime(), "My Favorite");
						if(gui.ParentForm != null && dlg.Visible == false) {
							// Centres the dialog on the parent form. For example, a parent at
							// (100,100) sized 800x600 with a 300x200 dialog gives (350,300). A
							// dialog that is already visible is not moved.
							dlg.Location = new Point(gui.ParentForm.Location.X + (gui.ParentForm.Width / 2) - (dlg.Width / 2), gui.ParentForm.Location.Y + (gui.ParentForm.Height / 2) - (dlg.Height / 2));
						}
						dlg.Show();
						if(dlg.Focused == false) {
							dlg.Focus();
							return;
						}
					} else {
						PropertyDialog dlg = new PropertyDialog();
						dlg.SetMyFavoriteProperty(items.Count, selectItem.Name, PropertyDialog.Type.MyFavoriteSetup, fileSize, childrenFileSize, ((ITestSetupSequenceItem)selectItem.Tag).GetLastWriteTime(), "My Favorite");
						if(gui.ParentForm != null) {
							dlg.Location = new Point(gui.ParentForm.Location.X + (gui.ParentForm.Width / 2) - (dlg.Width / 2), gui.ParentForm.Location.Y + (gui.ParentForm.Height / 2) - (dlg.Height / 2));
						}
						multiPropertyDict.Add(selectItem.Name, dlg);
						multiPropertyDict[selectItem.Name].Show();
						return;
					}
				} else {
					OnHandSetupItem item = items[0];
					setupFileSize = ((ITestSetupSequenceItem)item.Tag).GetFileSize();
					setupChildFileSize = ((ITestSetupSequenceItem)item.Tag).GetChildrenFileSize();
                    fileSize = setupFileSize[0] + setupChildFileSize[0];
                    childrenFileSize = setupFileSize[1] + setupChildFileSize[1];

					if(singlePropertyDict.ContainsKey(item.Name) == true) {
						PropertyDialog dlg = singlePropertyDict[item.Name];
						dlg.SetMyFavoriteProperty(items.Count, item.Name, PropertyDialog.Type.MyFavoriteSetup, fileSize, childrenFileSize, ((ITestSetupSequenceItem)item.Tag).GetLastWriteTime(), "My Favorite");
						if(gui.ParentForm != null && dlg.Visible == false) {
							dlg.Location = new Point(gui.ParentForm.Location.X + (gui.ParentForm.Width / 2) - (dlg.Width / 2), gui.ParentForm.Location.Y + (gui.ParentForm.Height / 2) - (dlg.Height / 2));
						}
						dlg.Show();
						if(dlg.Focused == false) {
							dlg.Focus();
							return;
						}
					} else {
						PropertyDialog dlg = new PropertyDialog();
						dlg.SetMyFavoriteProperty(items.Count, item.Name, PropertyDialog.Type.MyFavoriteSetup, fileSize, childrenFileSize, ((ITestSetupSequenceItem)item.Tag).GetLastWriteTime(), "My Favorite");
						if(gui.ParentForm != null) {
							dlg.Location = new Point(gui.ParentForm.Location.X + (gui.ParentForm.Width / 2) - (dlg.Width / 2), gui.ParentForm.Location.Y + (gui.ParentForm.Height / 2) - (dlg.Height / 2));
						}
						singlePropertyDict.Add(item.Name, dlg);
						singlePropertyDict[item.Name].Show();
					}
				}
			} 
		}

		/// <summary>
		/// The setup count shown is the number of items in the list UI, and sizes are combined the
		/// same way as for setups, from the effective group's lists.
		/// </summary>
		private void RequestGroupProperties(object sender, EventArgs e)
		{
			long fileSize = 0;
			long childrenFileSize = 0;

			List<long> presetFileSize = abs.EffectiveList.GetFileSize();
			List<long> presetChildFileSize = abs.EffectiveList.GetChildrenFileSize();
            fileSize = presetFileSize[0] + presetChildFileSize[0];
            childrenFileSize = presetFileSize[1] + presetChildFileSize[1];

			if(groupPropertyDict.ContainsKey(abs.EffectiveList.Name) == true) {
				PropertyDialog dlg = groupPropertyDict[abs.EffectiveList.Name];
				dlg.SetMyFavoriteGroupProperty(gui.SetupListUI.GetItems().Count, abs.EffectiveList.Name, PropertyDialog.Type.MyFavoriteGroup, fileSize, childrenFileSize, abs.EffectiveList.GetLastWriteTime(), "MyFavoriteGroup attribute");
				if(gui.ParentForm != null && dlg.Visible == false) {
					dlg.Location = new Point(gui.ParentForm.Location.X + (gui.ParentForm.Width / 2) - (dlg.Width / 2), gui.ParentForm.Location.Y + (gui.ParentForm.Height / 2) - (dlg.Height / 2));
				}
				dlg.Show();
				if(dlg.Focused == false) {
					dlg.Focus();
					return;
				}
			} else {
				PropertyDialog dlg = new PropertyDialog();
				dlg.SetMyFavoriteGroupProperty(gui.SetupListUI.GetItems().Count, abs.EffectiveList.Name, PropertyDialog.Type.MyFavoriteGroup, fileSize, childrenFileSize, abs.EffectiveList.GetLastWriteTime(), "MyFavoriteGroup attribute");
				if(gui.ParentForm != null) {
					dlg.Location = new Point(gui.ParentForm.Location.X + (gui.ParentForm.Width / 2) - (dlg.Width / 2), gui.ParentForm.Location.Y + (gui.ParentForm.Height / 2) - (dlg.Height / 2));
				}
				groupPropertyDict.Add(abs.EffectiveList.Name, dlg);
				groupPropertyDict[abs.EffectiveList.Name].Show();
			}
		}
		#endregion Group properties dialog

		#region Private Methods
		/// <summary>
		/// The group name fills the placeholder of the localized confirmation message.
		/// </summary>
		private bool ConfirmDeletingPresetGroup(string group)
		{
			string instruction = resources.GetString("InstructionForDeletingPresetGroup");
			string message = resources.GetString("ConfirmationForDeletingPresetGroup");
			return Confirm(instruction, String.Format(message, group));
		}

		private bool Confirm(string instruction, string message)
		{
			// The default button is Cancel, so pressing Enter does not confirm the delete.
			return MessageBox.Show(message, instruction, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK;
		}

		/// <summary>
		/// Raised again with this coordinator as sender.
		/// </summary>
		private void listCoordinator_SelectChanged(object sender, EventArgs args)
		{
			onItemSelected(this, args);
		}

		/// <summary>
		/// Forwards the original sender, unlike the selection event.
		/// </summary>
		private void TemporaryUnlockRequestSet(object sender, EventArgs e)
		{
			onTemporaryUnlockRequest(sender, e);
		}

		private void LockAgainRequesttSet(object sender, EventArgs e)
		{
			onLockAgainRequest(sender, e);
		}

		/// <summary>
		/// The wait cursor is restored in finally even if a handler throws. An item that is not an
		/// IOnhandSetupList becomes null through the as cast.
		/// </summary>
		private void SetGroupListValue(IDescriptor item)
		{
			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try {
				onGroupChangeRequested(this, EventArgs.Empty);

				SwitchOnhands(item as IOnhandSetupList);
				UpdateOnhands();

				onGroupChanged(this, EventArgs.Empty);
			} finally {
				Cursor.Current = cursor;
			}
		}

		private IDescriptor GetGroupListValue()
		{
			return abs.EffectiveList;
		}

		/// <summary>
		/// The using block captures the old box before the assignment, so the old box is disposed
		/// while the new one stays held in the field. Each enumerated list is then added to a new
		/// set, one per entry.
		/// </summary>
		private IDescriptorSet GetGroupListCandidates()
		{
			IOnhandSetupList[] enumerated = abs.Enumerate();
			using(candidates) 
            {
				candidates = new AutoRefBox(enumerated); 
			}
			
            DescriptorSet ret = new DescriptorSet();
			for(int index = 0, count = enumerated.Length; index < count; index++) 
            {
				ret.ForceAdd(enumerated[index]);
			}

			return ret;
		}
		#endregion Private Methods

		#region Interop to Laddering
		/// <summary>
		/// Warm-up on the outgoing list is stopped before the effective list is replaced.
		/// UpdateOnhands restarts it on the new one, so callers pair the two.
		/// </summary>
		private void SwitchOnhands(IOnhandSetupList ohsl)
		{
			abs.StopWarmingUpEffectiveList();
			abs.EffectiveList = ohsl;
		}
		
		/// <summary>
		/// Rebinds the list UI first, then restarts warm-up, then shows the lock and read-only
		/// state of the group now in effect.
		/// </summary>
		private void UpdateOnhands()
		{
			this.listCoordinator.SetOnHandSetupList(abs.EffectiveList);
			this.abs.StartWarmingUpEffectiveList(TimeSpan.Zero);

			string password = abs.EffectiveList.GetPassword();
            bool locked = password != string.Empty;
            gui.SetAttribute(locked, abs.EffectiveList.GetReadOnly(), password);
		}

		/// <summary>
		/// When called off the UI thread, it re-enters itself through the parent form's synchronous
		/// Invoke with the same arguments, so Refresh always runs on the UI thread.
		/// </summary>
		private void SyncOnhands(object sender, EventArgs args)
		{
			if(this.gui.ParentForm.InvokeRequired) 
            {
				this.gui.ParentForm.Invoke(new EventHandler(SyncOnhands), new object[] {sender, args});
				return;
			}

			Refresh();
		}
		#endregion

		/// <summary>
		/// Default target for every backing event delegate. It does nothing.
		/// </summary>
		private static void Fallback(object sender, EventArgs args)
        {
        }
 	}
}
