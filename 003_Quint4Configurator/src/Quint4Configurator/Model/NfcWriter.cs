using System;

namespace Quint4Configurator.Model
{
    /// <summary>
    /// Writer for the NFC interface of the device.
    /// </summary>
    internal class NfcWriter : INfcWriter
    {
        #region Fields (4)

        private const int NumberOfBlocks = 128;
        private const int BlockSize = 4;
        private INfcCommunication nfc;
        private int progress = -1;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="NfcWriter" /> class.
        /// </summary>
        /// <param name="nfc">The NFC communication interface.</param>
        public NfcWriter(INfcCommunication nfc)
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

        #region Methods (1)

        // Public Methods (1) 

        /// <summary>
        /// Transfers the configuration data stream to the device.
        /// </summary>
        /// <param name="dataStream">
        /// The configuration data stream that is transfered to the device.
        /// </param>
        /// <remarks>
        /// The checksum must be calculated yet and contained in the data stream!
        /// </remarks>
        public void Write(byte[] dataStream)
        {
            var block = new byte[BlockSize];

            for (var blockNumber = 0; blockNumber < NumberOfBlocks; blockNumber++)
            {
                Buffer.BlockCopy(dataStream, blockNumber * BlockSize, block, 0, BlockSize);

                // Protected blocks cannot be modified
                // 0 - 63 -> R/O
                // 64 - 80 -> R/W
                // 81 -84 -> R/O Password
                // 85 -127 -> R/W
                if (blockNumber >= 64 && blockNumber != 81 && blockNumber != 82 && blockNumber != 83
                    && blockNumber != 84)
                {
                    this.nfc.WriteBlock(blockNumber, block);
                }

                this.Progress = (blockNumber + 1) * 100 / NumberOfBlocks;
            }
        }

        #endregion Methods
    }
}
