using Quint4Configurator.Model;

namespace Quint4ConfiguratorAppNativeCore.Services
{
    public enum TrackableEvent
    {
        /// <summary>
        /// New config event
        /// </summary>
        NewConfiguration,

        /// <summary>
        /// Open file event
        /// </summary>
        OpenConfiguration,

        /// <summary>
        /// Save file event
        /// </summary>
        SaveConfiguration,

        /// <summary>
        /// Read from nfc event
        /// </summary>
        ReadNFC,

        /// <summary>
        /// Write to nfc event
        /// </summary>
        WriteNFC
    }

    public interface IAnalytics
    {
        void OnTrackableEventOcurred(TrackableEvent trackableEvent, IPowerSupplyConfigurator configuration);
    }
}
