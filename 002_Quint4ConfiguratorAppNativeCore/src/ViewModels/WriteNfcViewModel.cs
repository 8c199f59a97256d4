/*
 * Drives the NFC write screen by listening to the configurator's traffic-light, message and
 * progress events and turning them into bindable status, colour and progress properties. A write
 * runs in two phases. EnableNfc first asks AppViewModel to read the password, and when that read
 * turns the light green while IsReadPasswordCommand is set, the handler checks the lock-access
 * parameter and then either reports a protected device or calls Write. A green light while
 * IsReadPasswordCommand is false counts as a finished write and raises
 * WritingCompletedSuccessfully. RegisterEventListeners must run first for any of this to happen.
 */
using Quint4Configurator.Model;
using Quint4Configurator.Properties;
using Quint4Configurator.Tools;
using System;
using System.Drawing;
using Quint4ConfiguratorAppNativeCore.Services;
using MvvmCross;
using MvvmCross.Navigation;
using Quint4ConfiguratorAppNativeCore.Utils;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    /// <summary>
    /// A ViewModel for the "NFC Write" screen
    /// </summary>
    public class WriteNfcViewModel : BaseViewModel
    {
        private readonly INfcCommunication _nfcCommunication;
        private readonly IVibratorHelper _vibratorHelper;
        public AppViewModel AppViewModel { get; private set; }

        private readonly Color Red = Color.FromArgb(253, 0, 0);
        private readonly Color Yellow = Color.FromArgb(230, 141, 0);
        /// <summary>
        /// Always true; it is the argument handed to AppViewModel.Write after the password read
        /// succeeds.
        /// </summary>
        private readonly bool WriteWithoutTagDetection = true;

        /// <summary>
        /// The last traffic light this view model acted on. The change handler compares against it
        /// so repeated events carrying the same light are ignored.
        /// </summary>
        private TrafficLight _currentTrafficLights;

        public bool IsNfcSupported { get; private set; }

        public bool IsNfcEnabled => _nfcCommunication.IsNfcEnabled();

        /// <summary>
        /// Only red counts as an error; any other light gives false.
        /// </summary>
        public bool ErrorsDetected => TrafficLight.Red.Equals(AppViewModel.TrafficLights);

        /// <summary>
        /// Red when the light is red, and yellow for every other light, including green.
        /// </summary>
        public Color StatusColor
        {
            get
            {
                if (TrafficLight.Red.Equals(AppViewModel.TrafficLights))
                {
                    return Red;
                }

                return Yellow;
            }
        }

        /// <summary>
        /// The message lives on AppViewModel. This setter raises its own change notification, while
        /// configurator MessageChanged events reach the view through UpdateStatusMessage.
        /// </summary>
        public string StatusMessage
        {
            get => AppViewModel.Message;
            set
            {
                AppViewModel.Message = value;
                this.RaisePropertyChanged(() => StatusMessage);
            }
        }

        public event EventHandler WritingCompletedSuccessfully;

        private bool _writingInProgress;
        public bool WritingInProgress
        {
            get => _writingInProgress;
            set
            {
                _writingInProgress = value;
                this.RaisePropertyChanged(() => WritingInProgress);
            }
        }

        private int _progressValue;
        public int ProgressValue
        {
            get => _progressValue;
            set
            {
                _progressValue = value;
                this.RaisePropertyChanged(() => ProgressValue);
            }
        }

        /// <summary>
        /// True only outside the password-read phase, on a device with NFC capability, and with a
        /// red light; during the password read it stays false even on error.
        /// </summary>
        public bool TryAgainNeeded
        {
            get
            {
                if (!AppViewModel.IsReadPasswordCommand && _nfcCommunication.HasNfcCapabilities())
                {
                    return TrafficLight.Red.Equals(AppViewModel.TrafficLights);
                }

                return false;
            }
        }

        public bool IsCurrentConfigurationPasswordProtected => AppViewModel.DeviceData.PasswordProtection;

        /// <summary>
        /// Constructor
        /// </summary>
        public WriteNfcViewModel(AppViewModel appViewModel, INfcCommunication nfcCommunication, IVibratorHelper vibratorHelper, IMvxNavigationService navigationService) : base(navigationService)
        {
            AppViewModel = appViewModel;
            _vibratorHelper = vibratorHelper;
            _nfcCommunication = nfcCommunication;
            // Starts at the enum's default value, so a first TrafficLightChanged whose light
            // equals that default is skipped by the change check.
            _currentTrafficLights = default(TrafficLight);
            // Captured once at construction, unlike IsNfcEnabled, which queries the communication
            // service on every read.
            IsNfcSupported = nfcCommunication.HasNfcCapabilities();
        }

        /// <summary>
        /// Event subscriptions add up, so calling this twice without UnregisterEventListeners makes
        /// each event run its handler twice.
        /// </summary>
        public void RegisterEventListeners()
        {
            Logger.Write(GetType().Name + $":[NFC]: RegisterEventListeners. Registered event listeners NFC.");
            AppViewModel.Configurator.TrafficLightChanged += WriteNfc_TrafficLightChanged;
            AppViewModel.Configurator.MessageChanged += UpdateStatusMessage;
            AppViewModel.Configurator.ProgressChanged += NfcConfiguration_ProgressChange;
        }

        void UpdateStatusMessage(object sender, EventArgs e)
        {
            RaisePropertyChanged("StatusMessage");
        }

        public void UnregisterEventListeners()
        {
            Logger.Write(GetType().Name + $":[NFC]: UnregisterEventListeners. Unregistered event listeners NFC.");
            AppViewModel.Configurator.TrafficLightChanged -= WriteNfc_TrafficLightChanged;
            AppViewModel.Configurator.MessageChanged -= UpdateStatusMessage;
            AppViewModel.Configurator.ProgressChanged -= NfcConfiguration_ProgressChange;
        }

        private void NfcConfiguration_ProgressChange(object sender, EventArgs e)
        {
            // Negative progress is ignored. Any value of zero or more marks writing as in progress
            // and is copied, so a progress of 40 sets WritingInProgress to true and ProgressValue
            // to 40.
            if (AppViewModel.Configurator.Progress >= 0)
            {
                WritingInProgress = true;
                ProgressValue = AppViewModel.Configurator.Progress;
            }
        }

        private void WriteNfc_TrafficLightChanged(object sender, EventArgs args)
        {
            Logger.Write(GetType().Name + $":[NFC]: TrafficLightChanged ");
            // Acts only when the light differs from the last one handled; for example, two green
            // events in a row trigger one write, not two.
            if (!_currentTrafficLights.Equals(AppViewModel.TrafficLights))
            {
                _currentTrafficLights = AppViewModel.TrafficLights;

                UpdateNfcImageColor();
                UpdateNfcMessageColor();

                // Password-read phase: green means the password read finished, so the device's
                // lock state is checked before any write.
                if (AppViewModel.IsReadPasswordCommand)
                {
                    if (IsSuccessfulOperation())
                    {
                        // With access locked the write is refused. The light is forced red and
                        // stored as current first, so a change event for that red light would be
                        // skipped by the check above.
                        if (AppViewModel.Configurator.GetBoolValue(Parameters.Lock_Access))
                        {
                            Logger.Write(GetType().Name + $":[NFC]: Impossible writing - Password Protection enabled ");
                            
                            AppViewModel.TrafficLights = TrafficLight.Red;
                            _currentTrafficLights = AppViewModel.TrafficLights;
                            StatusMessage = PCLRes.TXT_PasswordProtectedUseWindows;

                            UpdateNfcImageColor();
                            UpdateNfcMessageColor();
                            WritingInProgress = false;
                            _vibratorHelper.ErrorVibration();

                            return;
                        }
                        
                        // A timeout NfcException is rethrown after the light and message are set;
                        // any other NfcException is only logged.
                        try
                        {
                            AppViewModel.Write(WriteWithoutTagDetection);
                        }
                        catch (NfcException ex)
                        {
                            AppViewModel.TrafficLights = TrafficLight.Red;
                            StatusMessage = ex.Message;
                            Logger.Write("It's not possible to write NFC: " + ex.Message, Logger.LogLevel.Error);
                            if (NfcError.Timeout.Equals(ex.Status))
                            {
                                throw ex;
                            }
                        }
                    }
                    else
                    {
                        // Any non-green light during the password read stops the progress display
                        // without vibrating or calling Write.
                        WritingInProgress = false;
                        return;
                    }
                }
                else
                {
                    _currentTrafficLights = AppViewModel.TrafficLights;

                    UpdateNfcImageColor();
                    UpdateNfcMessageColor();

                    // Write phase: green ends with a success vibration, analytics tracking and the
                    // completion event; red ends with an error vibration; any other light leaves
                    // progress running.
                    if (IsSuccessfulOperation())
                    {
                        WritingInProgress = false;
                        _vibratorHelper.SucessVibration();
                        TrackWriteEvent();
                        OnWritingCompletedSuccessfully(null);
                    }
                    else  if (ErrorsDetected)
                    {
                        WritingInProgress = false;
                        _vibratorHelper.ErrorVibration();
                    }
                }
            }
        }

        private bool IsSuccessfulOperation()
        {
            return TrafficLight.Green.Equals(AppViewModel.TrafficLights);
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

        /// <summary>
        /// Starts the password read rather than a write; the actual write follows from the
        /// traffic-light handler once that read turns green.
        /// </summary>
        public void EnableNfc()
        {
            try
            {
                AppViewModel.ReadPassword();
            }
            catch (NfcException ex)
            {
                AppViewModel.TrafficLights = TrafficLight.Red;
                StatusMessage = ex.Message;
                Logger.Write("It's not possible to write NFC: " + ex.Message, Logger.LogLevel.Error);
                // Timeouts reach the caller after the red light and message are set; other NFC
                // errors end here.
                if (NfcError.Timeout.Equals(ex.Status))
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Failures to start the listener are logged and swallowed, so the caller gets no signal
        /// that it did not start.
        /// </summary>
        public void EnableNfcListener()
        {
            Logger.Write(GetType().Name + $":[NFC] Enable Listener");
            try
            {
                _nfcCommunication.EnableNfc();
            }
            catch (NfcException ex)
            {
                Logger.Write(GetType().Name + ":Impossible to enable the NFC listener: " + ex.Message, Logger.LogLevel.Error);
            }
        }

        public void DisableNfcListener()
        {
            Logger.Write(GetType().Name + $":[NFC] Disable Listener");
            try
            {
                _nfcCommunication.DisableNfcListener();
            }
            catch (NfcException ex)
            {
                Logger.Write(GetType().Name + ":Impossible to disable the NFC listener: " + ex.Message, Logger.LogLevel.Error);
            }
        }

        public void DisconnectNfc()
        {
            Logger.Write(GetType().Name + $":[NFC] DisconnectNfc");
            try
            {
                // Only IOException is caught here; other exceptions from Disconnect reach the
                // caller.
                _nfcCommunication.Disconnect();
            }
            catch (System.IO.IOException ex)
            {                
                Logger.Write(GetType().Name + ":Exception while disconnecting from nfc: " + ex.Message);
            }
        }

        public void OnWritingCompletedSuccessfully(EventArgs e)
        {
            // Copies the delegate to a local before invoking, so a handler removed between the
            // null check and the call cannot cause a null invocation.
            EventHandler handler = WritingCompletedSuccessfully;
            handler?.Invoke(this, e);
        }

        private void TrackWriteEvent()
        {
            // Analytics is optional. If no IAnalytics is registered, TryResolve leaves it null and
            // the event is skipped.
            Mvx.IoCProvider.TryResolve(out IAnalytics analytics);
            analytics?.OnTrackableEventOcurred(TrackableEvent.WriteNFC, AppViewModel.Configurator);
        }
    }
}
