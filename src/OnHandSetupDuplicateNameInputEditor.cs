using System;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Operation {
	using System.Resources;
    using System.Globalization;
    using System.Diagnostics;
    using System.Reflection;
    using System.ComponentModel;
	
	[DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	public class OnHandSetupDuplicateNameInputEditor 
		: OnHandSetupNameInputFormEditor
	{
		private IOnhandSetupListSet		onhandSetupListSet;
		private	IOnhandSetupList		onhandSetupList;
		
		public OnHandSetupDuplicateNameInputEditor( IOnhandSetupListSet onhandSetupListSet, IOnhandSetupList onhandSetupList ) 
			: base()
		{
			if( ( onhandSetupListSet == null ) || ( onhandSetupList == null ) )
				throw new ArgumentNullException();
			this.onhandSetupListSet = onhandSetupListSet;
			this.onhandSetupList = onhandSetupList;
		}

		public	IOnhandSetupList	OnHandSetupList
		{
			get{ return onhandSetupList; }
		}
	
		protected	override string			GetTitle()
		{
			return string.Empty;
		}

		protected	override string			GetName()
		{
			return resources.GetString("NameHeaderForDuplicate")
				+ onhandSetupList.Name;	
		}

		protected override	bool			PerformeInput( string name )
		{
			IOnhandSetupList	onhandSetupList = this.onhandSetupListSet.Add( name );
			// シーケンスのコピー
			int	count = this.onhandSetupList.Sequence.Count;
			int[]	indices = new int[ count ];
			for( int index = 0; index < count; index ++ )
				indices[ index ] = index;
			this.onhandSetupList.Sequence.Copy( indices, onhandSetupList.Sequence );
			// Tag 属性はライブラリとしてコピー可能ではない．
			// パスワードのコピー
            onhandSetupList.SetPassword(this.onhandSetupList.GetPassword());
			// 読み込み専用属性のコピー 
            onhandSetupList.SetReadOnly(this.onhandSetupList.GetReadOnly());
            this.onhandSetupList = onhandSetupList;
			return true;
		}
		internal OnHandSetupDuplicateNameInputEditor() {
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Agilent.B1500.Test.Operation.OnHandSetupDuplicateNameInputEditor", typeof(OnHandSetupDuplicateNameInputEditor).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		private static System.Resources.ResourceManager resourceMan;
		
		private static System.Globalization.CultureInfo resourceCulture;
		private static System.Resources.ResourceManager resources =
  		new System.Resources.ResourceManager(typeof(OnHandSetupDuplicateNameInputEditor));
	}
}
