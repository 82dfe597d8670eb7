/*
 * Caches a thermometer's enabled flag and two temperature readings and later copies them to an
 * indicator, with every access to the cache done under a lock on the instance. QueryTemperature
 * reads the device, Update pushes the cached values to the indicator, and Reset returns them to
 * not-applied and NaN. SetIndicator must be called before ThermometerClicked or Update, which use
 * the indicator directly.
 */
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Test.Operation {
    public class ThermometerCoordinator : SingleAutoRefHolder {
        public ThermometerCoordinator(IThermometer thermometer) : base(thermometer) {
            this.thermometer = thermometer;

            applied = false;
            // NaN marks a reading not yet taken, so Update before QueryTemperature passes NaN
            // rather than zero.
            t1 = double.NaN;
            t2 = double.NaN;
        }

        private IThermometer thermometer;
        private IThermometerIndicator thermometerIndicator;
        private bool applied;
        private double t1;
        private double t2;

        public void SetIndicator(IThermometerIndicator indicator) {
            thermometerIndicator = indicator;
        }

        public void ThermometerClicked() {
            lock(this) {
                if(thermometerIndicator.Applied) {
                    // The mode advances only while the indicator is applied.
                    thermometerIndicator.Mode += 1;
                }
            }
        }

        public void QueryTemperature() {
            lock(this) {
                applied = thermometer.Enabled();
                t1 = thermometer.GetTemperature(1);
                t2 = thermometer.GetTemperature(2);
            }
        }

        public void Update() {
            lock(this) {
                thermometerIndicator.Applied = applied;
                thermometerIndicator.T1 = t1;
                thermometerIndicator.T2 = t2;
            }
        }

        public void Reset() {
            lock(this) {
                applied = false;
                t1 = double.NaN;
                t2 = double.NaN;
            }
        }
    }
}
