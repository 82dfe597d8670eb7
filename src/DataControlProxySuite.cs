/*
 * Builds and holds one DataControlProxy for a given plugin, rejecting a null plugin before the
 * proxy is made.
 */
using System;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	public class DataControlProxySuite
	{
		private DataControlProxy dataControl;
		public DataControlProxySuite(IDataControlPlugin plugin)
		{
			if (plugin == null){throw new ArgumentNullException();}
			this.dataControl = new DataControlProxy(plugin);
		}
		internal DataControlProxy DataControl
		{
			get {return this.dataControl;}
		}
	}
}
