/*
 * Reports configuration events to App Center analytics. OnTrackableEventOcurred turns an event and
 * a power-supply configuration into an event name plus a string-to-string property map. To do that
 * it builds a throwaway AppViewModel over the configuration, copies model values into it, reads
 * the device and output settings from it, and turns enum values into readable labels through the
 * static tables. The map is passed to AnalyticsEngineFacade, the only part that calls the App
 * Center SDK. Failures in InitializeAsync and OnTrackableEventOcurred are logged and swallowed, so
 * neither throws to its caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AppCenter.Analytics;
using MvvmCross;
using Quint4Configurator.Model;
using Quint4Configurator.Tools;
using Quint4ConfiguratorAppNativeCore.ViewModels;
using Quint4ConfiguratorPcl.ViewModel;

namespace Quint4ConfiguratorAppNativeCore.Services
{
    public class Analytics : IAnalytics
    {
        /// <summary>
        /// Every SDK call goes through this facade; its members are virtual, so a subclass can
        /// replace them.
        /// </summary>
        private readonly AnalyticsEngineFacade analyticsEngine;

        public Analytics(AnalyticsEngineFacade facade)
        {
            analyticsEngine = facade;
        }

        /// <summary>
        /// Event names sent to App Center. GetEventName and OnTrackableEventOcurred index this
        /// table directly, so an event missing here raises KeyNotFoundException, which the tracking
        /// path catches and logs.
        /// </summary>
        private static readonly Dictionary<TrackableEvent, string> TrackableEventNames = new Dictionary<TrackableEvent, string>
        {
            { TrackableEvent.NewConfiguration, "New Configuration" },
            { TrackableEvent.OpenConfiguration, "Open Configuration" },
            { TrackableEvent.SaveConfiguration, "Save Configuration" },
            { TrackableEvent.WriteNFC, "Write NFC" },
            { TrackableEvent.ReadNFC, "Read NFC" }
        };

        /// <summary>
        /// Readable labels for signalling conditions; SignalingOutConditionToPropertyValue falls
        /// back to "Unknown" for any value not listed.
        /// </summary>
        private static readonly Dictionary<SignalisationViewModel.OutSelValue, string> OutSelValueNames = new Dictionary<SignalisationViewModel.OutSelValue, string>
        {
            { SignalisationViewModel.OutSelValue.None, "None" },
            { SignalisationViewModel.OutSelValue.Uout, "Output voltage" },
            { SignalisationViewModel.OutSelValue.Iout, "Output current" },
            { SignalisationViewModel.OutSelValue.PoutP, "Output power" },
            { SignalisationViewModel.OutSelValue.Time, "Operating hours" },
            { SignalisationViewModel.OutSelValue.Uin, "Input voltage OK" },
            { SignalisationViewModel.OutSelValue.Temp, "Temperature OK" },
            { SignalisationViewModel.OutSelValue.UoutOVP, "Overvoltage protection" },
            { SignalisationViewModel.OutSelValue.AC3, "Phase monitoring" }
        };

        /// <summary>
        /// Property keys as they appear in the analytics backend. Some differ from the enum names:
        /// LockButtonsOnFront is sent as "LockButton" and the Relay1314 entries as "Out13:...".
        /// Renaming a string here changes the reported key.
        /// </summary>
        private static readonly Dictionary<EventProperty, string> TrackablePropertyNames = new Dictionary<EventProperty, string>
        {
            { EventProperty.DeviceDesignation, "DeviceDesignation" },
            { EventProperty.SerialNumber, "SerialNumber" },
            { EventProperty.TotalRuntime, "TotalRuntime" },
            { EventProperty.OutputVoltage, "OutputVoltage" },
            { EventProperty.ParallelMode, "ParallelMode" },
            { EventProperty.LockButtonsOnFront, "LockButton" },
            { EventProperty.OutputCharacteristic, "OutputCharacteristic" },
            { EventProperty.StaticBoost, "StaticBoost" },
            { EventProperty.DynamicBoost, "DynamicBoost" },
            { EventProperty.SFB, "SFB" },
            { EventProperty.Out1Signaloption1, "Out1:Signaloption1" },
            { EventProperty.Out1Threshold1, "Out1:Threshold1" },
            { EventProperty.Out1Signaloption2, "Out1:Signaloption2" },
            { EventProperty.Out2Type, "Out2:Type" },
            { EventProperty.Out2SignaloptionAnalog, "Out2:Signaloption" },
            { EventProperty.Out2Signaloption1, "Out2:Signaloption1" },
            { EventProperty.Out2Threshold1, "Out2:Threshold1" },
            { EventProperty.Relay1314Signaloption1, "Out13:Signaloption1" },
            { EventProperty.Relay1314Threshold1, "Out13:Threshold1" },
            { EventProperty.Relay1314Signaloption2, "Out13:Signaloption2" }
        };

        /// <summary>
        /// Identifies each property that ExtractAllProperties reports; every member needs an entry
        /// in TrackablePropertyNames, or GetEventPropertyName throws.
        /// </summary>
        public enum EventProperty
        {
            DeviceDesignation,
            SerialNumber,
            TotalRuntime,
            OutputVoltage,
            ParallelMode,
            LockButtonsOnFront,
            OutputCharacteristic,
            StaticBoost,
            DynamicBoost,
            SFB,
            Out1Signaloption1,
            Out1Threshold1,
            Out1Signaloption2,
            Out2Type,
            Out2SignaloptionAnalog,
            Out2Signaloption1,
            Out2Threshold1,
            Relay1314Signaloption1,
            Relay1314Threshold1,
            Relay1314Signaloption2,
        }

        public static string GetEventName(TrackableEvent eventType)
        {
            return TrackableEventNames[eventType];
        }

        public static string GetEventPropertyName(EventProperty property)
        {
            return TrackablePropertyNames[property];
        }

        /// <summary>
        /// Starts the engine with the given key. Any exception is logged without a level argument
        /// and not rethrown, so the app runs on without analytics.
        /// </summary>
        public async Task InitializeAsync(string appKey)
        {
            try
            {
                await analyticsEngine.InitializeAsync(appKey);
            }
            catch (Exception e)
            {
                Logger.Write(GetType().Name + ": An exception raised while initializing analytics engine: " + e.Message);
            }
        }

        public void OnTrackableEventOcurred(TrackableEvent trackableEvent, IPowerSupplyConfigurator configuration)
        {
            try
            {
                // A null configuration is logged as an error, and nothing is tracked.
                if (configuration == null)
                {
                    Logger.Write(GetType().Name + ": Configuration argument null", Logger.LogLevel.Error);
                    return;
                }
                // A ReadNFC event carries only the device designation; every other event carries
                // the full property set.
                var properties = trackableEvent == TrackableEvent.ReadNFC ? ExtractDeviceDescriptionProperty(configuration) : ExtractAllProperties(configuration);
                TrackEventWithProperties(TrackableEventNames[trackableEvent], properties);
            }
            catch (Exception e)
            {
                Logger.Write(GetType().Name + ": An exception raised while tracking event: " + e.Message, Logger.LogLevel.Error);
            }
        }

        /// <summary>
        /// Builds a fresh AppViewModel over the configuration; CopyFromModelToViewModel fills it
        /// before DeviceDescription is read.
        /// </summary>
        private Dictionary<string, string> ExtractDeviceDescriptionProperty(IPowerSupplyConfigurator configuration)
        {
            var viewModel = new AppViewModel(configuration);
            viewModel.CopyFromModelToViewModel();
            return new Dictionary<string, string>
            {
                {GetEventPropertyName(EventProperty.DeviceDesignation), viewModel.DeviceData.DeviceDescription}
            };
        }

        /// <summary>
        /// Returns twenty entries, one per EventProperty. Numeric text is normalised with
        /// FormatToInvariantCulture, and the boost flags use bool.ToString ("True"/"False"). Out2
        /// slots that do not apply to the current analog or digital mode are sent as empty strings.
        /// The collection initializer throws on a duplicate key.
        /// </summary>
        private Dictionary<string, string> ExtractAllProperties(IPowerSupplyConfigurator configuration)
        {
            var viewModel = new AppViewModel(configuration);
            viewModel.CopyFromModelToViewModel();

            return new Dictionary<string, string>
            {
                {GetEventPropertyName(EventProperty.SerialNumber), viewModel.DeviceData.SerialNumber},
                {GetEventPropertyName(EventProperty.DeviceDesignation), viewModel.DeviceData.DeviceDescription},
                {GetEventPropertyName(EventProperty.TotalRuntime), FormatToInvariantCulture(viewModel.DeviceData.TotalOperatingTime)},
                {GetEventPropertyName(EventProperty.OutputVoltage), FormatToInvariantCulture(viewModel.OutputVoltage.OutputVoltageNFC)},
                {GetEventPropertyName(EventProperty.ParallelMode), viewModel.OutputVoltage.ParallelMode.ToString()},
                {GetEventPropertyName(EventProperty.LockButtonsOnFront), viewModel.OutputVoltage.FrontPanelSwitchLocked.ToString()},
                {GetEventPropertyName(EventProperty.OutputCharacteristic), GetOutputCharacteristicsMode(viewModel)},
                {GetEventPropertyName(EventProperty.StaticBoost), viewModel.Characteristic.StaticBoost.ToString()},
                {GetEventPropertyName(EventProperty.DynamicBoost), viewModel.Characteristic.DynamicBoost.ToString()},
                {GetEventPropertyName(EventProperty.SFB), viewModel.Characteristic.SfbBoost.ToString()},
                {GetEventPropertyName(EventProperty.Out1Signaloption1), SignalingOutConditionToPropertyValue(viewModel.Signalisation.SelectedOut1First)},
                {GetEventPropertyName(EventProperty.Out1Threshold1), FormatToInvariantCulture(viewModel.Signalisation.Out1ValueFirst)},
                {GetEventPropertyName(EventProperty.Out1Signaloption2), SignalingOutConditionToPropertyValue(viewModel.Signalisation.SelectedOut1Second)},
                {GetEventPropertyName(EventProperty.Out2Type), viewModel.Signalisation.Out2Analog ? "Analog" : "Digital"},
                {GetEventPropertyName(EventProperty.Out2SignaloptionAnalog), GetOut2SignalOptionSelected(viewModel, true)},
                {GetEventPropertyName(EventProperty.Out2Signaloption1), GetOut2SignalOptionSelected(viewModel, false)},
                {GetEventPropertyName(EventProperty.Out2Threshold1), viewModel.Signalisation.Out2Analog ? string.Empty : FormatToInvariantCulture(viewModel.Signalisation.Out2ValueFirst)},
                {GetEventPropertyName(EventProperty.Relay1314Signaloption1), SignalingOutConditionToPropertyValue(viewModel.Signalisation.SelectedOut3First)},
                {GetEventPropertyName(EventProperty.Relay1314Threshold1), FormatToInvariantCulture(viewModel.Signalisation.Out3ValueFirst)},
                {GetEventPropertyName(EventProperty.Relay1314Signaloption2), SignalingOutConditionToPropertyValue(viewModel.Signalisation.SelectedOut3Second)}
            };
        }

        /// <summary>
        /// Fills the two Out2 option slots so that only the one matching the mode gets a label. In
        /// analog mode only the analog slot (analogProperty true) is filled; in digital mode only
        /// the first digital slot is. Example: Out2Analog true with only current enabled gives
        /// "Output current" for the analog slot and "" for the other.
        /// </summary>
        private string GetOut2SignalOptionSelected(AppViewModel appViewModel, bool analogProperty)
        {
            string result = string.Empty;

            if (appViewModel.Signalisation.Out2Analog)
            {
                result = analogProperty ? GetOut2AnalogOutput(appViewModel) : string.Empty;
            }
            else
            {
                result = analogProperty ? string.Empty : SignalingOutConditionToPropertyValue(appViewModel.Signalisation.SelectedOut2First);
            }
            return result;
        }

        /// <summary>
        /// Checks voltage before current. When neither flag is set the result is "Output power", so
        /// that label also serves as the fallback.
        /// </summary>
        private string GetOut2AnalogOutput(AppViewModel appViewModel)
        {
            if (appViewModel.Signalisation.Out2AnalogUoutEnabled)
                return "Output voltage";
            if (appViewModel.Signalisation.Out2AnalogIoutEnabled)
                return "Output current";
            else
                return "Output power";
        }

        /// <summary>
        /// Priority is U/I, then Hiccup. Anything else, including no flag set, is reported as
        /// "Fusemode" without reading FusemodeEnabled.
        /// </summary>
        private string GetOutputCharacteristicsMode(AppViewModel appViewModel)
        {
            var result = string.Empty;
            if (appViewModel.Characteristic.UiCharacteristicsEnabled)
            {
                result = "U/I Advance";
            }
            else if (appViewModel.Characteristic.HicupEnabled)
            {
                result = "Smart HICCUP";
            }
            else
            {
                result = "Fusemode";
            }
            return result;
        }

        private string SignalingOutConditionToPropertyValue(SignalisationViewModel.OutSelValue option)
        {
            var result = "Unknown";
            if (OutSelValueNames.ContainsKey(option))
            {
                result = OutSelValueNames[option];
            }
            return result;
        }

        private void TrackEventWithProperties(string eventName, Dictionary<string, string> properties)
        {
            analyticsEngine.TrackEventWithProperties(eventName, properties);
        }

        /// <summary>
        /// decimal.TryParse reads the text with the current culture, and the result is printed
        /// again with the invariant culture, so reports do not depend on device locale. Example: on
        /// a device whose decimal separator is a comma, "24,50" becomes "24.50"; decimal keeps the
        /// trailing zero. Text that does not parse, including null, is returned unchanged.
        /// </summary>
        private string FormatToInvariantCulture(string value)
        {
            string result = value;
            if (decimal.TryParse(value, out decimal decimalValue))
            {
                result = decimalValue.ToString(CultureInfo.InvariantCulture);
            }
            return result;
        }
    }

    /// <summary>
    /// Thin wrapper over the static App Center API. InitializeAsync starts App Center with the
    /// Analytics service registered and then enables that service.
    /// </summary>
    public class AnalyticsEngineFacade
    {
        public virtual async Task InitializeAsync(string appKey)
        {
            Microsoft.AppCenter.AppCenter.Start(appKey, typeof(Microsoft.AppCenter.Analytics.Analytics));
            await Microsoft.AppCenter.Analytics.Analytics.SetEnabledAsync(true);
        }

        public virtual void TrackEventWithProperties(string eventName, Dictionary<string, string> properties)
        {
            Microsoft.AppCenter.Analytics.Analytics.TrackEvent(eventName, properties);
        }
    }
}
