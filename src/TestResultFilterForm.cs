/*
 * A dialog whose constructor reads the data-records choice from the filter into the pane and
 * builds one row editor per stored condition. The pane's Add, Delete, Up and Down requests come
 * back here and act on the pane's editor collection. OK and Apply both go through StoreConditions,
 * which makes the pane write the rows and then the choice. OK closes only when that store
 * succeeds, and Apply refreshes the result list. SetItemizer and SetMessenger pass their helpers
 * to the pane and to every row, and AddEditor gives them to each row added later.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Dialog that edits the filter of the test result list: which data records (saved, deleted,
	/// all) and a list of conditions, one row each (TestResultFilterParamEditor in a
	/// TestResultFilterParamCollectionEditPane). The rows are made from the filter when the dialog
	/// opens; the filter is written only by OK or Apply, so Cancel leaves it as it was.
	/// </summary>
	public class TestResultFilterForm : System.Windows.Forms.Form, IItemizing, IMessaging
	{
		private ITestRecordFilter filter;
		/// <summary>
		/// Supplies the object names that LoadConditions matches each entry against, and is handed
		/// to every new row proxy.
		/// </summary>
		private TestRecordFilterOption option;
		private TestResultListCoordinator listCoordinator;
		private IItemizer itemizer;
		private IMessenger messenger;
		private NumericKeyPad keypad;
		/// <summary>
		/// Set true only after a successful store on OK; Cancel sets it back to false.
		/// </summary>
		private bool okClicked;

		public TestResultFilterForm(ITestRecordFilter filter, TestRecordFilterOption option)
		{
			if (filter == null || option == null)
			{
				throw new ArgumentNullException();
			}
			InitializeComponent();

			this.filter = filter;
			this.option = option;
			this.okClicked = false;
			this.listCoordinator = null;
			this.itemizer = null;
			this.messenger = null;
			// One keypad is shared by every row editor and is disposed with the form.
			this.keypad = new NumericKeyPad();

			// The data-records choice is read from the filter through the pane's own proxy.
			this.filterPane.SetPreserveProxy();
			this.filterPane.GetPreserveFromFilter(this.filter, this.option);

			ITestResultFilterParamCollectionEditPane pane = this.filterPane;
			// Up and Down pass -1 and 1 as the offset for moving the selected row.
			pane.AddRequested += delegate { this.AddCondition(); };
			pane.DeleteRequested += delegate { this.DeleteCondition(); };
			pane.UpRequested += delegate { this.MoveCondition(-1); };
			pane.DownRequested += delegate { this.MoveCondition(1); };

			// Rows are built while itemizer and messenger are still null, so they get them only
			// when SetItemizer or SetMessenger later walks the editors.
			this.LoadConditions();
		}

		#region public members

		/// <summary>
		/// The filter being edited; after OK or Apply it holds the dialog's conditions.
		/// </summary>
		public ITestRecordFilter Filter
		{
			get { return this.filter; }
		}

		/// <summary>
		/// True when the dialog was closed with OK (and the filter was written).
		/// </summary>
		public bool OkClicked
		{
			get { return this.okClicked; }
		}

		public void SetItemizer(IItemizer itemizer)
		{
			this.itemizer = itemizer;
			this.filterPane.SetItemizer(itemizer);
			// Rows made before this call got no itemizer from AddEditor, so each existing editor
			// is updated here.
			foreach (ITestResultFilterParamEditorUI editor in this.filterPane.Editors)
			{
				editor.SetItemizer(itemizer);
			}
		}

		public void SetMessenger(IMessenger messenger)
		{
			this.messenger = messenger;
			this.filterPane.SetMessenger(messenger);
			foreach (ITestResultFilterParamEditorUI editor in this.filterPane.Editors)
			{
				editor.SetMessenger(messenger);
			}
		}

		/// <summary>
		/// The result list that Apply refreshes with the filter.
		/// </summary>
		public void SetListCoordinator(TestResultListCoordinator listCoordinator)
		{
			this.listCoordinator = listCoordinator;
		}

		#endregion

		#region conditions

		private TestResultFilterParamEditorCollection EditorCollection
		{
			// The cast needs the pane's Editors to be this collection type; any other type throws
			// InvalidCastException.
			get { return (TestResultFilterParamEditorCollection)this.filterPane.Editors; }
		}

		/// <summary>
		/// One row for each condition stored in the filter (an entry with an object kind).
		/// </summary>
		private void LoadConditions()
		{
			this.filterPane.Reset();
			string[] objects = this.filter.ObjectTypeList;
			// With no object list the pane stays empty after Reset.
			if (objects == null)
			{
				return;
			}
			for (int i = 0; i < objects.Length; i++)
			{
				// An empty entry is skipped but i still advances, so the parallel lists stay
				// aligned: for objects {"A", "", "B"} the row for "B" reads index 2 of every list.
				if (string.IsNullOrEmpty(objects[i]))
				{
					continue;
				}
				TestResultFilterParamProxy proxy = new TestResultFilterParamProxy(this.option);
				proxy.AndOr = Item(this.filter.AndOrList, i);
				proxy.ParamObject = objects[i];
				string strOperator = Item(this.filter.StrOperatorList, i);
				// The operator is set only when one is stored, so otherwise the proxy keeps its
				// own default.
				if (!string.IsNullOrEmpty(strOperator))
				{
					proxy.StrOperator = strOperator;
				}
				bool[] groups = this.filter.GroupList;
				// A missing group entry counts as false.
				proxy.GroupFlag = groups != null && i < groups.Length && groups[i];

				string o = objects[i];
				if (o.Equals(this.option.ObjectNameFlag))
				{
					proxy.FlagValue = PatternValue(this.filter.FlagList, i);
				}
				else if (o.Equals(this.option.ObjectNameSetup))
				{
					proxy.SetupNameValue = PatternValue(this.filter.TestSetupList, i);
				}
				else if (o.Equals(this.option.ObjectNameDevice))
				{
					proxy.DeviceIdValue = PatternValue(this.filter.TestTargetList, i);
				}
				else if (o.Equals(this.option.ObjectNameRemarks))
				{
					proxy.RemarksValue = PatternValue(this.filter.RemarksList, i);
				}
				else if (o.Equals(this.option.ObjectNameDateFrom) || o.Equals(this.option.ObjectNameDateTo))
				{
					DateTimeRange[] ranges = this.filter.RecordTimeRangeList;
					if (ranges != null && i < ranges.Length && ranges[i] != null)
					{
						proxy.SetStart(ranges[i].MinValue);
						proxy.SetEnd(ranges[i].MaxValue);
					}
				}
				else if (o.Equals(this.option.ObjectNameCount))
				{
					IntRange[] ranges = this.filter.IterationIndexRangeList;
					if (ranges != null && i < ranges.Length && ranges[i] != null)
					{
						proxy.MinCount = ranges[i].MinValue;
						proxy.MaxCount = ranges[i].MaxValue;
					}
				}
				this.AddEditor(proxy);
			}
			this.EditorCollection.SelectSingleEditor(0);
		}

		private void AddEditor(TestResultFilterParamProxy proxy)
		{
			TestResultFilterParamEditor editor = new TestResultFilterParamEditor();
			editor.Proxy = proxy;
			if (this.itemizer != null)
			{
				editor.SetItemizer(this.itemizer);
			}
			if (this.messenger != null)
			{
				editor.SetMessenger(this.messenger);
			}
			editor.SetKeypad(this.keypad);
			this.EditorCollection.Add(editor);
		}

		/// <summary>
		/// A new row at the end, joined with AND.
		/// </summary>
		private void AddCondition()
		{
			TestResultFilterParamProxy proxy = new TestResultFilterParamProxy(this.option);
			// The first row gets no AND, since nothing comes before it; later rows are joined with
			// AND.
			if (this.EditorCollection.Count > 0)
			{
				proxy.AndOr = TestResultFilterParamProxy.And;
			}
			this.AddEditor(proxy);
		}

		private void DeleteCondition()
		{
			this.EditorCollection.RemoveAt(this.EditorCollection.CurrentIndex);
		}

		private void MoveCondition(int offset)
		{
			this.EditorCollection.Move(this.EditorCollection.CurrentIndex, offset);
		}

		/// <summary>
		/// Writes the rows and the data-records choice into the filter. A row whose date or count
		/// is not a number is reported and nothing is written.
		/// </summary>
		private bool StoreConditions()
		{
			try
			{
				// Each caught exception becomes a message and false, so OK keeps the dialog open
				// and Apply skips the refresh.
				this.filterPane.SetEditerValueFromFilter();
			}
			catch (FormatException)
			{
				this.Notify("A date, time or count of a filtering object is not a valid number.");
				return false;
			}
			catch (OverflowException)
			{
				this.Notify("A count of a filtering object is too large.");
				return false;
			}
			catch (ArgumentOutOfRangeException)
			{
				this.Notify("A date or time of a filtering object is out of range.");
				return false;
			}
			// Reached only when every row converted, so a failed store never writes the
			// data-records choice.
			this.filterPane.SetPreserveFromFilter();
			return true;
		}

		private void Notify(string message)
		{
			// The messenger is preferred; without one a message box owned by this dialog shows the
			// text under its title.
			if (this.messenger != null)
			{
				this.messenger.Notify(message);
			}
			else
			{
				MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private static string Item(string[] list, int index)
		{
			// Gives empty for a null list, an index past its end or a null entry: an AndOrList of
			// length 1 read at index 2 gives empty.
			return (list != null && index < list.Length && list[index] != null) ? list[index] : string.Empty;
		}

		private static string PatternValue(StringPattern[] list, int index)
		{
			// Same guard as Item, returning the pattern's Value.
			return (list != null && index < list.Length && list[index] != null) ? list[index].Value : string.Empty;
		}

		#endregion

		#region event handlers

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// A failed store leaves the dialog open and okClicked false.
			if (this.StoreConditions())
			{
				this.okClicked = true;
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void buttonApply_Click(object sender, EventArgs e)
		{
			// Apply writes without closing; the list refresh runs only when a list coordinator was
			// set.
			if (this.StoreConditions() && this.listCoordinator != null)
			{
				this.listCoordinator.FilterApply();
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// Nothing is stored here, so the rows are dropped with the dialog.
			this.okClicked = false;
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		#endregion

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				// The keypad is disposed only when it implements IDisposable.
				IDisposable disposableKeypad = this.keypad as IDisposable;
				if (disposableKeypad != null)
				{
					disposableKeypad.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// AcceptButton and CancelButton make Enter run the OK handler and Esc run the Cancel
		/// handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.filterPane = new Agilent.B1500.Test.Operation.TestResultFilterParamCollectionEditPane();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonApply = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// filterPane
			// 
			this.filterPane.Location = new System.Drawing.Point(8, 8);
			this.filterPane.Name = "filterPane";
			this.filterPane.Size = new System.Drawing.Size(569, 345);
			this.filterPane.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Font = new System.Drawing.Font("Tahoma", 9F);
			this.buttonOK.Location = new System.Drawing.Point(307, 362);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(86, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 9F);
			this.buttonCancel.Location = new System.Drawing.Point(399, 362);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(86, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonApply
			// 
			this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonApply.Font = new System.Drawing.Font("Tahoma", 9F);
			this.buttonApply.Location = new System.Drawing.Point(491, 362);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(86, 24);
			this.buttonApply.TabIndex = 3;
			this.buttonApply.Text = "Apply";
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// TestResultFilterForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(585, 396);
			this.Controls.Add(this.filterPane);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonApply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TestResultFilterForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Test Result Filter";
			this.ResumeLayout(false);
		}

		private Agilent.B1500.Test.Operation.TestResultFilterParamCollectionEditPane filterPane;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonApply;

		#endregion
	}
}
