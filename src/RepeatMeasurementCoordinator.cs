/*
 * Links a repeat-measurement setup window to the console's iteration settings and its
 * thermo-trigger list. The constructor builds the form and a separate trigger grid and wires their
 * events. It binds each procedure path/argument field and the max-count field to getter/setter
 * pairs that read and write console.Iteration directly, and checkbox events also write straight
 * into console.Iteration. The grid instead edits a working list, which reaches
 * console.ThermoTriggerList only on Ok or Apply and is reloaded from it on Cancel. Starting locks
 * the setup and raises RepeatStarting before console.StartIteration, and a failed start unlocks
 * and raises RepeatStartFailed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.DataModels;
using Agilent.B1500.Nls;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Implements IItemizing and IMessaging by handing the itemizer and messenger to every field
	/// coordinator and to the trigger grid.
	/// </summary>
	public class RepeatMeasurementCoordinator : SingleAutoRefHolder, IItemizing, IMessaging
	{
		public RepeatMeasurementCoordinator(IConsole console)
            : base(console)
		{
			// The base constructor has already received console by the time this check runs.
			if (console == null) {
				throw new ArgumentNullException();
			}

			// No-op handlers keep both events non-null, so StartRepeat can raise them with no
			// subscribers and no null check.
			RepeatStarting = Fallback;
			RepeatStartFailed = Fallback;

			// Must be assigned before CopyThermoTriggerSetup below, which reads
			// console.ThermoTriggerList.
			this.console = console;

			form = new RepeatMeasurementSetupForm();
			procSetupUI = form.ProceduresSetupUI;
			thermoTriggerSetupUI = form.ThermoTriggerSetupUI;
			stopConditionSetupUI = form.StopConditionSetupUI;
			proc2SetupUI = form.Procedures2SetupUI;

			thermoTriggerGrid = new ThermoTriggerGrid();

			// Seeds the grid with the console's current trigger list and leaves Apply disabled,
			// before any grid handlers are attached.
			CopyThermoTriggerSetup();

			form.RunRequested += form_RunRequested;
			form.AbortRequested += form_AbortRequested;
			form.BreakRequested += form_BreakRequested;

			procSetupUI.FillInTargetChanged += new EventHandler(procSetupUI_FillInTargetChanged);

			// The trigger panel is usable only when the iteration reports a waiter, and this is
			// decided once, here.
			thermoTriggerSetupUI.Enabled = console.Iteration.WaiterAvailable;
			thermoTriggerSetupUI.ThermoTriggerChanged += new EventHandler(thermoTriggerSetupUI_thermoTriggerChanged);
			thermoTriggerSetupUI.ThermoTriggerRequested += new EventHandler(thermoTriggerSetupUI_thermoTriggerRequested);

			thermoTriggerGrid.OkRequested += thermoTriggerGrid_Ok;
			thermoTriggerGrid.CancelRequested += thermoTriggerGrid_Cancel;
			thermoTriggerGrid.ApplyRequested += thermoTriggerGrid_Apply;
			thermoTriggerGrid.ImportRequested += thermoTriggerGrid_Import;
			thermoTriggerGrid.ExportRequested += thermoTriggerGrid_Export;

			stopConditionSetupUI.StopByCounterChanged += new EventHandler(stopConditionSetupUI_StopByCounterChanged);
			stopConditionSetupUI.StopByIterationResponseChanged += new EventHandler(stopConditionSetupUI_StopByResponseChanged);
			stopConditionSetupUI.ResetCounterCheckBoxChanged += new EventHandler(ResetCounterCheckBoxChanged);

			// The field coordinators come from the setup panels. SetProxies, at the end of the
			// constructor, binds them to console.Iteration.
			startProc = procSetupUI.StartProcPathCoordinator;
			startProcArgs = procSetupUI.StartProcArgCoordinator;
			abortProc = procSetupUI.AbortProcPathCoordinator;
			abortProcArgs = procSetupUI.AbortProcArgCoordinator;
			finalProc = procSetupUI.FinalProcPathCoordinator;
			finalProcArgs = procSetupUI.FinalProcArgCoordinator;
			preProc = proc2SetupUI.PreProcPathCoordinator;
			preProcArgs = proc2SetupUI.PreProcArgCoordinator;
			postProc = proc2SetupUI.PostProcPathCoordinator;
			postProcArgs = proc2SetupUI.PostProcArgCoordinator;
			maxCount = stopConditionSetupUI.MaxCountCoordinator;
			// A single reusable holder for the max count, shared by both max-count proxy
			// callbacks.
			qdMaxCount = new IntegralQualifiedDouble();

			// Initial control states come from console.Iteration. UpdateFields repeats these same
			// assignments after Refresh.
			procSetupUI.FillInTargetID = this.console.Iteration.TargetingOnResponse;
			stopConditionSetupUI.StopByCounter = this.console.Iteration.BreakingOnCount;
			stopConditionSetupUI.StopByIterationResponse = this.console.Iteration.BreakingOnResponse;
			stopConditionSetupUI.ResetCounterOnStart = this.console.Iteration.ResetCountOnStart;
			thermoTriggerSetupUI.ThermoTriggerChecked = this.console.Iteration.WaiterEnabled;

			// Defaults until SetItemizer/SetMessenger replace them. The messenger is what every
			// error handler below reports through.
			itemizer = new ItemizerBase();
			messenger = new MessageDialog();
			SetProxies();
		}

		/// <summary>
		/// Write-only. CheckRepeat queries it only when the waiter is enabled.
		/// </summary>
		public IThermometer Thermometer {
			set {
				thermometer = value;
			}
		}

		public Form Form {
			get {
				return form;
			}
		}

		public void ShowForm()
		{
			form.Show();
			form.Focus();
		}

		/// <summary>
		/// Also hides the trigger grid, because it is a separate window that would otherwise stay
		/// open.
		/// </summary>
		public void HideForm()
		{
			form.Hide();
			thermoTriggerGrid.Hide();
		}

		public bool IsFormShown()
		{
			return form.Visible;
		}

		public void Refresh(IConsole console)
		{
			if (console == null) {
				throw new ArgumentNullException();
			}

			// The field is replaced before UpdateFields runs, because the proxy getters read
			// this.console at call time and so pick up the new console.
			RenewAutoRef(this.console = console);
			UpdateFields();
		}

		/// <summary>
		/// Pushes the itemizer into all eleven field coordinators and the grid, then keeps it for
		/// later use.
		/// </summary>
		public void SetItemizer(IItemizer itemizer)
		{
			startProc.Itemizer = itemizer;
			startProcArgs.Itemizer = itemizer;
			abortProc.Itemizer = itemizer;
			abortProcArgs.Itemizer = itemizer;
			finalProc.Itemizer = itemizer;
			finalProcArgs.Itemizer = itemizer;
			preProc.Itemizer = itemizer;
			preProcArgs.Itemizer = itemizer;
			postProc.Itemizer = itemizer;
			postProcArgs.Itemizer = itemizer;
			maxCount.Itemizer = itemizer;

			thermoTriggerGrid.SetItemizer(itemizer);

			this.itemizer = itemizer;
		}

		public void SetMessenger(IMessenger messenger)
		{
			startProc.Messenger = messenger;
			startProcArgs.Messenger = messenger;
			abortProc.Messenger = messenger;
			abortProcArgs.Messenger = messenger;
			finalProc.Messenger = messenger;
			finalProcArgs.Messenger = messenger;
			preProc.Messenger = messenger;
			preProcArgs.Messenger = messenger;
			postProc.Messenger = messenger;
			postProcArgs.Messenger = messenger;
			maxCount.Messenger = messenger;

			thermoTriggerGrid.SetMessenger(messenger);

			this.messenger = messenger;
		}

		/// <summary>
		/// Disables the procedure and stop-condition panels, the Run button and the trigger
		/// checkbox, enables Abort, and locks the grid against edits.
		/// </summary>
		public void LockCurrentSetup(bool running)
		{
			procSetupUI.Enabled = false;
			stopConditionSetupUI.Enabled = false;

			form.RunButtonEnabled = false;
			form.AbortButtonEnabled = true;
			thermoTriggerSetupUI.ThermoTriggerEnabled = false;

			thermoTriggerGrid.Lock = true;
		}

		/// <summary>
		/// Reverses LockCurrentSetup and then hides the form and grid, so an unlocked setup is
		/// never left showing.
		/// </summary>
		public void UnlockCurrentSetup()
		{
			procSetupUI.Enabled = true;
			stopConditionSetupUI.Enabled = true;

			form.RunButtonEnabled = true;
			form.AbortButtonEnabled = false;
			thermoTriggerSetupUI.ThermoTriggerEnabled = true;

			thermoTriggerGrid.Lock = false;

			HideForm();
		}

		/// <summary>
		/// Goes straight to StartRepeat. Only the Run button path in form_RunRequested runs
		/// CheckRepeat first.
		/// </summary>
		public bool Run()
		{
			return StartRepeat();
		}

		protected override void  Dispose(bool disposing)
		{
			if (disposing) {
				form.Dispose();
				thermoTriggerGrid.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Each proxy is told its value changed, so the fields show what the current
		/// console.Iteration holds through the getters bound in SetProxies.
		/// </summary>
		private void UpdateFields()
		{
			startProc.Proxy.AssertValueChange();
			startProcArgs.Proxy.AssertValueChange();
			abortProc.Proxy.AssertValueChange();
			abortProcArgs.Proxy.AssertValueChange();
			finalProc.Proxy.AssertValueChange();
			finalProcArgs.Proxy.AssertValueChange();
			preProc.Proxy.AssertValueChange();
			preProcArgs.Proxy.AssertValueChange();
			postProc.Proxy.AssertValueChange();
			postProcArgs.Proxy.AssertValueChange();

			procSetupUI.FillInTargetID = console.Iteration.TargetingOnResponse;

			maxCount.Proxy.AssertValueChange();
			stopConditionSetupUI.StopByCounter = console.Iteration.BreakingOnCount;
			stopConditionSetupUI.StopByIterationResponse = console.Iteration.BreakingOnResponse;
			stopConditionSetupUI.ResetCounterOnStart = console.Iteration.ResetCountOnStart;
			thermoTriggerSetupUI.ThermoTriggerChecked = console.Iteration.WaiterEnabled;
		}

		/// <summary>
		/// May be called from a non-UI thread. Each of the three steps checks InvokeRequired
		/// separately and marshals synchronously with Invoke, in this order: button label, raise
		/// the form, select the grid row.
		/// </summary>
		public void SetThermoTrigger()
		{
			if (form.InvokeRequired) {
				form.Invoke(new MethodInvoker(SetThermTriggerButton));
			}
			else {
				SetThermTriggerButton();
			}
			if (form.InvokeRequired) {
				form.Invoke(new MethodInvoker(form.BringToFront));
			}
			else {
				form.BringToFront();
			}

			if (thermoTriggerGrid.InvokeRequired) {
				thermoTriggerGrid.Invoke(new MethodInvoker(SetThermTriggerFrom));
			}
			else {
				SetThermTriggerFrom();
			}
		}

		/// <summary>
		/// Shows the default label while the waiter is Waiting. Otherwise it describes the trigger
		/// at WaitIndex, which is assumed to be a valid position in ThermoTriggers.
		/// </summary>
		private void SetThermTriggerButton()
		{
			using (new AutoRef(console.Iteration.Waiter)) {
				IIterationWaiter waiter = console.Iteration.Waiter;
				if (console.Iteration.Waiter.State == Agilent.B1500.Test.Methods.ServiceInterface.IterationWaiter.State.Waiting) {
					form.ThermoTriggerSetupUI.ResetSetupButtonText();
				}
				else {
					int index = console.Iteration.Waiter.WaitIndex;
					using (new AutoRef(console.ThermoTriggerList)) {
						IThermoTrigger trigger = console.ThermoTriggerList.ThermoTriggers[index];
						// For Temp "T1", Center 25 and Radius 0.5 this gives "T1: 25 +-0.5 "
						// followed by tempUnit's string form.
						string temp = trigger.Temp + ": " + trigger.Center + " +-" + trigger.Radius + " " + tempUnit;

						// Break is shown as still waiting, in highlight colours. Any other
						// non-Waiting state is shown as reached, on green-yellow, with the
						// remaining seconds.
						if (console.Iteration.Waiter.State == Agilent.B1500.Test.Methods.ServiceInterface.IterationWaiter.State.Break) {
							form.ThermoTriggerSetupUI.SetupButtonText = "Waiting " + temp;
							form.ThermoTriggerSetupUI.SetupButtonBackColor = SystemColors.Highlight;
							form.ThermoTriggerSetupUI.SetupButtonForeColor = SystemColors.HighlightText;
						}
						else {
							// Math.Round rounds halves to even by default, so 12.6 s shows as 13s
							// and 12.5 s shows as 12s.
							int remainSecond = (int)System.Math.Round(waiter.Remain.TotalSeconds);
							form.ThermoTriggerSetupUI.SetupButtonText = "Reached " + temp + " " + remainSecond + "s";
							form.ThermoTriggerSetupUI.SetupButtonBackColor = Color.GreenYellow;
							form.ThermoTriggerSetupUI.SetupButtonForeColor = SystemColors.ControlText;
						}
					}
				}
			}
		}

		/// <summary>
		/// Moves the grid's selection to the row the waiter is currently on.
		/// </summary>
		private void SetThermTriggerFrom()
		{
			using (new AutoRef(console.Iteration.Waiter)) {
				int index = console.Iteration.Waiter.WaitIndex;
				thermoTriggerGrid.SelectRow(index);
			}
		}

		/// <summary>
		/// Pairs each field with a setter and getter on console.Iteration: start maps to
		/// Initializer, abort to Abortprocessor, final to Finalizer, pre to Preprocessor and post
		/// to Postprocessor. Each maps both Path and Arguments. Because the callbacks read
		/// this.console when called, a Refresh retargets them without rebuilding the proxies.
		/// </summary>
		private void SetProxies()
		{
			startProc.Proxy = new StringProxy(SetStartProcValue, GetStartProcValue);
			startProcArgs.Proxy = new StringProxy(SetStartProcArgsValue, GetStartProcArgsValue);
			abortProc.Proxy = new StringProxy(SeAbortProcValue, GetAbortProcValue);
			abortProcArgs.Proxy = new StringProxy(SetAbortProcArgsValue, GetAbortProcArgsValue);
			finalProc.Proxy = new StringProxy(SetFinalProcValue, GetFinalProcValue);
			finalProcArgs.Proxy = new StringProxy(SetFinalProcArgsValue, GetFinalProcArgsValue);
			preProc.Proxy = new StringProxy(SetPreProcValue, GetPreProcValue);
			preProcArgs.Proxy = new StringProxy(SetPreProcArgsValue, GetPreProcArgsValue);
			postProc.Proxy = new StringProxy(SetPostProcValue, GetPostProcValue);
			postProcArgs.Proxy = new StringProxy(SetPostProcArgsValue, GetPostProcArgsValue);

			maxCount.Proxy = new NumericProxy(SetMaxCountValue, GetMaxCountValue);
		}

		/// <summary>
		/// Edits to the start procedure path go straight into the live Initializer, with no
		/// separate apply step.
		/// </summary>
		private void SetStartProcValue(string text)
		{
			console.Iteration.Initializer.Path = text;
		}

		private string GetStartProcValue()
		{
			return console.Iteration.Initializer.Path;
		}

		private void SetStartProcArgsValue(string text)
		{
			console.Iteration.Initializer.Arguments = text;
		}

		private string GetStartProcArgsValue()
		{
			return console.Iteration.Initializer.Arguments;
		}

		/// <summary>
		/// Abort procedure edits land on console.Iteration.Abortprocessor.
		/// </summary>
		private void SeAbortProcValue(string text)
		{
			console.Iteration.Abortprocessor.Path = text;
		}

		private string GetAbortProcValue()
		{
			return console.Iteration.Abortprocessor.Path;
		}

		private void SetAbortProcArgsValue(string text)
		{
			console.Iteration.Abortprocessor.Arguments = text;
		}

		private string GetAbortProcArgsValue()
		{
			return console.Iteration.Abortprocessor.Arguments;
		}

		/// <summary>
		/// Final procedure edits land on console.Iteration.Finalizer.
		/// </summary>
		private void SetFinalProcValue(string text)
		{
			console.Iteration.Finalizer.Path = text;
		}

		private string GetFinalProcValue()
		{
			return console.Iteration.Finalizer.Path;
		}

		private void SetFinalProcArgsValue(string text)
		{
			console.Iteration.Finalizer.Arguments = text;
		}

		private string GetFinalProcArgsValue()
		{
			return console.Iteration.Finalizer.Arguments;
		}

		/// <summary>
		/// Pre-procedure edits land on console.Iteration.Preprocessor.
		/// </summary>
		private void SetPreProcValue(string text)
		{
			console.Iteration.Preprocessor.Path = text;
		}

		private string GetPreProcValue()
		{
			return console.Iteration.Preprocessor.Path;
		}

		private void SetPreProcArgsValue(string text)
		{
			console.Iteration.Preprocessor.Arguments = text;
		}

		private string GetPreProcArgsValue()
		{
			return console.Iteration.Preprocessor.Arguments;
		}

		/// <summary>
		/// Post-procedure edits land on console.Iteration.Postprocessor.
		/// </summary>
		private void SetPostProcValue(string text)
		{
			console.Iteration.Postprocessor.Path = text;
		}

		private string GetPostProcValue()
		{
			return console.Iteration.Postprocessor.Path;
		}

		private void SetPostProcArgsValue(string text)
		{
			console.Iteration.Postprocessor.Arguments = text;
		}

		private string GetPostProcArgsValue()
		{
			return console.Iteration.Postprocessor.Arguments;
		}

		/// <summary>
		/// Values above int.MaxValue are clamped rather than cast. For example, 3,000,000,000
		/// becomes 2,147,483,647, while 42 stays 42.
		/// </summary>
		private void SetMaxCountValue(IQualifiedDouble qd)
		{
			qdMaxCount.Value = qd.Value;
			console.Iteration.MaxCount = qdMaxCount.Value > int.MaxValue ? int.MaxValue : (int)qdMaxCount.Value;
		}

		/// <summary>
		/// Returns the same shared qdMaxCount instance on every call, refreshed from
		/// console.Iteration.MaxCount.
		/// </summary>
		private IQualifiedDouble GetMaxCountValue()
		{
			qdMaxCount.Value = console.Iteration.MaxCount;
			return qdMaxCount;
		}

		/// <summary>
		/// CheckRepeat runs before anything is locked, so a missing trigger list or a stopped
		/// thermometer leaves the setup editable. NlsException failures are shown through the
		/// messenger, and any other exception propagates out of the handler.
		/// </summary>
		private void form_RunRequested(object sender, EventArgs e)
		{
			try {
				CheckRepeat();

				StartRepeat();
			}
			catch (NlsException ex) {
				messenger.Notify(ex);
			}
			catch (Exception ex) {
				throw ex;
			}
		}

		/// <summary>
		/// The setup is locked before RepeatStarting is raised and before console.StartIteration is
		/// called. Only NlsException is handled here, and it is reported, the setup is unlocked
		/// (which also hides the form) and RepeatStartFailed is raised. Any other exception
		/// propagates without that unlock.
		/// </summary>
		private bool StartRepeat()
		{
			form.RunButtonEnabled = false;
			form.AbortButtonEnabled = true;
			LockCurrentSetup(true);

			try {
				RepeatStarting(this, EventArgs.Empty);

				console.StartIteration();

				return true;
			}
			catch (NlsException ex) {
				messenger.Notify(ex);

				UnlockCurrentSetup();
				RepeatStartFailed(this, EventArgs.Empty);

				return false;
			}
		}

		/// <summary>
		/// Checks anything only when the waiter is enabled. The trigger list must then be
		/// non-empty, and every thermometer channel named by a trigger up to the first END row must
		/// be enabled.
		/// </summary>
		private void CheckRepeat()
		{
			using (new AutoRef(console)) {
				if (console.Iteration.WaiterEnabled) {
					if (console.ThermoTriggerList.ThermoTriggers.Count == 0) {
						throw new ThermoTriggerIsNotDefinedException();
					}

					using (new AutoRef(thermometer)) {
						// T1 needs channel 1, T2 needs channel 2, and T1-T2 needs both. For
						// example, rows [T1, then T1-T2 with Action END] require channels 1 and 2
						// to be enabled.
						if (FindTemp("T1") && !thermometer.Enabled(1) ||
							FindTemp("T2") && !thermometer.Enabled(2) ||
							FindTemp("T1-T2") && (!thermometer.Enabled(1) || !thermometer.Enabled(2))) {
							throw new ThermometerIsNotRunningException();
						}
					}
				}
			}
		}

		/// <summary>
		/// Scans rows in order. A row's Temp is compared before its Action, so the END row's own
		/// Temp still counts, but rows after it are ignored.
		/// </summary>
		private bool FindTemp(string name)
		{
			foreach (ThermoTrigger t in console.ThermoTriggerList.ThermoTriggers) {
				if (t.Temp.CompareTo(name) == 0) {
					return true;
				}

				if (t.Action.CompareTo("END") == 0) {
					break;
				}
			}

			return false;
		}

		/// <summary>
		/// Abort is disabled before console.Abort runs. Whether the abort succeeds or its
		/// NlsException is reported, focus goes to the owner and the form is hidden.
		/// </summary>
		private void form_AbortRequested(object sender, EventArgs e)
		{
			try {
				form.AbortButtonEnabled = false;

				console.Abort();
			}
			catch (NlsException ex) {
				messenger.Notify(ex);
			}

			if(form.Owner != null)
				form.Owner.Focus();
			HideForm();
		}

		/// <summary>
		/// Asks the console to break the iteration, then returns focus and hides the form like
		/// abort does. The lock state is not changed here.
		/// </summary>
		private void form_BreakRequested(object sender, EventArgs e)
		{
			try {
				console.BreakIteration();
			}
			catch (NlsException ex) {
				messenger.Notify(ex);
			}

			if(form.Owner != null)
				form.Owner.Focus();
			HideForm();
		}

		/// <summary>
		/// Unlike trigger-grid edits, checkbox and selection changes are written to
		/// console.Iteration immediately.
		/// </summary>
		private void procSetupUI_FillInTargetChanged(object sender, EventArgs e)
		{
			console.Iteration.TargetingOnResponse = procSetupUI.FillInTargetID;
		}

		/// <summary>
		/// The waiter flag is written inside an AutoRef scope on the iteration.
		/// </summary>
		private void thermoTriggerSetupUI_thermoTriggerChanged(object sender, EventArgs e)
		{
			using (new AutoRef(console.Iteration)) {
				console.Iteration.WaiterEnabled = thermoTriggerSetupUI.ThermoTriggerChecked;
			}
		}

		private void thermoTriggerSetupUI_thermoTriggerRequested(object sender, EventArgs e)
		{
			thermoTriggerGrid.Show();
			thermoTriggerGrid.BringToFront();
		}

		private void stopConditionSetupUI_StopByCounterChanged(object sender, EventArgs e)
		{
			console.Iteration.BreakingOnCount = stopConditionSetupUI.StopByCounter;
		}

		private void stopConditionSetupUI_StopByResponseChanged(object sender, EventArgs e)
		{
			console.Iteration.BreakingOnResponse = stopConditionSetupUI.StopByIterationResponse;
		}

		private void ResetCounterCheckBoxChanged(object sender, EventArgs e)
		{
			console.Iteration.ResetCountOnStart = stopConditionSetupUI.ResetCounterOnStart;
		}

		private static void Fallback(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Ok commits the grid list to the console and closes the grid, Apply commits it and leaves
		/// the grid open, and Cancel discards edits by reloading from the console.
		/// </summary>
		private void thermoTriggerGrid_Ok(object sender, EventArgs e)
		{
			UpdateThermoTriggerSetup();
			thermoTriggerGrid.Hide();
		}

		private void thermoTriggerGrid_Cancel(object sender, EventArgs e)
		{
			CopyThermoTriggerSetup();
			thermoTriggerGrid.Hide();
		}

		private void thermoTriggerGrid_Apply(object sender, EventArgs e)
		{
			UpdateThermoTriggerSetup();
		}

		/// <summary>
		/// Import fills only the grid and enables Apply. The console list changes only after Ok or
		/// Apply.
		/// </summary>
		private void thermoTriggerGrid_Import(object sender, EventArgs e)
		{
			string path = thermoTriggerGrid.ImportFileName;
			LoadthermoTriggerSetup(path);
		}

		private void thermoTriggerGrid_Export(object sender, EventArgs e)
		{
			string path = thermoTriggerGrid.ExportFileName;
			SavethermoTriggerSetup(path);
		}
		/// <summary>
		/// A null path raises ArgumentNullException, which is caught here like every other failure.
		/// All exceptions end in messenger.Notify, so nothing propagates to the grid's event.
		/// </summary>
		private void LoadthermoTriggerSetup(string path)
		{
			try {
				if (path == null) {
					throw new ArgumentNullException();
				}

				using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read)) {
					// The extension is lower-cased, so "Setup.CSV" dispatches as ".csv".
					LoadthermoTriggerSetup(stream, System.IO.Path.GetExtension(path).ToLower());
				}
			}
			catch (NlsException ex) {
				messenger.Notify(ex);
			}
			catch (ApplicationException ex) {
				messenger.Notify(ex);
			}
			catch (System.SystemException ex) {
				messenger.Notify(ex);
			}
			catch (Exception ex) {
				messenger.Notify(ex);
			}
		}

		/// <summary>
		/// Any extension other than .xml or .csv, such as ".txt", loads nothing and reports
		/// nothing.
		/// </summary>
		private void LoadthermoTriggerSetup(Stream stream, string type)
		{
			switch (type) {
				case ".xml":
					LoadthermoTriggerSetupAsXmlss(stream);
					break;
				case ".csv":
					LoadthermoTriggerSetupAsCvs(stream);
					break;
			}
		}

		/// <summary>
		/// If the reader returns null, the grid keeps its current rows and Apply stays as it was.
		/// </summary>
		private void LoadthermoTriggerSetupAsCvs(Stream stream)
		{
			using (CsvThermoTriggerReader reader = new CsvThermoTriggerReader(stream)) {
				ThermoTriggerSetup setup = reader.Read();

				if (setup != null) {
					thermoTriggerGrid.Coordinator.ThermoTriggers = setup.ThermoTriggers;
					thermoTriggerGrid.ApplyButtonEnabled = true;
				}
			}
		}

		private void LoadthermoTriggerSetupAsXmlss(Stream stream)
		{
			using (XmlssThermoTriggerReader reader = new XmlssThermoTriggerReader(stream)) {
				ThermoTriggerSetup setup = reader.Read();

				if (setup != null) {
					thermoTriggerGrid.Coordinator.ThermoTriggers = setup.ThermoTriggers;
					thermoTriggerGrid.ApplyButtonEnabled = true;
				}
			}
		}

		/// <summary>
		/// FileMode.Create overwrites an existing file. The file is opened before the extension is
		/// checked, so an unrecognised extension still leaves an empty file behind.
		/// </summary>
		private void SavethermoTriggerSetup(string path)
		{
			try {
				if (path == null) {
					throw new ArgumentNullException();
				}

				using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write)) {
					SavethermoTriggerSetup(stream, System.IO.Path.GetExtension(path).ToLower());
				}
			}
			catch (NlsException ex) {
				messenger.Notify(ex);
			}
			catch (ApplicationException ex) {
				messenger.Notify(ex);
			}
			catch (System.SystemException ex) {
				messenger.Notify(ex);
			}
			catch (Exception ex) {
				messenger.Notify(ex);
			}
		}

		private void SavethermoTriggerSetup(Stream stream, string type)
		{
			switch (type) {
				case ".xml":
					SavethermoTriggerSetupAsXmlss(stream);
					break;
				case ".csv":
					SavethermoTriggerSetupAsCvs(stream);
					break;
			}
		}

		private void SavethermoTriggerSetupAsCvs(Stream stream)
		{
			// Rows are written with comma-separated traits.
			using (CsvThermoTriggerWriter writer = new CsvThermoTriggerWriter(stream, CsvThermoTriggerTraits.Comma)) {
				writer.Write(thermoTriggerGrid.Coordinator.ThermoTriggers);
			}
		}

		private void SavethermoTriggerSetupAsXmlss(Stream stream)
		{
			using (XmlssThermoTriggerWriter writer = new XmlssThermoTriggerWriter(stream)) {
				writer.Write(thermoTriggerGrid.Coordinator.ThermoTriggers);
			}
		}

		/// <summary>
		/// Commits the grid's list to the console under an AutoRef scope, then disables Apply
		/// because nothing is pending.
		/// </summary>
		private void UpdateThermoTriggerSetup()
		{
			using (new AutoRef(console)) {
				console.ThermoTriggerList.ThermoTriggers = thermoTriggerGrid.Coordinator.ThermoTriggers;
			}

			thermoTriggerGrid.ApplyButtonEnabled = false;
		}

		/// <summary>
		/// The inverse of UpdateThermoTriggerSetup: it loads the console's list into the grid and
		/// clears the pending state.
		/// </summary>
		private void CopyThermoTriggerSetup()
		{
			using (new AutoRef(console)) {
				thermoTriggerGrid.Coordinator.ThermoTriggers = console.ThermoTriggerList.ThermoTriggers;
			}

			thermoTriggerGrid.ApplyButtonEnabled = false;
		}

		/// <summary>
		/// Marks grid edits as pending by enabling Apply.
		/// </summary>
		private void thermoTrigger_Changed(object sender, EventArgs e)
		{
			thermoTriggerGrid.ApplyButtonEnabled = true;
		}

		/// <summary>
		/// Shared by every proxy callback and handler. Refresh replaces it.
		/// </summary>
		private IConsole console;
		private IThermometer thermometer;
		private RepeatMeasurementSetupForm form;
		/// <summary>
		/// Set to Fallback in the constructor, so raising either event needs no null check.
		/// </summary>
		public event EventHandler RepeatStarting;
		public event EventHandler RepeatStartFailed;
		private RepeatProceduresSetupUI procSetupUI;
		private RepeatStopConditionSetupUI stopConditionSetupUI;
		private RepeatProcedures2SetupUI proc2SetupUI;
		private RepeatThermoTriggerSetupUI thermoTriggerSetupUI;
		private ThermoTriggerGrid thermoTriggerGrid;
		private IStringTextFieldCoordinator startProc;
		private IStringTextFieldCoordinator startProcArgs;
		private IStringTextFieldCoordinator abortProc;
		private IStringTextFieldCoordinator abortProcArgs;
		private IStringTextFieldCoordinator finalProc;
		private IStringTextFieldCoordinator finalProcArgs;
		private IStringTextFieldCoordinator preProc;
		private IStringTextFieldCoordinator preProcArgs;
		private IStringTextFieldCoordinator postProc;
		private IStringTextFieldCoordinator postProcArgs;
		private INumericTextFieldCoordinator maxCount;
		/// <summary>
		/// A scratch holder reused by both max-count proxy callbacks.
		/// </summary>
		private IntegralQualifiedDouble qdMaxCount;
		private IItemizer itemizer;
		private IMessenger messenger;
		/// <summary>
		/// The unit whose string form ends each thermo-trigger button label.
		/// </summary>
		private static readonly PhysicalUnitTemperatureInCelsius tempUnit = new PhysicalUnitTemperatureInCelsius();
	}
}
