/*
 * Holds the address map of the unit's 512-byte NFC memory as an array of NfcDataEntry rows and
 * moves that memory between the tag and the rows. ReadNfc, ReadPasswordNfc and WriteNfc only
 * choose a mode and restart tag detection; the work itself runs in the tag-detected handler. That
 * handler either reads through NfcReader, checks the production and full checksums and decodes
 * into the rows, or encodes and serializes the rows, builds checksums and writes through
 * NfcWriter. A password read is different: it reads the tag and merges its device-owned byte
 * ranges into the user's current image before decoding. TrafficLight, Status, Progress and
 * IsProjectLoaded report each step to the UI through change events.
 */
using Quint4Configurator.Properties;
using Quint4Configurator.Tools;
using System;
using System.Linq;
using System.Text;
namespace Quint4Configurator.Model
{
    /// <summary>
    /// Implements IPowerSupplyCommunication as a stateful session object. The mode flags, the Data
    /// table and the Buffer image persist between calls, so one instance serves a sequence of
    /// pairs, each a start call followed by a tag event. The constructor subscribes to the NFC tag
    /// event and to reader and writer progress, and nothing here unsubscribes. Those sources
    /// therefore keep a reference to this instance for as long as they live.
    /// </summary>
    public class PowerSupplyCommunication : IPowerSupplyCommunication
    {
        /// <summary>
        /// Selects the plain-read branch in nfc_NfcTagDetected. ReadNfc sets it and clears
        /// isReadPasswordCommand; ReadPasswordNfc and WriteNfc clear it. The handler tests it
        /// before isReadPasswordCommand, so if both were true the plain read would win and the
        /// password merge would not run.
        /// </summary>
        private bool isReadCommand = false;
        /// <summary>
        /// Selects the password-merge branch in nfc_NfcTagDetected, which is reached only when
        /// isReadCommand is false. Only ReadPasswordNfc sets it. The handler clears it after a
        /// successful merge, and ReadNfc and WriteNfc clear it, so the handler takes the write
        /// branch after WriteNfc even when an earlier password read failed.
        /// </summary>
        private bool isReadPasswordCommand = false;

        /// <summary>
        /// The memory is treated as 128 blocks of BlockSize bytes, so the serialized image is 128 ×
        /// 4 = 512 bytes. Every Address in the table must therefore lie in 0..511, and the last row
        /// sits at 511.
        /// </summary>
        private const int NumberOfBlocks = 128;
        /// <summary>
        /// Bytes per NFC block. VerifyDeviceType divides an address by it to get a block number:
        /// 324 / 4 is block 81, whose first byte is address 324. SerializeToByteStream also uses it
        /// as the size of the spare tail of its scratch buffer.
        /// </summary>
        private const int BlockSize = 4;

        private const int NfcMultiBlockRetries = 5;
        private const int NfcSingleBlockRetries = 5;

        /// <summary>
        /// Source of the tag-detected event and of the enable, disable, connect, disconnect and
        /// single-block read calls used here. The reader and writer built by the short constructor
        /// wrap this same object, so all three talk to one NFC session.
        /// </summary>
        private INfcCommunication nfc;
        /// <summary>
        /// Performs the full-memory read in ReadAll and returns the whole image as a byte array.
        /// Its ProgressChanged is forwarded into Progress by the constructor.
        /// </summary>
        private INfcReader nfcReader;
        /// <summary>
        /// Performs the full-memory write in WriteAll, after the checksums have been built into the
        /// image. Its ProgressChanged is forwarded into Progress as well.
        /// </summary>
        private INfcWriter nfcWriter;

        /// <summary>
        /// Checks two things on an image that has been read: the production-data checksum, and all
        /// block checksums together. It also builds all checksums into an image just before that
        /// image is written.
        /// </summary>
        private ChecksumCrc checksumCrc;

        /// <summary>
        /// Moves values between the table rows and their encoded form. EncodeDataValues runs on
        /// Data before every serialization, and DecodeDataValues fills Data from a byte image after
        /// every successful read or merge.
        /// </summary>
        private NfcDataTranscoder nfcDataTranscoder;
        
        /// <summary>
        /// Backing field for TrafficLight. The code uses Yellow while an operation is pending,
        /// Green after a completed tag operation and Red after any failure; it starts at the enum's
        /// default until the first operation sets it.
        /// </summary>
        private TrafficLight trafficLight;
        /// <summary>
        /// The parameter table built by SetUpDataParameters. Row indexes are fixed positions, and
        /// the serializer walks the rows in index order. Decoding and encoding work on these same
        /// row objects, so replacing the array through the public setter changes what later reads
        /// fill in and what later writes send.
        /// </summary>
        public NfcDataEntry[] Data { get; set; }
        /// <summary>
        /// The last 512-byte image handled. After a plain read it holds the raw tag contents; after
        /// a password read, the merged image; after a write, the serialized image that was handed
        /// to the checksum builder and the writer. It is null when serialization failed and before
        /// any tag operation.
        /// </summary>
        public byte[] Buffer { get; private set; }
        /// <summary>
        /// Every assignment raises TrafficLightChanged, even when the colour does not change, so
        /// listeners can see repeated Yellow or Red notifications. Handlers run synchronously on
        /// the thread doing the assignment; during tag work that is the thread that raised the NFC
        /// tag event.
        /// </summary>
        public TrafficLight TrafficLight
        {
            get { return this.trafficLight; }
            private set
            {
                this.trafficLight = value;
                // The null test is needed because invoking an event delegate that has no
                // subscribers would throw a NullReferenceException. The same pattern guards every
                // change event in this class.
                if (this.TrafficLightChanged != null)
                {
                    this.TrafficLightChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Raised after the field has changed, so subscribers read the new colour through
        /// TrafficLight. The sender is this instance, and the args are always empty.
        /// </summary>
        public event EventHandler TrafficLightChanged;
        /// <summary>
        /// Backing field for IsProjectLoaded. ReadAll sets it true after both checksum checks pass
        /// and false after either one fails; nothing else changes it.
        /// </summary>
        private bool isProjectLoaded;
        /// <summary>
        /// Because ReadAll sets it on every outcome, a failed read after a good one turns it false
        /// and notifies listeners. A failed write leaves it unchanged.
        /// </summary>
        public bool IsProjectLoaded
        {
            get { return this.isProjectLoaded; }
            private set
            {
                this.isProjectLoaded = value;
                if (this.IsProjectLoadedChanged != null)
                {
                    this.IsProjectLoadedChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Raised on each read outcome, including a repeated true after consecutive good reads.
        /// </summary>
        public event EventHandler IsProjectLoadedChanged;
        /// <summary>
        /// The value -1 means idle. ReadAll and WriteAll set 0 when they start and -1 when they
        /// finish normally, and in between they copy in the reader's or writer's progress.
        /// </summary>
        private int progress = -1;
        /// <summary>
        /// Both forwarded reader and writer progress and the start and end values pass through this
        /// setter, so ProgressChanged fires for each step the reader or writer reports.
        /// </summary>
        public int Progress
        {
            get { return this.progress; }
            private set
            {
                this.progress = value;
                if (this.ProgressChanged != null)
                {
                    this.ProgressChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler ProgressChanged;
        /// <summary>
        /// Backing field for Status, a text shown to the user. It holds resource strings while a
        /// step runs, a time-stamped text on success, or the Message of the exception that ended an
        /// operation.
        /// </summary>
        private string status;
        /// <summary>
        /// Each start call, ReadAll and WriteAll overwrite it. The catch blocks then replace any
        /// text set before a throw with the exception's message, so after a failure the last status
        /// is that message.
        /// </summary>
        public string Status
        {
            get { return this.status; }
            private set
            {
                this.status = value;
                if (this.StatusChanged != null)
                {
                    this.StatusChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler StatusChanged;
        /// <summary>
        /// Convenience constructor. It builds the default reader and writer over the same
        /// INfcCommunication and delegates to the full constructor, so the tag event, block reads
        /// and bulk transfers all share one NFC object.
        /// </summary>
        public PowerSupplyCommunication(INfcCommunication nfc)
            : this(nfc, new NfcReader(nfc), new NfcWriter(nfc))
        { }

        /// <summary>
        /// Design Constructor
        /// </summary>
        public PowerSupplyCommunication(INfcCommunication nfc, INfcReader nfcReader, INfcWriter nfcWriter)
        {
            // save the dependencies
            this.nfc = nfc;
            this.nfcReader = nfcReader;
            this.nfcWriter = nfcWriter;
            // initialize the more private stuff
            this.checksumCrc = new ChecksumCrc();
            // The transcoder and the checksum helper are created here rather than passed in, so
            // the full constructor can substitute only the NFC side.
            this.nfcDataTranscoder = new NfcDataTranscoder();
            // join the nfc event
            this.nfc.NfcTagDetected += nfc_NfcTagDetected;
            // join the progress events
            this.nfcReader.ProgressChanged += (s, e) => { this.Progress = this.nfcReader.Progress; };
            // Reader and writer both update the single Progress property. Each tag operation runs
            // only one of them, so their values do not interleave; the password branch, like a
            // plain read, runs only the reader.
            this.nfcWriter.ProgressChanged += (s, e) => { this.Progress = this.nfcWriter.Progress; };
            // setup the data parameters
            this.SetUpDataParameters();
        }

        /// <summary>
        /// Rebuilds Data as 297 rows describing the whole 512-byte memory, discarding any values
        /// held before. Rows with BaseData true cover whole bytes and are the only rows
        /// SerializeToByteStream copies. Rows with BaseData false are bit fields: they reuse the
        /// Address and Bytes of a base row and are located within it by BitPosition and Bits, while
        /// Scaling converts a raw count into Units. Most groups end in a one-byte Checksum row.
        /// Base rows appear in ascending address order, which the serializer depends on, and a row
        /// is identified by its index, not its Name, since many names repeat.
        /// </summary>
        public void SetUpDataParameters()
        {
            // alloc the whole array
            this.Data = new NfcDataEntry[297];
            // NDEF-Messages BASE
            // NDEF_Message - 174 bytes
            this.Data[0] = new NfcDataEntry()
            {
                Name = "NDEF_Message",
                Address = 0,
                Bytes = 174,
                BitPosition = 0,
                Bits = 1392,
                DefaultValue = 0xFF,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Used by NDEF, Eeprom Write-Protected with password, rest filled with 0xFF"
            };
            // NDEF_Terminator_1
            this.Data[1] = new NfcDataEntry()
            {
                Name = "NDEF_Terminator_1",
                Address = 174,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0xFE,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Terminated NDEF-Messages, Allways 0xFE, Eeprom Write-Protected"
            };
            // KMAT_OrderNo - 80 bytes
            this.Data[2] = new NfcDataEntry()
            {
                Name = "KMAT_OrderNo",
                Address = 175,
                Bytes = 80,
                BitPosition = 0,
                Bits = 640,
                DefaultValue = 0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Order no for KMAT article, Eeprom Write-Protected"
            };
            // NDEF_Terminator_2
            this.Data[3] = new NfcDataEntry()
            {
                Name = "NDEF_Terminator_2",
                Address = 255,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0xFE,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Terminated NDEF-Messages, Allways 0xFE, Eeprom Write-Protected"
            };
            // TotalRuntime
            this.Data[4] = new NfcDataEntry()
            {
                Name = "TotalRuntime",
                Address = 256,
                Bytes = 3,
                BitPosition = 0,
                Bits = 24,
                DefaultValue = 0,
                Scaling = 600.0 / 100.0,
                Units = "min",
                BaseData = true,
                Description = "Total operating runtime of PSU"
            };
            // ErrorCollector
            this.Data[5] = new NfcDataEntry()
            {
                Name = "ErrorCollector",
                Address = 259,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Collects errors of PSU"
            };
            //VoutNom
            this.Data[6] = new NfcDataEntry()
            {
                Name = "VoutNom",
                Address = 261,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 8000,
                Scaling = 3,
                Units = "mV",
                BaseData = true,
                Description = "Output voltage modified with buttons"
            };
            //Checksum
            this.Data[7] = new NfcDataEntry()
            {
                Name = "Checksum",
                Address = 263,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x42,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Checksum"
            };
            // LastRuntime
            this.Data[8] = new NfcDataEntry()
            {
                Name = "LastRuntime",
                Address = 264,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0,
                Scaling = 600.0 / 100.0,
                Units = "min",
                BaseData = true,
                Description = "Runtime after switch ON"
            };
            // Spare
            this.Data[9] = new NfcDataEntry()
            {
                Name = "Spare",
                Address = 266,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0,
                Scaling = 1,
                Units = "0",
                BaseData = true,
                Description = "Future use"
            };
            // Checksum
            this.Data[10] = new NfcDataEntry()
            {
                Name = "Checksum",
                Address = 267,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x2b,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Checksum"
            };
            // Umin, Umax at 270, RemoteConfig at 272, Vout at 274 and the checksum at 276 form the
            // group 268..276. Scaling 3 means one raw digit is 3 mV. The Min 7966 and Max 9866
            // bracket Vout's raw default 8000 (0x1F40), which is 24000 mV; on the same scale the
            // limits are 23898 mV and 29598 mV.
            this.Data[11] = new NfcDataEntry()
            {
                Name = "Umin",
                Address = 268,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0xFFFF,  // volatil device
                Scaling = 3,
                Units = "mV",
                Min = 7966,
                Max = 9866,
                BaseData = true,
                Description = "Minimum adjustable output voltage / 0-196V/ [3mV/digit]"
            };
            // Same 2-byte layout, scale and limits as Umin, one word higher. Its default 0 sits at
            // the opposite end of the 16-bit range from Umin's 0xFFFF (65535).
            this.Data[12] = new NfcDataEntry()
            {
                Name = "Umax",
                Address = 270,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0,       // volatil device
                Scaling = 3,
                Units = "mV",
                Min = 7966,
                Max = 9866,
                BaseData = true,
                Description = "Maximum adjustable output voltage / 0-196V/ [3mV/digit]"
            };
            // RemoteConfig is the whole 16-bit word at 272, and the four rows after it are bit
            // fields of that word. SwitchOffDelay uses bits 0..6 and SwitchOnDelay bits 7..13;
            // each has 7 bits, so 0..127 raw, or 0..12.7 s at 0.1 s per digit. RemoteEdge is bit
            // 14 and RemoteEnable bit 15. The default 0x4000 has only bit 14 set, matching
            // RemoteEdge's default 1. A raw SwitchOnDelay of 50 (5.0 s) occupies 50 × 128 = 6400 =
            // 0x1900 of the word, which gives 0x5900 together with the default edge bit.
            this.Data[13] = new NfcDataEntry()
            {
                Name = "RemoteConfig",
                Address = 272,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0x4000,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Remote input configuration"
            };
            // switchOff Delay
            this.Data[14] = new NfcDataEntry()
            {
                Name = "SwitchOffDelay",
                Address = 272,
                Bytes = 2,
                BitPosition = 0,
                Bits = 7,
                DefaultValue = 0,
                Scaling = 0.1,
                Units = "s",
                BaseData = false,
                Description = "Delay to stopPSU operation after Remote OFF\n0-12s / 0.1s/digit"
            };
            // switchOn Delay
            this.Data[15] = new NfcDataEntry()
            {
                Name = "SwitchOnDelay",
                Address = 272,
                Bytes = 2,
                BitPosition = 7,
                Bits = 7,
                DefaultValue = 0,
                Scaling = 0.1,
                Units = "s",
                BaseData = false,
                Description = "Delay to start PSU operation after Remote ON\n0-12s / 0.1s/digit"
            };
            // Remote Edge
            this.Data[16] = new NfcDataEntry()
            {
                Name = "RemoteEdge",
                Address = 272,
                Bytes = 2,
                BitPosition = 14,
                Bits = 1,
                DefaultValue = 0x01,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: PSU is ON when remote input is log. GND\n1: PSU is ON when remote input is not GND"
            };
            // Remote Enable
            this.Data[17] = new NfcDataEntry()
            {
                Name = "RemoteEnable",
                Address = 272,
                Bytes = 2,
                BitPosition = 15,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Remote input of PSU ON/OFF / 0: Disable / 1:Enable"
            };
            // Vout
            this.Data[18] = new NfcDataEntry()
            {
                Name = "Vout",
                Address = 274,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0x1F40,
                Scaling = 3,
                Units = "mV",
                Min = 7966,
                Max = 9866,
                BaseData = true,
                Description = "Output voltage set via NFC"
            };
            // Checksum
            this.Data[19] = new NfcDataEntry()
            {
                Name = "Checksum",
                Address = 276,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x80,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Checksum"
            };
            // CombiEnable
            this.Data[20] = new NfcDataEntry()
            {
                Name = "CombiEnable",
                Address = 277,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "combination inputs enable/disable"
            };
            // CombiEnable/Pout
            this.Data[21] = new NfcDataEntry()
            {
                Name = "Pout",
                Address = 277,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable Pout < Pcomp (Pcomp use extra compare)\n1: Enable / 0: Not enabled"
            };
            // CombiEnable/Vout
            this.Data[22] = new NfcDataEntry()
            {
                Name = "Vout",
                Address = 277,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable Vout < Vcomp (Vcomp use extra compare)\n1: Enable / 0: Not enabled"
            };
            // CombiEnable/Temp
            this.Data[23] = new NfcDataEntry()
            {
                Name = "Temp",
                Address = 277,
                Bytes = 1,
                BitPosition = 2,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable Temp < Tcomp (Tcomp use extra compare)\n1: Enable / 0: Not enabled"
            };
            // CombiEnable/VinOk
            this.Data[24] = new NfcDataEntry()
            {
                Name = "VinOk",
                Address = 277,
                Bytes = 1,
                BitPosition = 3,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable AC input / Vin ok / 1: Enable / 0: Not enabled"
            };
            // CombiEnable/RunTime
            this.Data[25] = new NfcDataEntry()
            {
                Name = "RunTime",
                Address = 277,
                Bytes = 1,
                BitPosition = 4,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable Total Run time counter compare \nRTemp< RTcomp (RTcomp use extra compare)\n1: Enable / 0: Not enabled"
            };
            // CombiEnable/OVP
            this.Data[26] = new NfcDataEntry()
            {
                Name = "Ovp",
                Address = 277,
                Bytes = 1,
                BitPosition = 5,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable OVP / 1: Enable / 0: Not enabled"
            };
            // CombiEnable/AC3
            this.Data[27] = new NfcDataEntry()
            {
                Name = "AC3",
                Address = 277,
                Bytes = 1,
                BitPosition = 6,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "1: Enable signaling 2AC=0/3AC=1; 0: Not enabled"
            };
            // CombiInvert
            this.Data[28] = new NfcDataEntry()
            {
                Name = "CombiInvert",
                Address = 278,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "combination inputs inversion "
            };
            // CombiInvert/Pout
            this.Data[29] = new NfcDataEntry()
            {
                Name = "Pout",
                Address = 278,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Pout / 1: Invert / 0: No invert"
            };
            // CombiInvert/Vout
            this.Data[30] = new NfcDataEntry()
            {
                Name = "Vout",
                Address = 278,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Vout / 1: Invert / 0: No invert"
            };
            // CombiInvert/Temp
            this.Data[31] = new NfcDataEntry()
            {
                Name = "Temp",
                Address = 278,
                Bytes = 1,
                BitPosition = 2,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Temp / 1: Invert / 0: No invert"
            };
            // CombiInvert/VinOk
            this.Data[32] = new NfcDataEntry()
            {
                Name = "VinOk",
                Address = 278,
                Bytes = 1,
                BitPosition = 3,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Vin ok / 1: Invert / 0: No invert"
            };
            // CombiInvert/RunTime
            this.Data[33] = new NfcDataEntry()
            {
                Name = "RunTime",
                Address = 278,
                Bytes = 1,
                BitPosition = 4,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Total run time / 1: Invert limit / 0: No invert"
            };
            // CombiInvert/OVP
            this.Data[34] = new NfcDataEntry()
            {
                Name = "Ovp",
                Address = 278,
                Bytes = 1,
                BitPosition = 5,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "OVP (optional) / 1: Invert / 0: No invert"
            };
            // CombiInvert/AC3
            this.Data[35] = new NfcDataEntry()
            {
                Name = "AC3",
                Address = 278,
                Bytes = 1,
                BitPosition = 6,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "1: Enable signaling 2AC=0/3AC=1; 0: Not enabled"
            };
            // CombiInvert/Total
            this.Data[36] = new NfcDataEntry()
            {
                Name = "Total",
                Address = 278,
                Bytes = 1,
                BitPosition = 7,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Inverts total combination output\n0: No inversion / 1: Inversion"
            };
            // CombiConnect
            this.Data[37] = new NfcDataEntry()
            {
                Name = "CombiConnect",
                Address = 279,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "combination inputs logic"
            };
            // CombiConnect/Pout
            this.Data[38] = new NfcDataEntry()
            {
                Name = "Pout",
                Address = 279,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Pout / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/Vout
            this.Data[39] = new NfcDataEntry()
            {
                Name = "Vout",
                Address = 279,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Vout / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/Temp
            this.Data[40] = new NfcDataEntry()
            {
                Name = "Temp",
                Address = 279,
                Bytes = 1,
                BitPosition = 2,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Temp / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/VinOk
            this.Data[41] = new NfcDataEntry()
            {
                Name = "VinOk",
                Address = 279,
                Bytes = 1,
                BitPosition = 3,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Vin ok / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/RunTime
            this.Data[42] = new NfcDataEntry()
            {
                Name = "RunTime",
                Address = 279,
                Bytes = 1,
                BitPosition = 4,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Total run time / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/OVP
            this.Data[43] = new NfcDataEntry()
            {
                Name = "Ovp",
                Address = 279,
                Bytes = 1,
                BitPosition = 5,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "OVP (optional) / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/AC3
            this.Data[44] = new NfcDataEntry()
            {
                Name = "AC3",
                Address = 279,
                Bytes = 1,
                BitPosition = 6,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "1: Enable signaling 2AC=0/3AC=1; 0: Not enabled"
            };
            // LimitVout
            this.Data[45] = new NfcDataEntry()
            {
                Name = "LimitVout",
                Address = 280,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0x5A,
                Scaling = 0.097656,
                Units = "%",
                BaseData = true,
                Description = "Out1 threshold according % Vout 25%....150% implemented"
            };
            // Out1 power threshold. A scaling of 0.097656 % per digit makes raw 1024 about 99.9997
            // %. The default 0x64 (100 raw) is therefore about 9.77 %, and LimitVout's default
            // 0x5A (90 raw) about 8.79 %. By the same factor, the 5..200 % in the description
            // spans about 51 to 2048 raw, which fits in the 2-byte field.
            this.Data[46] = new NfcDataEntry()
            {
                Name = "LimitPout",
                Address = 282,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0x64,
                Scaling = 0.097656,
                Units = "%",
                BaseData = true,
                Description = "Out1 threshold according % Pout 5%...200% implemented"
            };
            // LimitTotRuntime
            this.Data[47] = new NfcDataEntry()
            {
                Name = "LimitTotRuntime",
                Address = 284,
                Bytes = 3,
                BitPosition = 0,
                Bits = 24,
                DefaultValue = 0,
                Scaling = 1,
                Units = "min",
                BaseData = true,
                Description = "Limit for compare of total run time, same resolution as total run time"
            };
            // LimitTemp
            this.Data[48] = new NfcDataEntry()
            {
                Name = "LimitTemp",
                Address = 287,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "°C",
                BaseData = true,
                Description = "Limit for compare of temperature -40°C-127°C / 1°C/digit"
            };
            // Closes the Out1 group 277..287. The Out2 group 289..300 and the Out3 group 301..312
            // repeat its layout 12 bytes higher each time with identical defaults, so all three
            // checksum rows carry the same default. The groups reuse names such as Pout, LimitTemp
            // and Vout, and Vout also names the 2-byte setting at 274. A lookup by Name with
            // FirstOrDefault, as VerifyDeviceType does for PsuType, therefore returns only the
            // first match; rows in these groups are told apart by index or address.
            this.Data[49] = new NfcDataEntry()
            {
                Name = "Checksum",
                Address = 288,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0xC3,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Checksum"
            };
            // CombiEnable
            this.Data[50] = new NfcDataEntry()
            {
                Name = "CombiEnable",
                Address = 289,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "combination inputs enable/disable"
            };
            // CombiEnable/Pout
            this.Data[51] = new NfcDataEntry()
            {
                Name = "Pout",
                Address = 289,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable Pout < Pcomp (Pcomp use extra compare)\n1: Enable / 0: Not enabled"
            };
            // CombiEnable/Vout
            this.Data[52] = new NfcDataEntry()
            {
                Name = "Vout",
                Address = 289,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable Vout < Vcomp (Vcomp use extra compare)\n1: Enable / 0: Not enabled"
            };
            // CombiEnable/Temp
            this.Data[53] = new NfcDataEntry()
            {
                Name = "Temp",
                Address = 289,
                Bytes = 1,
                BitPosition = 2,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable Temp < Tcomp (Tcomp use extra compare)\n1: Enable / 0: Not enabled"
            };
            // CombiEnable/VinOk
            this.Data[54] = new NfcDataEntry()
            {
                Name = "VinOk",
                Address = 289,
                Bytes = 1,
                BitPosition = 3,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable AC input / Vin ok / 1: Enable / 0: Not enabled"
            };
            // CombiEnable/RunTime
            this.Data[55] = new NfcDataEntry()
            {
                Name = "RunTime",
                Address = 289,
                Bytes = 1,
                BitPosition = 4,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable Total Run time counter compare \nRTemp< RTcomp (RTcomp use extra compare)\n1: Enable / 0: Not enabled"
            };
            // CombiEnable/OVP
            this.Data[56] = new NfcDataEntry()
            {
                Name = "Ovp",
                Address = 289,
                Bytes = 1,
                BitPosition = 5,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable OVP / 1: Enable / 0: Not enabled"
            };
            // CombiEnable/AC3
            this.Data[57] = new NfcDataEntry()
            {
                Name = "AC3",
                Address = 289,
                Bytes = 1,
                BitPosition = 6,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "1: Enable signaling 2AC=0/3AC=1; 0: Not enabled"
            };
            // CombiInvert
            this.Data[58] = new NfcDataEntry()
            {
                Name = "CombiInvert",
                Address = 290,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "combination inputs inversion "
            };
            // CombiInvert/Pout
            this.Data[59] = new NfcDataEntry()
            {
                Name = "Pout",
                Address = 290,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Pout / 1: Invert / 0: No invert"
            };
            // CombiInvert/Vout
            this.Data[60] = new NfcDataEntry()
            {
                Name = "Vout",
                Address = 290,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Vout / 1: Invert / 0: No invert"
            };
            // CombiInvert/Temp
            this.Data[61] = new NfcDataEntry()
            {
                Name = "Temp",
                Address = 290,
                Bytes = 1,
                BitPosition = 2,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Temp / 1: Invert / 0: No invert"
            };
            // CombiInvert/VinOk
            this.Data[62] = new NfcDataEntry()
            {
                Name = "VinOk",
                Address = 290,
                Bytes = 1,
                BitPosition = 3,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Vin ok / 1: Invert / 0: No invert"
            };
            // CombiInvert/RunTime
            this.Data[63] = new NfcDataEntry()
            {
                Name = "RunTime",
                Address = 290,
                Bytes = 1,
                BitPosition = 4,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Total run time / 1: Invert limit / 0: No invert"
            };
            // CombiInvert/OVP
            this.Data[64] = new NfcDataEntry()
            {
                Name = "Ovp",
                Address = 290,
                Bytes = 1,
                BitPosition = 5,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "OVP (optional) / 1: Invert / 0: No invert"
            };
            // CombiInvert/AC3
            this.Data[65] = new NfcDataEntry()
            {
                Name = "AC3",
                Address = 290,
                Bytes = 1,
                BitPosition = 6,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "1: Enable signaling 2AC=0/3AC=1; 0: Not enabled"
            };
            // CombiInvert/Total
            this.Data[66] = new NfcDataEntry()
            {
                Name = "Total",
                Address = 290,
                Bytes = 1,
                BitPosition = 7,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Inverts total combination output\n0: No inversion / 1: Inversion"
            };
            // CombiConnect
            this.Data[67] = new NfcDataEntry()
            {
                Name = "CombiConnect",
                Address = 291,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "combination inputs logic"
            };
            // CombiConnect/Pout
            this.Data[68] = new NfcDataEntry()
            {
                Name = "Pout",
                Address = 291,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Pout / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/Vout
            this.Data[69] = new NfcDataEntry()
            {
                Name = "Vout",
                Address = 291,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Vout / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/Temp
            this.Data[70] = new NfcDataEntry()
            {
                Name = "Temp",
                Address = 291,
                Bytes = 1,
                BitPosition = 2,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Temp / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/VinOk
            this.Data[71] = new NfcDataEntry()
            {
                Name = "VinOk",
                Address = 291,
                Bytes = 1,
                BitPosition = 3,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Vin ok / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/RunTime
            this.Data[72] = new NfcDataEntry()
            {
                Name = "RunTime",
                Address = 291,
                Bytes = 1,
                BitPosition = 4,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Total run time / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/OVP
            this.Data[73] = new NfcDataEntry()
            {
                Name = "Ovp",
                Address = 291,
                Bytes = 1,
                BitPosition = 5,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "OVP (optional) / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/AC3
            this.Data[74] = new NfcDataEntry()
            {
                Name = "AC3",
                Address = 291,
                Bytes = 1,
                BitPosition = 6,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "1: Enable signaling 2AC=0/3AC=1; 0: Not enabled"
            };
            // LimitVout
            this.Data[75] = new NfcDataEntry()
            {
                Name = "LimitVout",
                Address = 292,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0x5A,
                Scaling = 0.097656,
                Units = "%",
                BaseData = true,
                Description = "Out2 threshold according % Vout 25%....150% implemented"
            };
            // LimitPout
            this.Data[76] = new NfcDataEntry()
            {
                Name = "LimitPout",
                Address = 294,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0x64,
                Scaling = 0.097656,
                Units = "%",
                BaseData = true,
                Description = "Out2 threshold according % Pout 5%...200% implemented"
            };
            // LimitTotRuntime
            this.Data[77] = new NfcDataEntry()
            {
                Name = "LimitTotRuntime",
                Address = 296,
                Bytes = 3,
                BitPosition = 0,
                Bits = 24,
                DefaultValue = 0,
                Scaling = 1,
                Units = "min",
                BaseData = true,
                Description = "Limit for compare of total run time, same resolution as total run time"
            };
            // LimitTemp
            this.Data[78] = new NfcDataEntry()
            {
                Name = "LimitTemp",
                Address = 299,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "°C",
                BaseData = true,
                Description = "Limit for compare of temperature -40°C-127°C / 1°C/digit"
            };
            // Checksum
            this.Data[79] = new NfcDataEntry()
            {
                Name = "Checksum",
                Address = 300,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0xC3,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Checksum"
            };
            // CombiEnable
            this.Data[80] = new NfcDataEntry()
            {
                Name = "CombiEnable",
                Address = 301,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "combination inputs enable/disable"
            };
            // CombiEnable/Pout
            this.Data[81] = new NfcDataEntry()
            {
                Name = "Pout",
                Address = 301,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable Pout < Pcomp (Pcomp use extra compare)\n1: Enable / 0: Not enabled"
            };
            // CombiEnable/Vout
            this.Data[82] = new NfcDataEntry()
            {
                Name = "Vout",
                Address = 301,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable Vout < Vcomp (Vcomp use extra compare)\n1: Enable / 0: Not enabled"
            };
            // CombiEnable/Temp
            this.Data[83] = new NfcDataEntry()
            {
                Name = "Temp",
                Address = 301,
                Bytes = 1,
                BitPosition = 2,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable Temp < Tcomp (Tcomp use extra compare)\n1: Enable / 0: Not enabled"
            };
            // CombiEnable/VinOk
            this.Data[84] = new NfcDataEntry()
            {
                Name = "VinOk",
                Address = 301,
                Bytes = 1,
                BitPosition = 3,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable AC input / Vin ok / 1: Enable / 0: Not enabled"
            };
            // CombiEnable/RunTime
            this.Data[85] = new NfcDataEntry()
            {
                Name = "RunTime",
                Address = 301,
                Bytes = 1,
                BitPosition = 4,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable Total Run time counter compare \nRTemp< RTcomp (RTcomp use extra compare)\n1: Enable / 0: Not enabled"
            };
            // CombiEnable/OVP
            this.Data[86] = new NfcDataEntry()
            {
                Name = "Ovp",
                Address = 301,
                Bytes = 1,
                BitPosition = 5,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Enable OVP / 1: Enable / 0: Not enabled"
            };
            // CombiEnable/AC3
            this.Data[87] = new NfcDataEntry()
            {
                Name = "AC3",
                Address = 301,
                Bytes = 1,
                BitPosition = 6,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "1: Enable signaling 2AC=0/3AC=1; 0: Not enabled"
            };
            // CombiInvert
            this.Data[88] = new NfcDataEntry()
            {
                Name = "CombiInvert",
                Address = 302,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "combination inputs inversion "
            };
            // CombiInvert/Pout
            this.Data[89] = new NfcDataEntry()
            {
                Name = "Pout",
                Address = 302,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Pout / 1: Invert / 0: No invert"
            };
            // CombiInvert/Vout
            this.Data[90] = new NfcDataEntry()
            {
                Name = "Vout",
                Address = 302,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Vout / 1: Invert / 0: No invert"
            };
            // CombiInvert/Temp
            this.Data[91] = new NfcDataEntry()
            {
                Name = "Temp",
                Address = 302,
                Bytes = 1,
                BitPosition = 2,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Temp / 1: Invert / 0: No invert"
            };
            // CombiInvert/VinOk
            this.Data[92] = new NfcDataEntry()
            {
                Name = "VinOk",
                Address = 302,
                Bytes = 1,
                BitPosition = 3,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Vin ok / 1: Invert / 0: No invert"
            };
            // CombiInvert/RunTime
            this.Data[93] = new NfcDataEntry()
            {
                Name = "RunTime",
                Address = 302,
                Bytes = 1,
                BitPosition = 4,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Total run time / 1: Invert limit / 0: No invert"
            };
            // CombiInvert/OVP
            this.Data[94] = new NfcDataEntry()
            {
                Name = "Ovp",
                Address = 302,
                Bytes = 1,
                BitPosition = 5,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "OVP (optional) / 1: Invert / 0: No invert"
            };
            // CombiInvert/AC3
            this.Data[95] = new NfcDataEntry()
            {
                Name = "AC3",
                Address = 302,
                Bytes = 1,
                BitPosition = 6,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "1: Enable signaling 2AC=0/3AC=1; 0: Not enabled"
            };
            // CombiInvert/Total
            this.Data[96] = new NfcDataEntry()
            {
                Name = "Total",
                Address = 302,
                Bytes = 1,
                BitPosition = 7,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Inverts total combination output\n0: No inversion / 1: Inversion"
            };
            // CombiConnect
            this.Data[97] = new NfcDataEntry()
            {
                Name = "CombiConnect",
                Address = 303,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "combination inputs logic"
            };
            // CombiConnect/Pout
            this.Data[98] = new NfcDataEntry()
            {
                Name = "Pout",
                Address = 303,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Pout / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/Vout
            this.Data[99] = new NfcDataEntry()
            {
                Name = "Vout",
                Address = 303,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Vout / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/Temp
            this.Data[100] = new NfcDataEntry()
            {
                Name = "Temp",
                Address = 303,
                Bytes = 1,
                BitPosition = 2,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Temp / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/VinOk
            this.Data[101] = new NfcDataEntry()
            {
                Name = "VinOk",
                Address = 303,
                Bytes = 1,
                BitPosition = 3,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Vin ok / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/RunTime
            this.Data[102] = new NfcDataEntry()
            {
                Name = "RunTime",
                Address = 303,
                Bytes = 1,
                BitPosition = 4,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Total run time / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/OVP
            this.Data[103] = new NfcDataEntry()
            {
                Name = "Ovp",
                Address = 303,
                Bytes = 1,
                BitPosition = 5,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "OVP (optional) / 0: Logical OR / 1: Logical AND"
            };
            // CombiConnect/AC3
            this.Data[104] = new NfcDataEntry()
            {
                Name = "AC3",
                Address = 303,
                Bytes = 1,
                BitPosition = 6,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "1: Enable signaling 2AC=0/3AC=1; 0: Not enabled"
            };
            // LimitVout
            this.Data[105] = new NfcDataEntry()
            {
                Name = "LimitVout",
                Address = 304,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0x5A,
                Scaling = 0.097656,
                Units = "%",
                BaseData = true,
                Description = "Out3 threshold according % Vout 25%....150% implemented"
            };
            // LimitPout
            this.Data[106] = new NfcDataEntry()
            {
                Name = "LimitPout",
                Address = 306,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0x64,
                Scaling = 0.097656,
                Units = "%",
                BaseData = true,
                Description = "Out2 threshold according % Pout 5%...200% implemented"
            };
            // LimitTotRuntime
            this.Data[107] = new NfcDataEntry()
            {
                Name = "LimitTotRuntime",
                Address = 308,
                Bytes = 3,
                BitPosition = 0,
                Bits = 24,
                DefaultValue = 0,
                Scaling = 1,
                Units = "min",
                BaseData = true,
                Description = "Limit for compare of total run time, same resolution as total run time"
            };
            // LimitTemp
            this.Data[108] = new NfcDataEntry()
            {
                Name = "LimitTemp",
                Address = 311,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "°C",
                BaseData = true,
                Description = "Limit for compare of temperature -40°C-127°C / 1°C/digit"
            };
            // Checksum
            this.Data[109] = new NfcDataEntry()
            {
                Name = "Checksum",
                Address = 312,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0xC3,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Checksum"
            };


            // FuncSelect
            this.Data[110] = new NfcDataEntry()
            {
                Name = "FuncSelect",
                Address = 313,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Out2 functionality selection"
            };
            // FuncSelect / Routing
            this.Data[111] = new NfcDataEntry()
            {
                Name = "Routing",
                Address = 313,
                Bytes = 1,
                BitPosition = 0,
                Bits = 7,
                DefaultValue = 0,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Route internal signals to OUT2\nWhen analog output is selected:\n(*) 0: Use Vout / 1: Use Iout / 2: Use Pout / 16: Use temp\nWhen digital output is selected: Not used"
            };
            // FuncSelect / Control
            this.Data[112] = new NfcDataEntry()
            {
                Name = "Control",
                Address = 313,
                Bytes = 1,
                BitPosition = 7,
                Bits = 1,
                DefaultValue = 0,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: analog output / 1: digital output"
            };
            // AnalogOffset
            this.Data[113] = new NfcDataEntry()
            {
                Name = "AnalogOffset",
                Address = 314,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Out2 analog offset"
            };
            // AnalogGain
            this.Data[114] = new NfcDataEntry()
            {
                Name = "AnalogGain",
                Address = 316,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Out2 analog gain"
            };
            // Checksum
            this.Data[115] = new NfcDataEntry()
            {
                Name = "Checksum",
                Address = 318,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x39,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Checksum"
            };
            // PSU MODE BASE



            this.Data[116] = new NfcDataEntry()
            {
                Name = "Output Voltage Drop",
                Address = 319,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0x53,
                Scaling = 3,
                Units = "mV",
                BaseData = true,
                Description = "Output voltage drop (no / nominal load) +250mV-500mV / [3mV/digit]"
            };
            //IOUT characteristic code
            this.Data[117] = new NfcDataEntry()
            {
                Name = "IoutCharacteristic",
                Address = 321,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x16,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "(*)Allowed values: 0x10,0x14,0x16,0x17,0x20,0x24,0x30,0x34,0x40,0x44,0x46"
            };
            // SFB ON/OFF
            this.Data[118] = new NfcDataEntry()
            {
                Name = "Sfb",
                Address = 321,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "SFB 1: ON / 0:OFF"
            };
            // Extra Boost ON/OFF
            this.Data[119] = new NfcDataEntry()
            {
                Name = "ExtraBoost",
                Address = 321,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x01,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Extra Boost 1: ON / 0:OFF"
            };
            // Power Boost ON/OFF
            this.Data[120] = new NfcDataEntry()
            {
                Name = "PowerBoost",
                Address = 321,
                Bytes = 1,
                BitPosition = 2,
                Bits = 1,
                DefaultValue = 0x01,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Power Boost 1: ON / 0:OFF"
            };
            // Spare
            this.Data[121] = new NfcDataEntry()
            {
                Name = "Spare",
                Address = 321,
                Bytes = 1,
                BitPosition = 3,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "not used"
            };
            // Mode takes bits 4..6 of byte 321, above Sfb, ExtraBoost, PowerBoost and Spare in
            // bits 0..3; no row covers bit 7. The base row's default 0x16 is the sum of these
            // rows' defaults: Mode 1 shifted by 4 gives 0x10, PowerBoost at bit 2 gives 0x04,
            // ExtraBoost at bit 1 gives 0x02, and Sfb and Spare are 0. Three bits allow raw 0..7,
            // of which the description names 1..4.
            this.Data[122] = new NfcDataEntry()
            {
                Name = "Mode",
                Address = 321,
                Bytes = 1,
                BitPosition = 4,
                Bits = 3,
                DefaultValue = 0x01,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "1 = UiCharacteristic, 2 = FuseMode, 3 = FoldbackMode, 4 = Hiccup smart"
            };
            // Fuse mode timer
            this.Data[123] = new NfcDataEntry()
            {
                Name = "TFuseMax",
                Address = 322,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 50,
                Units = "ms",
                BaseData = true,
                Description = "Timer for fuse mode 0-12s = 0-240"
            };
            // Checksum
            this.Data[124] = new NfcDataEntry()
            {
                Name = "Checksum",
                Address = 323,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x3E,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Checksum"
            };
            // PSU TYPE INFORMATION
            // PSU type
            this.Data[125] = new NfcDataEntry()
            {
                Name = "PsuType",
                Address = 324,
                Bytes = 3,
                BitPosition = 0,
                Bits = 24,
                DefaultValue = 0x0400000, //00000100...
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "PsuType"
            };
            // Output current
            this.Data[126] = new NfcDataEntry()
            {
                Name = "OutputCurrent",
                Address = 324,
                Bytes = 3,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0,
                Scaling = 0.5,
                Units = "A",
                BaseData = false,
                Description = "(byte 0) One bit = 0.5A, this means 0…128A range"
            };
            // Output voltage
            this.Data[127] = new NfcDataEntry()
            {
                Name = "OutputVoltage",
                Address = 324,
                Bytes = 3,
                BitPosition = 8,
                Bits = 4,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "(byte 1, bits 0..3) 1: 12V / 2: 24V / 4: 48V / 7: 110V / 15: special variant"
            };
            // Input voltage
            this.Data[128] = new NfcDataEntry()
            {
                Name = "InputVoltage",
                Address = 324,
                Bytes = 3,
                BitPosition = 12,
                Bits = 4,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "(byte 1, bits 4..7) 0: 1AC / 1: 3AC / 2: DC low range <350V\n3: DC high range >350V; 4-14: Wide range / 15: special variant"
            };
            // Variants
            this.Data[129] = new NfcDataEntry()
            {
                Name = "Variants",
                Address = 324,
                Bytes = 3,
                BitPosition = 16,
                Bits = 4,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "(byte 2, bits 0..3) 0: Basic PSU / 1: CO PSU / 8…15 Brandlabel"
            };
            // Family
            this.Data[130] = new NfcDataEntry()
            {
                Name = "Family",
                Address = 324,
                Bytes = 3,
                BitPosition = 20,
                Bits = 3,
                DefaultValue = 0x4,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "(byte 2, bits 4..6) 0bx100 xxxx = QUINT4; others free"
            };
            // PSU Serialno (Letters)
            this.Data[131] = new NfcDataEntry()
            {
                Name = "SerialNumCharacter",
                Address = 327,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Serial number Letter T= 0x54 = 84  or U = 0x55 = 85"
            };
            // PSU Serialno (Numbers)
            this.Data[132] = new NfcDataEntry()
            {
                Name = "SerialNumNumber",
                Address = 328,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Serial number Number per week"
            };
            // Part of the 16-byte record 324..339, which CopyDeviceData always takes from the tag
            // in a password read; after such a read, the values shown for this record are the
            // tag's, not the user's. The PsuType word at 324 before it splits into OutputCurrent
            // (bits 0..7, 0.5 A per digit, so raw 48 is 24 A), OutputVoltage (8..11), InputVoltage
            // (12..15), Variants (16..19) and Family (20..22). Its default 0x400000 has only bit
            // 22 set, which reads as Family = 4.
            this.Data[133] = new NfcDataEntry()
            {
                Name = "PsuRev",
                Address = 330,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Written during production / 0-255"
            };
            // One byte for the week of the production date code. The year follows as its own row
            // at 332, so the two bytes the description calls one date code are modelled as two
            // separate one-byte rows, each 0..255.
            this.Data[134] = new NfcDataEntry()
            {
                Name = "ProdDateCodeWeek",
                Address = 331,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "byte 0 week, byte 1 year / 0-255 per byte"
            };
            // Year byte of the date code. After it come two 3-byte spare rows at 333 and 336 and
            // the record checksum at 339, which is the last byte CopyDeviceData copies from the
            // tag.
            this.Data[135] = new NfcDataEntry()
            {
                Name = "ProdDateCodeYear",
                Address = 332,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "byte 0 week, byte 1 year / 0-255 per byte"
            };
            // Spare Area
            this.Data[136] = new NfcDataEntry()
            {
                Name = "Spare1",
                Address = 333,
                Bytes = 3,
                BitPosition = 0,
                Bits = 24,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Future use"
            };
            // Spare Area
            this.Data[137] = new NfcDataEntry()
            {
                Name = "Spare2",
                Address = 336,
                Bytes = 3,
                BitPosition = 0,
                Bits = 24,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Future use"
            };
            // Checksum
            this.Data[138] = new NfcDataEntry()
            {
                Name = "Checksum",
                Address = 339,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x6B,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Checksum"
            };
            // OPTIONS
            // NFC settings
            // NFC settings 340
            this.Data[139] = new NfcDataEntry()
            {
                Name = "Command",
                Address = 340,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Refer to bit positions below"
            };
            // NFC settings 340/WriteNfcData
            this.Data[140] = new NfcDataEntry()
            {
                Name = "WriteNfcData",
                Address = 340,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "1: Write NFC data into internal EEPROM of PSU / 0: No write"
            };
            // NFC settings 340/ResetTotalRuntime
            this.Data[141] = new NfcDataEntry()
            {
                Name = "ResetTotalRuntime",
                Address = 340,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "1: Reset total runtime counter / 0:No reset\nCan be done together with WriteNfcData "
            };
            // NFC settings 340/Spare
            this.Data[142] = new NfcDataEntry()
            {
                Name = "Spare",
                Address = 340,
                Bytes = 1,
                BitPosition = 2,
                Bits = 2,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "not used"
            };
            // NFC settings 340/Status
            this.Data[143] = new NfcDataEntry()
            {
                Name = "Status",
                Address = 340,
                Bytes = 1,
                BitPosition = 4,
                Bits = 4,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Read 0x5: New NFC data is checked and will be used\nRead 0xA: Only flash defaults are used\nRead 0xD: Internal EEPROM error\nRead 0xE: NFC data failure; Internal data is used\nRead 0xF: EEPROM error, no EEPROM"
            };
            // Checksum
            this.Data[144] = new NfcDataEntry()
            {
                Name = "Checksum",
                Address = 341,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0xF3,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Checksum"
            };
            // EEPROM Error map generic 342
            this.Data[145] = new NfcDataEntry()
            {
                Name = "NfcEepromError",
                Address = 342,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Marks single data areas of NFC EEPROM"
            };
            // EEPROM Error map specific 342/PsuModifiedData1
            this.Data[146] = new NfcDataEntry()
            {
                Name = "PsuModifiedData1",
                Address = 342,
                Bytes = 2,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 342/PsuModifiedData2
            this.Data[147] = new NfcDataEntry()
            {
                Name = "PsuModifiedData2",
                Address = 342,
                Bytes = 2,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 342/PotiInputSet
            this.Data[148] = new NfcDataEntry()
            {
                Name = "PotiInputSet",
                Address = 342,
                Bytes = 2,
                BitPosition = 2,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 342/Out1Parameter
            this.Data[149] = new NfcDataEntry()
            {
                Name = "Out1Parameter",
                Address = 342,
                Bytes = 2,
                BitPosition = 3,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 342/Out2Parameter
            this.Data[150] = new NfcDataEntry()
            {
                Name = "Out2Parameter",
                Address = 342,
                Bytes = 2,
                BitPosition = 4,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 342/Out3Parameter
            this.Data[151] = new NfcDataEntry()
            {
                Name = "Out3Parameter",
                Address = 342,
                Bytes = 2,
                BitPosition = 5,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 342/Out2AnalogFunction
            this.Data[152] = new NfcDataEntry()
            {
                Name = "Out2AnalogFunction",
                Address = 342,
                Bytes = 2,
                BitPosition = 6,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 342/OutputCharacter
            this.Data[153] = new NfcDataEntry()
            {
                Name = "OutputCharacter",
                Address = 342,
                Bytes = 2,
                BitPosition = 7,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 342/ProductionData
            this.Data[154] = new NfcDataEntry()
            {
                Name = "ProductionData",
                Address = 342,
                Bytes = 2,
                BitPosition = 8,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 342/NfcCommand
            this.Data[155] = new NfcDataEntry()
            {
                Name = "NfcCommand",
                Address = 342,
                Bytes = 2,
                BitPosition = 9,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 342/ErrorData
            this.Data[156] = new NfcDataEntry()
            {
                Name = "ErrorData",
                Address = 342,
                Bytes = 2,
                BitPosition = 10,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 342/FutureUse1
            this.Data[157] = new NfcDataEntry()
            {
                Name = "FutureUse1",
                Address = 342,
                Bytes = 2,
                BitPosition = 11,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 342/FutureUse2
            this.Data[158] = new NfcDataEntry()
            {
                Name = "FutureUse2",
                Address = 342,
                Bytes = 2,
                BitPosition = 12,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 342/FutureUse3
            this.Data[159] = new NfcDataEntry()
            {
                Name = "FutureUse3",
                Address = 342,
                Bytes = 2,
                BitPosition = 13,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 342/FutureUse4
            this.Data[160] = new NfcDataEntry()
            {
                Name = "FutureUse4",
                Address = 342,
                Bytes = 2,
                BitPosition = 14,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 342/DeltaInternal
            this.Data[161] = new NfcDataEntry()
            {
                Name = "DeltaInternal",
                Address = 342,
                Bytes = 2,
                BitPosition = 15,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // Internal EEPROM Error map generic 344
            this.Data[162] = new NfcDataEntry()
            {
                Name = "InternalEepromError",
                Address = 344,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Mark single data areas of internal EEPROM"
            };
            // Internal EEPROM Error map specific 344/PsuModifiedData1
            this.Data[163] = new NfcDataEntry()
            {
                Name = "PsuModifiedData1",
                Address = 344,
                Bytes = 2,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 344/PsuModifiedData2
            this.Data[164] = new NfcDataEntry()
            {
                Name = "PsuModifiedData2",
                Address = 344,
                Bytes = 2,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 344/PotiInputSet
            this.Data[165] = new NfcDataEntry()
            {
                Name = "PotiInputSet",
                Address = 344,
                Bytes = 2,
                BitPosition = 2,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 344/Out1Parameter
            this.Data[166] = new NfcDataEntry()
            {
                Name = "Out1Parameter",
                Address = 344,
                Bytes = 2,
                BitPosition = 3,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 344/Out2Parameter
            this.Data[167] = new NfcDataEntry()
            {
                Name = "Out2Parameter",
                Address = 344,
                Bytes = 2,
                BitPosition = 4,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 344/Out3Parameter
            this.Data[168] = new NfcDataEntry()
            {
                Name = "Out3Parameter",
                Address = 344,
                Bytes = 2,
                BitPosition = 5,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 344/Out2AnalogFunction
            this.Data[169] = new NfcDataEntry()
            {
                Name = "Out2AnalogFunction",
                Address = 344,
                Bytes = 2,
                BitPosition = 6,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 344/OutputCharacter
            this.Data[170] = new NfcDataEntry()
            {
                Name = "OutputCharacter",
                Address = 344,
                Bytes = 2,
                BitPosition = 7,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 344/ProductionData
            this.Data[171] = new NfcDataEntry()
            {
                Name = "ProductionData",
                Address = 344,
                Bytes = 2,
                BitPosition = 8,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 344/NfcStatus
            this.Data[172] = new NfcDataEntry()
            {
                Name = "NfcStatus",
                Address = 344,
                Bytes = 2,
                BitPosition = 9,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 344/EepromError
            this.Data[173] = new NfcDataEntry()
            {
                Name = "EepromError",
                Address = 344,
                Bytes = 2,
                BitPosition = 10,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 344/FutureUse1
            this.Data[174] = new NfcDataEntry()
            {
                Name = "FutureUse1",
                Address = 344,
                Bytes = 2,
                BitPosition = 11,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 344/FutureUse2
            this.Data[175] = new NfcDataEntry()
            {
                Name = "FutureUse2",
                Address = 344,
                Bytes = 2,
                BitPosition = 12,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 344/FutureUse3
            this.Data[176] = new NfcDataEntry()
            {
                Name = "FutureUse3",
                Address = 344,
                Bytes = 2,
                BitPosition = 13,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 344/FutureUse4
            this.Data[177] = new NfcDataEntry()
            {
                Name = "FutureUse4",
                Address = 344,
                Bytes = 2,
                BitPosition = 14,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // EEPROM Error map specific 344/DeltaInternal
            this.Data[178] = new NfcDataEntry()
            {
                Name = "DeltaInternal",
                Address = 344,
                Bytes = 2,
                BitPosition = 15,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // Checksum
            this.Data[179] = new NfcDataEntry()
            {
                Name = "Checksum",
                Address = 346,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0xD1,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Checksum"
            };
            //  Trigger Factor for Fuse Mode Timer 347
            this.Data[180] = new NfcDataEntry()
            {
                Name = "FuseTriggerFactor",
                Address = 347,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "%",
                BaseData = true,
                Description = "Factor to reduce trigger level of fuse mode timer from P-FuseMax 25….100[1%]"
            };

            // Special Functions 348
            this.Data[181] = new NfcDataEntry()
            {
                Name = "Activation",
                Address = 348,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "E.g. switch on/off Voltage drop"
            };
            // Special Functions 348/VoltageDropActivation
            this.Data[182] = new NfcDataEntry()
            {
                Name = "VoltageDropActivation",
                Address = 348,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "1: SW voltage drop on / 0:off "
            };
            // Special Functions 348/FusePowerReference
            this.Data[183] = new NfcDataEntry()
            {
                Name = "FusePowerReference",
                Address = 348,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "1: Fusemode Power Reference is derated power; 0: No dearting"
            };
            // Special Functions 348/FutureUse1
            this.Data[184] = new NfcDataEntry()
            {
                Name = "FutureUse1",
                Address = 348,
                Bytes = 1,
                BitPosition = 2,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // Special Functions 348/FutureUse2
            this.Data[185] = new NfcDataEntry()
            {
                Name = "FutureUse2",
                Address = 348,
                Bytes = 1,
                BitPosition = 3,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // Special Functions 348/FutureUse3
            this.Data[186] = new NfcDataEntry()
            {
                Name = "FutureUse3",
                Address = 348,
                Bytes = 1,
                BitPosition = 4,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "0: valid / 1: invalid"
            };
            // Special Functions 348/Out1PoutIoutUser
            this.Data[187] = new NfcDataEntry()
            {
                Name = "Out1PoutIoutUser",
                Address = 348,
                Bytes = 1,
                BitPosition = 5,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Only PC-Software: Out1 EnablePout is 0:Pout / 1:Iout"
            };
            // Special Functions 348/Out2PoutIoutUser
            this.Data[188] = new NfcDataEntry()
            {
                Name = "Out2PoutIoutUser",
                Address = 348,
                Bytes = 1,
                BitPosition = 6,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Only PC-Software: Out2 EnablePout is 0:Pout / 1:Iout"
            };
            // Special Functions 348/Out3PoutIoutUser
            this.Data[189] = new NfcDataEntry()
            {
                Name = "Out3PoutIoutUser",
                Address = 348,
                Bytes = 1,
                BitPosition = 7,
                Bits = 1,
                DefaultValue = 0x00,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Only PC-Software: Out3 EnablePout is 0:Pout / 1:Iout"
            };
            // FuceModeVoltageDrop 349
            this.Data[190] = new NfcDataEntry()
            {
                Name = "FuseModeVoltTrg",
                Address = 349,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "FuseModeVolt_Factor"
            };
            // FuceModeVoltageDrop 351
            this.Data[191] = new NfcDataEntry()
            {
                Name = "FuseModeVoltTim",
                Address = 351,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "FuseModeVolt_Timer"
            };
            // Future use generic 353
            this.Data[192] = new NfcDataEntry()
            {
                Name = "",
                Address = 353,
                Bytes = 4,
                BitPosition = 0,
                Bits = 32,
                DefaultValue = 0,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Future use"
            };
            // Checksum
            this.Data[193] = new NfcDataEntry()
            {
                Name = "Checksum",
                Address = 357,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0xEF,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Checksum"
            };
            // FW-Version packetwise 358
            this.Data[194] = new NfcDataEntry()
            {
                Name = "FWVersionMajor",
                Address = 358,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Major firmware packet version number"
            };
            // FW-Version packetwise 359
            this.Data[195] = new NfcDataEntry()
            {
                Name = "FWVersionMinor",
                Address = 359,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Minor firmware packet version number"
            };
            // FW-Version packetwise 360
            this.Data[196] = new NfcDataEntry()
            {
                Name = "FWVersionBugfix",
                Address = 360,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Bugfix firmware packet version number"
            };
            // FW-Version packetwise 361
            this.Data[197] = new NfcDataEntry()
            {
                Name = "FWVersionBuild",
                Address = 361,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Build firmware packet version number"
            };
            // Checksum
            this.Data[198] = new NfcDataEntry()
            {
                Name = "Checksum",
                Address = 362,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x1E,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Checksum"
            };
            // FW-Version packetwise 363
            this.Data[199] = new NfcDataEntry()
            {
                Name = "",
                Address = 363,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0, // zero => constant
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Future use"
            };
            // Lock function
            this.Data[200] = new NfcDataEntry()
            {
                Name = "LockPW_1",
                Address = 364,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "User password to enable/disable nfc lock / char 1/6"
            };
            // Lock function
            this.Data[201] = new NfcDataEntry()
            {
                Name = "LockPW_2",
                Address = 365,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "User password to enable/disable nfc lock / char 2/6"
            };
            // Lock function
            this.Data[202] = new NfcDataEntry()
            {
                Name = "LockPW_3",
                Address = 366,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "User password to enable/disable nfc lock / char 3/6"
            };
            // Lock function
            this.Data[203] = new NfcDataEntry()
            {
                Name = "LockPW_4",
                Address = 367,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "User password to enable/disable nfc lock / char 4/6"
            };
            // Lock function
            this.Data[204] = new NfcDataEntry()
            {
                Name = "LockPW_5",
                Address = 368,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "User password to enable/disable nfc lock / char 5/6"
            };
            // Lock function
            this.Data[205] = new NfcDataEntry()
            {
                Name = "LockPW_6",
                Address = 369,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "User password to enable/disable nfc lock / char 6/6"
            };
            // Lock function
            this.Data[206] = new NfcDataEntry()
            {
                Name = "Lock_Access",
                Address = 370,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "0x01: NFC write lock; 0x00 NFC write enabled"
            };
            // Checksum
            this.Data[207] = new NfcDataEntry()
            {
                Name = "Checksum",
                Address = 371,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x44,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Checksum"
            };
            // Input threshold
            this.Data[208] = new NfcDataEntry()
            {
                Name = "Out1EnableVinThreshold",
                Address = 372,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "1: Enable Vin < VinTreshold signalization; 0: Not enabled; LSB"
            };
            // Bit 1 of byte 372, beside the Vin-threshold enable in bit 0. The Out1 signal block
            // is 372..376: enable byte, invert byte, connect byte, then a 2-byte threshold
            // voltage.
            this.Data[209] = new NfcDataEntry()
            {
                Name = "Out1EnableOvpAux",
                Address = 372,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "1: Enable OVP-Aux signal; 0: Not enabled"
            };
            // Threshold invert
            this.Data[210] = new NfcDataEntry()
            {
                Name = "Out1InvertVinThreshold",
                Address = 373,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "1: Invert Vin < VinTreshold signalization; 0: No invert; LSB"
            };
            // Second of the two bits used in the Out1 invert byte 373. Bits 2..7 of that byte are
            // not described by any row.
            this.Data[211] = new NfcDataEntry()
            {
                Name = "Out1InvertOvpAux",
                Address = 373,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "1: Invert OVP-Aux signal; 0: No invert"
            };
            // Threshold combination
            this.Data[212] = new NfcDataEntry()
            {
                Name = "Out1ConnectVinThreshold",
                Address = 374,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Vin < VinTreshold signal / 0: Log. OR / 1: Log. AND "
            };
            // Bit 1 of the Out1 connect byte 374, where 0 selects OR and 1 selects AND for the
            // OVP-Aux signal. The threshold that follows at 375 is a 2-byte value at 3 mV per
            // digit. Its default 0x1F40 (8000 raw) is 24000 mV, the same raw default as Vout at
            // 274.
            this.Data[213] = new NfcDataEntry()
            {
                Name = "Out1ConnectOvpAux",
                Address = 374,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "OVP-Aux signal / 0: Log. OR / 1: Log. AND"
            };
            // Threshold value
            this.Data[214] = new NfcDataEntry()
            {
                Name = "Out1VinTresVolt",
                Address = 375,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0x1F40,
                Scaling = 3,
                Units = "mV",
                BaseData = true,
                Description = "Out1 input threshold voltage"
            };
            // Input threshold
            this.Data[215] = new NfcDataEntry()
            {
                Name = "Out2EnableVinThreshold",
                Address = 377,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "1: Enable Vin < VinTreshold signalization; 0: Not enabled; LSB"
            };
            // The Out2 signal block 377..381 is laid out exactly like Out1's 372..376, five bytes
            // higher: enable at 377, invert at 378, connect at 379 and threshold voltage at
            // 380..381. This row is bit 1 of the enable byte.
            this.Data[216] = new NfcDataEntry()
            {
                Name = "Out2EnableOvpAux",
                Address = 377,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "1: Enable OVP-Aux signal; 0: Not enabled"
            };
            // Threshold invert
            this.Data[217] = new NfcDataEntry()
            {
                Name = "Out2InvertVinThreshold",
                Address = 378,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "1: Invert Vin < VinTreshold signalization; 0: No invert; LSB"
            };
            // Bit 1 of the Out2 invert byte 378, the counterpart of Out1InvertOvpAux at 373.
            this.Data[218] = new NfcDataEntry()
            {
                Name = "Out2InvertOvpAux",
                Address = 378,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "1: Invert OVP-Aux signal; 0: No invert"
            };
            // Threshold combination
            this.Data[219] = new NfcDataEntry()
            {
                Name = "Out2ConnectVinThreshold",
                Address = 379,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Vin < VinTreshold signal / 0: Log. OR / 1: Log. AND "
            };
            // Bit 1 of the Out2 connect byte 379. The Out2 threshold at 380 uses the same 3 mV
            // scaling and raw default 8000 as Out1's.
            this.Data[220] = new NfcDataEntry()
            {
                Name = "Out2ConnectOvpAux",
                Address = 379,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "OVP-Aux signal / 0: Log. OR / 1: Log. AND"
            };
            // Threshold value
            this.Data[221] = new NfcDataEntry()
            {
                Name = "Out2VinTresVolt",
                Address = 380,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0x1F40,
                Scaling = 3,
                Units = "mV",
                BaseData = true,
                Description = "Out1 input threshold voltage"
            };
            // Input threshold
            this.Data[222] = new NfcDataEntry()
            {
                Name = "Out3EnableVinThreshold",
                Address = 382,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "1: Enable Vin < VinTreshold signalization; 0: Not enabled; LSB"
            };
            // The Out3 signal block 382..386 follows five bytes after Out2's, in the same order:
            // enable, invert, connect, threshold. This row is bit 1 of enable byte 382.
            this.Data[223] = new NfcDataEntry()
            {
                Name = "Out3EnableOvpAux",
                Address = 382,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "1: Enable OVP-Aux signal; 0: Not enabled"
            };
            // Threshold invert
            this.Data[224] = new NfcDataEntry()
            {
                Name = "Out3InvertVinThreshold",
                Address = 383,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "1: Invert Vin < VinTreshold signalization; 0: No invert; LSB"
            };
            // Bit 1 of the Out3 invert byte 383; as in Out1 and Out2, only bits 0 and 1 of this
            // byte have rows.
            this.Data[225] = new NfcDataEntry()
            {
                Name = "Out3InvertOvpAux",
                Address = 383,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "1: Invert OVP-Aux signal; 0: No invert"
            };
            // Threshold combination
            this.Data[226] = new NfcDataEntry()
            {
                Name = "Out3ConnectVinThreshold",
                Address = 384,
                Bytes = 1,
                BitPosition = 0,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Vin < VinTreshold signal / 0: Log. OR / 1: Log. AND "
            };
            // Bit 1 of the Out3 connect byte 384. After the Out3 threshold at 385 the table ends
            // with an 8-byte reserved row at 387, a checksum at 395, 51 reserved bytes at 396, a
            // checksum at 447, 63 one-byte Cu_DeviceMark rows at 448..510 and a final checksum at
            // 511. The reserved rows and the checksums at 395, 447 and 511 have BaseData false, so
            // the serializer writes no bytes for them itself.
            this.Data[227] = new NfcDataEntry()
            {
                Name = "Out3ConnectOvpAux",
                Address = 384,
                Bytes = 1,
                BitPosition = 1,
                Bits = 1,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "OVP-Aux signal / 0: Log. OR / 1: Log. AND"
            };
            // Threshold value
            this.Data[228] = new NfcDataEntry()
            {
                Name = "Out3VinTresVolt",
                Address = 385,
                Bytes = 2,
                BitPosition = 0,
                Bits = 16,
                DefaultValue = 0x1F40,
                Scaling = 3,
                Units = "mV",
                BaseData = true,
                Description = "Out1 input threshold voltage"
            };
            // Future use generic 387
            this.Data[229] = new NfcDataEntry()
            {
                Name = "FutureUse",
                Address = 387,
                Bytes = 8,
                BitPosition = 0,
                Bits = 64,
                DefaultValue = 0,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Future use"
            };
            // Checksum
            this.Data[230] = new NfcDataEntry()
            {
                Name = "Checksum",
                Address = 395,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x88,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Checksum"
            };
            // Future use 396
            this.Data[231] = new NfcDataEntry()
            {
                Name = "",
                Address = 396,
                Bytes = 51,
                BitPosition = 0,
                Bits = 408,
                DefaultValue = 0,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "All reserved Do not use"
            };
            // Checksum
            this.Data[232] = new NfcDataEntry()
            {
                Name = "Checksum",
                Address = 447,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x90,
                Scaling = 1,
                Units = "",
                BaseData = false,
                Description = "Checksum"
            };
            // EEPROM Block 448 to 511 CU Data Area
            // User area 448
            this.Data[233] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_01",
                Address = 448,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 01"
            };
            // User area 449
            this.Data[234] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_02",
                Address = 449,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 02"
            };
            // User area 450
            this.Data[235] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_03",
                Address = 450,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 03"
            };
            // User area 451
            this.Data[236] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_04",
                Address = 451,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 04"
            };
            // User area 452
            this.Data[237] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_05",
                Address = 452,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 05"
            };
            // User area 453
            this.Data[238] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_06",
                Address = 453,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 06"
            };
            // User area 454
            this.Data[239] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_07",
                Address = 454,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 07"
            };
            // User area 455
            this.Data[240] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_08",
                Address = 455,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 08"
            };
            // User area 456
            this.Data[241] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_09",
                Address = 456,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 09"
            };
            // User area 457
            this.Data[242] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_10",
                Address = 457,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 10"
            };
            // User area 458
            this.Data[243] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_11",
                Address = 458,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 11"
            };
            // User area 459
            this.Data[244] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_12",
                Address = 459,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 12"
            };
            // User area 460
            this.Data[245] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_13",
                Address = 460,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 13"
            };
            // User area 461
            this.Data[246] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_14",
                Address = 461,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 14"
            };
            // User area 462
            this.Data[247] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_15",
                Address = 462,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 15"
            };
            // User area 463
            this.Data[248] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_16",
                Address = 463,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 16"
            };
            // User area 464
            this.Data[249] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_17",
                Address = 464,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 17"
            };
            // User area 465
            this.Data[250] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_18",
                Address = 465,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 18"
            };
            // User area 466
            this.Data[251] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_19",
                Address = 466,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 19"
            };
            // User area 467
            this.Data[252] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_20",
                Address = 467,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 20"
            };
            // User area 468
            this.Data[253] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_21",
                Address = 468,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 21"
            };
            // User area 469
            this.Data[254] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_22",
                Address = 469,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 22"
            };
            // User area 470
            this.Data[255] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_23",
                Address = 470,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 23"
            };
            // User area 471
            this.Data[256] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_24",
                Address = 471,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 24"
            };
            // User area 472
            this.Data[257] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_25",
                Address = 472,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 25"
            };
            // User area 473
            this.Data[258] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_26",
                Address = 473,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 26"
            };
            // User area 474
            this.Data[259] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_27",
                Address = 474,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 27"
            };
            // User area 475
            this.Data[260] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_28",
                Address = 475,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 28"
            };
            // User area 476
            this.Data[261] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_29",
                Address = 476,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 29"
            };
            // User area 477
            this.Data[262] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_30",
                Address = 477,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 20"
            };
            // User area 478
            this.Data[263] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_31",
                Address = 478,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 31"
            };
            // User area 479
            this.Data[264] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_32",
                Address = 479,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 32"
            };
            // User area 480
            this.Data[265] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_33",
                Address = 480,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 33"
            };
            // User area 481
            this.Data[266] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_34",
                Address = 481,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 34"
            };
            // User area 482
            this.Data[267] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_35",
                Address = 482,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 35"
            };
            // User area 483
            this.Data[268] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_36",
                Address = 483,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 36"
            };
            // User area 484
            this.Data[269] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_37",
                Address = 484,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 37"
            };
            // User area 485
            this.Data[270] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_38",
                Address = 485,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 38"
            };
            // User area 486
            this.Data[271] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_39",
                Address = 486,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 39"
            };
            // User area 487
            this.Data[272] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_40",
                Address = 487,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 40"
            };
            // User area 488
            this.Data[273] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_41",
                Address = 488,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 41"
            };
            // User area 489
            this.Data[274] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_42",
                Address = 489,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 42"
            };
            // User area 490
            this.Data[275] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_43",
                Address = 490,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 43"
            };
            // User area 491
            this.Data[276] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_44",
                Address = 491,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 44"
            };
            // User area 492
            this.Data[277] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_45",
                Address = 492,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 45"
            };
            // User area 493
            this.Data[278] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_46",
                Address = 493,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 46"
            };
            // User area 494
            this.Data[279] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_47",
                Address = 494,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 47"
            };
            // User area 495
            this.Data[280] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_48",
                Address = 495,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 48"
            };
            // User area 496
            this.Data[281] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_49",
                Address = 496,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 49"
            };
            // User area 497
            this.Data[282] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_50",
                Address = 497,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 50"
            };
            // User area 498
            this.Data[283] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_51",
                Address = 498,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 51"
            };
            // User area 499
            this.Data[284] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_52",
                Address = 499,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 52"
            };
            // User area 500
            this.Data[285] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_53",
                Address = 500,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 53"
            };
            // User area 501
            this.Data[286] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_54",
                Address = 501,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 54"
            };
            // User area 502
            this.Data[287] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_55",
                Address = 502,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 55"
            };
            // User area 503
            this.Data[288] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_56",
                Address = 503,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 56"
            };
            // User area 504
            this.Data[289] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_57",
                Address = 504,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 57"
            };
            // User area 505
            this.Data[290] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_58",
                Address = 505,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 58"
            };
            // User area 506
            this.Data[291] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_59",
                Address = 506,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 59"
            };
            // User area 507
            this.Data[292] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_60",
                Address = 507,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 60"
            };
            // User area 508
            this.Data[293] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_61",
                Address = 508,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 61"
            };
            // User area 509
            this.Data[294] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_62",
                Address = 509,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 62"
            };
            // User area 510
            this.Data[295] = new NfcDataEntry()
            {
                Name = "Cu_DeviceMark_63",
                Address = 510,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0x0,
                Scaling = 1,
                Units = "",
                BaseData = true,
                Description = "Device Mark 63"
            };

            // Block checksum
            this.Data[296] = new NfcDataEntry()
            {
                Name = "Checksum",
                Address = 511,
                Bytes = 1,
                BitPosition = 0,
                Bits = 8,
                DefaultValue = 0xFF,
                Scaling = 2,
                Units = "",
                BaseData = false,
                Description = "Checksum"
            };
        }
        /// <summary>
        /// reads all values from power supply unit 
        /// </summary>			
        public void ReadNfc()
        {
            // Reads nothing by itself. It sets the pending colour and status, selects the read
            // branch and restarts detection, so the next tag event runs ReadAll and decodes the
            // result into Data.
            this.TrafficLight = TrafficLight.Yellow;
            this.Status = PCLRes.TXT_SearchNFC; // Suche NFC Transponder.....
            this.isReadCommand = true;
            // Clearing the password flag keeps an earlier password read that never reached a tag
            // from running in its place, even though the handler tests the plain-read flag first.
            this.isReadPasswordCommand = false;
            try
            {
                // Detection is stopped and started again so that the next tag event is handled
                // with the flags just set. The handler itself turns detection off and leaves it
                // off, so each start call arms it again.
                this.nfc.DisableNfc();
                this.nfc.EnableNfc();
            }
            catch (NfcException ex)
            {
                // On failure to restart detection, Status shows the exception's message and the
                // light turns red before anything else happens.
                this.Status = ex.Message;
                this.TrafficLight = TrafficLight.Red;
                // Unlike ReadPasswordNfc and WriteNfc, this method then throws a new NfcException
                // that carries only ex.Status. The caller sees the failure, but not the original
                // stack or message.
                throw new NfcException(ex.Status);
            }
        }
        /// <summary>
        /// Starts a password read. The start sequence is the same as ReadNfc's, but the tag handler
        /// will keep the user's current settings and merge into them the tag's device-owned bytes,
        /// plus its lock bytes when the tag is locked.
        /// </summary>
        public void ReadPasswordNfc()
        {
            this.TrafficLight = TrafficLight.Yellow;
            this.Status = PCLRes.TXT_SearchNFC; // Suche NFC Transponder.....
            // isReadCommand must also be false for this mode to be reached, because the handler
            // tests that flag first.
            this.isReadPasswordCommand = true;
            this.isReadCommand = false;
            try
            {
                this.nfc.DisableNfc();
                this.nfc.EnableNfc();
            }
            catch (NfcException ex)
            {
                // Failures are reported only through Status and the red light. No exception
                // reaches the caller, and the password flag stays set.
                this.Status = ex.Message;
                this.TrafficLight = TrafficLight.Red;
            }

        }

        /// <summary>
        /// Writes all values to the nfc of the power supply unit
        /// </summary>
        public void WriteNfc()
        {
            // Arms a write, so the next tag event serializes Data, builds checksums and writes all
            // 512 bytes. Both flags are cleared here, so the write branch runs even after a
            // password read that failed and left its flag set.
            this.TrafficLight = TrafficLight.Yellow;
            this.Status = PCLRes.TXT_SearchNFC; // Suche NFC Transponder.....
            this.isReadCommand = false;
            this.isReadPasswordCommand = false;
            try
            {
                this.nfc.DisableNfc();
                this.nfc.EnableNfc();
            }
            catch (NfcException ex)
            {
                // As in ReadPasswordNfc, a failure to restart detection is reported without
                // throwing, and the mode flags keep the values set above.
                this.Status = ex.Message;
                this.TrafficLight = TrafficLight.Red;
            }
        }

        /// <summary>
        /// Called from within NfcCommunication whenever a power supply unit is detected
        /// </summary>
        private void nfc_NfcTagDetected(object sender, EventArgs e)
        {
            // Runs all tag work for the mode chosen by the last start call. The light goes yellow
            // first; green at the end therefore means that connect, the chosen branch and
            // disconnect all completed.
            this.TrafficLight = TrafficLight.Yellow;
            try
            {
                // Detection is stopped before connecting, and nothing in this handler turns it
                // back on. One start call therefore yields at most one handled tag, and the next
                // ReadNfc, ReadPasswordNfc or WriteNfc call enables detection again.
                this.nfc.DisableNfc();
                this.nfc.Connect();
                if (this.isReadCommand)
                {
                    // Plain read. ReadAll returns only after the production and full checksum
                    // checks pass, so Data is decoded only from an image that passed them. On
                    // failure ReadAll throws, and Data keeps its previous values.
                    this.Buffer = this.ReadAll();
                    // Decoding overwrites the table values from the tag image, so any edits still
                    // held in Data are replaced by what the tag holds.
                    this.nfcDataTranscoder.DecodeDataValues(this.Buffer, this.Data);
                }
                else if (this.isReadPasswordCommand)
                {
                    // Receives the tag's contents, while this.Buffer holds the user's current
                    // settings serialized. The merge copies selected ranges from the first into
                    // the second.
                    byte[] buffer;
                    // Saved and put back after the merge, so the user's value survives the read;
                    // ReadAll leaves KMAT_OrderString alone during a password read, so a read that
                    // fails keeps it too.
                    string tmpOrderNr = this.KMAT_OrderString;

                    // Encoding and serializing happen before ReadAll, while Data still holds the
                    // user's values rather than the tag's, so this.Buffer captures the user's
                    // settings.
                    this.nfcDataTranscoder.EncodeDataValues(this.Data);
                    this.Buffer = SerializeToByteStream(this.Data);
                    // Encoding leaves each byte in all rows at its address; decoding gives them their own bits back.
                    this.nfcDataTranscoder.DecodeDataValues(this.Buffer, this.Data);

                    // ReadAll also enforces both checksum checks on the tag contents. If either
                    // fails it throws before any merging, leaving Data and the password flag
                    // untouched.
                    buffer = this.ReadAll();

                    // Compares the tag's PsuType bytes with the user's image and throws
                    // WrongDeviceType if they do not match. Settings prepared for one device type
                    // are therefore not merged with another type's data.
                    this.VerifyDeviceType(this.Buffer);

                    // Lock bytes are merged first, then the device-owned ranges. The two methods
                    // touch disjoint ranges, 364..371 against 256..267 and 324..339, so swapping
                    // their order would not change the result.
                    this.CopyDeviceDataPassword(buffer, this.Buffer);
                    this.CopyDeviceData(buffer, this.Buffer);

                    // The inequality test only avoids assigning an equal string; either way,
                    // KMAT_OrderString ends up equal to the value saved before ReadAll.
                    if (tmpOrderNr != this.KMAT_OrderString)
                    {
                        this.KMAT_OrderString = tmpOrderNr;
                    }

                    // Decoding the merged image updates Data to show the user's settings together
                    // with the tag's runtime, production and, when the tag is locked, lock values.
                    this.nfcDataTranscoder.DecodeDataValues(this.Buffer, this.Data);

                    // Cleared only on success. After a failed password read the flag is still set
                    // when the next start call comes, and only ReadNfc, WriteNfc or a later
                    // successful merge clears it.
                    this.isReadPasswordCommand = false;
                }
                else
                {
                    // Write branch. Data is encoded and serialized afresh for this tag, so edits
                    // made after the last read are written. A null image from serialization
                    // throws.
                    this.nfcDataTranscoder.EncodeDataValues(this.Data);
                    this.Buffer = SerializeToByteStream(this.Data);
                    // Encoding leaves each byte in all rows at its address; decoding gives them their own bits back.
                    this.nfcDataTranscoder.DecodeDataValues(this.Buffer, this.Data);
                    this.WriteAll(this.Buffer);
                }
                // Disconnect and the NfcTagDetected event are reached here only if the branch
                // completed. Any exception jumps straight to the catch blocks, which disconnect
                // too, so listeners of NfcTagDetected hear only about successful tag operations.
                this.nfc.Disconnect();
                if (this.NfcTagDetected != null)
                {
                    // The outer event is raised with the original event args, after Disconnect and
                    // before the light turns green.
                    this.NfcTagDetected(this, e);
                }
                // Green is set last, after the outer event handlers have run, so a handler that
                // reads TrafficLight during NfcTagDetected still sees yellow.
                this.TrafficLight = TrafficLight.Green;
            }
            catch (NfcException ex)
            {
                // C# requires this NfcException catch to come before the general Exception catch.
                // Both do the same thing: the light turns red, Status is replaced by the
                // exception's message, overwriting whatever status ReadAll or WriteAll set, and
                // the tag is disconnected. Nothing is rethrown, so the tag event source never sees
                // a failure.
                this.TrafficLight = TrafficLight.Red;
                this.Status = ex.Message;
                this.nfc.Disconnect();
            }
            catch (Exception ex)
            {
                // Covers every other exception, such as one from the transcoder or from indexing
                // an image, with the same red light, message and disconnect.
                this.TrafficLight = TrafficLight.Red;
                this.Status = ex.Message;
                this.nfc.Disconnect();
            }
        }
        /// <summary>
        /// Writes all values to the nfc of the power supply unit
        /// </summary>
        public void WriteNfcWithoutTagDetection()
        {
            // Writes the current Data at once to a tag assumed to be present, without restarting
            // detection and without touching the mode flags. NfcTagDetected is not raised. Any
            // failure, including a null image from serialization, ends as a red light and the
            // exception's message.
            this.TrafficLight = TrafficLight.Yellow;
            try
            {
                // Detection is disabled before connecting, as in the tag handler, and it stays
                // disabled afterwards.
                this.nfc.DisableNfc();
                this.nfc.Connect();

                // Encoding runs right before serialization, so the image reflects Data exactly as
                // it is at the moment of the call.
                this.nfcDataTranscoder.EncodeDataValues(this.Data);
                this.Buffer = SerializeToByteStream(this.Data);
                // Encoding leaves each byte in all rows at its address; decoding gives them their own bits back.
                this.nfcDataTranscoder.DecodeDataValues(this.Buffer, this.Data);

                this.WriteAll(this.Buffer);

                // If the write throws, the catch below disconnects, just as in the tag handler.
                this.nfc.Disconnect();

                this.TrafficLight = TrafficLight.Green;
            }
            catch (Exception ex)
            {
                this.TrafficLight = TrafficLight.Red;
                this.Status = ex.Message;
                this.nfc.Disconnect();
            }
        }
        /// <summary>
        /// Reads the PsuType bytes straight from the tag and compares them with the same bytes of
        /// buffer, which is the user's serialized image. Bytes 0 and 1 (the current code and the
        /// byte holding the output and input voltage nibbles) must match exactly. Byte 2 is
        /// compared only by its low nibble, the Variants field, using the compatibility rule below.
        /// Any mismatch throws NfcException with WrongDeviceType.
        /// </summary>
        private void VerifyDeviceType(byte[] buffer)
        {
            // Found by name. PsuType is unique in the table, and the row's Address 324 gives both
            // the block to read and the offset into buffer.
            NfcDataEntry model = this.Data.Where(e => e.Name == "PsuType").FirstOrDefault();
            // 324 / 4 is block 81, which starts exactly at address 324, so deviceInfo[0..2] are
            // the tag's bytes 324..326, matching buffer[324..326]. This relies on the address
            // being a multiple of BlockSize.
            byte[] deviceInfo = this.nfc.ReadBlock(model.Address / BlockSize);

            // Byte 2 of PsuType holds Variants in its low nibble and Family in bits 4..6, so the
            // 0x0F masks below keep only the variant.
            byte model1 = deviceInfo[2];
            // The same byte taken from the user's image; model.Address + 2 is 326.
            byte model2 = buffer[model.Address + 2];

            byte model1Low = (byte)(model1 & 0x0F);
            byte model2Low = (byte)(model2 & 0x0F);

            // CheckBitSet numbers bits from 0, so bit 1 is the value 2 and bit 2 is the value 4
            // within the variant nibble.
            bool isBase1 = CheckBitSet(model1Low, 1);
            bool isExtra1 = CheckBitSet(model1Low, 2);

            bool isBase2 = CheckBitSet(model2Low, 1);
            bool isExtra2 = CheckBitSet(model2Low, 2);

               // Starts false, and one of the two rules below must set it. The byte comparisons
               // after that apply in either case.
               bool isCompatibleDevice = false;

               // Example: a tag variant of 2 (bit 1 set) and an image variant of 4 (bit 2 set)
               // pass here. Variants 0 and 2 fail this test, because 0 has neither bit, and then
               // also fail the equality test, so they are incompatible.
               if ((isBase1 || isExtra1) && (isBase2 || isExtra2))
               {
                   isCompatibleDevice = true;
               }
               else if (model1Low == model2Low)
               {
                   // Fallback for variants with neither bit 1 nor bit 2 set, such as 0, 1, 8 or 9.
                   // These are accepted only against exactly the same variant value, so 8 against
                   // 8 passes while 8 against 0 fails.
                   isCompatibleDevice = true;
               }

               // Matching variants alone are not enough. The current byte at 324 and the voltage
               // byte at 325 must also be identical, so a unit with a different rating is rejected
               // even when the variant matches.
               if (deviceInfo[0] != buffer[model.Address] || deviceInfo[1] != buffer[model.Address + 1] || !isCompatibleDevice)
            {
                // Thrown before any copying, so a mismatch leaves both images and Data unchanged;
                // the tag handler turns it into a red light and its message.
                throw new NfcException(NfcError.WrongDeviceType);
            }
        }

        /// <summary>
        /// Tests one bit of a byte, counting from 0 at the least significant bit. For example, b =
        /// 0x06 and BitNumber 2 gives 6 &amp; 4 = 4, so the result is true. Bit numbers outside
        /// 0..7 throw InvalidOperationException with the number in the message. The &amp; between
        /// the range tests is the non-short-circuit operator, which here only means that both
        /// comparisons are always evaluated.
        /// </summary>
        private static bool CheckBitSet(byte b, int BitNumber)
        {
            if ((BitNumber < 8) & (BitNumber > -1))
            {
                return ((b & (1 << BitNumber)) > 0);
            }
            else
                throw new InvalidOperationException(
                    "Der Wert für BitNumber " + BitNumber.ToString() + " war nicht im zulässigen Bereich! (BitNumber = (min)0 - (max)7)");

        }

        /// <summary>
        /// Runs only during a password read. If the tag's Lock_Access byte at 370 is exactly 0x01,
        /// the bytes 364..371 are copied from the tag image into the user's image: the six LockPW
        /// bytes, Lock_Access and the lock group's checksum at 371. Both arrays must be at least
        /// 372 bytes long.
        /// </summary>
        private void CopyDeviceDataPassword(byte[] DeviceBuffer, byte[] AktualBuffer)
        {
            // The start is inclusive and the end exclusive, so the loop covers 364 through 371 and
            // stops before the first Out1 signal byte at 372.
            int lockStartByte = 364;
            int lockEndByte = 372;

            byte deviceLockAccess = DeviceBuffer[370];
            byte aktualLockAccess = AktualBuffer[370];

            // Only the exact value 0x01 counts as locked. Any other byte leaves the user's lock
            // bytes in place, so a password entered by the user is kept when the tag is not
            // locked.
            if (deviceLockAccess == 0x01)
            {
                //Only copy password parameters, because NFC save is blocked            
                for (int i = lockStartByte; i < lockEndByte; i++)
                {
                    AktualBuffer[i] = DeviceBuffer[i];
                }
            }
        }

        /// <summary>
        /// Overwrites two device-owned ranges of the user's image with the tag's bytes. The first
        /// is 256..267: the runtime counters, error collector, VoutNom, Spare and their two
        /// checksums. The second is 324..339: the PsuType record, serial number, revision, date
        /// code, spares and checksum. Both bounds are inclusive, so 12 and 16 bytes are copied, and
        /// each range carries its own checksum bytes with it.
        /// </summary>
        private void CopyDeviceData(byte[] DeviceBuffer, byte[] AktualBuffer)
        {
            int firstNfcDeviceByte = 256;
            int lastNfcDeviceByte = 267;

            int firstCuDeviceByte = 324;
            int lastCuDeviceByte = 339;

            //Only copy NFC and CU data, because user can change value into PowerSupplyCommunication
            //filling the wrong var for writing nfc data
            for (int i = firstNfcDeviceByte; i <= lastNfcDeviceByte; i++)
            {
                // Because the merged image is then decoded into Data, a later write sends these
                // tag values back rather than whatever Data held before the password read.
                AktualBuffer[i] = DeviceBuffer[i];
            }

            for (int i = firstCuDeviceByte; i <= lastCuDeviceByte; i++)
            {
                // The production record is copied the same way, so a later write keeps the unit's
                // own type, serial number and date code.
                AktualBuffer[i] = DeviceBuffer[i];
            }
        }


        /// <summary>
        /// Each access returns a new six-character array, one entry for each LockPW byte at
        /// 364..369.
        /// </summary>
        private char[] PasswordKey
        {
            get
            {
                return new char[] { Convert.ToChar(0x00), Convert.ToChar(0x00), Convert.ToChar(0x00), Convert.ToChar(0x00), Convert.ToChar(0x00), Convert.ToChar(0x00) };
            }
        }

        /// <summary>
        /// Raised by the tag handler after a tag operation succeeds and the tag has been
        /// disconnected. It is not raised on failure, nor by WriteNfcWithoutTagDetection.
        /// </summary>
        public event EventHandler NfcTagDetected;

        // posts all commands to the NfcReader
        private byte[] ReadAll()
        {
            // Reads the whole memory and validates it in two stages. The production-data checksum
            // is checked first, then all checksums together. Either failure sets Status, clears
            // IsProjectLoaded, turns the light red and throws an NfcException, which the tag
            // handler catches.
            this.Progress = 0;
            this.Status = PCLRes.TXS_Reading; // Reading
            // Blocks until the reader returns the full image; meanwhile the reader's progress
            // flows into Progress.
            byte[] buffer = this.nfcReader.Read();
            // The order string is taken before any check, so even a plain read that then fails
            // replaces KMAT_OrderString with whatever bytes 175..254 held. A password read keeps
            // the user's order string.
            if (!this.isReadPasswordCommand)
            {
                this.KMAT_OrderString = this.LoadKMATOrderString(buffer);
            }

            // A failed production checksum is reported as a different NfcError than a failed full
            // check, so the two cases reach the user as different messages.
            if (this.IsQuint4Device(buffer))
            {
                if (this.IsCorrectScan(buffer))
                {
                    // The "HH" format is 24-hour, so a read at 14:05:09 is stamped 14:05:09.
                    // InvariantCulture keeps the separators fixed.
                    string systemTime = DateTime.Now.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                    // During a password read the status keeps its previous text, because the
                    // handler's merge still follows; only a plain read reports that parameters
                    // were read.
                    if (!this.isReadPasswordCommand)
                    {
                        this.Status = systemTime + " - " + PCLRes.TXS_ParametersRead; // Parameters read
                    }
                    // IsProjectLoaded becomes true only after both checks pass, and this happens
                    // in both plain and password reads.
                    this.IsProjectLoaded = true;
                    this.Progress = -1;
                }
                else
                {
                    this.Status = PCLRes.TXT_ParametersChecksumError; // Scan errored, try scan again!
                    this.IsProjectLoaded = false;
                    this.TrafficLight = TrafficLight.Red;
                    // The tag handler catches this and replaces the status just set with the
                    // exception's message, which is the same checksum text.
                    throw new NfcException(NfcError.ChecksumError);
                }
            }
            else
            {
                // This path also resets Progress to -1 before throwing; as with the checksum
                // failure, the handler then overwrites Status with the exception's message.
                this.Status = PCLRes.TXT_PowerOnDevice; // Power on Power suppy unit!
                this.IsProjectLoaded = false;
                this.TrafficLight = TrafficLight.Red;
                this.Progress = -1;
                throw new NfcException(NfcError.NoQuint4Device);
            }
            return buffer;
        }

        /// <summary>
        /// Order string decoded from bytes 175..254 by ReadAll in a plain read; a password read
        /// keeps its value from before the read. Nothing in this class puts it into a byte image,
        /// since serialization uses only the Data rows.
        /// </summary>
        public string KMAT_OrderString { get; set; }

        /// <summary>
        /// Builds a string from the 80 bytes at 175..254, which is the KMAT_OrderNo row. Each
        /// non-zero byte becomes the char with the same code point, and zero bytes are skipped
        /// rather than ending the string: bytes 'A', 0, 'B' give "AB".
        /// </summary>
        private string LoadKMATOrderString(byte[] buffer)
        {
            // The array is used only for its length of 80, which sets the loop count; its contents
            // are never read.
            byte[] nameByte = new byte[80];
            string nameString = string.Empty;

            for (int i = 0; i < nameByte.Length; i++)
            {
                // Offset 175 is the KMAT_OrderNo row's address. Since i runs 0..79, bytes 175..254
                // are read, and buffer must hold at least 255 bytes.
                byte test = buffer[i + 175];
                if (test != 0)
                {
                    // The cast maps each byte to the UTF-16 code unit of the same number, as in
                    // Latin-1, rather than decoding UTF-8. A multi-byte UTF-8 sequence would
                    // therefore come out as several separate characters.
                    nameString += ((char)(test)).ToString();
                }
            }
            return nameString;
        }

        // CRCs are inside of buffer
        private bool IsCorrectScan(byte[] buffer)
        {
            // True only if every checksum the helper checks matches; this result alone decides
            // whether ReadAll accepts the scan.
            return this.checksumCrc.CheckAllChecksums(buffer);
        }

        private bool IsQuint4Device(byte[] buffer)
        {
            // Checks only the production-data checksum. ReadAll maps a failure here to its own
            // error and runs the full check only after this one passes.
            return this.checksumCrc.CheckProductionDataChecksum(buffer);
        }
        // posts all commands to the NfcWriter
        private void WriteAll(byte[] buffer)
        {
            // Builds checksums into buffer and sends it with the writer. The same array goes to
            // BuildAllChecksums and then to Write with no copy in between, and both callers pass
            // this.Buffer, so Buffer is the array that was sent.
            this.Progress = 0;
            this.Status = PCLRes.TXS_Writing; // Writing ...
            // A null image, which SerializeToByteStream returns when it fails, ends here with an
            // NfcException built from a resource text. Status still says writing and Progress
            // stays 0 until the caller's catch replaces the status.
            if (buffer != null)
            {
                // Checksums are computed after serialization, so every value copied from Data is
                // covered when they are computed.
                this.checksumCrc.BuildAllChecksums(buffer);

                // Progress during the write comes from the writer's ProgressChanged, which the
                // constructor forwards.
                this.nfcWriter.Write(buffer);

                // Same 24-hour stamp as in ReadAll.
                string systemTime = DateTime.Now.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

                this.Status = systemTime + " - " + PCLRes.TXS_ParametersWrite; // Parameters write
                // Progress returns to -1 only on this success path.
                this.Progress = -1;
            }
            else
                throw new NfcException(PCLRes.TXS_NoParameters); // No data
        }


        /// <summary>
        /// Builds the 512-byte image from the table. Each BaseData row's Value goes through
        /// BitConverter.GetBytes, whose byte order follows the host (lowest byte at the row's
        /// Address on little-endian hosts), and all of the resulting bytes are copied, even when
        /// there are more of them than the row's Bytes. Bit-field rows are skipped, so their values
        /// reach the image only through the base row at their address; every caller runs
        /// EncodeDataValues first. Any exception makes the method return null.
        /// </summary>
        private byte[] SerializeToByteStream(NfcDataEntry[] data)
        {
          try
          {
              // 128 × 4 = 512 bytes, one for each table address 0..511.
              int bufferLength = NumberOfBlocks * BlockSize;
              byte[] buffer = new byte[bufferLength];

              // Four bytes longer than the image, so a copy that starts near the end can run past
              // 511 without failing; only the first 512 bytes are kept. The last base row is at
              // 510, so its copy fits if it is at most 6 bytes long.
              byte[] tempBuffer = new byte[bufferLength + BlockSize];
              
              // Rows are visited in index order, and base rows rise in address. Bytes written
              // beyond a row's own width land on the following addresses and are replaced when a
              // later base row starts there.
              for (int index = 0; index < data.Length; index++)
              {
                  NfcDataEntry entry = data[index];

                  // Only whole-byte rows are copied. A row with BaseData false, including some
                  // checksum and reserved rows, leaves its bytes to whatever earlier copies put
                  // there.
                  if (entry.BaseData)
                  {
                      // The length comes from the type of Value, not from the row's Bytes.
                      byte[] correctlySortedValue = BitConverter.GetBytes(entry.Value);
                        if (correctlySortedValue.Length > 0)
                      {
                          // Address serves directly as the offset into the image. A later base row
                          // at the same or an overlapping address replaces earlier bytes, so the
                          // last row in index order wins.
                          System.Buffer.BlockCopy(correctlySortedValue, 0, tempBuffer, entry.Address, correctlySortedValue.Length);
                      }
                  }
              }

              // Copies out exactly 512 bytes and drops anything written into the spare tail.
              System.Buffer.BlockCopy(tempBuffer, 0, buffer, 0, bufferLength);
              return buffer;
          }
          catch (Exception)
          {
              // Any failure, such as a copy running past the scratch buffer, is reported only as
              // null; callers get null instead of an exception and must check for it, as WriteAll
              // does.
              return null;
          }
        }
    }
}
