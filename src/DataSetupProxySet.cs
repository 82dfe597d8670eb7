/*
 * Holds one plugin and hands out a single StringProxy for its name. The proxy is created on the
 * first read of Name and then reused. A null plugin is rejected in the constructor.
 */
using System;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation
	{
	public class DataSetupProxySet
		{
		IDataSetupPlugin plugin;
		StringProxy name;


		public DataSetupProxySet(IDataSetupPlugin argPlugin)
			{
			if(argPlugin == null)
				throw new ArgumentNullException();

			plugin = argPlugin;
			name = null;
			}

        internal StringProxy Name
            {
            get
                {
                // Lazy creation means every later read returns the same proxy instance, so a field
                // bound to it keeps working against the same plugin.
                if (name == null)
                    {
                    name = DataSetupNameProxy.Create(plugin);
                    }

                return name;
                }
            }


        }
	}
