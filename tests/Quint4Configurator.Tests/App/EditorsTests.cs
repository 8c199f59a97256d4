using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

namespace Quint4Configurator.Tests.Droid
{
    // The parameter editors of the configuration hub and the factory restore, run from the start as a user runs them.
    [Collection("Mvx")]
    public class EditorsTests
    {
        private const string Hub = "configurationCoordinatorLayout";

        private static string NewConfiguration(AppPhone phone) =>
            phone.Do("tap eula_accept_button", "tap new_configuration_button", "item recyclerview 0");

        // Reads a copy of a device (stubs/devices/2904600.hex); the copy is the device the phone is held to.
        private static string ReadDevice(AppPhone phone, [CallerFilePath] string source = "")
        {
            var device = Path.Combine(phone.DataFolder, "device.hex");
            File.Copy(Path.Combine(Path.GetDirectoryName(source), "..", "..", "..", "stubs", "devices", "2904600.hex"), device);
            return phone.Do("tap eula_accept_button", "tap read_nfc_button", "tag " + device);
        }

        [Fact]
        public void DeviceDataShowsTheDeviceAndStoresTheMarking()
        {
            using (var phone = new AppPhone())
            {
                ReadDevice(phone);
                var data = phone.Do("tap device_data_button");
                Assert.Contains("device_data_serial_number \"2904600032314K4217\"", data);
                Assert.Contains("device_data_date \"Week 14/2023\"", data);
                Assert.Contains("device_data_operating_hours \"123.4\"", data);
                Assert.Contains("deviceDataFragment_valueDeviceMarking \"=A1+CAB3-G1\"", data);
                Assert.Contains("Device Mark: Pump-3\"", phone.Do("type deviceDataFragment_valueDeviceMarking Pump-3", "back"));
            }
        }

        [Fact]
        public void DeviceMarkingRulesKeepTheMarkAndTheSnackbarRestoresIt()
        {
            using (var phone = new AppPhone())
            {
                NewConfiguration(phone);
                phone.Do("tap device_data_button");
                Assert.Contains("error=\"Illegal character", phone.Do("type deviceDataFragment_valueDeviceMarking Pump 3"));
                var tooLong = phone.Do("type deviceDataFragment_valueDeviceMarking " + new string('A', 33), "back");
                Assert.Contains("error=\"The device description should not be longer than 32 characters.\"", tooLong);
                Assert.Contains("snackbar \"Some values are invalid or changed. Restore the previous values and leave?\"", tooLong);
                Assert.Contains("device_data_summary \"QUINT4-PS/1AC/24DC/5\"", phone.Do("snackbar"));
            }
        }

        [Fact]
        public void OutputVoltageEditsAndAWriteCarriesThem()
        {
            using (var phone = new AppPhone())
            {
                ReadDevice(phone);
                var editor = phone.Do("tap output_voltage_button");
                Assert.Contains("OutputVoltage \"25.50\"", editor);
                Assert.Contains("OutputVoltageDrop \"-0.10\" disabled", editor);
                var hub = phone.Do("type OutputVoltage 26.5", "tap supplyFieldDisableSwitch", "tap LogInvertSwitch", "back");
                Assert.Contains("output_voltage_summary \"Uout: = 26.5 V\\nParallel mode:, Button Lock\"", hub);

                // The signalling contact type goes with them.
                phone.Do("tap signalization_button", "select ComboBox_Digital_Type 1", "back", "tap fab", "tag " + Path.Combine(phone.DataFolder, "device.hex"));
                phone.Restart();
                var read = phone.Do("tap read_nfc_button", "tag " + Path.Combine(phone.DataFolder, "device.hex"));
                Assert.Contains("output_voltage_summary \"Uout: = 26.5 V\\nParallel mode:, Button Lock\"", read);
                Assert.Contains("ComboBox_Digital_Type \"Low\"", phone.Do("tap signalization_button"));
            }
        }

        [Fact]
        public void OutputVoltageOutOfRangeOrNotANumberIsRefusedAndTheSnackbarRestores()
        {
            using (var phone = new AppPhone())
            {
                NewConfiguration(phone);
                phone.Do("tap output_voltage_button", "tap OutputDisabled");
                Assert.Contains("error=\"'40' has to be in the range 23.90 - 29.60\"", phone.Do("type OutputVoltage 40"));
                // The refused voltage drop stays unstored input once the voltage is valid again.
                Assert.Contains("error=\"'.' has to be a number\"", phone.Do("type OutputVoltageDrop .", "type OutputVoltage 26"));
                Assert.Contains("snackbar \"Some values are invalid or changed. Discard the changes and leave?\"", phone.Do("back"));
                Assert.Contains("output_voltage_summary \"Uout: = 24.0 V", phone.Do("snackbar"));
            }
        }

        [Fact]
        public void AVoltageDropIsSummarisedInVolts()
        {
            using (var phone = new AppPhone())
            {
                NewConfiguration(phone);
                var hub = phone.Do("tap output_voltage_button", "tap OutputDisabled", "type OutputVoltageDrop 0.3", "back");
                Assert.Contains("output_voltage_summary \"Uout: = 24.0 V\\nVoltage drop: = 0.3 V\"", hub);
            }
        }

        [Fact]
        public void ControlInputStoresTheInputAndTheDelays()
        {
            using (var phone = new AppPhone())
            {
                NewConfiguration(phone);
                var hub = phone.Do("tap control_input_button", "tap powerSwitchOn", "type controlInputFragment_valueOnDelays 2.5",
                    "type controlInputFragment_valueOffDelays 1", "back");
                Assert.Contains("control_input_summary \"PSU on if closed\\nDelay on: = 2.5 s; Delay off: = 1 s\"", hub);
            }
        }

        [Fact]
        public void DelaysKeepTheirRangeAndAreEditableOnlyWhenSpecified()
        {
            using (var phone = new AppPhone())
            {
                NewConfiguration(phone);
                phone.Do("tap control_input_button");
                Assert.Contains("error=\"'13' has to be in the range 0 - 12\"", phone.Do("type controlInputFragment_valueOnDelays 13"));
                Assert.Contains("error=\"'.' has to be a number\"", phone.Do("type controlInputFragment_valueOffDelays ."));
                var off = phone.Do("tap specifyDelaysSwitch");
                Assert.Contains("controlInputFragment_valueOnDelays \"0\" disabled", off);
                Assert.Contains("controlInputFragment_valueOffDelays \"0\" disabled", off);
                Assert.Contains(Hub, phone.Do("back"));
            }
        }

        [Fact]
        public void FuseModeShowsTheTriggerAndTheAbsoluteCurrent()
        {
            using (var phone = new AppPhone())
            {
                Assert.DoesNotContain("menu_restore", NewConfiguration(phone));
                var fuse = phone.Do("tap characteristic_button", "select selectLimitationTypeSpinner 2");
                Assert.DoesNotContain("dynamicBoostSwitch", fuse);
                Assert.Contains("characteristicFragment_valueTriggerTime \"0.1\"", fuse);
                Assert.Contains("characteristicFragment_triggerCurrentAbsolute \"(2.5 A)\"", phone.Do("type characteristicFragment_valueTriggerCurrent 50"));
                Assert.Contains("characteristic_summary \"Fusemode:\\nDelay time: = 2 s, Current: = 50 %", phone.Do("type characteristicFragment_valueTriggerTime 2", "back"));
            }
        }

        [Fact]
        public void FuseModeTriggerRulesAreEnforcedAndTheSnackbarRestoresTheCharacteristic()
        {
            using (var phone = new AppPhone())
            {
                NewConfiguration(phone);
                phone.Do("tap characteristic_button", "select selectLimitationTypeSpinner 2");
                Assert.Contains("error=\"'.' has to be a number\"", phone.Do("type characteristicFragment_valueTriggerTime ."));
                Assert.Contains("error=\"'100' has to be in the range 0.05 - 12.00\"", phone.Do("type characteristicFragment_valueTriggerTime 100"));
                Assert.Contains("error=\"'120' has to be in the range 25 - 100\"", phone.Do("type characteristicFragment_valueTriggerCurrent 120"));
                Assert.Contains("action \"OK\"", phone.Do("back"));
                Assert.Contains("characteristic_summary \"U/I characteristic:", phone.Do("snackbar"));
            }
        }

        [Fact]
        public void SignallingSetsConditionsContactTypeAndAddsOrRemovesTheSecond()
        {
            using (var phone = new AppPhone())
            {
                NewConfiguration(phone);
                // A factory configuration's output 1 has no condition: leaving unchanged asks nothing.
                Assert.Contains(Hub, phone.Do("tap signalization_button", "back"));
                var first = phone.Do("tap signalization_button", "select ComboBox_Digital_First 1", "select ComboBox_Digital_First 0");
                Assert.Contains("editText_DigitalFirst \"90\"", first);
                Assert.DoesNotContain("error", first);
                phone.Do("tap Digital_Add", "select ComboBox_Digital_Second 4", "type editText_DigitalSecond 1000", "select ComboBox_Digital_Type 1");
                Assert.Contains("ComboBox_Digital_Type \"CLOSED\" items: 0 \"CLOSED\", 1 \"OPEN\" disabled",
                    phone.Do("select TabLayout 2", "select ComboBox_Digital_First 5"));
                Assert.Contains("Out 1: Out digital precondition Uout > 90% AND Time < 1000 h", phone.Do("back"));
                var removed = phone.Do("tap signalization_button", "tap Digital_Remove", "back");
                Assert.Contains("Out 1: Out digital precondition Uout > 90%\\n", removed);
            }
        }

        [Fact]
        public void AnalogOut2KeepsStartBelowEndAndItsRange()
        {
            using (var phone = new AppPhone())
            {
                NewConfiguration(phone);
                phone.Do("tap signalization_button", "select TabLayout 1", "type OUT2AnalogStart 20");
                Assert.Contains("error=\"Analog start-value must not be bigger than analog end-value\"", phone.Do("type OUT2AnalogEnd 10"));
                Assert.Contains("error=\"'40' has to be in the range 0 - 32\"", phone.Do("type OUT2AnalogEnd 40"));
                Assert.Contains("Out 2 (4mA - 20mA): Uout  (20 V - 28 V)", phone.Do("type OUT2AnalogEnd 28", "back"));
                Assert.Contains("ComboBox_Digital_First", phone.Do("tap signalization_button", "select TabLayout 1", "select Out2WoCondition 0"));
            }
        }

        [Fact]
        public void RestoreReplacesADevicesValuesWithItsFactoryConfiguration()
        {
            using (var phone = new AppPhone())
            {
                Assert.Contains("menu_restore", ReadDevice(phone));
                phone.Do("tap signalization_button", "select TabLayout 2", "select ComboBox_Digital_First 3", "type editText_DigitalFirst 5", "back");
                var hub = phone.Do("menu menu_restore");
                Assert.Contains("toast \"The factory settings were restored.\"", hub);
                Assert.Contains("device_data_summary \"QUINT4-PS/1AC/24DC/5\"", hub);
                Assert.Contains("output_voltage_summary \"Uout: = 24.0 V", hub);
                Assert.Contains("Delay on: = 0 s", hub);
                Assert.DoesNotContain("editText_DigitalFirst", phone.Do("tap signalization_button", "select TabLayout 2"));
            }
        }
    }
}
