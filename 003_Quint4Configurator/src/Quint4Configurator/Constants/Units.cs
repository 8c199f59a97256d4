/*
 * Holds the unit suffix strings for millivolts, volts, milliamps, seconds and percentage as
 * constants.
 */
namespace Quint4Configurator.Constants
{
    class Units
    {
        public const string Millivolts = "mV";
        public const string Volts = "V";
        public const string Milliamps = "mA";
        public const string Seconds = "s";
        public const string Percentage = "%";
    }
}
