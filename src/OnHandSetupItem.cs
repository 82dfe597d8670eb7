/*
 * A snapshot of a test setup sequence item for display and editing. The name, flags, repeat count,
 * icon and key are copied when the item is given, while the item itself is held as Tag and
 * registered through the auto-ref base. Setting the copied values changes only these fields, not
 * the item.
 */
using System;
using System.Drawing;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	public class OnHandSetupItem : SingleAutoRefHolder
	{
		private	string	name;
		private	bool	subjected;
		private	bool	recording;
		private	int		testRepeatCount;
		private	Image	icon;
		private	string	key;
		private	string	password;
		private	object	tag;
		private	bool	iconEnabled;

		public OnHandSetupItem()
		{
		}

		public OnHandSetupItem( ITestSetupSequenceItem item ) : this( item, true )
		{
		}

		/// <summary>
		/// With iconEnabled false, a 1x1 bitmap replaces the profile icon. Password always starts
		/// empty.
		/// </summary>
		public OnHandSetupItem( ITestSetupSequenceItem item, bool iconEnabled ) : base( item )
		{
			if( item == null )
				throw new ArgumentNullException();
			this.name = item.Profile.Name;
			this.subjected = item.Subjected;
			this.recording = item.Recording;
			this.testRepeatCount = item.TestRepeatCount;
			this.icon = iconEnabled ? item.Profile.TestProfile.IconBearer.CreateBitmap() : new Bitmap( 1, 1 );
			this.key = item.Key;
			this.password = string.Empty;
			this.tag = item;
			this.iconEnabled = iconEnabled;
		}

		public	string	Name
		{
			get{ return this.name; }
		}

		public	bool	Subjected
		{
			get{ return this.subjected; }
			set{ this.subjected = value; }
		}

		public	bool	Recording
		{
			get{ return this.recording; }
			set{ this.recording = value; }
		}

		public	int	TestRepeatCount
		{
			get{ return this.testRepeatCount; }
			set{ this.testRepeatCount = value; }
		}

		public	Image	Icon
		{
			get{ return this.icon; }
		}

		public	string	Key
		{
			get{ return this.key; }
		}

		public	object	Tag
		{
			get{ return this.tag; }
			set
			{
				if( value == null )
					throw new ArgumentNullException();
				// The assignment both stores the new tag and passes it to RenewAutoRef. A tag that
				// is not a sequence item is kept but leaves the copied fields unchanged. A
				// sequence item refreshes them by the same rules as the constructor.
				this.RenewAutoRef( this.tag = value );
				ITestSetupSequenceItem item = value as ITestSetupSequenceItem;
				if( item == null )
					return;
				this.name = item.Profile.Name;
				this.subjected = item.Subjected;
				this.recording = item.Recording;
				this.testRepeatCount = item.TestRepeatCount;
				this.icon = this.iconEnabled ? item.Profile.TestProfile.IconBearer.CreateBitmap() : new Bitmap( 1, 1 );
				this.key = item.Key;
			}
		}

		public	string	Password
		{
			get{ return this.password; }
		}

		public override string ToString()
		{
			return this.name;
		}
	}
}
