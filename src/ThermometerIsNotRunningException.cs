/*
 * Declares an NLS exception with no fields, built through its parameterless base constructor.
 */
using Agilent.B1500.Nls;


namespace Agilent.B1500.Test.Operation {
    public class ThermometerIsNotRunningException : NlsException {
        public ThermometerIsNotRunningException() : base() {
        } // ThermometerIsNotRunningException()
    } // ThermometerIsNotRunningException


    // EOF
}
