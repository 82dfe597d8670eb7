/*
 * Wraps an IDataControlPlugin and exposes its Volatilized flag, inverted, as Enabled.
 */
using System;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	public class DataControlProxy
	{
		private IDataControlPlugin plugin;
		public DataControlProxy(IDataControlPlugin argPlugin)
		{
			if (argPlugin == null){throw new ArgumentNullException();}
			this.plugin = argPlugin;
		}
		internal bool Enabled
		{
			get
			{
				// For example, Volatilized true reads as Enabled false.
				return !this.plugin.Volatilized;
			}
			set
			{
				this.plugin.Volatilized = !value;
			}
		}
	}
}
