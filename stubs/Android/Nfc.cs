// Stand-in of the Android platform written for this project: NFC adapter, tags and ISO 15693 (NfcV) over a tag memory file.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Android.App;
using Android.Content;
using Android.Host;
using Android.OS;
using Java.IO;
using Java.Lang;

namespace Android.Nfc
{
    public class TagLostException : Java.IO.IOException
    {
        public TagLostException() : base("Tag was lost.")
        {
        }
    }

    public class NfcManager : Java.Lang.Object
    {
        internal NfcManager()
        {
        }

        public NfcAdapter DefaultAdapter => Phone.Current.HasNfc ? Phone.Current.NfcAdapter : null;
    }

    /// <summary>The phone's NFC: on or off (command nfc on|off); a tag held to the phone (command tag FILE) goes to the activity with foreground dispatch.</summary>
    public class NfcAdapter : Java.Lang.Object
    {
        public const string ActionTagDiscovered = "android.nfc.action.TAG_DISCOVERED";
        public const string ActionTechDiscovered = "android.nfc.action.TECH_DISCOVERED";
        public const string ActionNdefDiscovered = "android.nfc.action.NDEF_DISCOVERED";
        public const string ExtraTag = "android.nfc.extra.TAG";
        public const string ExtraId = "android.nfc.extra.ID";

        internal NfcAdapter()
        {
        }

        public bool IsEnabled => Phone.Current.NfcEnabled;

        internal Activity DispatchActivity { get; private set; }

        internal PendingIntent DispatchIntent { get; private set; }

        public static NfcAdapter GetDefaultAdapter(Context context) => Phone.Current.HasNfc ? Phone.Current.NfcAdapter : null;

        public void EnableForegroundDispatch(Activity activity, PendingIntent intent, IntentFilter[] filters, string[][] techLists)
        {
            if (activity == null || intent == null)
            {
                throw new NullPointerException();
            }

            if (activity.State != ActivityState.Resumed)
            {
                throw new IllegalStateException("Foreground dispatch can only be enabled when your activity is resumed");
            }

            DispatchActivity = activity;
            DispatchIntent = intent;
        }

        public void DisableForegroundDispatch(Activity activity)
        {
            if (DispatchActivity == activity)
            {
                DispatchActivity = null;
                DispatchIntent = null;
            }
        }

        /// <summary>The platform ends an activity's foreground dispatch when the activity pauses.</summary>
        internal void ActivityPaused(Activity activity) => DisableForegroundDispatch(activity);
    }

    /// <summary>A tag held to the phone. Its NfcV memory is the tag file; it is lost when another tag is held to the phone.</summary>
    public sealed class Tag : Java.Lang.Object, IParcelable
    {
        internal Tag(string file)
        {
            File = file;
            var hash = SHA256.HashData(Encoding.UTF8.GetBytes(System.IO.Path.GetFileName(file)));
            Id = hash.Take(6).Concat(new byte[] { 0x02, 0xE0 }).ToArray();
        }

        internal string File { get; }

        internal byte[] Id { get; }

        internal bool InRange => Phone.Current.CurrentTag == this;

        /// <summary>Set once the phone has handed the tag to the app (the activity has its new intent and is resumed again).</summary>
        internal System.Threading.ManualResetEventSlim Handed { get; } = new System.Threading.ManualResetEventSlim();

        public byte[] GetId() => (byte[])Id.Clone();

        public string[] GetTechList() => new[] { "android.nfc.tech.NfcV" };

        public override string ToString() => "TAG: Tech [android.nfc.tech.NfcV]";
    }
}

namespace Android.Nfc.Tech
{
    public interface ITagTechnology : IDisposable
    {
        Tag Tag { get; }

        bool IsConnected { get; }

        void Connect();

        void Close();
    }

    /// <summary>
    /// ISO 15693 over the tag file: 128 blocks of 4 bytes (512 bytes) as hex text. Commands: 0x20 read single block,
    /// 0x21 write single block, 0x23 read multiple blocks, 0x24 write multiple blocks (count byte = blocks - 1).
    /// Flags: 0x20 addressed (the 8-byte UID follows the command code; another UID gets no answer), 0x08 two-byte
    /// block numbers, 0x40 option (reads add a block security byte). An answer is 0x00 and data; an error is
    /// 0x01 and an ISO 15693 error code (0x01 not supported, 0x02 not recognized, 0x0F unknown, 0x10 block not available).
    /// Writes go to the file at once, written as 32 lines of 16 bytes.
    /// </summary>
    public sealed class NfcV : Java.Lang.Object, ITagTechnology
    {
        private const int BlockSize = 4;

        private NfcV(Tag tag)
        {
            Tag = tag;
        }

        public Tag Tag { get; }

        public bool IsConnected { get; private set; }

        public int MaxTransceiveLength => 253;

        public static NfcV Get(Tag tag) => tag == null || !tag.GetTechList().Contains("android.nfc.tech.NfcV") ? null : new NfcV(tag);

        /// <summary>
        /// A connection from another thread waits until the phone has handed the tag to the app: a real tag's air
        /// time is far longer than the activity's resume after its new intent, so the app's listeners are back first.
        /// </summary>
        public void Connect()
        {
            if (!Looper.MainLooper.IsCurrentThread)
            {
                Tag.Handed.Wait(Phone.Current.TimeLimit);
            }

            if (!Tag.InRange)
            {
                throw new TagLostException();
            }

            IsConnected = true;
        }

        public void Close() => IsConnected = false;

        protected override void Dispose(bool disposing) => Close();

        public byte[] Transceive(byte[] data)
        {
            if (!IsConnected)
            {
                throw new IllegalStateException("Call connect() first!");
            }

            if (!Tag.InRange || !System.IO.File.Exists(Tag.File))
            {
                throw new TagLostException();
            }

            lock (Tag)
            {
                return Answer(data);
            }
        }

        private static byte[] Error(byte code) => new byte[] { 0x01, code };

        private byte[] Answer(byte[] frame)
        {
            if (frame == null || frame.Length < 2)
            {
                return Error(0x02);
            }

            var flags = frame[0];
            var command = frame[1];
            var index = 2;
            if ((flags & 0x20) != 0)
            {
                if (frame.Length < 10)
                {
                    return Error(0x02);
                }

                if (!frame.Skip(2).Take(8).SequenceEqual(Tag.Id))
                {
                    throw new TagLostException();
                }

                index = 10;
            }

            var memory = TagMemory.Read(Tag.File);
            if (memory == null)
            {
                return Error(0x0F);
            }

            var blocks = memory.Length / BlockSize;
            var wide = (flags & 0x08) != 0;
            int Next(bool twoBytes)
            {
                var value = frame[index] | (twoBytes ? frame[index + 1] << 8 : 0);
                index += twoBytes ? 2 : 1;
                return value;
            }

            var headerLength = index + (wide ? 2 : 1) + (command == 0x23 || command == 0x24 ? 1 : 0);
            if (command != 0x20 && command != 0x21 && command != 0x23 && command != 0x24)
            {
                return Error(0x01);
            }

            if (frame.Length < headerLength)
            {
                return Error(0x02);
            }

            var first = Next(wide);
            var count = command == 0x23 || command == 0x24 ? Next(false) + 1 : 1;
            if (first + count > blocks)
            {
                return Error(0x10);
            }

            if (command == 0x20 || command == 0x23)
            {
                var option = (flags & 0x40) != 0;
                var answer = new MemoryStream();
                answer.WriteByte(0x00);
                for (var block = first; block < first + count; block++)
                {
                    if (option)
                    {
                        answer.WriteByte(0x00);
                    }

                    answer.Write(memory, block * BlockSize, BlockSize);
                }

                return answer.ToArray();
            }

            if (frame.Length != index + count * BlockSize)
            {
                return Error(0x02);
            }

            Buffer.BlockCopy(frame, index, memory, first * BlockSize, count * BlockSize);
            TagMemory.Write(Tag.File, memory);
            return new byte[] { 0x00 };
        }
    }

    internal static class TagMemory
    {
        /// <summary>The bytes of a hex text file (whitespace ignored), or null when it is not hex.</summary>
        public static byte[] Read(string file)
        {
            var hex = new string(System.IO.File.ReadAllText(file).Where(c => !char.IsWhiteSpace(c)).ToArray());
            try
            {
                return hex.Length % 2 == 0 ? Convert.FromHexString(hex) : null;
            }
            catch (FormatException)
            {
                return null;
            }
        }

        public static void Write(string file, byte[] memory)
        {
            var text = new StringBuilder();
            for (var offset = 0; offset < memory.Length; offset += 16)
            {
                text.Append(string.Join(" ", memory.Skip(offset).Take(16).Select(b => b.ToString("X2")))).Append('\n');
            }

            System.IO.File.WriteAllText(file, text.ToString());
        }
    }
}
