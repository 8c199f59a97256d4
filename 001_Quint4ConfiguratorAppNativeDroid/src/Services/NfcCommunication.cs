/*
 * Talks to ISO 15693 (NfcV) tags. The top activity is registered for foreground dispatch; a tag
 * delivered through OnNewIntent is stored and announced with NfcTagDetected, and the caller then
 * connects and reads or writes blocks with raw Transceive frames. Each frame starts with
 * CommunicationFlags and a command code, and the first byte of each checked response is a status
 * that must be 0x00. Java errors from Transceive are rethrown as NfcException(GeneralError), while
 * missing or switched-off NFC surfaces as NfcNotSupported or NfcDisabled.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Nfc;
using Android.Nfc.Tech;
using Plugin.CurrentActivity;
using Quint4Configurator.Model;
using Java.IO;

using NFC = Android.Nfc;

namespace Quint4ConfiguratorAppNative.Droid.Services
{
    class NfcCommunication : INfcCommunication
    {
        #region Constants

        const byte CommunicationFlags = 0x02;
        #endregion

        #region Fields

        /// <summary>
        /// Static, so every instance shares the registration state; it keeps foreground dispatch
        /// from being enabled or disabled twice.
        /// </summary>
        private static bool nfcRegistered = false;
        /// <summary>
        /// Set by OnNewIntent for the last detected tag; Connect and the block methods assume a tag
        /// has already been detected.
        /// </summary>
        NfcV nfcv;

        #endregion

        #region Private commands

        /// <summary>
        /// ISO 15693 request codes; only ReadSingleBlock, WriteSingleBlock, ReadMultipleBlocks and
        /// WriteMultipleBlocks are sent here.
        /// </summary>
        enum Commands : byte
        {
            Inventory = 0x01,
            StayQuiet = 0x02,
            ReadSingleBlock = 0x20,
            WriteSingleBlock = 0x21,
            LockBlock = 0x22,
            ReadMultipleBlocks = 0x23,
            WriteMultipleBlocks = 0x24,
            Select = 0x25,
            ResetToReady = 0x26,
            WriteAFI = 0x27,
            LockAFI = 0x28,
            WriteDSFIDI = 0x29,
            LockDSFIDI = 0x2A,
            GetSystemInformation = 0x2B,
            GetMultipleBlockSecurityStatus = 0x2C,
            Write2Blocks = 0xA2,
            Lock2Blocks = 0xA3,
            Kill = 0xA4,
            WriteSingleBlockPassword = 0xA5
        };

        #endregion

        #region Public methods

        private Activity GetTopActivity()
        {
            // The activity currently in front, tracked by the CurrentActivity plugin and used as
            // the context for the adapter and for dispatch.
            return CrossCurrentActivity.Current.Activity;
        }

        public void Connect()
        {
            nfcv.Connect();
        }

        public void Disconnect()
        {
            if (nfcv != null)
            {
                nfcv.Close();
            }
        }

        public async void OnNewIntent(Intent intent)
        {
            try
            {
                NfcManager manager = (NfcManager)Application.Context.GetSystemService(Context.NfcService);
                // The discovered tag comes in the intent's ExtraTag extra; an intent without one
                // is ignored.
                var tag = intent.GetParcelableExtra(NfcAdapter.ExtraTag) as Android.Nfc.Tag;

                if (tag != null)
                {
                    try
                    {
                        // NfcV.Get returns null for a tag without NfcV support, so such a tag
                        // raises no event.
                        nfcv = NfcV.Get(tag);

                        if ((nfcv != null) && (NfcTagDetected != null))
                        {
                            // Handlers run on a thread-pool thread, not the UI thread, and
                            // ConfigureAwait(true) resumes this method on the original context
                            // afterwards. Exceptions thrown by the handlers are caught and ignored
                            // below.
                            var task = Task.Run(() => { NfcTagDetected(this, EventArgs.Empty); });
                            await task.ConfigureAwait(true);
                        }

                    }
                    catch (IOException)
                    {
                        // ignore exceptions.
                    }
                    catch (Exception)
                    {
                        // ignore exceptions.
                    }
                }
            }
            catch (Exception)
            {
                // ignore exceptions.
            }
        }

        public void EnableNfc()
        {
            // Throws NfcException when there is no adapter or NFC is off, even if dispatch is
            // already registered.
            CheckNfcEnabled();

            if (!nfcRegistered)
            {
                nfcRegistered = true;

                NfcAdapter defaultNfc = GetDefaultNfcAdapter();

                IntentFilter tagDiscoveredFilter = new IntentFilter(NfcAdapter.ActionTagDiscovered);
                IntentFilter[] intentFilter = new IntentFilter[] { tagDiscoveredFilter };

                Activity currentActivity = GetTopActivity();
                // SingleTop makes a dispatched tag reach the running activity as a new intent
                // instead of starting another instance; the activity can then pass that intent to
                // OnNewIntent.
                Intent activityIntent = new Intent(currentActivity, currentActivity.GetType()).AddFlags(ActivityFlags.SingleTop);
                PendingIntent pendingIntent = PendingIntent.GetActivity(currentActivity, 0, activityIntent, 0);
                // The single ActionTagDiscovered filter, with null tech lists, matches any
                // discovered tag while this activity is in the foreground.
                defaultNfc.EnableForegroundDispatch(currentActivity, pendingIntent, intentFilter, null);

            }
        }

        private NfcAdapter GetDefaultNfcAdapter()
        {
            return NfcAdapter.GetDefaultAdapter(GetTopActivity());
        }

        public void DisableNfc()
        {
        }


        public void DisableNfcListener()
        {
            // Throws NfcNotSupported when there is no adapter, but not when NFC is only switched
            // off.
            CheckNfcCapabilities();

            if (nfcRegistered)
            {
                nfcRegistered = false;
                GetDefaultNfcAdapter().DisableForegroundDispatch(GetTopActivity());
            }
        }

        public event EventHandler NfcTagDetected;

        /// <summary>
        /// Read a block from the tag.
        /// </summary>
        /// <param name="address">Address of the block</param>
        /// <returns>The content of the block.</returns>
        public byte[] ReadBlock(int address)
        {
            try
            {
                // Frame: flags, command, block address. The (byte) cast keeps only the low 8 bits,
                // so addresses run from 0 to 255 and 260 would be sent as 4.
                byte[] response = nfcv.Transceive(new byte[] { CommunicationFlags, (byte)Commands.ReadSingleBlock, (byte)address });

                if ((response == null) || (response.Length < 1) || (response[0] != 0x00))
                {
                    throw new NfcException(NfcError.GeneralError);
                }

                // Drops the status byte: a reply of 0x00 followed by four data bytes yields those
                // four bytes, and a reply of only 0x00 yields an empty array.
                var responseEntities = Array.CreateInstance(typeof(byte), response.Length - 1);

                Buffer.BlockCopy(response, sizeof(byte), responseEntities, 0, responseEntities.Length);

                return responseEntities as byte[];
            }
            catch (Java.IO.IOException)
            {
                throw new NfcException(NfcError.GeneralError);
            }
            catch (Java.Lang.Exception)
            {
                throw new NfcException(NfcError.GeneralError);
            }
        }

        public void WriteBlock(int address, byte[] data)
        {
            // A single block is written as exactly four bytes; null or any other length throws
            // before the tag is contacted.
            if ((data == null) || (data.Length != 4))
            {
                throw new ArgumentOutOfRangeException("data");
            }

            try
            {
                // The reply to a write is not checked; only transport errors lead to NfcException.
                nfcv.Transceive(new byte[] { CommunicationFlags, (byte)Commands.WriteSingleBlock, (byte)address, data[0], data[1], data[2], data[3] });
            }
            catch (Java.IO.IOException)
            {
                throw new NfcException(NfcError.GeneralError);
            }
            catch (Java.Lang.Exception)
            {
                throw new NfcException(NfcError.GeneralError);
            }
        }

        public byte[] ReadBlocks(int address, int blocks)
        {
            try
            {
                byte[] response = nfcv.Transceive(new byte[] { CommunicationFlags, (byte)Commands.ReadMultipleBlocks, (byte)address, (byte)blocks });
                // At least one data byte must follow the status byte here, unlike ReadBlock, which
                // accepts a bare status.
                if ((response == null) || (response.Length < 2) || (response[0] != 0x00))
                {
                    throw new NfcException(NfcError.GeneralError);
                }

                var responseEntities = Array.CreateInstance(typeof(byte), response.Length - 1);

                Buffer.BlockCopy(response, sizeof(byte), responseEntities, 0, responseEntities.Length);

                return responseEntities as byte[];
            }
            catch (Java.IO.IOException)
            {
                throw new NfcException(NfcError.GeneralError);
            }
            catch (Java.Lang.Exception)
            {
                throw new NfcException(NfcError.GeneralError);
            }
        }

        public byte[] WriteBlocks(int address, int blocks, byte[] data)
        {
            try
            {
                byte[] command = new byte[] { CommunicationFlags, (byte)Commands.WriteMultipleBlocks, (byte)address, (byte)blocks };
                // The data bytes follow the four header bytes unchanged; their length is not
                // checked against blocks.
                byte[] response = nfcv.Transceive(command.Concat(data).ToArray());
                if ((response == null) || (response.Length < 1) || (response[0] != 0x00))
                {
                    throw new NfcException(NfcError.GeneralError);
                }

                return response.Skip(1).ToArray();
            }
            catch (Java.IO.IOException)
            {
                throw new NfcException(NfcError.GeneralError);
            }
            catch (Java.Lang.Exception)
            {
                throw new NfcException(NfcError.GeneralError);
            }
        }

        public bool HasNfcCapabilities()
        {
            // GetDefaultAdapter returns null on devices without NFC hardware.
            return GetDefaultNfcAdapter() != null;
        }

        public bool IsNfcEnabled()
        {
            NfcAdapter defaultAdapter = GetDefaultNfcAdapter();
            return ((defaultAdapter != null) && defaultAdapter.IsEnabled);
        }

        private void CheckNfcEnabled()
        {
            CheckNfcCapabilities();
            if (!IsNfcEnabled())
            {
                throw new NfcException(NfcError.NfcDisabled);
            }
        }

        private void CheckNfcCapabilities()
        {
            if (!HasNfcCapabilities())
            {
                throw new NfcException(NfcError.NfcNotSupported);
            }
        }
        #endregion
    }
}
