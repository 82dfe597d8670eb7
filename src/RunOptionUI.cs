/*
 * A WinForms control that links a free-run controller, reached through IFreeRunUI, to a
 * run-options dialog. When the record control's Recordable changes, the control raises a request
 * to turn free run off or on. The controller answers through IndicateFreeRunOn and
 * IndicateFreeRunOff, which set Recordable back. Each IFreeRunUI call may come from another thread
 * and is posted to the UI thread. The three option child controls are created once and handed to
 * every dialog, so settings made in one dialog carry over to the next.
 */
using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Analysis.Operation;

namespace Agilent.B1500.Test.Operation {
 public class RunOptionUI: UserControl, IFreeRunUI, IEditMenu {
  #region declaration
  private System.ComponentModel.Container components;
  private Button runOptionButton;
  private TestResultRecordControlUI dataRecordUI;
  private DataDisplayAllocationUI displayAllocationUI;
  private TestResultEditorVisibleControlUI resutlEditorVisibleUI;
  private Button saveLastDataButton;
  #endregion

  #region event

  /// <summary>
  /// Backing delegates for the events below. The constructor adds a no-op handler to each, so
  /// raising them directly never meets a null delegate.
  /// </summary>
  private event EventHandler onFreeRunOnRequested;

  private event EventHandler onFreeRunOffRequested;

  private event EventHandler onSaveLastDataRequested;

  private event EventHandler onEditorVisibleRequested;

  /// <summary>
  /// These three events are explicit interface members, so callers subscribe only through an
  /// IFreeRunUI reference. EditorVisibleRequested is public.
  /// </summary>
  event EventHandler IFreeRunUI.FreeRunOnRequested {

   add {
    onFreeRunOnRequested += value;
   }

   remove {
    onFreeRunOnRequested -= value;
   }
  }

  event EventHandler IFreeRunUI.FreeRunOffRequested {

   add {
    onFreeRunOffRequested += value;
   }

   remove {
    onFreeRunOffRequested -= value;
   }
  }

  event EventHandler IFreeRunUI.SaveLastDataRequested {

   add {
    onSaveLastDataRequested += value;
   }

   remove {
    onSaveLastDataRequested -= value;
   }
  }

  public event EventHandler EditorVisibleRequested {
   add {
    onEditorVisibleRequested += value;
   }

   remove {
    onEditorVisibleRequested -= value;
   }
  }
  #endregion

  #region ctor
  public RunOptionUI() {
   InitializeComponent();

   // Needed because the handlers below invoke these delegates without a null check.
   onFreeRunOnRequested +=
    new EventHandler(Fallback);
   onFreeRunOffRequested +=
    new EventHandler(Fallback);
   onSaveLastDataRequested +=
    new EventHandler(Fallback);
   onEditorVisibleRequested +=
    new EventHandler(Fallback);

   dataRecordUI = new TestResultRecordControlUI();

   // This subscription is what turns a user toggle of the record setting into free-run requests.
   dataRecordUI.RecordableChanged += 
    new EventHandler(dataRecordUI_RecordableChanged);

   displayAllocationUI = new DataDisplayAllocationUI();

   resutlEditorVisibleUI = new TestResultEditorVisibleControlUI();
  }
  #endregion

  #region public properties
  public IDataDisplayAllocationUI DisplayAllocationUI {
   get {
    return displayAllocationUI;
   }
  }

  public TestResultEditorVisibleControlUI EditorVisibleControlUI {
   get {
    return resutlEditorVisibleUI;
   }
  }
  #endregion

  #region public methods
  public bool GetDataRecordable() {
   return dataRecordUI.Recordable;
  }
  #endregion

  #region private methods
  /// <summary>
  /// BeginInvoke only queues the work and returns, so on a worker thread Recordable has not changed
  /// yet when this call returns.
  /// </summary>
  void IFreeRunUI.IndicateFreeRunOn() {
   if (InvokeRequired == true) {
    BeginInvoke((MethodInvoker)DisableDataRecordable);
    return;
   }
   DisableDataRecordable();
  }

  void IFreeRunUI.IndicateFreeRunOff() {
   if (InvokeRequired == true) {
    BeginInvoke((MethodInvoker)EnableDataRecordable);
    return;
   }
   EnableDataRecordable();
  }

  void IFreeRunUI.Enable(bool enabled) {   
   if (InvokeRequired == true) {
    BeginInvoke(enabled ?
     (MethodInvoker)EnableFreeRunUI :
     (MethodInvoker)DisableFreeRunUI);
    return;
   }
   if (enabled == true) {
    EnableFreeRunUI();
    return;
   }
   DisableFreeRunUI();
  }
  
  void IFreeRunUI.AllowSaveLastData(bool allow) {
   if (InvokeRequired == true) {
    BeginInvoke(allow ?
     (MethodInvoker)ShowSaveLastDataButton :
     (MethodInvoker)HideSaveLastDataButton);
    return;
   }
   if (allow == true) {
    ShowSaveLastDataButton();
    return;
   }
   HideSaveLastDataButton();
  }

  void IFreeRunUI.SetBusy(bool busy) {
   if (InvokeRequired == true) {
    BeginInvoke(busy ?
     (MethodInvoker)SetBusy :
     (MethodInvoker)SetUnbusy);
    return;
   }
   if (busy == true) {
    SetBusy();
    return;
   }
   SetUnbusy();
  } 

  /// <summary>
  /// Recordable true is the state that goes with free run off, and false with free run on.
  /// </summary>
  private void EnableDataRecordable() {
   if (dataRecordUI.Recordable == false) {
    dataRecordUI.Recordable = true;
   }
  }

  private void DisableDataRecordable() {
   if (dataRecordUI.Recordable == true) {
    dataRecordUI.Recordable = false;
   }
  }

  /// <summary>
  /// The save button is enabled here even while it is hidden; visibility is set separately by
  /// AllowSaveLastData.
  /// </summary>
  private void EnableFreeRunUI() {
   dataRecordUI.Enabled = true;
   resutlEditorVisibleUI.Enabled = true;
   saveLastDataButton.Enabled = true;
  }

  private void DisableFreeRunUI() {
   dataRecordUI.Enabled = false;
   resutlEditorVisibleUI.Enabled = false;
   saveLastDataButton.Enabled = false;
  }

  private void ShowSaveLastDataButton() {
   saveLastDataButton.Visible = true;
  }

  private void HideSaveLastDataButton() {
   saveLastDataButton.Visible = false;
  }

  /// <summary>
  /// Busy state is shown only by the cursor over this control; nothing is disabled.
  /// </summary>
  private void SetBusy() {
   Cursor = Cursors.WaitCursor;
  }

  private void SetUnbusy() {
   Cursor = Cursors.Default;
  }
  #endregion

  #region event handler
  private void RunOptionUI_Load(object sender, EventArgs args) {
   new BannerTraits().ApplyTo(runOptionButton);
  }

  /// <summary>
  /// For example, if the user switches recording on, Recordable becomes true. That raises
  /// FreeRunOffRequested and re-enables the editor-visibility control. Switching recording off
  /// requests free run on and disables that control.
  /// </summary>
  private void dataRecordUI_RecordableChanged(object sender, EventArgs args) {   
   if (dataRecordUI.Recordable == true) {
    onFreeRunOffRequested(this, EventArgs.Empty);
    resutlEditorVisibleUI.Enabled = true;
    return;
   }
   onFreeRunOnRequested(this, EventArgs.Empty);
   resutlEditorVisibleUI.Enabled = false;
  }

  private void saveLastDataButton_Click(object sender, EventArgs args) {
   onSaveLastDataRequested(this, EventArgs.Empty);
  }

  /// <summary>
  /// Only an OK result raises EditorVisibleRequested. The button's sender and args are passed on,
  /// while ShowRunOptionDialog passes this control.
  /// </summary>
  private void runOptionButton_Click(object sender, EventArgs args) {
   RunOptionDialog dialog = 
    new RunOptionDialog(dataRecordUI, displayAllocationUI, resutlEditorVisibleUI);
   if (dialog.ShowDialog() != DialogResult.OK) {
    return;
   }
   onEditorVisibleRequested(sender, args);
  }

  /// <summary>
  /// Gives other code the same dialog flow as the button, without a click.
  /// </summary>
  public void ShowRunOptionDialog() {
   RunOptionDialog dialog =
    new RunOptionDialog(dataRecordUI, displayAllocationUI, resutlEditorVisibleUI);
   if (dialog.ShowDialog() != DialogResult.OK) {
    return;
   }
   EventArgs args = new EventArgs();
   onEditorVisibleRequested(this, args);
  }

  /// <summary>
  /// Placeholder subscriber; see the constructor.
  /// </summary>
  private static void Fallback(object sender, EventArgs args) {
  }
  #endregion

  #region IEditMenu
  public void Cut() {
  }

  public void Copy() {
  }

  public void Paste() {
  }

  public void Rename() {
  }

  public void Delete() {
  }

  public void DeleteAll() {
  }

  /// <summary>
  /// Enter-style selection acts on whichever button has focus: it opens the dialog or raises the
  /// save request.
  /// </summary>
  void IEditMenu.Select() {
   if (runOptionButton.Focused == true) {
    RunOptionDialog dialog =
     new RunOptionDialog(dataRecordUI, displayAllocationUI, resutlEditorVisibleUI);
    if (dialog.ShowDialog() == DialogResult.OK) {
     EventArgs args = new EventArgs();
     onEditorVisibleRequested(this, args);
    }
   }
   if (saveLastDataButton.Focused == true) {
    onSaveLastDataRequested(this, EventArgs.Empty);
   }
  }

  public void SelectAll() {
  }

  public void UnSelectAll() {
  }

  public void Extended() {
  }

  public void RemarkFlag() {
  }
  #endregion

  #region Windows.Form generated codes

  /// <summary>
  /// Only the designer container is disposed here, before the base class.
  /// </summary>
  protected override void Dispose(bool disposing) {
   if (disposing && components != null) {
    components.Dispose();
   }
   base.Dispose(disposing);
  }

  #region Designer generated codes

  /// <summary>
  /// Only the two buttons are created here. The save button starts hidden until
  /// AllowSaveLastData(true) shows it.
  /// </summary>
  private void InitializeComponent() {

   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunOptionUI));
   this.runOptionButton = new System.Windows.Forms.Button();
   this.saveLastDataButton = new System.Windows.Forms.Button();
   this.SuspendLayout();
   // 
   // runOptionButton
   // 
   this.runOptionButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
   this.runOptionButton.Location = new System.Drawing.Point(0, 0);
   this.runOptionButton.Name = "runOptionButton";
   this.runOptionButton.Size = new System.Drawing.Size(112, 24);
   this.runOptionButton.TabIndex = 7;
   this.runOptionButton.Text = "Run Options...";
   this.runOptionButton.Click += new System.EventHandler(this.runOptionButton_Click);
   // 
   // saveLastDataButton
   // 
   this.saveLastDataButton.Image = ((System.Drawing.Image)(resources.GetObject("saveLastDataButton.Image")));
   this.saveLastDataButton.Location = new System.Drawing.Point(116, 4);
   this.saveLastDataButton.Name = "saveLastDataButton";
   this.saveLastDataButton.Size = new System.Drawing.Size(16, 18);
   this.saveLastDataButton.TabIndex = 10;
   this.saveLastDataButton.Visible = false;
   this.saveLastDataButton.Click += new System.EventHandler(this.saveLastDataButton_Click);
   // 
   // RunOptionUI
   // 
   this.Controls.Add(this.saveLastDataButton);
   this.Controls.Add(this.runOptionButton);
   this.Name = "RunOptionUI";
   this.Size = new System.Drawing.Size(136, 24);
   this.Load += new System.EventHandler(this.RunOptionUI_Load);
   this.ResumeLayout(false);

  }

  #endregion
  #endregion
 }
}
