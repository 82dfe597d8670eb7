/*
 * A WinForms user control for running tests: Single, Append, Repeat and Abort buttons, a count
 * field with a reset button, and an embedded RunOptionUI. Button clicks are forwarded to public
 * events, and each event's backing delegate starts out holding a do-nothing handler, so raising it
 * never hits null. Setters for enabled state and the free-run indicators use Invoke when called
 * off the UI thread. When focus enters or leaves the control or its children,
 * EditMenuChangeRequest is raised with a state from MenuStateList. ValueCheck strips the unit from
 * the count text and then test-parses what remains.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Agilent.B1500.GuiModels;
using Agilent.B1500.DataModels;
namespace Agilent.B1500.Test.Operation
{
	public class TestExecutionUI : System.Windows.Forms.UserControl,ITestExecutionUI,IEditMenu
	{
		#region IEditMenu メンバ
		/// <summary>
		/// Backing delegate for the IEditMenu event; it stays null until someone subscribes, so
		/// every raise below checks it for null first.
		/// </summary>
		private EditMenuChangeRequestEventHandler editMenuChangeRequest;
		public event Agilent.B1500.GuiModels.EditMenuChangeRequestEventHandler EditMenuChangeRequest
		{
			add { editMenuChangeRequest =
					  (EditMenuChangeRequestEventHandler)System.Delegate.Combine(editMenuChangeRequest, value); }
			remove { editMenuChangeRequest =
						 (EditMenuChangeRequestEventHandler)System.Delegate.Remove(editMenuChangeRequest, value); }
		}
		/// <summary>
		/// Provides the edit-menu states (init, button-select, box-select) passed with each
		/// EditMenuChangeRequest.
		/// </summary>
		private MenuStateList stateList = new MenuStateList();
		#endregion
		/// <summary>
		/// Backing delegates for the public events; the constructor seeds each with Fallback so the
		/// click handlers can call them without a null check.
		/// </summary>
		protected EventHandler onSingle;
		protected EventHandler onAppend;
		protected EventHandler onAbort;
		protected EventHandler onRepeat;
		protected EventHandler onCounterReset;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel;
		private DrawButton singleButton;
		private DrawButton repeatButton;
		private DrawButton abortButton;
		private DrawButton appendButton;
		private System.Windows.Forms.Label counterLabel;
		private TextBoxNumericField counterTextBox;
		private System.Windows.Forms.ToolTip toolTip;
		private RunOptionUI runOptionUI;
		private System.Windows.Forms.Button counterResetButton;

		/// <summary>
		/// InitializeComponent must run first because it wires the click handlers that invoke these
		/// delegates.
		/// </summary>
		public TestExecutionUI()
		{
			InitializeComponent();
			onSingle = new EventHandler(Fallback);
			onAppend = new EventHandler(Fallback);
			onAbort = new EventHandler(Fallback);
			onRepeat = new EventHandler(Fallback);
			onCounterReset = new EventHandler(Fallback);
		}
		
		public event System.EventHandler Single
		{
			add    {onSingle += value;}
			remove {onSingle -= value;}
		}
		
		public event System.EventHandler Append
		{
			add    {onAppend += value;}
			remove {onAppend -= value;}
		}
		
		public event System.EventHandler Abort
		{
			add    {onAbort += value;}
			remove {onAbort -= value;}
		}
		
		public event System.EventHandler Repeat
		{
			add    {onRepeat += value;}
			remove {onRepeat -= value;}
		}
		public event System.EventHandler CounterReset
		{
			add		{onCounterReset += value;}
			remove	{onCounterReset -= value;}
		}
		#region ITestExecutinUI members

		public RunOptionUI RunOption
		{
			get {return this.runOptionUI;}
		}

		public bool SingleButtonEnabled
		{
			get {return this.singleButton.Enabled;}
			set
			{
				// Control state must be changed on the thread that owns the handle; Invoke blocks
				// the caller until the private setter has run on the UI thread.
				if (InvokeRequired)
				{
					SetStatusMethod setSingleStatus = new SetStatusMethod(this.SetSingleButtonEnabled);
					this.Invoke(setSingleStatus, new object[]{value});
				}
				else
				{
					SetSingleButtonEnabled(value);
				}
			}
		}

		public bool AppendButtonEnabled
		{
			get {return this.appendButton.Enabled;}
			set
			{
				if (InvokeRequired)
				{
					SetStatusMethod setAppendStatus = new SetStatusMethod(this.SetAppendButtonEnabled);
					this.Invoke(setAppendStatus, new object[]{value});
				}
				else
				{
					SetAppendButtonEnabled(value);
				}
			}
		}

		public bool AbortButtonEnabled
		{
			get {return this.abortButton.Enabled;}
			set
			{
				if (InvokeRequired)
				{
					SetStatusMethod setAbortStatus = new SetStatusMethod(this.SetAbortButtonEnabled);
					this.Invoke(setAbortStatus, new object[]{value});
				}
				else
				{
					SetAbortButtonEnabled(value);
				}
			}
		}

		public bool CounterEnabled
		{
			get {return this.counterTextBox.Enabled;}
			set
			{
				if (InvokeRequired)
				{
					SetStatusMethod setCounterStatus = new SetStatusMethod(this.SetCounterEnabled);
					this.Invoke(setCounterStatus, new object[]{value});
				}
				else
				{
					SetCounterEnabled(value);
				}
			}
		}

		public bool RepeatButtonEnabled
		{
			get {return this.repeatButton.Enabled;}
			set
			{
				if (InvokeRequired)
				{
					SetStatusMethod setRepeatStatus = new SetStatusMethod(this.SetRepeatButtonEnabled);
					this.Invoke(setRepeatStatus, new object[]{value});
				}
				else
				{
					SetRepeatButtonEnabled(value);
				}
			}
		}

		public bool RunOptionButtonEnabled
		{
			get {return this.runOptionUI.Enabled;}
			set
			{
				if (InvokeRequired)
				{
					SetStatusMethod setRunOptionStatus = new SetStatusMethod(this.SetRunOptionEnabled);
					this.Invoke(setRunOptionStatus, new object[]{value});
				}
				else
				{
					SetRunOptionEnabled(value);
				}
			}
		}

		public bool CounterResetButtonEnabled
		{
			get {return counterResetButton.Enabled;}
			set
			{
				if (InvokeRequired)
				{
					SetStatusMethod setCounterResetStatus = new SetStatusMethod(this.SetCounterResetButtonEnabled);
					this.Invoke(setCounterResetStatus, new object[]{value});
				}
				else
				{
					SetCounterResetButtonEnabled(value);
				}
			}
		}

		/// <summary>
		/// Both indicator methods reload button backgrounds, marshalled to the UI thread in the
		/// same way as the enabled-state setters.
		/// </summary>
		public void IndicateFreeRunOn()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(this.SetButtonBackgroundFreeRunOn));
			}
			else
			{
				SetButtonBackgroundFreeRunOn();
			}
		}

		public void IndicateFreeRunOff()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(this.SetButtonBackgroundFreeRunOff));
			}
			else
			{
				SetButtonBackgroundFreeRunOff();
			}
		}

		/// <summary>
		/// Delegate shape shared by all the Set...Enabled helpers so they can be passed to Invoke
		/// with a single bool argument.
		/// </summary>
		private delegate void SetStatusMethod (bool status);

		private void SetSingleButtonEnabled(bool value)
		{
			this.singleButton.Enabled = value;
		}

		private void SetAppendButtonEnabled(bool value)
		{
			this.appendButton.Enabled = value;
		}

		/// <summary>
		/// Abort shares singleButton's location and size (0,2 and 134x30), so z-order decides which
		/// one shows. When abort is enabled it is brought over Single; when disabled it is sent
		/// behind, which shows Single again.
		/// </summary>
		private void SetAbortButtonEnabled(bool value)
		{
			this.abortButton.Enabled = value;
			
			if (value)
			{
				abortButton.BringToFront();
			}
			else
			{
				abortButton.SendToBack();
			}
		}

		/// <summary>
		/// The label is enabled together with the text box so that both look the same.
		/// </summary>
		private void SetCounterEnabled(bool value)
		{
			this.counterTextBox.Enabled = this.counterLabel.Enabled = value;
		}
		
		private void SetRepeatButtonEnabled(bool value)
		{
			this.repeatButton.Enabled = value;
		}

		private void SetRunOptionEnabled(bool value)
		{
			this.runOptionUI.Enabled = value;
		}

		private void SetCounterResetButtonEnabled(bool value)
		{
			this.counterResetButton.Enabled = value;
		}

		#endregion

		#region ITestExecutionUIListener members

		/// <summary>
		/// RemovePhysicalUnit reads the unit string through this coordinator's Proxy.
		/// </summary>
		public Agilent.B1500.GuiModels.INumericTextFieldCoordinator CounterCoordinator
		{
			get {return this.counterTextBox.Coordinator;}
		}

		#endregion

		#region Clicked Button events

		/// <summary>
		/// Each handler passes this control, not the inner button, as sender, so subscribers see
		/// the TestExecutionUI.
		/// </summary>
		private void singleButton_Click (object sender, System.EventArgs e)
		{ onSingle(this,e); }

		private void appendButton_Click (object sender, System.EventArgs e)
		{ onAppend(this,e); }

		private void abortButton_Click (object sender, System.EventArgs e)
		{ onAbort(this,e); }

		private void repeatButton_Click (object sender, System.EventArgs e)
		{ onRepeat(this,e); }

		private void counterResetButton_Click (object sender, System.EventArgs e)
		{ onCounterReset(this,e); }

		#endregion
		
		#region Indicate FreeRun On/Off Methods

		// Renew BackgroundImage
		
		private void SetButtonBackgroundFreeRunOn()
		{
			// Reloads normal and pressed backgrounds of Single, Append and Repeat from this type's
			// resources under the same keys InitializeComponent uses. Abort's images are left
			// unchanged.
			ResourceManager resMgr
				= new ResourceManager(typeof(TestExecutionUI));
			this.singleButton.NormalBackground 
				= (Image)resMgr.GetObject ("singleButton.NormalBackground");
			this.singleButton.PressedBackground 
				= (Image)resMgr.GetObject ("singleButton.PressedBackground");			
			this.appendButton.NormalBackground 
				= (Image)resMgr.GetObject ("appendButton.NormalBackground");
			this.appendButton.PressedBackground 
				= (Image)resMgr.GetObject ("appendButton.PressedBackground");			
			this.repeatButton.NormalBackground 
				= (Image)resMgr.GetObject ("repeatButton.NormalBackground");
			this.repeatButton.PressedBackground
				= (Image)resMgr.GetObject ("repeatButton.PressedBackground");			
		}
		
		private void SetButtonBackgroundFreeRunOff()
		{
			ResourceManager resMgr
				= new ResourceManager(typeof(TestExecutionUI));
			this.singleButton.NormalBackground 
				= (Image)resMgr.GetObject ("singleButton.NormalBackground");
			this.singleButton.PressedBackground 
				= (Image)resMgr.GetObject ("singleButton.PressedBackground");			
			this.appendButton.NormalBackground 
				= (Image)resMgr.GetObject ("appendButton.NormalBackground");
			this.appendButton.PressedBackground 
				= (Image)resMgr.GetObject ("appendButton.PressedBackground");			
			this.repeatButton.NormalBackground 
				= (Image)resMgr.GetObject ("repeatButton.NormalBackground");
			this.repeatButton.PressedBackground
				= (Image)resMgr.GetObject ("repeatButton.PressedBackground");			
		}

	#endregion
		/// <summary>
		/// Returns false only when conversion throws FormatException. Other exceptions from
		/// ConvertToDouble are not caught here.
		/// </summary>
		public bool ValueCheck()
		{
			string removedUnitText = this.RemovePhysicalUnit( counterTextBox.Text );

			try
			{
				UnitPrefixConverter.ConvertToDouble( removedUnitText );
			}
			catch( System.FormatException )
			{
				return false;
			}
			return true;
		}


		#region private ユーティリティ メソッド

		/// <summary>
		/// Returns the trimmed text with a trailing unit removed, but only when the part before the
		/// unit is a number, with or without one prefix character.
		/// </summary>
		private string RemovePhysicalUnit( string text )
		{
			string trimmed = text.Trim();
			string unit = this.CounterCoordinator.Proxy.GetUnit();

			// With empty text or no unit, nothing is stripped.
			if( trimmed.Length > 0 && unit.Length > 0 )
			{
				int unitIndex = trimmed.LastIndexOf( unit );

				// The unit must end the string; a match elsewhere, such as "V" inside "V10",
				// leaves the text as it is.
				if( unitIndex >= 0 && unitIndex == trimmed.Length - unit.Length )
				{
					string value = trimmed.Substring( 0, unitIndex );
					// retVal keeps any prefix character so that ConvertToDouble can apply it. Only
					// the local copy loses the prefix for the parse test.
					string retVal = value = value.Trim();

					// Example with unit "V" and text "10 mV": value is "10 m". If SearchUnitPrefix
					// reports a prefix, "10" is parsed and "10 m" is returned.
					if( UnitPrefix.None != UnitPrefixConverter.SearchUnitPrefix(value) )
					{
						value = value.Substring( 0, value.Length - 1 );
					}

					
					try
					{
						// Invariant culture makes the test use '.' as the decimal separator
						// whatever the system locale.
						double.Parse( value, System.Globalization.NumberFormatInfo.InvariantInfo);
						return retVal;
					}
					catch( System.OverflowException )
					{
						return retVal;
					}
					catch( System.FormatException )
					{
						// Unit next to value, but value includes illegal characters
						return trimmed;
					}
				}
			}
			// Not removed ( not included Unit, no Unit specified or Not include value ).
			return trimmed;
		}

		#endregion
		#region 既定のイベントハンドラ

		/// <summary>
		/// イベントが未登録の場合に呼び出される既定のハンドラ（何もしない）
		/// </summary>
		private static void Fallback(object sender, System.EventArgs args){}


		#endregion
		/// <summary>
		/// 各コントロールにEnterした時にEditMenuChangeRequestを呼び出す
		/// </summary>
		private void runOptionUI_Enter(object sender, System.EventArgs e)
		{
			// Entering the run-option area switches the edit menu to button-select state, with
			// runOptionUI as the target.
			if (editMenuChangeRequest != null) editMenuChangeRequest(stateList.MenuEditButtonSelectState, runOptionUI);
		}
		private void counterTextBox_Enter(object sender, System.EventArgs e)
		{
			if (editMenuChangeRequest != null) editMenuChangeRequest(stateList.MenuEditVariousBoxSelectState, counterTextBox);
		}
		private void counterResetButton_Enter(object sender, System.EventArgs e)
		{
			// The reset button passes this control, not the button, as target, so edit commands
			// reach this control's IEditMenu methods.
			if (editMenuChangeRequest != null) editMenuChangeRequest(stateList.MenuEditButtonSelectState, this);
		}
		/// <summary>
		/// Leaving the reset button puts the edit menu back into its initial state.
		/// </summary>
		private void counterResetButton_Leave(object sender, System.EventArgs e)
		{
			if (editMenuChangeRequest != null) editMenuChangeRequest(stateList.MenuEditInitState, this);
		}

		/// <summary>
		/// TestExecutionUIにEnterした時、フォーカスを持つコントロールに応じてEditMenuChangeRequestを呼び出す
		/// </summary>
		private void TestExecutionUI_Enter(object sender, System.EventArgs e)
		{
			// Entering the whole control raises no child Enter events for a child that already has
			// focus, so the request is raised here from whichever child is focused.
			if (this.counterTextBox.Focused) 
			{
				if (editMenuChangeRequest != null) editMenuChangeRequest(stateList.MenuEditVariousBoxSelectState, counterTextBox);
			}
			if (this.counterResetButton.Focused)
			{
				if (editMenuChangeRequest != null) editMenuChangeRequest(stateList.MenuEditButtonSelectState, this);
			}
		}
		private void TestExecutionUI_Leave(object sender, System.EventArgs e)
		{
			if (editMenuChangeRequest !=null) editMenuChangeRequest(stateList.MenuEditInitState, this);
		}

		#region IEditMenu メンバ の実装

		/// <summary>
		/// Every edit command is a no-op except Select.
		/// </summary>
		public void Cut(){}
		public void Copy(){}
		public void Paste(){}
		public void Rename(){}
		public void Delete(){}
		public void DeleteAll(){}
		void IEditMenu.Select()
		{
			// Select acts like clicking the reset button: it raises CounterReset with empty event
			// args.
			System.EventArgs empty = new System.EventArgs();
			onCounterReset(this,empty);
		}
		public void  SelectAll(){}
		public void UnSelectAll(){}
		public void Extended(){}
		public void RemarkFlag(){}

		#endregion

		protected override void Dispose( bool disposing )
		{
			// components holds the ToolTip; the DrawButtons and other child controls are disposed
			// by the base Control through the Controls collection.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Controls are added to the panel in order, and later ones sit lower in z-order, so
		/// abortButton starts hidden behind singleButton. The DrawButtons have TabStop off, so tab
		/// focus moves only through runOptionUI, the count box and the reset button.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestExecutionUI));
			this.panel = new System.Windows.Forms.Panel();
			this.counterResetButton = new System.Windows.Forms.Button();
			this.runOptionUI = new RunOptionUI();
			this.counterTextBox = new Agilent.B1500.GuiModels.TextBoxNumericField();
			this.counterLabel = new System.Windows.Forms.Label();
			this.repeatButton = new Agilent.B1500.GuiModels.DrawButton();
			this.singleButton = new Agilent.B1500.GuiModels.DrawButton();
			this.appendButton = new Agilent.B1500.GuiModels.DrawButton();
			this.abortButton = new Agilent.B1500.GuiModels.DrawButton();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.Controls.Add(this.counterResetButton);
			this.panel.Controls.Add(this.runOptionUI);
			this.panel.Controls.Add(this.counterTextBox);
			this.panel.Controls.Add(this.counterLabel);
			this.panel.Controls.Add(this.repeatButton);
			this.panel.Controls.Add(this.singleButton);
			this.panel.Controls.Add(this.appendButton);
			this.panel.Controls.Add(this.abortButton);
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new System.Drawing.Point(0, 0);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(135, 128);
			this.panel.TabIndex = 0;
			// 
			// counterResetButton
			// 
			this.counterResetButton.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.counterResetButton.Location = new System.Drawing.Point(116, 91);
			this.counterResetButton.Name = "counterResetButton";
			this.counterResetButton.Size = new System.Drawing.Size(16, 18);
			this.counterResetButton.TabIndex = 7;
			this.counterResetButton.Text = "0";
			this.toolTip.SetToolTip(this.counterResetButton, "Reset Count to Zero");
			this.counterResetButton.UseVisualStyleBackColor = true;
			this.counterResetButton.Click += new System.EventHandler(this.counterResetButton_Click);
			this.counterResetButton.Enter += new System.EventHandler(this.counterResetButton_Enter);
			this.counterResetButton.Leave += new System.EventHandler(this.counterResetButton_Leave);
			// 
			// runOptionUI
			// 
			this.runOptionUI.Location = new System.Drawing.Point(0, 65);
			this.runOptionUI.Name = "runOptionUI";
			this.runOptionUI.Size = new System.Drawing.Size(136, 24);
			this.runOptionUI.TabIndex = 4;
			this.runOptionUI.Enter += new System.EventHandler(this.runOptionUI_Enter);
			// 
			// counterTextBox
			// 
			this.counterTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.counterTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.counterTextBox.Location = new System.Drawing.Point(53, 90);
			this.counterTextBox.Name = "counterTextBox";
			this.counterTextBox.PasswordChar = '\0';
			this.counterTextBox.ReadOnly = false;
			this.counterTextBox.Size = new System.Drawing.Size(60, 20);
			this.counterTextBox.TabIndex = 6;
			this.counterTextBox.Tag = "IsEditable";
			this.counterTextBox.ToggledNumericKeyPadButton = false;
			this.counterTextBox.Enter += new System.EventHandler(this.counterTextBox_Enter);
			// 
			// counterLabel
			// 
			this.counterLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.counterLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.counterLabel.Location = new System.Drawing.Point(0, 93);
			this.counterLabel.Name = "counterLabel";
			this.counterLabel.Size = new System.Drawing.Size(56, 17);
			this.counterLabel.TabIndex = 5;
			this.counterLabel.Text = "Count :";
			this.counterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// repeatButton
			// 
			this.repeatButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.repeatButton.Image = ((System.Drawing.Image)(resources.GetObject("repeatButton.Image")));
			this.repeatButton.Location = new System.Drawing.Point(67, 33);
			this.repeatButton.Name = "repeatButton";
			this.repeatButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("repeatButton.NormalBackground")));
			this.repeatButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("repeatButton.PressedBackground")));
			this.repeatButton.Size = new System.Drawing.Size(67, 31);
			this.repeatButton.TabIndex = 3;
			this.repeatButton.TabStop = false;
			this.toolTip.SetToolTip(this.repeatButton, "Repeat");
			this.repeatButton.Click += new System.EventHandler(this.repeatButton_Click);
			// 
			// singleButton
			// 
			this.singleButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.singleButton.Image = ((System.Drawing.Image)(resources.GetObject("singleButton.Image")));
			this.singleButton.Location = new System.Drawing.Point(0, 2);
			this.singleButton.Name = "singleButton";
			this.singleButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("singleButton.NormalBackground")));
			this.singleButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("singleButton.PressedBackground")));
			this.singleButton.Size = new System.Drawing.Size(134, 30);
			this.singleButton.TabIndex = 0;
			this.singleButton.TabStop = false;
			this.toolTip.SetToolTip(this.singleButton, "Single");
			this.singleButton.Click += new System.EventHandler(this.singleButton_Click);
			// 
			// appendButton
			// 
			this.appendButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.appendButton.Image = ((System.Drawing.Image)(resources.GetObject("appendButton.Image")));
			this.appendButton.Location = new System.Drawing.Point(0, 33);
			this.appendButton.Name = "appendButton";
			this.appendButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("appendButton.NormalBackground")));
			this.appendButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("appendButton.PressedBackground")));
			this.appendButton.Size = new System.Drawing.Size(67, 31);
			this.appendButton.TabIndex = 2;
			this.appendButton.TabStop = false;
			this.toolTip.SetToolTip(this.appendButton, "Append");
			this.appendButton.Click += new System.EventHandler(this.appendButton_Click);
			// 
			// abortButton
			// 
			this.abortButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.abortButton.Image = ((System.Drawing.Image)(resources.GetObject("abortButton.Image")));
			this.abortButton.Location = new System.Drawing.Point(0, 2);
			this.abortButton.Name = "abortButton";
			this.abortButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("abortButton.NormalBackground")));
			this.abortButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("abortButton.PressedBackground")));
			this.abortButton.Size = new System.Drawing.Size(134, 30);
			this.abortButton.TabIndex = 1;
			this.abortButton.TabStop = false;
			this.toolTip.SetToolTip(this.abortButton, "Abort");
			this.abortButton.Click += new System.EventHandler(this.abortButton_Click);
			// 
			// TestExecutionUI
			// 
			this.Controls.Add(this.panel);
			this.Name = "TestExecutionUI";
			this.Size = new System.Drawing.Size(135, 128);
			this.Enter += new System.EventHandler(this.TestExecutionUI_Enter);
			this.Leave += new System.EventHandler(this.TestExecutionUI_Leave);
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
