/*
 * A name-input editor that adds a new on-hand setup list under the entered name and keeps the
 * result for the caller to read.
 */
using System;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	public class OnHandSetupAddNameInputEditor : OnHandSetupNameInputFormEditor
	{
		private IOnhandSetupListSet		onhandSetupListSet;
		private	IOnhandSetupList		onhandSetupList;

		public OnHandSetupAddNameInputEditor( IOnhandSetupListSet	onhandSetupListSet ) : base()
		{
			if( onhandSetupListSet == null )
				throw new ArgumentNullException();
			this.onhandSetupListSet = onhandSetupListSet;
			this.onhandSetupList = null;
		}

		public	IOnhandSetupList	OnHandSetupList
		{
			get{ return this.onhandSetupList; }
		}

		protected override string GetTitle()
		{
			return string.Empty;
		}

		protected override string GetName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Stores whatever the list set's Add returns and always reports success, so
		/// OnHandSetupList stays null until an input has been performed.
		/// </summary>
		protected override	bool		PerformeInput( string name )
		{
			this.onhandSetupList = this.onhandSetupListSet.Add( name );
			return true;
		}
	}
}
