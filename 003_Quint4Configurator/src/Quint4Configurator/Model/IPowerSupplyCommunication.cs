/*
 * Device-level operations the configurator wraps: NFC read, password read and two write modes,
 * plus Progress, Status and TrafficLight, each paired with a change event.
 */
namespace Quint4Configurator.Model
{
    public interface IPowerSupplyCommunication {
        void ReadNfc ();

        void ReadPasswordNfc();

        void WriteNfc ();

        void WriteNfcWithoutTagDetection();

        event System.EventHandler NfcTagDetected;

        int Progress { get; }

        event System.EventHandler ProgressChanged;

        string Status { get; }

        event System.EventHandler StatusChanged;

        TrafficLight TrafficLight { get; }

        event System.EventHandler TrafficLightChanged;

        bool IsProjectLoaded { get; }

        event System.EventHandler IsProjectLoadedChanged;

        /// <summary>
        /// The parameter table indexed by Parameters values; it is settable, so the whole array can
        /// be replaced.
        /// </summary>
        NfcDataEntry [] Data { get; set; }


        string KMAT_OrderString { get; set; }

        byte [] Buffer { get; }
    }
}
