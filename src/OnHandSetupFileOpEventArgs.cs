/*
 * Event data for a file operation on on-hand setup items, carrying either one target with one path
 * or a list of targets with several paths.
 */
using System;
using System.Collections;
using System.ComponentModel;
using static Agilent.B1500.GuiModels.Applications.FileOp;

namespace Agilent.B1500.Test.Operation
{
	public class OnHandSetupFileOpEventArgs : Agilent.B1500.GuiModels.Applications.FileOp.EventArgs
	{
		private	OnHandSetupItem			target;
		private	ArrayList				targets = new ArrayList();

		public OnHandSetupFileOpEventArgs( OnHandSetupItem target, string path, CancelEventArgs e ) : base( path, e )
		{
			if( target == null )
				throw new ArgumentNullException();
			this.target = target;
		}

		/// <summary>
		/// The first list element becomes Target, so an empty list throws on indexing. With the
		/// single-item constructor, Targets stays an empty list.
		/// </summary>
		public OnHandSetupFileOpEventArgs( ArrayList targets, string[] paths, CancelEventArgs e ) : base( paths, e )
		{
			if( targets == null )
				throw new ArgumentNullException();
			this.targets = targets;
			this.target = ( OnHandSetupItem )targets[ 0 ];
		}

		public OnHandSetupItem		Target
		{
			get{ return this.target; }
		}

		public	ArrayList	Targets
		{
			get{ return this.targets; }
		}
	}
}
