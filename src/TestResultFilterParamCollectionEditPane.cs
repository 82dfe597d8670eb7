/*
 * Provides a Windows Forms pane for editing the rows of a test-record filter and for choosing how
 * saved and deleted data records are included. The Preserve combo box reads and writes the
 * datarecords string through the proxy that SetPreserveProxy installs. GetPreserveFromFilter
 * stores the filter and option, turns the filter's Preserved/NotPreserved flags into one of the
 * three PreserveText strings, and makes the combo reload. SetPreserveFromFilter and
 * SetEditerValueFromFilter later write the pane's state back into that same stored filter. Call
 * SetPreserveProxy before GetPreserveFromFilter, and call GetPreserveFromFilter before either
 * setter, because those use the proxy, filter and option.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives;
using Agilent.B1500.Transport.ServiceInterface;
using Agilent.B1500.Test.Methods.PrimitiveTest.ServiceInterface;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Operation.PrimitiveTest;
using Agilent.B1500.Test.Operation.ApplicationTest;
using Agilent.B1500.Test.Methods.TracerTest.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Analysis.Operation;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// 測定データ諸元のフィルタリングを編集するのに使うパレット画面です。
	/// </summary>
	/// <remarks>
	/// 測定データ諸元をフィルタリングするのに、フィルタに格納された情報を編集します。
	/// </remarks>
	public class TestResultFilterParamCollectionEditPane : TitledParamCollectionEditPane, ITestResultFilterParamCollectionEditPane
	{

		/// <summary>
		/// These strings are both the combo's candidate texts and the values kept in datarecords.
		/// The switch in SetPreserveFromFilter matches on them, so editing one text changes both
		/// what is shown and what is matched.
		/// </summary>
		private const string PRESERVE   = "Save-group";
		private const string NOTPRESERVE= "Delete-group";
		private const string ALLDATA	= "<ALL>";
		private static readonly string[] PreserveText = new string[] 
		{
			PRESERVE,
			NOTPRESERVE,
			ALLDATA,
		};

		/// <summary>
		/// filter and option are assigned only in GetPreserveFromFilter and stay null until it
		/// runs.
		/// </summary>
		private ITestRecordFilter filter;
		private TestRecordFilterOption option;
		/// <summary>
		/// Holds the current combo choice as one of the PreserveText strings.
		/// </summary>
		private string datarecords;

		private System.ComponentModel.IContainer components;
		private TestResultFilterParamEditorCollection editors;
		private System.Windows.Forms.TextBox textBox_AndOr;
		private System.Windows.Forms.TextBox textBox_Object;
		private Agilent.B1500.GuiModels.ComboBoxStringField comboBox_Preserve;
		private System.Windows.Forms.Label label_AndOr;
		private System.Windows.Forms.Label label_Object;
		private System.Windows.Forms.Label label_Condition;
		private System.Windows.Forms.Label label_Group;

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <remarks>
		/// コンストラクタです。
		/// </remarks>
        public TestResultFilterParamCollectionEditPane()
            : base()
		{
			InitializeComponent();
			// Defaults to saved records only, which is also kept when GetPreserveFromFilter finds
			// both filter flags false.
			this.datarecords	= TestResultFilterParamCollectionEditPane.PRESERVE;
		}

		/// <summary>
		/// 編集対象になっているパラメータコレクションをクリアする。
		/// </summary>
		public void Reset()
		{
			this.editors.Reset();
		}

		/// <summary>
		/// 編集操作すべてを行うエディタを取得します。
		/// </summary>
		public ITestResultFilterParamEditorCollectionUI Editors
		{
			get { return this.editors; }
		}

		/// <summary>
		/// 入力支援者を設定する
		/// </summary>
		/// <param name="itemizer">入力支援者</param>
		public void SetItemizer(IItemizer itemizer)
		{
			this.comboBox_Preserve.Coordinator.Itemizer = itemizer;
		}

		/// <summary>
		/// メッセージ表示者を設定する
		/// </summary>
		/// <param name="messenger">メッセージ表示者</param>
		public void SetMessenger(IMessenger messenger)
		{
			this.comboBox_Preserve.Coordinator.Messenger = messenger;
		}

		/// <summary>
		/// フィルタの内容からデータレコードの扱いの値を設定
		/// </summary>
		/// <param name="filter">フィルタ</param>
		/// <param name="option">フィルタ生成オプション</param>
		public void GetPreserveFromFilter(ITestRecordFilter filter,TestRecordFilterOption option)
		{
			this.filter = filter;
			this.option = option;
			// Both flags true gives ALLDATA, only Preserved gives PRESERVE, and only NotPreserved
			// gives NOTPRESERVE. When both are false, datarecords keeps its previous value.
			if (filter.Preserved == true)
			{
				if(filter.NotPreserved==true)
				{
					datarecords = ALLDATA;
				}
				else
				{
					datarecords = PRESERVE;
				}
			}
			else
			{
				
				if(filter.NotPreserved==true)
				{
					datarecords = NOTPRESERVE;
				}
			}
			// The proxy must implement IStringProxyManip, or dm is null and the call throws.
			// AssertValueChange lets the combo read the new datarecords through GetPreserve.
			IStringProxyManip dm = this.comboBox_Preserve.Coordinator.Proxy as IStringProxyManip;
			dm.AssertValueChange();
		}

		/// <summary>
		/// フィルタの値をセット
		/// </summary>
		public void SetPreserveFromFilter()
		{
			// A value outside the three constants matches no case and leaves both filter flags
			// unchanged.
			switch(datarecords)
			{
				case ALLDATA:
					this.filter.Preserved = true;
					this.filter.NotPreserved = true;
					break;
				case PRESERVE:
					this.filter.Preserved = true;
					this.filter.NotPreserved = false;
					break;
				case NOTPRESERVE:
					this.filter.Preserved = false;
					this.filter.NotPreserved = true;
					break;
			}			
		}
        
		/// <summary>
		/// フィルタの内容からエディタの値を設定
		/// </summary>
		public void SetEditerValueFromFilter()
		{
			int i,iEditors;
			// The arrays always hold at least one element, so an empty editor list still gives the
			// filter one placeholder row.
			iEditors = (this.editors.Count>0)? this.editors.Count : 1;
			string[] AndOr					= new string[iEditors]; 	
			string[] ParamObject			= new string[iEditors];		
			DateTimeRange[] RecordTimeRange	= new DateTimeRange[iEditors];
			StringPattern[] TestSetupList	= new StringPattern[iEditors];
			StringPattern[] TestTargetList	= new StringPattern[iEditors];
			IntRange[] IterationIndexRange	= new IntRange[iEditors];
			StringPattern[] FlagList		= new StringPattern[iEditors];
			StringPattern[] Remarks			= new StringPattern[iEditors];
			string[] StrOp     				= new string[iEditors];
			bool[] GroupValue				= new bool[iEditors];
			if(this.editors.Count>0)
			{
				// Each row starts with neutral defaults: empty substring patterns, an empty time
				// range and an iteration range of 1..int.MaxValue. Only the field named by the
				// row's ParamObject is then filled. For example, a Count row with MinCount "3" and
				// MaxCount "10" sets IterationIndexRange[i] to 3..10, and every other list keeps
				// its default at index i.
				for(i=0; i<this.editors.Count; i++)
				{
					AndOr[i]			= ((ITestResultFilterParamEditorUIManipulator)this.editors[i]).AndOr;
					ParamObject[i]		= ((ITestResultFilterParamEditorUIManipulator)this.editors[i]).ParamObject;
					RecordTimeRange[i]	= new DateTimeRange();
					TestSetupList[i]	= new SubstringPattern();	
					TestTargetList[i]	= new SubstringPattern();
					IterationIndexRange[i]	= new IntRange(1,int.MaxValue);
					FlagList[i]			= new SubstringPattern();
					Remarks[i]			= new SubstringPattern();
					StrOp[i]			= ((ITestResultFilterParamEditorUIManipulator)this.editors[i]).StrOperator;
					GroupValue[i]		= ((ITestResultFilterParamEditorUIManipulator)this.editors[i]).GroupValue;

					string o = ((ITestResultFilterParamEditorUIManipulator)this.editors[i]).ParamObject;
					// Matching is exact string equality against the names in option. A ParamObject
					// that matches none of them leaves the row at its defaults.
					if (o.Equals(this.option.ObjectNameFlag))
					{
						FlagList[i].Value = ((ITestResultFilterParamEditorUIManipulator)this.editors[i]).FlagValue;
					}
					else if (o.Equals(this.option.ObjectNameSetup))
					{
						TestSetupList[i].Value = ((ITestResultFilterParamEditorUIManipulator)this.editors[i]).SetupNameValue;
					}
					else if (o.Equals(this.option.ObjectNameDevice))
					{
						TestTargetList[i].Value = ((ITestResultFilterParamEditorUIManipulator)this.editors[i]).DeviceIdValue;
					}
					else if (o.Equals(this.option.ObjectNameDateFrom))
					{
						// The date string is parsed with the current culture, while hours, minutes
						// and seconds are parsed with the invariant culture and added as offsets.
						// StartHours "13", StartMinutes "30" and StartSeconds "0" add 13:30:00 to
						// the parsed date. Parse failures throw out of this method.
						DateTime t1 = DateTime.Parse(((ITestResultFilterParamEditorUIManipulator)this.editors[i]).StartDate);
						t1 = t1.AddHours(double.Parse(((ITestResultFilterParamEditorUIManipulator)this.editors[i]).StartHours,System.Globalization.CultureInfo.InvariantCulture));
						t1 = t1.AddMinutes(double.Parse(((ITestResultFilterParamEditorUIManipulator)this.editors[i]).StartMinutes,System.Globalization.CultureInfo.InvariantCulture));
						t1 = t1.AddSeconds(double.Parse(((ITestResultFilterParamEditorUIManipulator)this.editors[i]).StartSeconds,System.Globalization.CultureInfo.InvariantCulture));
						// A From row sets only the lower bound and a To row sets only the upper
						// bound, each at its own index, so a From row and a To row give two
						// separate one-sided ranges.
						RecordTimeRange[i].MinValue = t1;
						
					}
					else if (o.Equals(this.option.ObjectNameDateTo))
					{
						DateTime t2 = DateTime.Parse(((ITestResultFilterParamEditorUIManipulator)this.editors[i]).EndDate);
						t2 = t2.AddHours(double.Parse(((ITestResultFilterParamEditorUIManipulator)this.editors[i]).EndHours,System.Globalization.CultureInfo.InvariantCulture));
						t2 = t2.AddMinutes(double.Parse(((ITestResultFilterParamEditorUIManipulator)this.editors[i]).EndMinutes,System.Globalization.CultureInfo.InvariantCulture));
						t2 = t2.AddSeconds(double.Parse(((ITestResultFilterParamEditorUIManipulator)this.editors[i]).EndSeconds,System.Globalization.CultureInfo.InvariantCulture));
						RecordTimeRange[i].MaxValue = t2;
					}
					else if (o.Equals(this.option.ObjectNameCount))
					{
						// Both counts go through int.Parse, so non-integer text throws.
						IterationIndexRange[i].MinValue = int.Parse(((ITestResultFilterParamEditorUIManipulator)this.editors[i]).MinCount);
						IterationIndexRange[i].MaxValue = int.Parse(((ITestResultFilterParamEditorUIManipulator)this.editors[i]).MaxCount);
					}
					else if (o.Equals(this.option.ObjectNameRemarks))
					{
						Remarks[i].Value = ((ITestResultFilterParamEditorUIManipulator)this.editors[i]).RemarksValue;
					}
				}
			}
			else
			{
				// The placeholder row carries empty strings and default ranges, so the filter's
				// lists are never empty.
				AndOr[0]			= string.Empty;
				ParamObject[0]		= string.Empty;
				RecordTimeRange[0]	= new DateTimeRange();
				TestSetupList[0]	= new SubstringPattern();	
				TestTargetList[0]	= new SubstringPattern();
				IterationIndexRange[0]	= new IntRange(1,int.MaxValue);
				FlagList[0]			= new SubstringPattern();
				Remarks[0]			= new SubstringPattern();
				StrOp[0]			= string.Empty;
				GroupValue[0]		= false;
			}

			// The lists are parallel: index i in every list describes editor row i. Each list
			// replaces the filter's previous one as a whole.
			this.filter.AndOrList				=AndOr;
			this.filter.ObjectTypeList			=ParamObject;
			this.filter.RecordTimeRangeList	=RecordTimeRange;
			this.filter.TestSetupList			=TestSetupList;
			this.filter.TestTargetList			=TestTargetList;
			this.filter.IterationIndexRangeList=IterationIndexRange;
			this.filter.FlagList				=FlagList;
			this.filter.RemarksList			=Remarks;
			this.filter.StrOperatorList		=StrOp;
			this.filter.GroupList				=GroupValue;
				
		}

		/// <summary>
		/// 測定データ保持オプションコンボ用のプロキシの設定
		/// </summary>
		public void SetPreserveProxy()
		{
			// The proxy is built from the setter, the getter, two unused null slots and the
			// candidate provider, so the combo reads and writes datarecords only through
			// GetPreserve and SetPreserve.
			this.comboBox_Preserve.Coordinator.Proxy = new StringProxy(
				this.SetPreserve,
				this.GetPreserve,
				null,
				null,
				this.GetPreserveCandidates);
		}

		private string GetPreserve()
		{
			return this.datarecords;
		}

		private void SetPreserve(string value)
		{
			this.datarecords = value;
		}

		private string[] GetPreserveCandidates()
		{
			// Returns the shared static array itself rather than a copy.
			return PreserveText;
		}


		/// <summary>リソースを使用しているすべてのものに後処理を実行します。
		/// </summary>
		/// <param name="disposing">
		/// マネージ リソースが破棄する場合はtrue、破棄しない場合はfalseです。</param>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit dispose; the base class always gets the
			// call.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the header row (the And/Or, Object, Condition and Group labels, the read-only
		/// "Data records" boxes and the Preserve combo) above the scrolling editors list. Each
		/// SetChildIndex(…, 0) moves a control to the front, so the buttons set last end up
		/// frontmost.
		/// </summary>
		private void InitializeComponent()
		{
			this.editors = new Agilent.B1500.Test.Operation.TestResultFilterParamEditorCollection();
			this.label_AndOr = new System.Windows.Forms.Label();
			this.label_Object = new System.Windows.Forms.Label();
			this.label_Condition = new System.Windows.Forms.Label();
			this.label_Group = new System.Windows.Forms.Label();
			this.textBox_AndOr = new System.Windows.Forms.TextBox();
			this.textBox_Object = new System.Windows.Forms.TextBox();
			this.comboBox_Preserve = new Agilent.B1500.GuiModels.ComboBoxStringField();
			this.basepanel.SuspendLayout();
			this.SuspendLayout();
			this.label_Caption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(197)), ((System.Byte)(197)), ((System.Byte)(197)));
			this.label_Caption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Caption.Size = new System.Drawing.Size(569, 22);
			this.label_Caption.Text = "Filtering objects";
			this.button_Add.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.button_Add.Location = new System.Drawing.Point(279, 3);
			this.button_Delete.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.button_Delete.Location = new System.Drawing.Point(350, 3);
			this.button_Up.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.button_Up.Location = new System.Drawing.Point(421, 3);
			this.button_Down.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.button_Down.Location = new System.Drawing.Point(492, 3);
			this.basepanel.Controls.Add(this.comboBox_Preserve);
			this.basepanel.Controls.Add(this.textBox_Object);
			this.basepanel.Controls.Add(this.textBox_AndOr);
			this.basepanel.Controls.Add(this.label_Group);
			this.basepanel.Controls.Add(this.label_Condition);
			this.basepanel.Controls.Add(this.label_Object);
			this.basepanel.Controls.Add(this.label_AndOr);
			this.basepanel.Controls.Add(this.editors);
			this.basepanel.Size = new System.Drawing.Size(569, 323);
			this.basepanel.Controls.SetChildIndex(this.editors, 0);
			this.basepanel.Controls.SetChildIndex(this.label_AndOr, 0);
			this.basepanel.Controls.SetChildIndex(this.label_Object, 0);
			this.basepanel.Controls.SetChildIndex(this.label_Condition, 0);
			this.basepanel.Controls.SetChildIndex(this.textBox_AndOr, 0);
			this.basepanel.Controls.SetChildIndex(this.textBox_Object, 0);
			this.basepanel.Controls.SetChildIndex(this.comboBox_Preserve, 0);
			this.basepanel.Controls.SetChildIndex(this.button_Delete, 0);
			this.basepanel.Controls.SetChildIndex(this.button_Add, 0);
			this.basepanel.Controls.SetChildIndex(this.button_Down, 0);
			this.basepanel.Controls.SetChildIndex(this.button_Up, 0);
			// 
			// editors
			// 
			this.editors.AutoScroll = true;
			this.editors.Location = new System.Drawing.Point(3, 98);
			this.editors.Name = "editors";
			this.editors.Size = new System.Drawing.Size(559, 218);
			this.editors.TabIndex = 7;
			// 
			// label_AndOr
			// 
			this.label_AndOr.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_AndOr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_AndOr.Location = new System.Drawing.Point(40, 41);
			this.label_AndOr.Name = "label_AndOr";
			this.label_AndOr.Size = new System.Drawing.Size(70, 20);
			this.label_AndOr.TabIndex = 9;
			this.label_AndOr.Text = "And/Or :";
			this.label_AndOr.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label_Object
			// 
			this.label_Object.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Object.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_Object.Location = new System.Drawing.Point(129, 41);
			this.label_Object.Name = "label_Object";
			this.label_Object.Size = new System.Drawing.Size(64, 20);
			this.label_Object.TabIndex = 10;
			this.label_Object.Text = "Object :";
			this.label_Object.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label_Condition
			// 
			this.label_Condition.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Condition.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_Condition.Location = new System.Drawing.Point(246, 41);
			this.label_Condition.Name = "label_Condition";
			this.label_Condition.Size = new System.Drawing.Size(95, 20);
			this.label_Condition.TabIndex = 11;
			this.label_Condition.Text = "Condition :";
			this.label_Condition.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label_Group
			// 
			this.label_Group.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Group.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_Group.Location = new System.Drawing.Point(500, 41);
			this.label_Group.Name = "label_Group";
			this.label_Group.Size = new System.Drawing.Size(70, 20);
			this.label_Group.TabIndex = 12;
			this.label_Group.Text = "Group :";
			this.label_Group.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// textBox_AndOr
			// 
			this.textBox_AndOr.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox_AndOr.Location = new System.Drawing.Point(43, 70);
			this.textBox_AndOr.Name = "textBox_AndOr";
			this.textBox_AndOr.ReadOnly = true;
			this.textBox_AndOr.Size = new System.Drawing.Size(82, 22);
			this.textBox_AndOr.TabIndex = 5;
			// 
			// textBox_Object
			// 
			this.textBox_Object.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox_Object.Location = new System.Drawing.Point(132, 70);
			this.textBox_Object.Name = "textBox_Object";
			this.textBox_Object.ReadOnly = true;
			this.textBox_Object.Size = new System.Drawing.Size(105, 22);
			this.textBox_Object.TabIndex = 6;
			this.textBox_Object.Text = "Data records";
			// 
			// comboBox_Preserve
			// 
			this.comboBox_Preserve.DrawMode = System.Windows.Forms.DrawMode.Normal;
			this.comboBox_Preserve.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBox_Preserve.Items = new object[0];
			this.comboBox_Preserve.Location = new System.Drawing.Point(244, 70);
			this.comboBox_Preserve.Name = "comboBox_Preserve";
			this.comboBox_Preserve.SelectedIndex = -1;
			this.comboBox_Preserve.SelectionLength = 0;
			this.comboBox_Preserve.SelectionOnly = true;
			this.comboBox_Preserve.SelectionStart = 0;
			this.comboBox_Preserve.Size = new System.Drawing.Size(255, 24);
			this.comboBox_Preserve.TabIndex = 7;
			// 
			// TestResultFilterParamCollectionEditPane
			// 
			this.Name = "TestResultFilterParamCollectionEditPane";
			this.Size = new System.Drawing.Size(569, 345);
			this.basepanel.ResumeLayout(false);
			this.basepanel.PerformLayout();
			this.ResumeLayout(false);

		}
	

	}

}
