// Test stand-in of the phone's NFC link: one tag whose memory is a 512-byte array, read and
// written in 4-byte blocks. Present() holds the tag to the phone.
using System;
using System.Collections.Generic;
using Quint4Configurator.Model;
using Quint4Configurator.Services;
using Quint4Configurator.Tools;

namespace Quint4Configurator.Tests.Fakes
{
    public class FakeTag : INfcCommunication
    {
        public byte[] Memory = new byte[512];

        public List<int> WrittenBlocks = new List<int>();

        /// <summary>A block the tag gives no data for: a multi-block read over it fails, a single-block read answers null.</summary>
        public int SilentBlock = -1;

        public event EventHandler NfcTagDetected;

        /// <summary>
        /// A tag holding the image of a catalogue part, built by the library from its factory
        /// configuration; edit changes the configuration before the image is made.
        /// </summary>
        public static FakeTag Holding(string partNumber, Action<PowerSupplyConfigurator> edit = null)
        {
            var configurator = new PowerSupplyConfigurator(new PowerSupplyCommunication(new FakeTag()));
            new ConfigurationManager(new FileHelper(null)).LoadDeviceConfiguration(partNumber, configurator);
            edit?.Invoke(configurator);
            configurator.WriteNfc(true);
            return new FakeTag { Memory = (byte[])configurator.InternalBufferForDebugging.Clone() };
        }

        public void Present()
        {
            NfcTagDetected?.Invoke(this, EventArgs.Empty);
        }

        public byte[] ReadBlock(int address)
        {
            return address == SilentBlock ? null : ReadBlocks(address, 0);
        }

        public byte[] ReadBlocks(int address, int blocks)
        {
            if (SilentBlock >= address && SilentBlock <= address + blocks)
            {
                throw new NfcException(NfcError.GeneralError);
            }

            var data = new byte[(blocks + 1) * 4];
            Buffer.BlockCopy(Memory, address * 4, data, 0, data.Length);
            return data;
        }

        public void WriteBlock(int address, byte[] data)
        {
            Buffer.BlockCopy(data, 0, Memory, address * 4, 4);
            WrittenBlocks.Add(address);
        }

        public byte[] WriteBlocks(int address, int blocks, byte[] data)
        {
            throw new NotSupportedException();
        }

        public void EnableNfc() { }

        public void DisableNfc() { }

        public void DisableNfcListener() { }

        public void Connect() { }

        public void Disconnect() { }

        public bool HasNfcCapabilities() { return true; }

        public bool IsNfcEnabled() { return true; }
    }
}
