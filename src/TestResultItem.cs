/*
 * Turns one test record into a row of display strings. Column 0 is a mark derived from the
 * record's Preserved flag and LinkState. The mark is cached in linkState and recomputed whenever
 * IsLinked is set. Two items are equal when they hold the same record reference and the same
 * current mark.
 */
using System;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// ITestRecordを保持する
    /// </summary>
    public class TestResultItem
	{
        /// <summary>
        /// The marks are: "*" for a record that is not preserved, "S" for a link start, "A" for a
        /// link continuation or an unfolded link end, and "..." for the end of a linked group.
        /// </summary>
        readonly static private string DiscardMark = "*";
        readonly static private string AppendFirstMark = "S";
        readonly static private string AppendMark = "A";
        readonly static private string AppendFoldMark = "...";

        /// <summary>
        ///ITestRecord
        /// </summary>
        private ITestRecord record = null;

        /// <summary>
        /// 各項目内の文字列の配列
        /// </summary>
        private string[] allItems = null;

        /// <summary>
        /// 結果の表示をまとめて表示するかどうか
        /// </summary>
        private bool isLinked = false;

        /// <summary>
        /// This is set only as a side effect of GetMark; it stays null after the parameterless
        /// constructor.
        /// </summary>
        private string linkState = null;

        /// <summary>
        /// Leaves record and allItems null, so members that read them (Record, IsRoot, IsLast, the
        /// IsLinked setter, GetHashCode) need the other constructor.
        /// </summary>
        public TestResultItem()
        {
        }
		/// <summary>
		/// Constructor
		/// </summary>
		public TestResultItem(ITestRecord record)
        {
            if(record == null)
                throw new ArgumentNullException();
            
            this.record = record;
            this.isLinked = false;
			// The columns are mark, flag, setup, time, iteration, target, remarks and parameters.
			// A leaf setup is indented by two spaces. Record is read through the property, so
			// record must already be assigned above. GetMark runs with isLinked false, so a
			// LinkEnd record starts as "A".
			this.allItems = new string[]
			{
				this.GetMark(record)
                ,record.Flag
				,record.IsRoot ? record.RootTestSetup : "  " + Record.LeafTestSetup
				,record.RecordTime.ToString()
				,record.IterationIndex.ToString()
				,record.TestTarget
				,record.Remarks
				,record.Parameters
			};
		}

        public ITestRecord Record
        {
            get{ return this.record; }
        }

        public bool IsLinked
        {
            get
            {
                return this.isLinked; 
            }
            set
            {
                this.isLinked = value;
                // Only a preserved LinkEnd record changes its mark here: "A" when the value is
                // false, "..." when it is true.
                this.allItems[0] = this.GetMark(this.record);
            }
        }

        public string LinkState
        {
            get { return this.linkState; }
        }
        
        public bool IsRoot
        {
            get { return this.record.IsRoot; }
        }
        
        public bool IsLast
        {
            get { return (this.record.LinkState == TestRecordLinkStates.LinkEnd); }
        }

        /// <summary>
        /// 文字列の配列に変換せず，保持情報から直接リターン
        /// </summary>
        /// <returns>文字列の配列</returns>
        public String[] ToStringArray()
        {
            // Returns the internal array itself, so later IsLinked changes show up in arrays
            // already handed out, and any change a caller makes alters the item.
            return this.allItems;
        }

        public override bool Equals(object obj)
        {
            try
            {
                // A wrong type fails the cast, and null fails on item.record; both exceptions land
                // in the catch and give false.
                TestResultItem item = (TestResultItem)obj;
                return object.ReferenceEquals(this.record , item.record) && (this.linkState == item.linkState); 
            }
            catch
            {
                return false; 
            }
        }
        public override int GetHashCode()
        {
            // Hashes the record alone, which is consistent with Equals because equal items share
            // the same record reference.
            return this.record.GetHashCode();
        }

        private string GetMark(ITestRecord record)
        {
            if (record.Preserved==true)
            {
                switch (record.LinkState)
                {
                    case TestRecordLinkStates.None:
                        this.linkState = string.Empty;
                        break;
                    case TestRecordLinkStates.LinkBegin:
                        this.linkState = AppendFirstMark;
                        break;
                    case TestRecordLinkStates.LinkNext:
                        this.linkState = AppendMark;
                        break;
                    case TestRecordLinkStates.LinkEnd:
                        this.linkState = (this.isLinked == false) ? AppendMark : AppendFoldMark;
                        break;
                    default:
                        this.linkState = string.Empty;
                        break;
                }
            }
            else
            {
                this.linkState = DiscardMark;
            }
            return this.linkState;
        }
	}
}
