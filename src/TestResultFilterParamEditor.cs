/*
 * Shows one row of a test-result filter as a WinForms control: an and/or joiner, a choice of
 * object, and a value area whose controls depend on that object. Assigning Proxy binds each
 * field's coordinator to a sub-proxy of the filter parameter, loads the dates and the operator
 * list, and then shows the value controls that fit the chosen object. When the object combo's
 * value changes, the value area is rebuilt and ObjectType_Changed is raised. Focus entering any
 * editing control, or a click on the radio button, raises OnItemClicked so the row becomes the
 * selected one. The option field is written only when Proxy is assigned, and both the visibility
 * logic and the operator drawing read it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Operation
{
	public class TestResultFilterParamEditor : GuiModels.Composition.ParamEditor, ITestResultFilterParamEditorUI
	{
		private GuiModels.IItemizer itemizer;
		private GuiModels.IMessenger messenger;
		private GuiModels.NumericKeyPad keypad;
		/// <summary>
		/// Filter settings taken from the last assigned proxy. They supply the object names that
		/// ActivateCurrentValueField compares against and the operator strings drawn in
		/// comboBox_StrOperator.
		/// </summary>
		private Products.ServiceInterface.TestRecordFilterOption option;
		/// <summary>
		/// Shows the current operator's text beside comboBox_StrOperator while that combo has
		/// focus. It appears only through the explicit Show calls in the operator handlers.
		/// </summary>
		private ToolTip toolTip_StrOperator;
		// Operator images shown in comboBox_StrOperator
		private ImageList operatorList;

		private System.ComponentModel.IContainer components = null;
		private RadioButton radioButton_Selected;
		private GuiModels.ComboBoxStringField comboBox_AndOr;
		private GuiModels.ComboBoxStringField comboBox_Object;
		private GuiModels.ComboBoxStringField comboBox_FlagVal;
		private GuiModels.ComboBoxStringField comboBox_SetupNameVal;
		private GuiModels.ComboBoxStringField comboBox_DeviceIdVal;
		private GuiModels.TextBoxNumericField textBox_MinCount;
		private GuiModels.TextBoxNumericField textBox_MaxCount;
		private Label label_minCount;
		private Label label_maxCount;
		private DateTimePicker dateTimePicker_StartDate;
		private GuiModels.ComboBoxStringField comboBox_StartHours;
		private GuiModels.ComboBoxStringField comboBox_StartMinutes;
		private GuiModels.ComboBoxStringField comboBox_StartSeconds;
		private DateTimePicker dateTimePicker_EndDate;
		private GuiModels.ComboBoxStringField comboBox_EndHours;
		private GuiModels.ComboBoxStringField comboBox_EndMinutes;
		private GuiModels.ComboBoxStringField comboBox_EndSeconds;
		private Label label_Time1;
		private Label label_Time2;
		private GuiModels.TextBoxStringField textBox_Remarks;
		private CheckBox checkBox_Group;
		private Label label_GroupLine1;
		private Label label_GroupLine2;
		private ComboBox comboBox_StrOperator;

		/// <summary>
		/// Handlers are attached after InitializeComponent because the controls exist only from
		/// then on.
		/// </summary>
		public TestResultFilterParamEditor()
		{
			InitializeComponent();

			this.radioButton_Selected.Click += new EventHandler(this.radioButton_Selected_Click);
			this.comboBox_Object.Coordinator.ValueChanged += new EventHandler(this.comboBox_Object_ValueChanged);
			this.checkBox_Group.CheckedChanged += new EventHandler(this.checkBox_Group_CheckedChanged);
			this.comboBox_StrOperator.Leave += new EventHandler(this.comboBox_StrOperator_Leave);
			this.comboBox_StrOperator.SelectedIndexChanged += new EventHandler(this.comboBox_StrOperator_ComboBoxSelectIndexChanged);
			this.comboBox_StrOperator.Enter += new EventHandler(this.comboBox_StrOperator_Enter);
			this.comboBox_StrOperator.DrawItem += new DrawItemEventHandler(this.comboBox_StrOperator_DrawItem);

			// Every editing control routes Enter to editer_Click, so tabbing or clicking into any
			// field of this row selects the row, just as clicking the radio button does.
			this.comboBox_AndOr.Enter += new EventHandler(this.editer_Click);
			this.comboBox_Object.Enter += new EventHandler(this.editer_Click);
			this.comboBox_FlagVal.Enter += new EventHandler(this.editer_Click);
			this.comboBox_SetupNameVal.Enter += new EventHandler(this.editer_Click);
			this.comboBox_DeviceIdVal.Enter += new EventHandler(this.editer_Click);
			this.dateTimePicker_StartDate.Enter += new EventHandler(this.editer_Click);
			this.comboBox_StartHours.Enter += new EventHandler(this.editer_Click);
			this.comboBox_StartMinutes.Enter += new EventHandler(this.editer_Click);
			this.comboBox_StartSeconds.Enter += new EventHandler(this.editer_Click);
			this.dateTimePicker_EndDate.Enter += new EventHandler(this.editer_Click);
			this.comboBox_EndHours.Enter += new EventHandler(this.editer_Click);
			this.comboBox_EndMinutes.Enter += new EventHandler(this.editer_Click);
			this.comboBox_EndSeconds.Enter += new EventHandler(this.editer_Click);
			this.textBox_MinCount.Enter += new EventHandler(this.editer_Click);
			this.textBox_MaxCount.Enter += new EventHandler(this.editer_Click);
			this.textBox_Remarks.Enter += new EventHandler(this.editer_Click);
			this.checkBox_Group.Enter += new EventHandler(this.editer_Click);

			this.toolTip_StrOperator = new ToolTip();
			this.toolTip_StrOperator.AutoPopDelay = 2000;
			this.toolTip_StrOperator.InitialDelay = 1000;
			this.toolTip_StrOperator.ReshowDelay = 500;
			this.toolTip_StrOperator.ShowAlways = true;
			// Registers the combo with an empty tip. The visible text is supplied later through
			// Show(text, this, x, y, duration).
			this.toolTip_StrOperator.SetToolTip(this.comboBox_StrOperator, "");

			this.operatorList = new ImageList();
			// Each image is 21x13 and white pixels are treated as transparent. DrawItem places an
			// image at X+1 and the text at X+30, which leaves an 8-pixel gap after the image.
			this.operatorList.ImageSize = new Size(21, 13);
			this.operatorList.TransparentColor = Color.White;
			this.operatorList.Images.Add(Properties.Resources.Equal);
			this.operatorList.Images.Add(Properties.Resources.Inequality);
			this.operatorList.Images.Add(Properties.Resources.Contains);
			this.operatorList.Images.Add(Properties.Resources.NotContains);
		}

		#region ITestResultFilterParamEditorUIManipulator メンバ

		/// <summary>
		/// Row selection maps directly onto the radio button's checked state.
		/// </summary>
		public override bool Selected
		{
			get { return radioButton_Selected.Checked; }
			set { radioButton_Selected.Checked = value; }
		}

		/// <summary>
		/// This property and those that follow pass a control's Text straight through without any
		/// conversion or validation.
		/// </summary>
		public string AndOr
		{
			get { return comboBox_AndOr.Text; }
			set { comboBox_AndOr.Text = value; }
		}

		public string ParamObject
		{
			get { return comboBox_Object.Text; }
			set { comboBox_Object.Text = value; }
		}

		public string FlagValue
		{
			get { return comboBox_FlagVal.Text; }
			set { comboBox_FlagVal.Text = value; }
		}

		public string SetupNameValue
		{
			get { return comboBox_SetupNameVal.Text; }
			set { comboBox_SetupNameVal.Text = value; }
		}

		public string DeviceIdValue
		{
			get { return comboBox_DeviceIdVal.Text; }
			set { comboBox_DeviceIdVal.Text = value; }
		}

		public string MinCount
		{
			get { return textBox_MinCount.Text; }
			set { textBox_MinCount.Text = value; }
		}

		public string MaxCount
		{
			get { return textBox_MaxCount.Text; }
			set { textBox_MaxCount.Text = value; }
		}

		/// <summary>
		/// Reads and writes the picker's Text. The picker uses DateTimePickerFormat.Short, so this
		/// string follows that display format.
		/// </summary>
		public string StartDate
		{
			get { return dateTimePicker_StartDate.Text; }
			set { dateTimePicker_StartDate.Text = value; }
		}

		public string StartHours
		{
			get { return comboBox_StartHours.Text; }
			set { comboBox_StartHours.Text = value; }
		}

		public string StartMinutes
		{
			get { return comboBox_StartMinutes.Text; }
			set { comboBox_StartMinutes.Text = value; }
		}

		public string StartSeconds
		{
			get { return comboBox_StartSeconds.Text; }
			set { comboBox_StartSeconds.Text = value; }
		}

		public string EndDate
		{
			get { return dateTimePicker_EndDate.Text; }
			set { dateTimePicker_EndDate.Text = value; }
		}

		public string EndHours
		{
			get { return comboBox_EndHours.Text; }
			set { comboBox_EndHours.Text = value; }
		}

		public string EndMinutes
		{
			get { return comboBox_EndMinutes.Text; }
			set { comboBox_EndMinutes.Text = value; }
		}

		public string EndSeconds
		{
			get { return comboBox_EndSeconds.Text; }
			set { comboBox_EndSeconds.Text = value; }
		}

		public string RemarksValue
		{
			get { return textBox_Remarks.Text; }
			set { textBox_Remarks.Text = value; }
		}

		public string StrOperator
		{
			get { return comboBox_StrOperator.Text; }
			set { comboBox_StrOperator.Text = value; }
		}

		public bool GroupValue
		{
			get { return checkBox_Group.Checked; }
			set { checkBox_Group.Checked = value; }
		}
		#endregion

		#region ITestResultFilterParamEditorUIEvent メンバ

		/// <summary>
		/// Gets the proxy now bound to the field's coordinator and casts it to its manipulation
		/// interface to call AssertValueChange. A proxy that is not of that type throws
		/// InvalidCastException, and a null proxy throws NullReferenceException.
		/// </summary>
		public void AssertAndOrValueChange()
		{
			Object and_Objecting_Proxy = comboBox_AndOr.Coordinator.Proxy;
			((GuiModels.IStringProxyManip)and_Objecting_Proxy).AssertValueChange();
		}

		public void AssertFlagValueChange()
		{
			Object FlagVal_Objecting_Proxy = comboBox_FlagVal.Coordinator.Proxy;
			((GuiModels.IStringProxyManip)FlagVal_Objecting_Proxy).AssertValueChange();
		}

		public void AssertSetupNameValueChange()
		{
			Object SetupNameVal_Objecting_Proxy = comboBox_SetupNameVal.Coordinator.Proxy;
			((GuiModels.IStringProxyManip)SetupNameVal_Objecting_Proxy).AssertValueChange();
		}

		public void AssertDeviceIdValueChange()
		{
			Object DeviceIdVal_Objecting_Proxy = comboBox_DeviceIdVal.Coordinator.Proxy;
			((GuiModels.IStringProxyManip)DeviceIdVal_Objecting_Proxy).AssertValueChange();
		}

		/// <summary>
		/// The count fields use the numeric proxy interface, unlike the string fields above.
		/// </summary>
		public void AssertMinCountChange()
		{
			Object MinCount_Objecting_Proxy = textBox_MinCount.Coordinator.Proxy;
			((GuiModels.INumericProxyManip)MinCount_Objecting_Proxy).AssertValueChange();
		}

		public void AssertMaxCountChange()
		{
			Object MaxCount_Objecting_Proxy = textBox_MaxCount.Coordinator.Proxy;
			((GuiModels.INumericProxyManip)MaxCount_Objecting_Proxy).AssertValueChange();
		}

		public void AssertStartHoursChange()
		{
			Object StartHours_Objecting_Proxy = comboBox_StartHours.Coordinator.Proxy;
			((GuiModels.IStringProxyManip)StartHours_Objecting_Proxy).AssertValueChange();
		}

		public void AssertStartMinutesChange()
		{
			Object StartMinutes_Objecting_Proxy = comboBox_StartMinutes.Coordinator.Proxy;
			((GuiModels.IStringProxyManip)StartMinutes_Objecting_Proxy).AssertValueChange();
		}

		public void AssertStartSecondsChange()
		{
			Object StartSeconds_Objecting_Proxy = comboBox_StartSeconds.Coordinator.Proxy;
			((GuiModels.IStringProxyManip)StartSeconds_Objecting_Proxy).AssertValueChange();
		}

		public void AssertEndHoursChange()
		{
			Object EndHours_Objecting_Proxy = comboBox_EndHours.Coordinator.Proxy;
			((GuiModels.IStringProxyManip)EndHours_Objecting_Proxy).AssertValueChange();
		}

		public void AssertEndMinutesChange()
		{
			Object EndMinutes_Objecting_Proxy = comboBox_EndMinutes.Coordinator.Proxy;
			((GuiModels.IStringProxyManip)EndMinutes_Objecting_Proxy).AssertValueChange();
		}

		public void AsserEndSecondsChange()
		{
			Object EndSeconds_Objecting_Proxy = comboBox_EndSeconds.Coordinator.Proxy;
			((GuiModels.IStringProxyManip)EndSeconds_Objecting_Proxy).AssertValueChange();
		}

		/// <summary>
		/// Remarks is cast to the read-proxy interface, not to IStringProxyManip.
		/// </summary>
		public void AssertRemarksValueChange()
		{
			Object Remarks_Objecting_Proxy = textBox_Remarks.Coordinator.Proxy;
			((GuiModels.IStringReadProxyManip)Remarks_Objecting_Proxy).AssertValueChange();
		}

		/// <summary>
		/// Raised by comboBox_Object_ValueChanged after the value area has been updated, so
		/// subscribers already see the new layout.
		/// </summary>
		public event GuiModels.Composition.ParamEditEventHandler ObjectType_Changed;

		protected void OnObjectChanged(GuiModels.Composition.ParamEditEventArgs e)
		{
			if (ObjectType_Changed != null) ObjectType_Changed(this, e);
		}
		#endregion

		private TestResultFilterParamProxy proxy;

		/// <summary>
		/// Each assignment rebinds every field and resets the dates, the group box and the operator
		/// list. A null value throws inside AssignProxies when FilterOption is read.
		/// </summary>
		public TestResultFilterParamProxy Proxy
		{
			get
			{
				return this.proxy;
			}
			set
			{
				this.proxy = value;
				this.AssignProxies(this.proxy);
			}
		}

		private void AssignProxies(TestResultFilterParamProxy proxy)
		{
			// option must be stored first, because the operator items and
			// ActivateCurrentValueField at the end of this method both read it.
			this.option = proxy.FilterOption;
			this.comboBox_AndOr.Coordinator.Proxy = proxy.AndOrProxy;
			this.comboBox_Object.Coordinator.Proxy = proxy.ObjectProxy;
			this.comboBox_FlagVal.Coordinator.Proxy = proxy.FlagProxy;
			this.comboBox_SetupNameVal.Coordinator.Proxy = proxy.SetupNameProxy;
			this.comboBox_DeviceIdVal.Coordinator.Proxy = proxy.DeviceIdProxy;
			this.comboBox_StartHours.Coordinator.Proxy = proxy.StartHoursProxy;
			this.comboBox_StartMinutes.Coordinator.Proxy = proxy.StartMinutesProxy;
			this.comboBox_StartSeconds.Coordinator.Proxy = proxy.StartSecondsProxy;
			this.comboBox_EndHours.Coordinator.Proxy = proxy.EndHoursProxy;
			this.comboBox_EndMinutes.Coordinator.Proxy = proxy.EndMinutesProxy;
			this.comboBox_EndSeconds.Coordinator.Proxy = proxy.EndSecondsProxy;
			this.textBox_MinCount.Coordinator.Proxy = proxy.MinCountProxy;
			this.textBox_MaxCount.Coordinator.Proxy = proxy.MaxCountProxy;
			this.textBox_Remarks.Coordinator.Proxy = proxy.RemarksProxy;
			// DateSize parses the text and reports a value at or beyond either end of the DateTime
			// range. An out-of-range start date becomes today and an out-of-range end date becomes
			// tomorrow; otherwise the text is parsed again. Text that cannot be parsed throws
			// FormatException from DateSize.
			this.dateTimePicker_StartDate.Value = this.DateSize(proxy.StartDate) ?
				DateTime.Today : DateTime.Parse(proxy.StartDate);
			// DateSize runs after the end-time combos received their proxies above, so its "00"
			// writes go into combos that are already bound.
			this.dateTimePicker_EndDate.Value = this.DateSize(proxy.EndDate) ?
				DateTime.Today.AddDays(1) : DateTime.Parse(proxy.EndDate);
			this.checkBox_Group.Checked = proxy.GroupFlag;
			// The items are cleared first, so assigning Proxy a second time does not add the
			// operator names again. DrawItem indexes StrOperatorList and the four-image list by the
			// combo index, so item order must match the image order Equal, Inequality, Contains,
			// NotContains.
			this.comboBox_StrOperator.Items.Clear();
			this.comboBox_StrOperator.Items.AddRange(option.StrOperatorList);
			// Setting Text selects the matching item. The SelectedIndexChanged handler shows no
			// tooltip here because it acts only while the combo has focus.
			this.comboBox_StrOperator.Text = proxy.StrOperator;
			this.ActivateCurrentValueField();
		}

		/// <summary>
		/// Returns true when the parsed value is not after DateTime.MinValue (the range start has
		/// no time part, so only an exact match counts), or is on or after midnight of the last
		/// representable day. For a value on that last day, the end time combos are set to "00".
		/// This happens whichever date was passed, including the start date.
		/// </summary>
		private bool DateSize(string text)
		{
			DateTime date = DateTime.Parse(text);
			bool outOfRange = (date <= DateTime.MinValue.Date || date >= DateTime.MaxValue.Date);
			if (date >= DateTime.MaxValue.Date)
			{
				this.comboBox_EndHours.Text = "00";
				this.comboBox_EndMinutes.Text = "00";
				this.comboBox_EndSeconds.Text = "00";
			}
			return outOfRange;
		}

		#region IItemizing メンバ

		/// <summary>
		/// Hands the same itemizer to the fourteen coordinator-backed fields. The operator combo,
		/// the date pickers, the radio button and the group box have no coordinators and get
		/// nothing.
		/// </summary>
		public void SetItemizer(GuiModels.IItemizer itemizer)
		{
			this.comboBox_AndOr.Coordinator.Itemizer = itemizer;
			this.comboBox_Object.Coordinator.Itemizer = itemizer;
			this.comboBox_FlagVal.Coordinator.Itemizer = itemizer;
			this.comboBox_SetupNameVal.Coordinator.Itemizer = itemizer;
			this.comboBox_DeviceIdVal.Coordinator.Itemizer = itemizer;
			this.comboBox_StartHours.Coordinator.Itemizer = itemizer;
			this.comboBox_StartMinutes.Coordinator.Itemizer = itemizer;
			this.comboBox_StartSeconds.Coordinator.Itemizer = itemizer;
			this.comboBox_EndHours.Coordinator.Itemizer = itemizer;
			this.comboBox_EndMinutes.Coordinator.Itemizer = itemizer;
			this.comboBox_EndSeconds.Coordinator.Itemizer = itemizer;
			this.textBox_MinCount.Coordinator.Itemizer = itemizer;
			this.textBox_MaxCount.Coordinator.Itemizer = itemizer;
			this.textBox_Remarks.Coordinator.Itemizer = itemizer;
			this.itemizer = itemizer;
		}
		#endregion
		#region IMessaging メンバ

		/// <summary>
		/// Hands the same messenger to the same fourteen coordinator fields as SetItemizer.
		/// </summary>
		public void SetMessenger(GuiModels.IMessenger messenger)
		{
			this.comboBox_AndOr.Coordinator.Messenger = messenger;
			this.comboBox_Object.Coordinator.Messenger = messenger;
			this.comboBox_FlagVal.Coordinator.Messenger = messenger;
			this.comboBox_SetupNameVal.Coordinator.Messenger = messenger;
			this.comboBox_DeviceIdVal.Coordinator.Messenger = messenger;
			this.comboBox_StartHours.Coordinator.Messenger = messenger;
			this.comboBox_StartMinutes.Coordinator.Messenger = messenger;
			this.comboBox_StartSeconds.Coordinator.Messenger = messenger;
			this.comboBox_EndHours.Coordinator.Messenger = messenger;
			this.comboBox_EndMinutes.Coordinator.Messenger = messenger;
			this.comboBox_EndSeconds.Coordinator.Messenger = messenger;
			this.textBox_MinCount.Coordinator.Messenger = messenger;
			this.textBox_MaxCount.Coordinator.Messenger = messenger;
			this.textBox_Remarks.Coordinator.Messenger = messenger;
			this.messenger = messenger;
		}
		#endregion
		#region INumericKeyPadHaving メンバ

		/// <summary>
		/// Only the two count boxes receive the numeric keypad, since they are the only numeric
		/// fields.
		/// </summary>
		public void SetKeypad(GuiModels.NumericKeyPad keypad)
		{
			this.textBox_MaxCount.Coordinator.SetKeypad(keypad);
			this.textBox_MinCount.Coordinator.SetKeypad(keypad);
			this.keypad = keypad;
		}
		#endregion

		/// <summary>
		/// Hides every value control, then shows one group chosen by an exact, case-sensitive match
		/// of the object text against the names in option. If the text matches none of them, the
		/// value area stays empty. Several controls share a location (for example 241,4 and 295,4),
		/// so this exclusive visibility is what keeps them from overlapping on screen.
		/// </summary>
		private void ActivateCurrentValueField()
		{
			this.comboBox_FlagVal.Visible = this.comboBox_SetupNameVal.Visible =
				this.comboBox_DeviceIdVal.Visible = this.textBox_MinCount.Visible =
				this.textBox_MaxCount.Visible = this.label_minCount.Visible =
				this.label_maxCount.Visible = false;
			this.dateTimePicker_StartDate.Visible = this.comboBox_StartHours.Visible =
				this.comboBox_StartMinutes.Visible = this.comboBox_StartSeconds.Visible = false;
			this.dateTimePicker_EndDate.Visible = this.comboBox_EndHours.Visible =
				this.comboBox_EndMinutes.Visible = this.comboBox_EndSeconds.Visible = false;
			this.label_Time1.Visible = this.label_Time2.Visible = false;
			this.textBox_Remarks.Visible = false;
			this.comboBox_StrOperator.Visible = false;

			string objText = this.comboBox_Object.Text;
			// The flag, setup-name, device and remarks branches also show the operator combo at
			// 241,4. The date and count branches use that space for their own controls.
			if (objText.Equals(option.ObjectNameFlag))
			{
				//show combobox & flag
				this.comboBox_FlagVal.Visible = true;
				this.comboBox_StrOperator.Visible = true;
			}
			else if (objText.Equals(option.ObjectNameSetup))
			{
				//show combobox & setupName
				this.comboBox_SetupNameVal.Visible = true;
				this.comboBox_StrOperator.Visible = true;
			}
			else if (objText.Equals(option.ObjectNameDevice))
			{
				//show combobox & deviceID
				this.comboBox_DeviceIdVal.Visible = true;
				this.comboBox_StrOperator.Visible = true;
			}
			else if (objText.Equals(option.ObjectNameDateFrom))
			{
				//show datetime & StartTime
				this.dateTimePicker_StartDate.Visible = this.comboBox_StartHours.Visible =
				this.comboBox_StartMinutes.Visible = this.comboBox_StartSeconds.Visible =
				this.label_Time1.Visible = this.label_Time2.Visible = true;
			}
			else if (objText.Equals(option.ObjectNameDateTo))
			{
				//show datetime & EndTime
				this.dateTimePicker_EndDate.Visible = this.comboBox_EndHours.Visible =
				this.comboBox_EndMinutes.Visible = this.comboBox_EndSeconds.Visible =
				this.label_Time1.Visible = this.label_Time2.Visible = true;
			}
			else if (objText.Equals(option.ObjectNameCount))
			{
				//show numerical & count
				this.textBox_MinCount.Visible = this.textBox_MaxCount.Visible =
				this.label_minCount.Visible = this.label_maxCount.Visible = true;
			}
			else if (objText.Equals(option.ObjectNameRemarks))
			{
				//show text & remarks
				this.textBox_Remarks.Visible = true;
				this.comboBox_StrOperator.Visible = true;
			}
		}

		/// <summary>
		/// When enabling, an empty joiner is given the first item. When disabling, the selection is
		/// cleared and the group box is unchecked before it is disabled. Unchecking raises
		/// CheckedChanged only if the box was checked, which restores the wide joiner layout.
		/// </summary>
		public void SetAndOrEnable(bool enable)
		{
			if (enable)
			{
				this.comboBox_AndOr.Enabled = true;
				if (this.comboBox_AndOr.Text == "")
				{
					this.comboBox_AndOr.SelectedIndex = 0;
				}
				this.checkBox_Group.Enabled = true;
			}
			else
			{
				this.comboBox_AndOr.SelectedIndex = -1;
				this.comboBox_AndOr.Enabled = false;
				this.checkBox_Group.Checked = false;
				this.checkBox_Group.Enabled = false;
			}
		}
		/// <summary>
		/// Both handlers raise OnItemClicked with this editor as the argument, so the container can
		/// tell which row was touched.
		/// </summary>
		void radioButton_Selected_Click(object sender, EventArgs e)
		{
			this.OnItemClicked(new GuiModels.Composition.ParamEditEventArgs(this));
		}

		void editer_Click(object sender, EventArgs e)
		{
			this.OnItemClicked(new GuiModels.Composition.ParamEditEventArgs(this));
		}

		// When the object has changed, need to update the value field visibility
		private void comboBox_Object_ValueChanged(object sender, EventArgs e)
		{
			this.ActivateCurrentValueField();
			this.OnObjectChanged(new GuiModels.Composition.ParamEditEventArgs(this));
		}

		/// <summary>
		/// Checking the group box narrows the joiner combo from 82 to 62 pixels and moves it from
		/// x=40 to x=60. The freed 20 pixels hold an L-shaped bracket: a 2x14 vertical line at
		/// (40,0) and a 20x2 horizontal line at (40,14).
		/// </summary>
		private void checkBox_Group_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBox_Group.Checked)
			{
				this.comboBox_AndOr.Size = new Size(62, 24);
				this.comboBox_AndOr.Location = new Point(60, 4);
				this.label_GroupLine1.Visible = true;
				this.label_GroupLine2.Visible = true;
			}
			else
			{
				this.comboBox_AndOr.Size = new Size(82, 24);
				this.comboBox_AndOr.Location = new Point(40, 4);
				this.label_GroupLine1.Visible = false;
				this.label_GroupLine2.Visible = false;
			}
		}
		/// <summary>
		/// Shows the selected operator in a ToolTip when the comboBox gets focus
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBox_StrOperator_Enter(object sender, EventArgs e)
		{
			// The tip is placed at x=288, just past the operator combo's right edge (241 + 47),
			// and lasts 5000 ms. The call to editer_Click keeps the operator combo selecting the
			// row like the other fields.
			this.toolTip_StrOperator.Show(this.comboBox_StrOperator.Text, this, 288, 4, 5000);
			this.editer_Click(sender, e);
		}
		/// <summary>
		/// Hides the ToolTip when the comboBox loses focus
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBox_StrOperator_Leave(object sender, EventArgs e)
		{
			this.toolTip_StrOperator.Hide(this);
		}
		/// <summary>
		/// Add event handler of index change in comboBox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBox_StrOperator_ComboBoxSelectIndexChanged(object sender, EventArgs e)
		{
			// The focus test stops programmatic Text changes, such as the one in AssignProxies,
			// from popping the tip. Hiding before showing replaces any tip already displayed with
			// the new operator text.
			if (this.comboBox_StrOperator.Focused == true)
			{
				this.toolTip_StrOperator.Hide(this);
				this.toolTip_StrOperator.Show(this.comboBox_StrOperator.Text, this, 288, 4, 5000);
			}
		}
		/// <summary>
		/// Draws each operator item with its image in the comboBox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBox_StrOperator_DrawItem(object sender, DrawItemEventArgs e)
		{
			// An index of -1, which occurs when nothing is selected, falls back to entry 0 for
			// both the text and the image. The same index reads option.StrOperatorList and the
			// image list, so it must stay below four and within the list.
			e.DrawBackground();
			String text = (e.Index > -1) ? option.StrOperatorList[e.Index] : option.StrOperatorList[0];
			Image image = (e.Index > -1) ? operatorList.Images[e.Index] : operatorList.Images[0];

			Brush brush = new System.Drawing.SolidBrush(e.ForeColor);

			// The system highlight colour marks the selected row. On that background, black pixels
			// in the operator image are remapped to white so the icon stays readable.
			if (e.BackColor.Name.Equals("Highlight"))
			{
				ColorMap[] colorMap = new ColorMap[1];
				colorMap[0] = new ColorMap();
				colorMap[0].OldColor = Color.Black;
				colorMap[0].NewColor = Color.White;
				ImageAttributes attr = new ImageAttributes();
				attr.SetRemapTable(colorMap);
				// The overload that takes a destination rectangle and a source rectangle is needed
				// to pass the ImageAttributes. The image is drawn at its natural size, offset by 1
				// and 2 pixels like the plain branch.
				e.Graphics.DrawImage(image, new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 2, image.Width, image.Height),
									0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attr);
			}
			else
			{
				e.Graphics.DrawImage(image, e.Bounds.X + 1, e.Bounds.Y + 2);
			}

			e.Graphics.DrawString(text, e.Font, brush,
							e.Bounds.X + 30, e.Bounds.Y);
			// The brush is created for each item drawn and disposed once its text is drawn.
			brush.Dispose();
		}

		/// <summary>
		/// Disposes the designer container when it exists, then lets the base class release the
		/// child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a single 540x32 row. The count controls sit between 236 and 496, and the group
		/// box sits at 512. Tab order runs from the radio button to the group box, with the
		/// operator combo at 3, placed between the object combo and the value fields.
		/// </summary>
		private void InitializeComponent()
		{
			this.radioButton_Selected = new RadioButton();
			this.comboBox_AndOr = new GuiModels.ComboBoxStringField();
			this.comboBox_Object = new GuiModels.ComboBoxStringField();
			this.comboBox_FlagVal = new GuiModels.ComboBoxStringField();
			this.comboBox_SetupNameVal = new GuiModels.ComboBoxStringField();
			this.comboBox_DeviceIdVal = new GuiModels.ComboBoxStringField();
			this.textBox_MinCount = new GuiModels.TextBoxNumericField();
			this.textBox_MaxCount = new GuiModels.TextBoxNumericField();
			this.label_minCount = new Label();
			this.label_maxCount = new Label();
			this.dateTimePicker_StartDate = new DateTimePicker();
			this.comboBox_StartHours = new GuiModels.ComboBoxStringField();
			this.comboBox_StartMinutes = new GuiModels.ComboBoxStringField();
			this.comboBox_StartSeconds = new GuiModels.ComboBoxStringField();
			this.dateTimePicker_EndDate = new DateTimePicker();
			this.comboBox_EndHours = new GuiModels.ComboBoxStringField();
			this.comboBox_EndMinutes = new GuiModels.ComboBoxStringField();
			this.comboBox_EndSeconds = new GuiModels.ComboBoxStringField();
			this.label_Time1 = new Label();
			this.label_Time2 = new Label();
			this.textBox_Remarks = new GuiModels.TextBoxStringField();
			this.checkBox_Group = new CheckBox();
			this.label_GroupLine1 = new Label();
			this.label_GroupLine2 = new Label();
			this.comboBox_StrOperator = new ComboBox();
			this.SuspendLayout();
			// 
			// radioButton_Selected
			// 
			this.radioButton_Selected.Location = new Point(19, 5);
			this.radioButton_Selected.Name = "radioButton_Selected";
			this.radioButton_Selected.Size = new Size(14, 22);
			this.radioButton_Selected.TabIndex = 0;
			this.radioButton_Selected.TabStop = true;
			this.radioButton_Selected.UseVisualStyleBackColor = true;
			// 
			// comboBox_AndOr
			// 
			this.comboBox_AndOr.DrawMode = DrawMode.Normal;
			this.comboBox_AndOr.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.comboBox_AndOr.Items = new object[0];
			this.comboBox_AndOr.Location = new Point(40, 4);
			this.comboBox_AndOr.Name = "comboBox_AndOr";
			this.comboBox_AndOr.SelectedIndex = -1;
			this.comboBox_AndOr.SelectionLength = 0;
			this.comboBox_AndOr.SelectionOnly = true;
			this.comboBox_AndOr.SelectionStart = 0;
			this.comboBox_AndOr.Size = new Size(82, 24);
			this.comboBox_AndOr.TabIndex = 1;
			// 
			// comboBox_Object
			// 
			this.comboBox_Object.DrawMode = DrawMode.Normal;
			this.comboBox_Object.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.comboBox_Object.Items = new object[0];
			this.comboBox_Object.Location = new Point(129, 4);
			this.comboBox_Object.Name = "comboBox_Object";
			this.comboBox_Object.SelectedIndex = -1;
			this.comboBox_Object.SelectionLength = 0;
			this.comboBox_Object.SelectionOnly = true;
			this.comboBox_Object.SelectionStart = 0;
			this.comboBox_Object.Size = new Size(105, 24);
			this.comboBox_Object.TabIndex = 2;
			// 
			// comboBox_FlagVal
			// 
			this.comboBox_FlagVal.DrawMode = DrawMode.Normal;
			this.comboBox_FlagVal.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.comboBox_FlagVal.Items = new object[0];
			this.comboBox_FlagVal.Location = new Point(295, 4);
			this.comboBox_FlagVal.Name = "comboBox_FlagVal";
			this.comboBox_FlagVal.SelectedIndex = -1;
			this.comboBox_FlagVal.SelectionLength = 0;
			this.comboBox_FlagVal.SelectionOnly = false;
			this.comboBox_FlagVal.SelectionStart = 0;
			this.comboBox_FlagVal.Size = new Size(201, 24);
			this.comboBox_FlagVal.TabIndex = 4;
			// 
			// comboBox_SetupNameVal
			// 
			this.comboBox_SetupNameVal.DrawMode = DrawMode.Normal;
			this.comboBox_SetupNameVal.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.comboBox_SetupNameVal.Items = new object[0];
			this.comboBox_SetupNameVal.Location = new Point(295, 4);
			this.comboBox_SetupNameVal.Name = "comboBox_SetupNameVal";
			this.comboBox_SetupNameVal.SelectedIndex = -1;
			this.comboBox_SetupNameVal.SelectionLength = 0;
			this.comboBox_SetupNameVal.SelectionOnly = false;
			this.comboBox_SetupNameVal.SelectionStart = 0;
			this.comboBox_SetupNameVal.Size = new Size(201, 24);
			this.comboBox_SetupNameVal.TabIndex = 5;
			// 
			// comboBox_DeviceIdVal
			// 
			this.comboBox_DeviceIdVal.DrawMode = DrawMode.Normal;
			this.comboBox_DeviceIdVal.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.comboBox_DeviceIdVal.Items = new object[0];
			this.comboBox_DeviceIdVal.Location = new Point(295, 4);
			this.comboBox_DeviceIdVal.Name = "comboBox_DeviceIdVal";
			this.comboBox_DeviceIdVal.SelectedIndex = -1;
			this.comboBox_DeviceIdVal.SelectionLength = 0;
			this.comboBox_DeviceIdVal.SelectionOnly = false;
			this.comboBox_DeviceIdVal.SelectionStart = 0;
			this.comboBox_DeviceIdVal.Size = new Size(201, 24);
			this.comboBox_DeviceIdVal.TabIndex = 6;
			// 
			// textBox_MinCount
			// 
			this.textBox_MinCount.BorderStyle = BorderStyle.Fixed3D;
			this.textBox_MinCount.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.textBox_MinCount.Location = new Point(283, 4);
			this.textBox_MinCount.Name = "textBox_MinCount";
			this.textBox_MinCount.PasswordChar = '\0';
			this.textBox_MinCount.ReadOnly = false;
			this.textBox_MinCount.Size = new Size(80, 24);
			this.textBox_MinCount.TabIndex = 7;
			this.textBox_MinCount.ToggledNumericKeyPadButton = false;
			// 
			// textBox_MaxCount
			// 
			this.textBox_MaxCount.BorderStyle = BorderStyle.Fixed3D;
			this.textBox_MaxCount.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.textBox_MaxCount.Location = new Point(416, 4);
			this.textBox_MaxCount.Name = "textBox_MaxCount";
			this.textBox_MaxCount.PasswordChar = '\0';
			this.textBox_MaxCount.ReadOnly = false;
			this.textBox_MaxCount.Size = new Size(80, 24);
			this.textBox_MaxCount.TabIndex = 8;
			this.textBox_MaxCount.ToggledNumericKeyPadButton = false;
			// 
			// label_minCount
			// 
			this.label_minCount.Font = new Font("Tahoma", 10F, FontStyle.Bold);
			this.label_minCount.Location = new Point(236, 4);
			this.label_minCount.Name = "label_minCount";
			this.label_minCount.Size = new Size(47, 24);
			this.label_minCount.TabIndex = 9;
			this.label_minCount.Text = "Min : ";
			this.label_minCount.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label_maxCount
			// 
			this.label_maxCount.Font = new Font("Tahoma", 10F, FontStyle.Bold);
			this.label_maxCount.Location = new Point(369, 4);
			this.label_maxCount.Name = "label_maxCount";
			this.label_maxCount.Size = new Size(47, 24);
			this.label_maxCount.TabIndex = 10;
			this.label_maxCount.Text = "Max : ";
			this.label_maxCount.TextAlign = ContentAlignment.MiddleRight;
			// 
			// dateTimePicker_StartDate
			// 
			this.dateTimePicker_StartDate.CalendarFont = new Font("Tahoma", 10F);
			this.dateTimePicker_StartDate.Font = new Font("Tahoma", 10F);
			this.dateTimePicker_StartDate.Format = DateTimePickerFormat.Short;
			this.dateTimePicker_StartDate.Location = new Point(241, 4);
			this.dateTimePicker_StartDate.Name = "dateTimePicker_StartDate";
			this.dateTimePicker_StartDate.Size = new Size(102, 24);
			this.dateTimePicker_StartDate.TabIndex = 11;
			// 
			// comboBox_StartHours
			// 
			this.comboBox_StartHours.DrawMode = DrawMode.Normal;
			this.comboBox_StartHours.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.comboBox_StartHours.Items = new object[0];
			this.comboBox_StartHours.Location = new Point(350, 4);
			this.comboBox_StartHours.Name = "comboBox_StartHours";
			this.comboBox_StartHours.SelectedIndex = -1;
			this.comboBox_StartHours.SelectionLength = 0;
			this.comboBox_StartHours.SelectionOnly = true;
			this.comboBox_StartHours.SelectionStart = 0;
			this.comboBox_StartHours.Size = new Size(42, 24);
			this.comboBox_StartHours.TabIndex = 12;
			// 
			// comboBox_StartMinutes
			// 
			this.comboBox_StartMinutes.DrawMode = DrawMode.Normal;
			this.comboBox_StartMinutes.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.comboBox_StartMinutes.Items = new object[0];
			this.comboBox_StartMinutes.Location = new Point(402, 4);
			this.comboBox_StartMinutes.Name = "comboBox_StartMinutes";
			this.comboBox_StartMinutes.SelectedIndex = -1;
			this.comboBox_StartMinutes.SelectionLength = 0;
			this.comboBox_StartMinutes.SelectionOnly = true;
			this.comboBox_StartMinutes.SelectionStart = 0;
			this.comboBox_StartMinutes.Size = new Size(42, 24);
			this.comboBox_StartMinutes.TabIndex = 13;
			// 
			// comboBox_StartSeconds
			// 
			this.comboBox_StartSeconds.DrawMode = DrawMode.Normal;
			this.comboBox_StartSeconds.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.comboBox_StartSeconds.Items = new object[0];
			this.comboBox_StartSeconds.Location = new Point(454, 4);
			this.comboBox_StartSeconds.Name = "comboBox_StartSeconds";
			this.comboBox_StartSeconds.SelectedIndex = -1;
			this.comboBox_StartSeconds.SelectionLength = 0;
			this.comboBox_StartSeconds.SelectionOnly = true;
			this.comboBox_StartSeconds.SelectionStart = 0;
			this.comboBox_StartSeconds.Size = new Size(42, 24);
			this.comboBox_StartSeconds.TabIndex = 14;
			// 
			// dateTimePicker_EndDate
			// 
			this.dateTimePicker_EndDate.CalendarFont = new Font("Tahoma", 10F);
			this.dateTimePicker_EndDate.Font = new Font("Tahoma", 10F);
			this.dateTimePicker_EndDate.Format = DateTimePickerFormat.Short;
			this.dateTimePicker_EndDate.Location = new Point(241, 4);
			this.dateTimePicker_EndDate.Name = "dateTimePicker_EndDate";
			this.dateTimePicker_EndDate.Size = new Size(102, 24);
			this.dateTimePicker_EndDate.TabIndex = 15;
			// 
			// comboBox_EndHours
			// 
			this.comboBox_EndHours.DrawMode = DrawMode.Normal;
			this.comboBox_EndHours.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.comboBox_EndHours.Items = new object[0];
			this.comboBox_EndHours.Location = new Point(350, 4);
			this.comboBox_EndHours.Name = "comboBox_EndHours";
			this.comboBox_EndHours.SelectedIndex = -1;
			this.comboBox_EndHours.SelectionLength = 0;
			this.comboBox_EndHours.SelectionOnly = true;
			this.comboBox_EndHours.SelectionStart = 0;
			this.comboBox_EndHours.Size = new Size(42, 24);
			this.comboBox_EndHours.TabIndex = 16;
			// 
			// comboBox_EndMinutes
			// 
			this.comboBox_EndMinutes.DrawMode = DrawMode.Normal;
			this.comboBox_EndMinutes.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.comboBox_EndMinutes.Items = new object[0];
			this.comboBox_EndMinutes.Location = new Point(402, 4);
			this.comboBox_EndMinutes.Name = "comboBox_EndMinutes";
			this.comboBox_EndMinutes.SelectedIndex = -1;
			this.comboBox_EndMinutes.SelectionLength = 0;
			this.comboBox_EndMinutes.SelectionOnly = true;
			this.comboBox_EndMinutes.SelectionStart = 0;
			this.comboBox_EndMinutes.Size = new Size(42, 24);
			this.comboBox_EndMinutes.TabIndex = 17;
			// 
			// comboBox_EndSeconds
			// 
			this.comboBox_EndSeconds.DrawMode = DrawMode.Normal;
			this.comboBox_EndSeconds.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.comboBox_EndSeconds.Items = new object[0];
			this.comboBox_EndSeconds.Location = new Point(454, 4);
			this.comboBox_EndSeconds.Name = "comboBox_EndSeconds";
			this.comboBox_EndSeconds.SelectedIndex = -1;
			this.comboBox_EndSeconds.SelectionLength = 0;
			this.comboBox_EndSeconds.SelectionOnly = true;
			this.comboBox_EndSeconds.SelectionStart = 0;
			this.comboBox_EndSeconds.Size = new Size(42, 24);
			this.comboBox_EndSeconds.TabIndex = 18;
			// 
			// label_Time1
			// 
			this.label_Time1.Font = new Font("Tahoma", 10F);
			this.label_Time1.Location = new Point(392, 6);
			this.label_Time1.Name = "label_Time1";
			this.label_Time1.Size = new Size(6, 16);
			this.label_Time1.TabIndex = 19;
			this.label_Time1.Text = ":";
			// 
			// label_Time2
			// 
			this.label_Time2.Font = new Font("Tahoma", 10F);
			this.label_Time2.Location = new Point(444, 6);
			this.label_Time2.Name = "label_Time2";
			this.label_Time2.Size = new Size(6, 16);
			this.label_Time2.TabIndex = 20;
			this.label_Time2.Text = ":";
			// 
			// textBox_Remarks
			// 
			this.textBox_Remarks.BorderStyle = BorderStyle.Fixed3D;
			this.textBox_Remarks.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.textBox_Remarks.Location = new Point(295, 4);
			this.textBox_Remarks.Name = "textBox_Remarks";
			this.textBox_Remarks.PasswordChar = '\0';
			this.textBox_Remarks.ReadOnly = false;
			this.textBox_Remarks.Size = new Size(201, 24);
			this.textBox_Remarks.TabIndex = 21;
			// 
			// checkBox_Group
			// 
			this.checkBox_Group.Location = new Point(512, 9);
			this.checkBox_Group.Name = "checkBox_Group";
			this.checkBox_Group.Size = new Size(14, 14);
			this.checkBox_Group.TabIndex = 22;
			// 
			// label_GroupLine1
			// 
			this.label_GroupLine1.BorderStyle = BorderStyle.FixedSingle;
			this.label_GroupLine1.Location = new Point(40, 0);
			this.label_GroupLine1.Name = "label_GroupLine1";
			this.label_GroupLine1.Size = new Size(2, 14);
			this.label_GroupLine1.TabIndex = 5;
			this.label_GroupLine1.Visible = false;
			// 
			// label_GroupLine2
			// 
			this.label_GroupLine2.BorderStyle = BorderStyle.FixedSingle;
			this.label_GroupLine2.Location = new Point(40, 14);
			this.label_GroupLine2.Name = "label_GroupLine2";
			this.label_GroupLine2.Size = new Size(20, 2);
			this.label_GroupLine2.TabIndex = 4;
			this.label_GroupLine2.Visible = false;
			// 
			// comboBox_StrOperator
			// 
			this.comboBox_StrOperator.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_StrOperator.DropDownWidth = 145;
			this.comboBox_StrOperator.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboBox_StrOperator.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.comboBox_StrOperator.ItemHeight = 16;
			this.comboBox_StrOperator.Location = new Point(241, 4);
			this.comboBox_StrOperator.Name = "comboBox_StrOperator";
			this.comboBox_StrOperator.SelectedIndex = -1;
			this.comboBox_StrOperator.SelectionLength = 0;
			this.comboBox_StrOperator.SelectionStart = 0;
			this.comboBox_StrOperator.Size = new Size(47, 24);
			this.comboBox_StrOperator.TabIndex = 3;
			// 
			// TestResultFilterParamEditor
			// 
			this.Controls.Add(this.comboBox_StrOperator);
			this.Controls.Add(this.label_GroupLine2);
			this.Controls.Add(this.label_GroupLine1);
			this.Controls.Add(this.checkBox_Group);
			this.Controls.Add(this.textBox_Remarks);
			this.Controls.Add(this.label_Time2);
			this.Controls.Add(this.label_Time1);
			this.Controls.Add(this.comboBox_EndSeconds);
			this.Controls.Add(this.comboBox_EndMinutes);
			this.Controls.Add(this.comboBox_EndHours);
			this.Controls.Add(this.dateTimePicker_EndDate);
			this.Controls.Add(this.comboBox_StartSeconds);
			this.Controls.Add(this.comboBox_StartMinutes);
			this.Controls.Add(this.comboBox_StartHours);
			this.Controls.Add(this.dateTimePicker_StartDate);
			this.Controls.Add(this.label_maxCount);
			this.Controls.Add(this.label_minCount);
			this.Controls.Add(this.textBox_MaxCount);
			this.Controls.Add(this.textBox_MinCount);
			this.Controls.Add(this.comboBox_FlagVal);
			this.Controls.Add(this.comboBox_SetupNameVal);
			this.Controls.Add(this.comboBox_DeviceIdVal);
			this.Controls.Add(this.comboBox_Object);
			this.Controls.Add(this.comboBox_AndOr);
			this.Controls.Add(this.radioButton_Selected);
			this.Name = "TestResultFilterParamEditor";
			this.Size = new Size(540, 32);
			this.ResumeLayout(false);
		}
	}
}
