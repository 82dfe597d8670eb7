/*
 * Declares an NLS exception with no data, built through a parameterless constructor.
 */
using Agilent.B1500.Nls;

namespace Agilent.B1500.Test.Operation {
    public class ThermoTriggerIsNotDefinedException : NlsException {
        public ThermoTriggerIsNotDefinedException() : base() { }
    } // ThermoTriggerIsNotDefinedException

    // EOF
}
