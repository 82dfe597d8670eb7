/*
 * Wraps a plugin's Name property as a StringProxy by giving the proxy bound setter and getter
 * delegates that write and read plugin.Name directly. The constructor is private, so Create is the
 * only entry point, and a null plugin throws ArgumentNullException. The remaining three
 * StringProxy arguments are passed as null.
 */
using System;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation
    {
    public class DataSetupNameProxy
        {
        IDataSetupPlugin plugin;

        private DataSetupNameProxy(IDataSetupPlugin argPlugin)
            {
            if (argPlugin == null)
                throw new System.ArgumentNullException();

            plugin = argPlugin;
            }

        string GetValue()
            {
            return plugin.Name;
            }

        void SetValue(string value)
            {
            plugin.Name = value;
            }

        internal static GuiModels.StringProxy Create(IDataSetupPlugin argPlugin)
            {
            DataSetupNameProxy setupProxy = new DataSetupNameProxy(argPlugin);

            // The delegates capture setupProxy, so the adapter lives as long as the returned
            // StringProxy and every get or set goes straight to the plugin.
            return new GuiModels.StringProxy(
                new GuiModels.StringProxy.SetValueMethod(setupProxy.SetValue),
                new GuiModels.StringProxy.GetValueMethod(setupProxy.GetValue),
                null,
                null,
                null);
            }
        }
    }
