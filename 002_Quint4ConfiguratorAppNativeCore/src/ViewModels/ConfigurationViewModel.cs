/*
 * Drives the screen for one power-supply configuration, which works on the shared AppViewModel and
 * its configurator. Prepare records which kind of configuration to open and sets the part number,
 * file name and a pending-load flag, but loads nothing. LoadConfiguration, called later when the
 * page appears, loads into the configurator, checks the OR signalling outputs, copies model values
 * into the view model and updates the data hash. Saving runs the other way: view-model values go
 * back into the model, the configuration manager writes them, and the current hash is recorded as
 * saved. Datasheet lookup, privacy checks and save results are reported through events rather than
 * return values.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AppCenter;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Quint4Configurator.Model;
using Quint4Configurator.Services;
using Quint4Configurator.Tools;
using Quint4ConfiguratorAppNativeCore.Models;
using Quint4ConfiguratorAppNativeCore.Services;
using Quint4ConfiguratorAppNativeCore.Utils;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class ConfigurationViewModel : BaseViewModel, IMvxViewModel<ConfigurationInput>
    {
        #region Fields

        public const string ConfigurationTypeParameterName = "ConfigurationType";
        public const string ConfigurationIdParameterName = "ConfigurationId";

        private AppViewModel appViewModel;
        private IConfigurationManager configurationManager;
        private IDeviceDescriptionManager deviceDescriptionManager;
        private INetworkService networkStatusService;
        private readonly IDownloadCenterService downloadCenter;

        /// <summary>
        /// Set by Prepare, or forced to IMPORTED_CONFIGURATION by ReloadConfiguration. Selects the
        /// branch in both LoadParameters and LoadConfiguration.
        /// </summary>
        private ConfigurationType configurationType;
        /// <summary>
        /// Filled by LoadConfigurationParameters. It is empty for user and imported configurations,
        /// so ConfigurationDescription then looks up an empty part number.
        /// </summary>
        private string partNumber;

        /// <summary>
        /// Read directly by LoadExistingConfiguration, DeleteConfigurationFile and
        /// GenerateProposedFileName. It is empty for device and NFC loads.
        /// </summary>
        private string fileName;
        private bool configurationLoaded;
        /// <summary>
        /// True for device and NFC loads and false for user or imported files. It decides whether
        /// GenerateProposedFileName builds a new unique name or returns the current file name.
        /// </summary>
        private bool proposeFileName;
        /// <summary>
        /// Set by CheckInvalidOr when an invalid OR output is found but nothing is subscribed to
        /// InvalidSignalingOr, so the finding is kept. Nothing in this class clears it.
        /// </summary>
        public bool PendingInvalidOrMessage;

        //this is to cancel the pending data load
        //after we return from this model, due to user can de NAV to back, or close the app
        private bool pendingConfigurationLoad;
        #endregion

        #region Properties

        /// <summary>
        /// The shared state that all loads, saves and restores operate on. The setter raises a
        /// property change, but the constructor assigns the field directly.
        /// </summary>
        public AppViewModel AppViewModel
        {
            get
            {
                return appViewModel;
            }
            set
            {
                appViewModel = value;
                RaisePropertyChanged(() => AppViewModel);
            }
        }

        /// <summary>
        /// Used as the value that RevertFileNameChanges restores. This class only ever sets it to
        /// empty, on save and on revert.
        /// </summary>
        public string BackupFileName { get; set; }

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
                RaisePropertyChanged(() => FileName);
            }
        }

        public bool IsPrivacyPolicyAccepted { get; set; }

        /// <summary>
        /// Set true at the start of each pending load. The device and existing-file loaders reset
        /// it to false if loading throws; the NFC path leaves it true.
        /// </summary>
        public bool ConfigurationLoaded
        {
            get
            {
                return configurationLoaded;
            }
            set
            {
                configurationLoaded = value;
                RaisePropertyChanged(() => ConfigurationLoaded);
            }
        }

        public WriteNfcViewModel WriteNfcVM { get; set; }

        public IMvxCommand DeviceDataDetailCommand { get; private set; }
        public IMvxCommand OutputVoltageDetailCommand { get; private set; }
        public IMvxCommand ControlInputDetailCommand { get; private set; }
        public IMvxCommand SignalizationDetailCommand { get; private set; }
        public IMvxCommand CharacteristicDetailCommand { get; private set; }

        public string AppId { get; set; }

        public string ProductId { get; set; }

        /// <summary>
        /// Evaluated by AppViewModel on every read. No property change is raised for it.
        /// </summary>
        public bool ThereAreUnsavedChanges
        {
            get
            {
                return appViewModel.AreThereUnsavedChanges();
            }
        }



        /// <summary>
        /// A pass-through to the signalisation model that raises no property change.
        /// </summary>
        public bool isInputVoltageOkFixed
        {
            get
            {
                return appViewModel.Signalisation.InputVoltageOKfixed;
            }
            set
            {
                appViewModel.Signalisation.InputVoltageOKfixed = value;
            }
        }

        /// <summary>
        /// Raised by CheckInvalidOr, once per check, when one or more of the three OR outputs fail
        /// validation.
        /// </summary>
        public event EventHandler InvalidSignalingOr;

        #endregion

        #region Events

        public event EventHandler ConfigurationSaved;

        #endregion

        #region Contructors
        /// <summary>
        /// The same appVM is handed to the WriteNfcViewModel built here, so both view models share
        /// one configurator. Loading is deferred to Prepare and LoadConfiguration.
        /// </summary>
        public ConfigurationViewModel(IConfigurationManager configurationManager, IDeviceDescriptionManager deviceDescriptionManager, AppViewModel appVM, INetworkService networkStatusService,
                                      IDownloadCenterService downloadCenter, INfcCommunication nfcCommunication, IVibratorHelper vibratorHelper, IMvxNavigationService navigationService) : base(navigationService)
        {
            appViewModel = appVM;
            this.configurationManager = configurationManager;
            this.deviceDescriptionManager = deviceDescriptionManager;
            this.networkStatusService = networkStatusService;
            this.downloadCenter = downloadCenter;

            WriteNfcVM = new WriteNfcViewModel(appVM, nfcCommunication, vibratorHelper, navigationService);

            // Each detail command navigates without a parameter.
            OutputVoltageDetailCommand = new MvxCommand(async () =>
                                                        {
                                                            await NavigationService.Navigate<OutputVoltageViewModel>();
                                                        });
            DeviceDataDetailCommand = new MvxCommand(async () =>
                                                        {
                                                            await NavigationService.Navigate<DeviceDataViewModel>();
                                                        });
            ControlInputDetailCommand = new MvxCommand(async () =>
                                                        {
                                                            await NavigationService.Navigate<ControlInputViewModel>();
                                                        });
            SignalizationDetailCommand = new MvxCommand(async () =>
                                                        {
                                                            await NavigationService.Navigate<SignalizationViewModel>();
                                                        });
            CharacteristicDetailCommand = new MvxCommand(async () =>
                                                        {
                                                            await NavigationService.Navigate<CharacteristicViewModel>();
                                                        });

            // ShowDataSheet switches this on while it is fetching.
            TaskInProgress = false;

            appViewModel.IsProjectLoaded = true;


            //load of the configuration is done in the Appear and Disappear...
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Runs before the page appears. It only sets up parameters and arms the load;
        /// LoadConfiguration does the actual work.
        /// </summary>
        public void Prepare(ConfigurationInput parameter)
        {
            //this is the initialization of the parameter passed from the NAV.
            //it will be always called when this page is to select (menu/button) or navigation to this page
            configurationType = parameter.LoadType;
            // LoadParameters switches on configurationType, so it must run after the assignment
            // above.
            LoadParameters(parameter.ConfigurationId);
            // Armed last, so that the next LoadConfiguration performs the load exactly once.
            pendingConfigurationLoad = true;
        }
        /// <summary>
        /// Clears the password and copies the device's KMAT order string into FactorySet. It then
        /// resets the model from the KMAT order number and parameters and refreshes the view model.
        /// IsFactorySet reports whether the reset succeeded; a failure is logged and not rethrown.
        /// </summary>
        public void RestoreToKMATConfiguration()
        {
            appViewModel.clearPassword();
            // This assignment sits outside the try, so it stays in place even if ResetDataKMAT
            // throws.
            appViewModel.FactorySet.KMAT_Data = appViewModel.DeviceData.KMAT_OrderString;

            try
            {
                appViewModel.ResetDataKMAT(appViewModel.KMAT_OrderNo, appViewModel.KMAT_Parameter);
                appViewModel.CopyFromModelToViewModel();
                appViewModel.IsFactorySet = true;
            }
            catch (Exception ex)
            {
                appViewModel.IsFactorySet = false;
                Logger.Write("An error has occurred while restoring to the KMAT configuration. Reason: " + ex.Message, Logger.LogLevel.Error);
            }
        }

        /// <summary>
        /// Reloads the default configuration for the device's current part number into the
        /// configurator. IsFactorySet records whether that load succeeded, and failures are only
        /// logged.
        /// </summary>
        public void RestoreToDefaultDeviceConfiguration()
        {
            // This local shadows the partNumber field. The part number read from DeviceData is
            // used here, not the one chosen in Prepare.
            var partNumber = AppViewModel.DeviceData.PartNumber;
            appViewModel.clearPassword();

            try
            {
                configurationManager.LoadDeviceConfiguration(partNumber, appViewModel.Configurator);
                appViewModel.IsFactorySet = true;
            }
            catch (Exception ex)
            {
                appViewModel.IsFactorySet = false;
                Logger.Write("An error has occurred while restoring to the default device configuration. Reason: " + ex.Message, Logger.LogLevel.Error);
            }
            // Runs even after a failed load, so the view model is refreshed from whatever the
            // configurator holds.
            InitNewConfiguration();
        }

        /// <summary>
        /// Clears the KMAT order strings on both the configurator and the device data before
        /// CopyFromModelToViewModel, so the copied view state carries no KMAT data. It also resets
        /// the password flags and sets the traffic light to grey.
        /// </summary>
        private void InitNewConfiguration()
        {
            appViewModel.Configurator.KMAT_OrderString = string.Empty;
            appViewModel.DeviceData.KMAT_Enabled = false;
            appViewModel.DeviceData.KMAT_OrderString = string.Empty;
            appViewModel.CopyFromModelToViewModel();
            appViewModel.IsProjectLoaded = true;
            appViewModel.PasswordProtectionCleared = false;
            appViewModel.PasswordProtectionSet = false;
            appViewModel.TrafficLights = TrafficLight.Grey;
        }

        //this is the first initialization of the ConfigurationViewModel
        //it is necessary for every initialization of a new configuration
        //or render changes in the configuration
        private void LoadParameters(string configurationId)
        {
            // Any type not listed here leaves the previous part number, file name and flags
            // unchanged.
            switch (configurationType)
            {
                // For a device configuration, configurationId is a part number. The file name is
                // left empty and a name will be proposed on save.
                case ConfigurationType.DEVICE_CONFIGURATION:
                    InitNewConfiguration();
                    LoadConfigurationParameters(configurationId, string.Empty, true, false);
                    break;

                // For user and imported configurations, configurationId is a file name. No name is
                // proposed, so GenerateProposedFileName returns this name.
                case ConfigurationType.USER_CONFIGURATION:
                case ConfigurationType.IMPORTED_CONFIGURATION:
                    InitNewConfiguration();
                    LoadConfigurationParameters(string.Empty, configurationId, false, false);
                    break;

                // InitNewConfiguration is skipped here, so the data read over NFC, including KMAT
                // fields, stay in place. The part number comes from that read.
                case ConfigurationType.READ_NFC_CONFIGURATION:
                    LoadConfigurationParameters(appViewModel.DeviceData.PartNumber, string.Empty, true, true);
                    break;
            }
        }

        private void LoadConfigurationParameters(string partNumber, string fileName, bool proposeFileName, bool isNfcConfiguration)
        {
            this.partNumber = partNumber;
            this.FileName = fileName;
            this.proposeFileName = proposeFileName;
            // This is true only on the NFC path.
            this.IsNfcConfiguration = isNfcConfiguration;
        }

        /// <summary>
        /// Restores FileName through its property, which raises a change, and then empties the
        /// backup.
        /// </summary>
        public void RevertFileNameChanges()
        {
            FileName = BackupFileName;
            BackupFileName = string.Empty;
        }

        /// <summary>
        /// Re-arms and runs the whole parameter setup and load at once, instead of waiting for the
        /// page to appear. The new file name is treated as an imported configuration.
        /// </summary>
        public void ReloadConfiguration(string configurationFilename)
        {
            //this is a special case used when a saveas of the configuration has been done

            pendingConfigurationLoad = true;

            configurationType = ConfigurationType.IMPORTED_CONFIGURATION;

            LoadParameters(configurationFilename);
            LoadConfiguration();
        }

        /// <summary>
        /// Does nothing unless Prepare or ReloadConfiguration armed it. A second call without
        /// re-arming therefore leaves edits made on the detail pages untouched.
        /// </summary>
        public void LoadConfiguration()
        {
            //this is called to initialize the data of the ConfigViewModel, showed after the event appearing of the ContentPage associated with this model
            if (pendingConfigurationLoad)
            {
                // Set before loading because the loaders set it back to false when they fail.
                ConfigurationLoaded = true;

                switch (configurationType)
                {
                    case ConfigurationType.DEVICE_CONFIGURATION:
                        LoadDeviceConfiguration();
                        break;

                    case ConfigurationType.USER_CONFIGURATION:
                        LoadExistingConfiguration();
                        break;

                    // An imported file is loaded into the configurator and then passed to
                    // DeleteConfigurationFile.
                    case ConfigurationType.IMPORTED_CONFIGURATION:
                        LoadExistingConfiguration();
                        DeleteConfigurationFile(fileName);
                        break;

                    // The configurator already holds the data read from the device, so only the OR
                    // check and the hash update run.
                    case ConfigurationType.READ_NFC_CONFIGURATION:
                        CheckInvalidOr();
                        appViewModel.UpdateCurrentDataHash();
                        break;
                }
                // If a branch throws an exception that is not caught, this line is skipped and the
                // next call tries the load again.
                pendingConfigurationLoad = false;
            }
        }

        /// <summary>
        /// Raises the event once if any of the three OR outputs fails its check. With no
        /// subscriber, it sets PendingInvalidOrMessage instead.
        /// </summary>
        private void CheckInvalidOr()
        {
            if (!appViewModel.CheckForInvalidOROut0() || !appViewModel.CheckForInvalidOROut1() || !appViewModel.CheckForInvalidOROut2())
            {
                if (InvalidSignalingOr != null)
                {
                    InvalidSignalingOr(this, EventArgs.Empty);
                }
                else
                {
                    PendingInvalidOrMessage = true;
                }
            }
        }

        /// <summary>
        /// If loading fails, ConfigurationLoaded becomes false, but the OR check, the copy to the
        /// view model and the hash update still run on whatever the configurator holds. The hash is
        /// updated last, after the view model has been refreshed.
        /// </summary>
        private void LoadExistingConfiguration()
        {
            try
            {
                configurationManager.LoadExistingConfiguration(fileName, appViewModel.Configurator);

                TrackEvent(TrackableEvent.OpenConfiguration, appViewModel.Configurator);
            }
            catch (Exception ex)
            {
                ConfigurationLoaded = false;
                Logger.Write("Error loading user configuration "+ex.ToString(), Logger.LogLevel.Error);
            }

            CheckInvalidOr();

            appViewModel.CopyFromModelToViewModel();

            appViewModel.UpdateCurrentDataHash();
        }

        /// <summary>
        /// Same sequence as LoadExistingConfiguration, except that no OR check is made for a new
        /// device configuration.
        /// </summary>
        private void LoadDeviceConfiguration()
        {
            try
            {
                configurationManager.LoadDeviceConfiguration(partNumber, appViewModel.Configurator);

                TrackEvent(TrackableEvent.NewConfiguration, appViewModel.Configurator);
            }
            catch (Exception ex)
            {
                ConfigurationLoaded = false;
                Logger.Write("Error loading device configuration "+ex.ToString(), Logger.LogLevel.Error);
            }


            appViewModel.CopyFromModelToViewModel();

            appViewModel.UpdateCurrentDataHash();
        }

        /// <summary>
        /// A non-empty newFileName replaces FileName first; null or empty keeps the current name.
        /// Exceptions from the configuration manager are not caught, so after a failed write the
        /// saved hash and BackupFileName are left unchanged.
        /// </summary>
        public void SaveConfiguration(string newFileName = null)
        {
            if (!String.IsNullOrEmpty(newFileName))
            {
                FileName = newFileName;
            }

            appViewModel.CopyFromViewModelToModel();

            /*We need to set the user configuration value before copying the configuration to the 
            * device as user configuration, in case the user wants to save before writing.
            This will be overridden anyway after copying, when the reading of the device is repeated.*/
            appViewModel.Configurator.SetBoolValue(Parameters.WriteNfcData, true);


            configurationManager.SaveConfiguration(FileName, appViewModel.Configurator);

            // Recording the current hash as saved is what clears ThereAreUnsavedChanges after a
            // save.
            appViewModel.LastSavedDataModelHash = appViewModel.CurrentDataModelHash;

            BackupFileName = string.Empty;

            TrackEvent(TrackableEvent.SaveConfiguration, appViewModel.Configurator);
        }

        /// <summary>
        /// Looked up again on every read, using the partNumber field.
        /// </summary>
        public DeviceDescription ConfigurationDescription
        {
            get
            {
                return deviceDescriptionManager.GetDeviceDescription(partNumber);
            }
        }

        public bool IsNfcConfiguration { get; private set; }

        public bool FileNameExists(string filename)
        {
            return configurationManager.ExistsConfiguration(filename);
        }

        /// <summary>
        /// Flushes pending view-model edits into the model first, so the caller gets an up-to-date
        /// configurator.
        /// </summary>
        public IPowerSupplyConfigurator GetCurrentConfigurator()
        {
            appViewModel.CopyFromViewModelToModel();
            return appViewModel.Configurator;
        }

        public bool DeviceMarkIsValid()
        {
            return !String.IsNullOrEmpty(appViewModel.DeviceData.DeviceMark);
        }

        /// <summary>
        /// Tries indexes 0, 1, 2 and so on until the configuration manager reports that no file has
        /// that name. For example, if the names for 0 and 1 exist, the name for index 2 is
        /// returned. The device mark is used when it is non-empty; otherwise the device description
        /// is used.
        /// </summary>
        public string GenerateProposedFileName()
        {
            if (proposeFileName)
            {
                var fileName = string.Empty;
                var i = 0;

                do
                {
                    if (DeviceMarkIsValid())
                    {
                        fileName = FileNameGenerator.GenerateDefaultFileNameFromDeviceMark(appViewModel.DeviceData.DeviceMark, i);
                    }
                    else
                    {
                        fileName = FileNameGenerator.GenerateDefaultFileNameFromDeviceDescription(ConfigurationDescription, i);
                    }
                    ++i;
                }
                while (FileNameExists(fileName));

                return fileName;
            }

            // Here fileName is the field, so with proposing off the current file name comes back
            // unchanged.
            return fileName;
        }

        public async Task GoToPrivacyPolicy()
        {
            await NavigationService.Navigate<PrivacyViewModel>();
        }

        /// <summary>
        /// The checks run in order: privacy acceptance first, then connectivity, then the fetch.
        /// Each call raises exactly one of PrivacyPolicyNotAccepted, NoConnectivityDetected or
        /// DataSheetUrlObtained. TaskInProgress is only touched once the privacy check passes.
        /// </summary>
        public async Task ShowDataSheet()
        {
            if (IsPrivacyPolicyAccepted )
            {
                TaskInProgress = true;

                var eventArgsResult = new UrlEventArgs();

                if (networkStatusService.IsDeviceConnected())
                {
                    try
                    {
                        // get the current language
                        string language = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

                        // A new manager is created for each request, using the current AppId.
                        DataSheetManager data = new DataSheetManager(AppId, downloadCenter);

                        await data.GetDataSheet(appViewModel.DeviceData.PartNumber, language);

                        //send the URL and success as true to the ViewController
                        eventArgsResult.Url = data.LastDataSheetUrl;
                        eventArgsResult.ResponseType = UrlEventArgs.ResultType.OK;
                    }
                    catch (ServerNotFoundException servEx)
                    {
                        Logger.Write("Server not found exception. " + servEx.ToString(), Logger.LogLevel.Error);
                        eventArgsResult.ResponseType = UrlEventArgs.ResultType.ServerNotFound;
                    }
                    catch (System.IO.FileNotFoundException fileEx)
                    {
                        Logger.Write("Datasheet not found. " + fileEx.ToString(), Logger.LogLevel.Error);
                        eventArgsResult.ResponseType = UrlEventArgs.ResultType.UrlNotFound;
                    }
                    catch (Exception ex)
                    {
                        Logger.Write("Unexpected exception getting datasheet. " + ex.ToString(), Logger.LogLevel.Error);
                        eventArgsResult.ResponseType = UrlEventArgs.ResultType.GenericError;
                    }

                    OnDataSheetUrlResponse(eventArgsResult);
                }
                else
                {
                    OnNoConnectivityDetected(EventArgs.Empty);
                }
                TaskInProgress = false;
            }
            else
            {
                OnPrivacyPolicyNotAccepted(EventArgs.Empty);
            }
        }

        public event EventHandler PrivacyPolicyNotAccepted;
        /// <summary>
        /// Raises the event only if someone is subscribed; otherwise the refusal goes unreported.
        /// </summary>
        private void OnPrivacyPolicyNotAccepted(EventArgs e)
        {
            if (this.PrivacyPolicyNotAccepted != null)
            {
                this.PrivacyPolicyNotAccepted(this, e);
            }
        }

        protected virtual void OnNoConnectivityDetected(EventArgs e)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            EventHandler handler = NoConnectivityDetected;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler NoConnectivityDetected;

        protected virtual void OnDataSheetUrlResponse(UrlEventArgs urlArgs)
        {
            EventHandler<UrlEventArgs> handler = DataSheetUrlObtained;
            if (handler != null)
            {
                handler(this, urlArgs);
            }
        }

        public event EventHandler<UrlEventArgs> DataSheetUrlObtained;

        #endregion

        #region Private Methods

        /// <summary>
        /// The manager's API takes a list, so the single name is wrapped in one. Only
        /// PowerSupplyConfigurationException is swallowed and logged; any other exception
        /// propagates.
        /// </summary>
        private void DeleteConfigurationFile(string fileName)
        {
            Logger.Write("Deleting configuration file " + fileName);

            IList<string> configurationsToDelete = new List<string>();
            configurationsToDelete.Add(fileName);

            try
            {
                configurationManager.DeleteConfigurations(configurationsToDelete);
            }
            catch (PowerSupplyConfigurationException)
            {
                Logger.Write("Deleting file " + fileName + " has failed!", Logger.LogLevel.Error);
            }
        }

        /// <summary>
        /// Analytics is optional. If no IAnalytics is registered, TryResolve yields null and the
        /// event is skipped.
        /// </summary>
        private void TrackEvent(TrackableEvent eventType, IPowerSupplyConfigurator configuration)
        {
            Mvx.IoCProvider.TryResolve<IAnalytics>(out var analytics);
            analytics?.OnTrackableEventOcurred(eventType, configuration);
        }

        /// <summary>
        /// A plain save writes under the current FileName and raises ConfigurationSaved. Save-as
        /// goes through the dialogs in ShowSaveAsAsync.
        /// </summary>
        public async Task SaveConfigurationAsync(bool isSaveAs)
        {
            if (!isSaveAs)
            {
                SaveConfiguration(null);
                OnConfigurationSaved();
            }
            else
                await ShowSaveAsAsync();
        }

        protected virtual void OnConfigurationSaved()
        {
            ConfigurationSaved?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The save-as dialog is seeded with a proposed name and must return both Ok and success.
        /// If the chosen name already exists, an overwrite dialog must confirm as well.
        /// ConfigurationSaved is raised only after an actual save, and cancelling at either step
        /// changes nothing.
        /// </summary>
        public async Task ShowSaveAsAsync()
        {
            var resultSaveAs = await NavigationService.Navigate<SaveAsConfigurationViewModel, string, SaveDialogResult>(GenerateProposedFileName());
            if (resultSaveAs.ActionPerformed == DialogResult.ActionType.Ok && resultSaveAs.IsSuccessful)
            {
                if (configurationManager.ExistsConfiguration(resultSaveAs.FileName))
                {
                    var overwritesResult = await NavigationService.Navigate<SaveOverwriteAlertDialogViewModel, DialogResult>();
                    if (overwritesResult.ActionPerformed == DialogResult.ActionType.Ok && overwritesResult.IsSuccessful)
                    {
                        SaveConfiguration(resultSaveAs.FileName);
                        OnConfigurationSaved();
                    }
                }
                else
                {
                    SaveConfiguration(resultSaveAs.FileName);
                    OnConfigurationSaved();
                }
            }
        }
        #endregion
    }
}
