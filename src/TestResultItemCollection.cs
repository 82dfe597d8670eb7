/*
 * A typed wrapper over an ArrayList of TestResultItem that casts on read. Only the array
 * constructor rejects null elements; Add and Insert store what they are given.
 */
using System;
using System.Collections;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// TestResultItemが格納されるコレクションクラス
	/// </summary>
	public class TestResultItemCollection
	{
		private ArrayList items;

		/// <summary>
		/// Constructor
		/// </summary>
		public TestResultItemCollection()
		{
			items = new ArrayList();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public TestResultItemCollection(TestResultItem[] array)
		{
			// Every element is checked before anything is copied, so a null element throws before
			// the list is built.
			if(array == null) 
				throw new ArgumentNullException();

			foreach(TestResultItem item in array)
			{
				if(item == null)
					throw new ArgumentNullException();
			}

			this.items = new ArrayList(array);
		}

		public int Count
		{
			get{ return this.items.Count; }
		}
		
		public int Capacity
		{
			get{ return this.items.Capacity; }
            // ArrayList throws ArgumentOutOfRangeException if the new capacity is below Count.
            set{ this.items.Capacity = value; }
		}

		public TestResultItem this[int index]
		{
			get{ return ((TestResultItem)this.items[index]); }
		}

		public int IndexOf(TestResultItem item)
		{
			// Matches via TestResultItem.Equals, that is the same record and the same mark;
			// returns -1 when nothing matches.
			return this.items.IndexOf(item);
		}

		public void Add(TestResultItem item)
		{
			this.items.Add(item);
		}
        
		public void Insert(int index, TestResultItem item)
		{
			this.items.Insert(index, item);
		}

		public void Clear()
		{
			this.items.Clear();
		}

		public void CopyTo(Array array, int index)
		{
			this.items.CopyTo(array, index);
		}
		
		public IEnumerator GetEnumerator()
		{
			// Yields untyped objects; changing the list during enumeration invalidates the
			// enumerator.
			return this.items.GetEnumerator();
		}

	}
}
