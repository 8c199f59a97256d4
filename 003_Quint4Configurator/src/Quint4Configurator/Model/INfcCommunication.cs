/*
 * Low-level NFC access: enabling the radio and listener, connecting to a tag, block reads and
 * writes by address, and capability checks.
 */
namespace Quint4Configurator.Model
{
    public interface INfcCommunication
    {
        void EnableNfc();

        void DisableNfc();

        void DisableNfcListener ();

        event System.EventHandler NfcTagDetected;

        void Connect ();

        byte[] ReadBlock (int address);

        void WriteBlock (int address, byte[] data);

        /// <summary>
        /// The plural forms add a block count, and WriteBlocks also returns bytes.
        /// </summary>
        byte[] ReadBlocks(int address, int blocks);

        byte[] WriteBlocks (int address, int blocks, byte[] data);
      
       
        void Disconnect ();

        bool HasNfcCapabilities ();

        bool IsNfcEnabled ();
    }
}
