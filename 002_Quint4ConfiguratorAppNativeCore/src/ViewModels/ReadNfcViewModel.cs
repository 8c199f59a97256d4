/*
 * Drives the screen that reads a device configuration over NFC. EnableNfc starts a read through
 * appViewModel. The configurator's traffic-light, message and progress events, attached by
 * RegisterEvents and detached by UnregisterEvents, then refresh the bound status, colour and
 * progress properties. The traffic-light and progress handlers react only while
 * appViewModel.IsReadCommand is true. A green light ends the read with a success vibration, an
 * analytics event and navigation to the configuration screen, while a red light stops the progress
 * display and vibrates an error. The listener and disconnect wrappers log failures from
 * nfcCommunication instead of passing them on.
 */
using Quint4Configurator.Model;
using Quint4Configurator.Services;
using Quint4ConfiguratorAppNativeCore.Models;
using Quint4ConfiguratorAppNativeCore.Utils;
using System;
using System.Drawing;
using System.Linq.Expressions;
using System.Resources;
using System.IO;
using System.Linq;
using MvvmCross;
using Quint4ConfiguratorAppNativeCore.Services;
using Quint4Configurator.Tools;
using MvvmCross.Navigation;
namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class ReadNfcViewModel : BaseViewModel
    {
        private AppViewModel appViewModel;
        private INfcCommunication nfcCommunication;
        private IVibratorHelper vibratorHelper;        
        /// <summary>
        /// Holds the last traffic-light state handled, starting at Grey, and is used to skip
        /// repeated notifications of the same state.
        /// </summary>
        private TrafficLight currentTrafficLights;
        private bool readingInProgress;
        private int progressValue;
        private readonly Color Red = Color.FromArgb(253, 0, 0);
        private readonly Color Yellow = Color.FromArgb(230, 141, 0);

        /// <summary>
        /// Captured once in the constructor and not refreshed later.
        /// </summary>
        public bool IsNfcSupported { get; private set; }

        public bool ErrorsDetected
        {
            get
            {
                return TrafficLight.Red.Equals(appViewModel.TrafficLights);
            }
        }

        /// <summary>
        /// Only a red light maps to Red; grey, green or any other state shows Yellow.
        /// </summary>
        public Color StatusColor
        {
            get
            {
                if (TrafficLight.Red.Equals(appViewModel.TrafficLights))
                {
                    return Red;
                }
                else
                {
                    return Yellow;
                }               
            }
        }

        public string StatusMessage
        {
            get
            {
                return appViewModel.Message;
            }
            set
            {
                appViewModel.Message = value;
                RaisePropertyChanged(() => StatusMessage);
            }
        }

        /// <summary>
        /// A device without NFC capabilities is never offered a retry, even after a red light.
        /// </summary>
        public bool TryAgainNeeded
        {
            get
            {
                if (nfcCommunication.HasNfcCapabilities())
                {
                    return TrafficLight.Red.Equals(appViewModel.TrafficLights);
                }
                else
                {
                    return false;
                }
            }
        }

        public bool ReadingInProgress
        {
            get
            {
                return this.readingInProgress;
            }
            set
            {
                this.readingInProgress = value;
                RaisePropertyChanged(() => ReadingInProgress);
            }
        }

        public int ProgressValue
        {
            get
            {
                return this.progressValue;
            }
            set
            {
                this.progressValue = value;
                RaisePropertyChanged(() => ProgressValue);
            }
        }

        public ReadNfcViewModel(AppViewModel appViewModel, INfcCommunication nfcCommunication, IVibratorHelper vibratorHelper, IMvxNavigationService navigationService) : base(navigationService)
        {
            this.appViewModel = appViewModel;
            this.vibratorHelper = vibratorHelper;
            this.nfcCommunication = nfcCommunication;
            currentTrafficLights = TrafficLight.Grey;
            IsNfcSupported = nfcCommunication.HasNfcCapabilities();
        }

        /// <summary>
        /// Pair this with UnregisterEvents. The configurator lives on the shared appViewModel, so
        /// handlers left attached keep this view model referenced and still reacting to later
        /// reads.
        /// </summary>
        public void RegisterEvents()
        {
            appViewModel.Configurator.TrafficLightChanged += ReadNfc_TrafficLightChanged;
            appViewModel.Configurator.MessageChanged += NfcConfiguration_MessageChanged;
            appViewModel.Configurator.ProgressChanged += NfcConfiguration_ProgressChange;
        }

        public void UnregisterEvents()
        {
            appViewModel.Configurator.TrafficLightChanged -= ReadNfc_TrafficLightChanged;
            appViewModel.Configurator.MessageChanged -= NfcConfiguration_MessageChanged;
            appViewModel.Configurator.ProgressChanged -= NfcConfiguration_ProgressChange;
        }

        private void NfcConfiguration_ProgressChange(object sender, EventArgs e)
        {
            if (appViewModel.IsReadCommand == true)
            {
                Logger.Write(GetType().Name + ":[NFC]: NfcConfiguration_ProgressChange. Progress = " + appViewModel.Configurator.Progress.ToString());
                // When the progress value change from -1 to 0, it means that the NFC waiting phase is finished.
                if (appViewModel.Configurator.Progress >= 0)
                {
                    //ProgressBar reading enabled
                    ReadingInProgress = true;
                    //Update progress inActivity. ProgressBar will be updated.
                    ProgressValue = appViewModel.Configurator.Progress;
                }
            }
        }
   
        private void NfcConfiguration_MessageChanged(object sender, EventArgs e)
        {
            // Raised by name only; the view then reads the text from appViewModel.Message. Unlike
            // the other handlers, this one is not filtered by IsReadCommand.
            RaisePropertyChanged("StatusMessage");
        }

        void ReadNfc_TrafficLightChanged(object sender, EventArgs e)
        {
            if (appViewModel.IsReadCommand == true)
            {
                Logger.Write(GetType().Name + ":[NFC]: TrafficLightChanged ");
                // Skipping unchanged lights means the success path (vibration, analytics,
                // navigation) runs at most once per change of state.
                if (!currentTrafficLights.Equals(appViewModel.TrafficLights))
                {
                    currentTrafficLights = appViewModel.TrafficLights;  
                    UpdateNfcImageColor();
                    UpdateNfcMessageColor();

                    // For example, a change from Grey to Green hides the progress display,
                    // vibrates, tracks the read and opens ConfigurationViewModel for a read NFC
                    // configuration.
                    if (IsSuccessfulRead())
                    {
                        ReadingInProgress = false;
                        vibratorHelper.SucessVibration();
                        TrackReadEvent();
                        NavigationService.Navigate<ConfigurationViewModel, ConfigurationInput>(new ConfigurationInput(ConfigurationType.READ_NFC_CONFIGURATION, ""));
                    }
                    else if (ErrorsDetected)
                    {
                        ReadingInProgress = false;
                        vibratorHelper.ErrorVibration();
                    }
                }
            }
        }

        private bool IsSuccessfulRead()
        {
            return TrafficLight.Green.Equals(appViewModel.TrafficLights);
        }

        private void UpdateNfcMessageColor()
        {
            RaisePropertyChanged("StatusColor");
            RaisePropertyChanged("TryAgainNeeded");
        }

        private void UpdateNfcImageColor()
        {
            RaisePropertyChanged("ErrorsDetected");
        }

        public void EnableNfc()
        {
            try
            {
                // An NfcException turns the light red, shows its message and is logged. Only the
                // NfcDisabled status is rethrown to the caller; other NFC errors end here.
                appViewModel.Read();
            }
            catch (NfcException ne)
            {
                appViewModel.TrafficLights = TrafficLight.Red;
                this.StatusMessage = ne.Message;
                Logger.Write("It's not possible to read NFC: " + ne.Message, Logger.LogLevel.Error);
                if (NfcError.NfcDisabled.Equals(ne.Status))
                {
                    throw ne;
                }
            }
        }

        public void EnableNfcListener()
        {
            Logger.Write(GetType().Name + ":[NFC] Enable Listener");
            try
            {
                // Failures are only logged, so the caller cannot tell whether the listener was
                // enabled.
                nfcCommunication.EnableNfc();
            }
            catch (NfcException ne)
            {
                Logger.Write("Impossible to enable the NFC listener: " + ne.Message, Logger.LogLevel.Error);
            }
        }

        public void DisableNfcListener()
        {
            Logger.Write(GetType().Name + ":[NFC] Disable Listener");
            try
            {
                nfcCommunication.DisableNfcListener();
            }
            catch (NfcException ne)
            {
                Logger.Write("Impossible to disable the NFC listener: " + ne.Message, Logger.LogLevel.Error);
            }
        }

        public void DisconnectNfc()
        {
            Logger.Write(GetType().Name + ":[NFC] DisconnectNfc");
            try
            {
                // Only IOException is caught, and it is logged as a warning; any other exception
                // propagates.
                nfcCommunication.Disconnect();
            }
            catch (System.IO.IOException ioe)
            {
                Logger.Write("Exception while disconnecting from nfc: " + ioe.Message, Logger.LogLevel.Warning);
            }
        }

        #region Analytics

        private void TrackReadEvent()
        {
            // Analytics is optional. If no IAnalytics is registered, analytics stays null and
            // nothing is tracked.
            Mvx.IoCProvider.TryResolve(out IAnalytics analytics);
            analytics?.OnTrackableEventOcurred(TrackableEvent.ReadNFC, appViewModel.Configurator);
        }
        #endregion

    }
}
