/*
 * Drives the configurator's NFC read, password read and write against a fake tag filled with a
 * catalogue part's image. Each operation is only armed by its call; the work happens when the test
 * presents the tag. The outcome is then read back as traffic light, message and parameter values.
 * Corrupted bytes and a silent block show what a failed read leaves behind. WrittenBlocks and a
 * checksum rebuild show which blocks a write touches and that their checksums match.
 */
using System.Linq;
using Quint4Configurator.Model;
using Quint4Configurator.Properties;
using Quint4Configurator.Services;
using Quint4Configurator.Tests.Fakes;
using Quint4Configurator.Tools;
using Xunit;

namespace Quint4Configurator.Tests.Model
{
    public class NfcImageTests
    {
        /// <summary>
        /// Creates a fresh configurator with no part loaded, bound to the given tag.
        /// </summary>
        private static PowerSupplyConfigurator Phone(FakeTag tag)
        {
            return new PowerSupplyConfigurator(new PowerSupplyCommunication(tag));
        }

        /// <summary>
        /// ReadNfc is called before Present, so the read is pending when the tag-detected event
        /// fires.
        /// </summary>
        private static PowerSupplyConfigurator Read(FakeTag tag)
        {
            var configurator = Phone(tag);
            configurator.ReadNfc();
            tag.Present();
            return configurator;
        }

        [Fact]
        public void ReadsAGoodImage()
        {
            // The serial number is set before the image is built, so reading it back shows that
            // values come from the tag and not from the catalogue.
            var configurator = Read(FakeTag.Holding("2904601", c => c.SetIntValue(Parameters.SerialNumNumber, 1234)));

            Assert.Equal(TrafficLight.Green, configurator.TrafficLight);
            Assert.True(configurator.IsProjectLoaded);
            // 2904601 reads back an output current of 10, against 5 for 2904600 in the last test.
            Assert.Equal(10, configurator.GetIntValue(Parameters.OutputCurrent));
            Assert.Equal(1234, configurator.GetIntValue(Parameters.SerialNumNumber));
        }

        [Theory]
        [InlineData(290, NfcError.ChecksumError)]   // a signal block
        [InlineData(328, NfcError.NoQuint4Device)]  // the production data block
        public void RefusesACorruptImage(int address, NfcError error)
        {
            var tag = FakeTag.Holding("2904601");
            // Flipping one bit is enough, and the error reported depends on the block holding the
            // byte: byte 290 lies in block 72 and byte 328 in block 82.
            tag.Memory[address] ^= 0x01;

            var configurator = Read(tag);

            Assert.Equal(TrafficLight.Red, configurator.TrafficLight);
            Assert.False(configurator.IsProjectLoaded);
            Assert.Equal(new NfcException(error).Message, configurator.Message);
            // A refused read leaves the output current at 0, so nothing from the image is kept.
            Assert.Equal(0, configurator.GetIntValue(Parameters.OutputCurrent));
        }

        [Fact]
        public void RefusesAReadWithABlockTheTagNeverAnswers()
        {
            var tag = FakeTag.Holding("2904601");
            // Block 100 gives no data, so any multi-block read that spans it throws, and that
            // alone fails the read.
            tag.SilentBlock = 100;

            var configurator = Read(tag);

            Assert.Equal(TrafficLight.Red, configurator.TrafficLight);
            Assert.False(configurator.IsProjectLoaded);
        }

        [Fact]
        public void WritesTheUserBlocksWithTheirChecksums()
        {
            var tag = FakeTag.Holding("2904601");
            var configurator = Read(tag);
            configurator.SetIntValue(Parameters.Cu_DeviceMark_01, 'A');

            configurator.WriteNfc();
            tag.Present();

            Assert.Equal(TrafficLight.Green, configurator.TrafficLight);
            // The expected blocks are 64 to 127 except 81 to 84, which makes 60 blocks in
            // ascending order; bytes 324 to 339 are never written.
            Assert.Equal(Enumerable.Range(64, 64).Where(b => b < 81 || b > 84), tag.WrittenBlocks);
            // Byte 448 is the first byte of block 112, where the first device mark character
            // lands.
            Assert.Equal((byte)'A', tag.Memory[448]);
            var rebuilt = (byte[])tag.Memory.Clone();
            // Rebuilding all checksums over a copy and getting identical bytes shows that the
            // written image already held correct checksums.
            new ChecksumCrc().BuildAllChecksums(rebuilt);
            Assert.Equal(rebuilt, tag.Memory);
        }

        [Fact]
        public void WritingTwiceWritesTheSameImage()
        {
            var tag = FakeTag.Holding("2904601");
            var configurator = Read(tag);
            configurator.SetBoolValue(Parameters.Out1InvertVinThreshold, true);

            configurator.WriteNfc();
            tag.Present();
            var first = (byte[])tag.Memory.Clone();
            configurator.WriteNfc();
            tag.Present();

            // Byte 373 carries the inverted threshold flag as 1, and a second write of unchanged
            // settings must leave every byte as it was.
            Assert.Equal(1, first[373]);
            Assert.Equal(first, tag.Memory);
        }

        [Fact]
        public void PasswordReadKeepsTheUserSettingsAndTakesTheDeviceOwnBytes()
        {
            // The tag gets device-owned values (serial number, runtime, lock and password) plus
            // its own device mark, while the phone's configurator holds a different mark.
            var tag = FakeTag.Holding("2904601", c =>
            {
                c.SetIntValue(Parameters.SerialNumNumber, 1234);
                c.SetIntValue(Parameters.LastRuntime, 60);
                c.SetIntValue(Parameters.Lock_Access, 1);
                c.SetIntValue(Parameters.LockPW_1, 'x');
                c.SetIntValue(Parameters.Cu_DeviceMark_01, 'D');
            });
            var configurator = Phone(tag);
            new ConfigurationManager(new FileHelper(null)).LoadDeviceConfiguration("2904601", configurator);
            configurator.SetIntValue(Parameters.Cu_DeviceMark_01, 'U');

            configurator.ReadPasswordNfc();
            tag.Present();

            Assert.Equal(TrafficLight.Green, configurator.TrafficLight);
            // The password read keeps the user's mark 'U' but takes the tag's serial number,
            // runtime, lock and password.
            Assert.Equal('U', configurator.GetIntValue(Parameters.Cu_DeviceMark_01));
            Assert.Equal(1234, configurator.GetIntValue(Parameters.SerialNumNumber));
            Assert.Equal(60, configurator.GetIntValue(Parameters.LastRuntime));
            Assert.True(configurator.GetBoolValue(Parameters.Lock_Access));
            Assert.Equal('x', configurator.GetIntValue(Parameters.LockPW_1));
        }

        [Fact]
        public void WriteAfterAFailedPasswordReadWrites()
        {
            var tag = FakeTag.Holding("2904601");
            // Byte 290 breaks a checksum, so the password read goes red; the write that follows
            // still succeeds.
            tag.Memory[290] ^= 0x01;
            var configurator = Phone(tag);
            new ConfigurationManager(new FileHelper(null)).LoadDeviceConfiguration("2904601", configurator);
            configurator.ReadPasswordNfc();
            tag.Present();
            Assert.Equal(TrafficLight.Red, configurator.TrafficLight);

            configurator.WriteNfc();
            tag.Present();

            Assert.Equal(TrafficLight.Green, configurator.TrafficLight);
            Assert.NotEmpty(tag.WrittenBlocks);
        }

        [Fact]
        public void PasswordReadRefusesAnotherDeviceType()
        {
            var tag = FakeTag.Holding("2904601");
            var configurator = Phone(tag);
            // The phone is loaded as 2904600 while the tag holds 2904601, so the read is refused
            // with the wrong-type message and the phone keeps 2904600's output current of 5.
            new ConfigurationManager(new FileHelper(null)).LoadDeviceConfiguration("2904600", configurator);

            configurator.ReadPasswordNfc();
            tag.Present();

            Assert.Equal(TrafficLight.Red, configurator.TrafficLight);
            Assert.Equal(PCLRes.TXT_WrongDeviceType, configurator.Message);
            Assert.Equal(5, configurator.GetIntValue(Parameters.OutputCurrent));
        }
    }
}
