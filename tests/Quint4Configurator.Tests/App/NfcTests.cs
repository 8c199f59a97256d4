using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Quint4Configurator.Properties;
using Xunit;

namespace Quint4Configurator.Tests.Droid
{
    // Reading a power supply over NFC into the configuration hub and writing the hub back, run from the start as a
    // user runs them; the devices are copies of stubs/devices.
    [Collection("Mvx")]
    public class NfcTests
    {
        private const string Written = "toast \"The configuration was written to the device.\"";

        // Copies a device of stubs/devices into the phone's data folder; the copy is the device the phone is held to.
        private static string Device(AppPhone phone, string name, [CallerFilePath] string source = "")
        {
            var device = Path.Combine(phone.DataFolder, name);
            File.Copy(Path.Combine(Path.GetDirectoryName(source), "..", "..", "..", "stubs", "devices", name), device);
            return device;
        }

        private static byte[] Memory(string device) =>
            File.ReadAllText(device).Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(b => Convert.ToByte(b, 16)).ToArray();

        [Fact]
        public void ReadShowsTheDeviceInTheHub()
        {
            using (var phone = new AppPhone())
            {
                var hub = phone.Do("tap eula_accept_button", "tap read_nfc_button", "tag " + Device(phone, "2904601.hex"));
                Assert.Contains("Device Mark: =L2+CONV-G2\"", hub);
                Assert.Contains("output_voltage_summary \"Uout: = 27.0 V", hub);
                Assert.Contains("control_input_summary \"PSU on if closed", hub);
                Assert.Contains("signalization_summary \"Out 1: Out digital precondition Pout < 75%", hub);
                Assert.Contains("characteristic_summary \"Hiccup:", hub);
                Assert.Contains("vibration 600 ms", hub);
                Assert.Contains("device_data_serial_number \"2904601022437M1093\"", phone.Do("tap device_data_button"));
            }
        }

        [Fact]
        public void ReadWithNfcOffLeadsToTheSettings()
        {
            using (var phone = new AppPhone())
            {
                var screen = phone.Do("tap eula_accept_button", "nfc off", "tap read_nfc_button");
                Assert.Contains("snackbar \"NFC is switched off. Switch it on to read the device.\" action \"Settings\"", screen);
                phone.Do("snackbar");
                Assert.Contains("intent android.settings.SETTINGS -> phone.settings", phone.Output.ToString());
            }
        }

        [Fact]
        public void ReadRefusesACorruptMemoryAndATagThatIsNoPowerSupplyThenTriesAgain()
        {
            using (var phone = new AppPhone())
            {
                var screen = phone.Do("tap eula_accept_button", "tap read_nfc_button", "tag " + Device(phone, "corrupt.hex"));
                Assert.Contains("readnfc_status \"The device parameters are corrupt.", screen);
                Assert.Contains("readnfc_try_again", screen);
                Assert.Contains("readnfc_status \"No device connected\"", phone.Do("tag " + Device(phone, "blank.hex")));
                Assert.Contains("output_voltage_summary \"Uout: = 25.5 V", phone.Do("tag " + Device(phone, "2904600.hex")));
            }
        }

        [Fact]
        public void WriteCarriesTheHubToTheDevice()
        {
            using (var phone = new AppPhone())
            {
                var device = Device(phone, "2904600.hex");
                phone.Do("tap eula_accept_button", "tap read_nfc_button", "tag " + device, "tap device_data_button");
                phone.Do("type deviceDataFragment_valueDeviceMarking Pump-3", "back");
                Assert.Contains("writenfc_instruction", phone.Do("tap fab"));
                var screen = phone.Do("tag " + device);
                Assert.Contains(Written, screen);
                Assert.Contains("vibration 600 ms", screen);
                Assert.DoesNotContain("writenfc_instruction", screen);
                Assert.Contains("Pump-3", Encoding.ASCII.GetString(Memory(device)));

                phone.Restart();
                Assert.Contains("Device Mark: Pump-3\"", phone.Do("tap read_nfc_button", "tag " + device));
            }
        }

        [Fact]
        public void WriteRefusesAnotherTypeAndALockedDeviceAndLeavesThemUnchanged()
        {
            using (var phone = new AppPhone())
            {
                phone.Do("tap eula_accept_button", "tap read_nfc_button", "tag " + Device(phone, "2904601.hex"), "tap fab");
                var other = Device(phone, "1046800.hex");
                var locked = Device(phone, "2904601-locked.hex");
                var memories = new[] { Memory(other), Memory(locked) };

                var screen = phone.Do("tag " + other);
                Assert.Contains("writenfc_status \"" + PCLRes.TXT_WrongDeviceType + "\"", screen);
                screen = phone.Do("tag " + locked);
                Assert.Contains("writenfc_status \"For access to the password-protected device", screen);
                Assert.Contains("vibration pattern", screen);
                Assert.DoesNotContain(Written, screen);
                Assert.Equal(memories, new[] { Memory(other), Memory(locked) });

                // Back closes the panel, which ends the app's NFC listening (a static flag that outlives this phone).
                Assert.DoesNotContain("writenfc_status", phone.Do("back"));
            }
        }
    }
}
