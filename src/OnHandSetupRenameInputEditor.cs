/*
 * Name-entry editor for renaming an existing setup list. It prefills the field with the list's
 * current name, shows an empty title, and on input writes the new name through the owning list
 * set.
 */
using Agilent.B1500.DataModels;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Summary description for OnHandSetupRenameInputEditor.
	/// </summary>
	public class OnHandSetupRenameInputEditor : OnHandSetupNameInputFormEditor
	{
		private IOnhandSetupListSet onhandSetupListSet;
		private IOnhandSetupList onhandSetupList;

		public OnHandSetupRenameInputEditor(IOnhandSetupListSet onhandSetupListSet, IOnhandSetupList onhandSetupList)
		{
			if ((onhandSetupListSet == null) || (onhandSetupList == null))
				throw new System.ArgumentNullException();

			this.onhandSetupListSet = onhandSetupListSet;
			this.onhandSetupList = onhandSetupList;
		}

		public IOnhandSetupList OnHandSetupList
		{
			get
			{
				return onhandSetupList;
			}
		}

		protected override string GetTitle() 
		{
			return string.Empty;
		}

		protected override string GetName()
		{
			return this.OnHandSetupList.Name;
		}

		/// <summary>
		/// Returns true for every name without checking it here; the rename goes through
		/// onhandSetupListSet rather than through the list itself.
		/// </summary>
		protected override bool PerformeInput(string name)
		{
			onhandSetupListSet.SetName(this.onhandSetupList, name);
			return true;
		}
	}
}
