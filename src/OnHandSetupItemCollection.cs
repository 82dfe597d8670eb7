/*
 * A typed wrapper over an ArrayList of OnHandSetupItem that casts on read. Only the array
 * constructor rejects null items; Add, Insert and the indexer setter accept them.
 */
using System;
using System.Collections;

namespace Agilent.B1500.Test.Operation
{
	public class OnHandSetupItemCollection
	{
		private	ArrayList	items;

		public OnHandSetupItemCollection()
		{
			this.items = new ArrayList();
		}

		public OnHandSetupItemCollection( OnHandSetupItem[] array )
		{
			if( array == null )
				throw new ArgumentNullException();
			foreach( OnHandSetupItem item in array )
				if( item == null )
					throw new ArgumentNullException();
			this.items = new ArrayList( array );
		}

		public	int		Count
		{
			get{ return this.items.Count; }
		}

		public	int		Capacity
		{
			get{ return this.items.Capacity; }
			set{ this.items.Capacity = value; }
		}

		public	OnHandSetupItem		this[ int index ]
		{
			get{ return ( OnHandSetupItem )this.items[ index ]; }
			set{ this.items[ index ] = value; }
		}

		public	int		IndexOf( OnHandSetupItem item )
		{
			return this.items.IndexOf( item );
		}

		/// <summary>
		/// Returns the index of the first item whose Tag is the same reference as ohsl's Tag and
		/// whose Name equals ohsl's Name, or -1 when none matches. Tag is compared by reference
		/// because it is typed object.
		/// </summary>
		public int IndexOfTestTag( OnHandSetupItem ohsl )
		{
			for( int index=0; index<items.Count; index++ )
			{
				if( ((OnHandSetupItem)items[ index ]).Tag == ohsl.Tag )
				{
					if( ((OnHandSetupItem)items[ index ]).Name == ohsl.Name )
						return index;
				}
			}
			return -1;
		}

		public	void	Add( OnHandSetupItem item )
		{
			this.items.Add( item );
		}

		public	void	Insert( int index, OnHandSetupItem item )
		{
			this.items.Insert( index, item );
		}

		public	void	RemoveAt( int index )
		{
			this.items.RemoveAt( index );
		}

		public	void	Clear()
		{
			this.items.Clear();
		}

		public	void	CopyTo( Array array, int index )
		{
			this.items.CopyTo( array, index );
		}

		public	IEnumerator		GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		/// <summary>
		/// Returns a new array, so changing it does not alter the collection.
		/// </summary>
		public	OnHandSetupItem[]		ToArray()
		{
			return ( OnHandSetupItem[] )this.items.ToArray( typeof( OnHandSetupItem ) );
		}
	}
}
