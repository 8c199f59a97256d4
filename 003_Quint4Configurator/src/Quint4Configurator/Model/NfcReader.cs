using System;

namespace Quint4Configurator.Model
{
    /// <summary>
    /// Reader for the NFC interface of the device.
    /// </summary>
    public class NfcReader : INfcReader
    {
        #region Fields (4)

        private const int NumberOfBlocks = 128;
        private const int BlockSize = 4;
        private const int NfcMultiBlockRetries = 5;
        private const int NfcSingleBlockRetries = 5;
        private INfcCommunication nfc;
        private int progress = -1;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="NfcReader" /> class.
        /// </summary>
        /// <param name="nfc">The NFC communication interface.</param>
        public NfcReader(INfcCommunication nfc)
        {
            this.nfc = nfc;
        }

        #endregion Constructors

        #region Events (1)

        /// <summary>
        /// Occurs when the progress of communication changed.
        /// </summary>
        public event EventHandler ProgressChanged;

        #endregion Events

        #region Properties (1)

        /// <summary>
        /// Gets the progress of communication in percents.
        /// </summary>
        /// <value>The progress value [0.. 100].</value>
        public int Progress
        {
            get
            {
                return this.progress;
            }

            private set
            {
                this.progress = value;

                if (this.ProgressChanged != null)
                {
                    this.ProgressChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion Properties

        #region Methods (3)

        // Public Methods (1) 

        /// <summary>
        /// Reads the device memory and returns the data.
        /// </summary>
        /// <returns>The device memory as data stream.</returns>
        public byte[] Read()
        {
            byte[] ans = null;
            try
            {
                ans = this.ReadMultipleBlocks();
            }
            catch (NfcException)
            {
                // Read blocks in single block NFC communication
            }

            if (ans == null)
            {
                ans = this.ReadSingleBlocks();
            }

            return ans;
        }

        // Private Methods (2) 

        private byte[] ReadMultipleBlocks()
        {
            var dataStream = new byte[BlockSize * NumberOfBlocks];

            // Read in 32 blocks
            for (var block = 0; block < NumberOfBlocks; block += 32)
            {
                for (var remainingRetries = NfcMultiBlockRetries; remainingRetries >= 0; remainingRetries--)
                {
                    try
                    {
                        var tempBlock = this.nfc.ReadBlocks(block, 31);
                        Buffer.BlockCopy(tempBlock, 0, dataStream, block * BlockSize, BlockSize * 32);
                        break;
                    }
                    catch (NfcException ex)
                    {
                        if (remainingRetries == 0)
                        {
                            // Retry NFC communication fails
                            throw new NfcException(NfcError.Timeout, ex);
                        }
                    }
                }

                this.Progress = (block + 32) * 100 / NumberOfBlocks;
            }

            return dataStream;
        }

        private byte[] ReadSingleBlocks()
        {
            var dataStream = new byte[BlockSize * NumberOfBlocks];

            // Read in one block at a time
            for (var block = 0; block < NumberOfBlocks; block++)
            {
                for (var remainingRetries = NfcSingleBlockRetries; remainingRetries >= 0; remainingRetries--)
                {
                    try
                    {
                        var tempBlock = this.nfc.ReadBlock(block);

                        if (tempBlock != null)
                        {
                            Buffer.BlockCopy(tempBlock, 0, dataStream, block * BlockSize, BlockSize);
                            break;
                        }

                        throw new NfcException(NfcError.GeneralError);
                    }
                    catch (NfcException ex)
                    {
                        if (remainingRetries == 0)
                        {
                            // Retry NFC communication fails
                            throw new NfcException(NfcError.GeneralError, ex);
                        }
                    }
                }

                this.Progress = (block + 1) * 100 / NumberOfBlocks;
            }

            return dataStream;
        }

        #endregion Methods
    }
}
