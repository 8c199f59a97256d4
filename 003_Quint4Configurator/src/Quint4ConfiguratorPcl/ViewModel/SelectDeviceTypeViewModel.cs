/*
 * Drives the page where the user either reads a connected device over NFC or picks the "ACDC" or
 * "DCDC" family for manual setup. Read hands the NFC access to the main view model, then loads the
 * stored configuration for the part number it returned. It reports progress through Message and a
 * traffic-light image. The two configuration commands hide this page, refill the shared ConfigPage
 * list for the chosen variant and show it. Leave returns to the start page, and only does so when
 * the main view model reports no error.
 */
using System.Windows.Input;
using Quint4Configurator.Services;
using Quint4Configurator.Model;
using Quint4Configurator.Tools;
using Quint4Configurator.Properties;

namespace Quint4ConfiguratorPcl.ViewModel
{
    public class SelectDeviceTypeViewModel : ViewModelBase
    {
        #region Variable
        /// <summary>
        /// Shared main view model; it also holds the other pages, so this page can switch to
        /// StartPage or ConfigPage.
        /// </summary>
        private MainViewModelBase mainViewModel;
        private bool readButtonEnabled;
        private bool isACDCButtonEnabled;
        private bool isDCDCButtonEnabled;
        private TrafficLight trafficLightsStart;
        private string trafficLightImageStart;
        private string message;
        private bool visible;
        /// <summary>
        /// Loads the stored configuration for a part number into the main view model's Configurator
        /// after a successful read.
        /// </summary>
        ConfigurationManager configurationManager = new ConfigurationManager(new FileHelper(null));
        #endregion Variable

        #region ConstructorAndDestructor
        /// <summary>
        /// Initializes a new SelectDeviceTypeViewModel instance.
        /// </summary>
        public SelectDeviceTypeViewModel()
        {
            LeaveCommand = new RelayCommand(() => this.Leave());
            ReadCommand = new RelayCommand(() => this.Read());
            ConfigACDCCommand = new RelayCommand(() => this.ConfigACDC());
            ConfigDCDCCommand = new RelayCommand(() => this.ConfigDCDC());
            this.ReadButtonEnabled = true;
            this.IsACDCButtonEnabled = true;
            this.IsDCDCButtonEnabled = true;
            this.InitControls();
            this.TrafficLightsStart = TrafficLight.Grey;
        }

        /// <summary>
        /// Sets the three button flags and a grey light; setting TrafficLightsStart here also
        /// assigns the grey image path, so the image property is set once construction ends.
        /// </summary>
        public SelectDeviceTypeViewModel(MainViewModelBase mainViewModel)
        {
            this.mainViewModel = mainViewModel;
            LeaveCommand = new RelayCommand(() => this.Leave());
            ReadCommand = new RelayCommand(() => this.Read());
            ConfigACDCCommand = new RelayCommand(() => this.ConfigACDC());
            ConfigDCDCCommand = new RelayCommand(() => this.ConfigDCDC());
            this.ReadButtonEnabled = true;
            this.IsACDCButtonEnabled = true;
            this.IsDCDCButtonEnabled = true;
            this.InitControls();
            this.TrafficLightsStart = TrafficLight.Grey;
        }

        #endregion ConstructorAndDestructor

        #region ViewModelCommands
        public ICommand LeaveCommand
        {
            get;
            private set;
        }

        public ICommand ReadCommand
        {
            get;
            private set;
        }

        public ICommand ConfigACDCCommand
        {
            get;
            private set;
        }

        public ICommand ConfigDCDCCommand
        {
            get;
            private set;
        }

        public bool ReadButtonEnabled
        {
            get
            {
                return this.readButtonEnabled;
            }

            set
            {
                SetProperty(
                    ref this.readButtonEnabled,
                    value,
                    "ReadButtonEnabled");
                // Raised unconditionally after SetProperty, so bindings are notified on every
                // assignment, including one with an unchanged value.
                RaisePropertyChanged("ReadButtonEnabled");
            }
        }

        public bool IsACDCButtonEnabled
        {
            get
            {
                return this.isACDCButtonEnabled;
            }

            set
            {
                SetProperty(
                    ref this.isACDCButtonEnabled,
                    value,
                    "IsACDCButtonEnabled");
                // Same unconditional notification as ReadButtonEnabled.
                RaisePropertyChanged("IsACDCButtonEnabled");
            }
        }

        public bool IsDCDCButtonEnabled
        {
            get
            {
                return this.isDCDCButtonEnabled;
            }

            set
            {
                SetProperty(
                    ref this.isDCDCButtonEnabled,
                    value,
                    "IsDCDCButtonEnabled");
                // Same unconditional notification as ReadButtonEnabled.
                RaisePropertyChanged("IsDCDCButtonEnabled");
            }
        }

        /// <summary>
        /// Initiliasierung aller Controls
        /// </summary>
        private void InitControls()
        {
        }

        #endregion ViewModelCommands

        #region Commands
        public TrafficLight TrafficLightsStart
        {
            get
            {
                return this.trafficLightsStart;
            }

            set
            {
                // Maps the light state to an image path; a value outside the four cases leaves the
                // previous image in place.
                switch (value)
                {
                    case TrafficLight.Grey:
                        this.TrafficLightImageStart = "/Quint4Configurator;component/Pictures/nfc_grey.png";
                        break;
                    case TrafficLight.Green:
                        this.TrafficLightImageStart = "/Quint4Configurator;component/Pictures/nfc_green.png";
                        break;
                    case TrafficLight.Yellow:
                        this.TrafficLightImageStart = "/Quint4Configurator;component/Pictures/nfc_yellow.png";
                        break;
                    case TrafficLight.Red:
                        this.TrafficLightImageStart = "/Quint4Configurator;component/Pictures/nfc_red.png";
                        break;
                    default:
                        break;
                }

                this.RaisePropertyChanged("TrafficLightImage");
                // The image path is updated before the state is stored, so a listener on
                // TrafficLightImageStart still sees the old TrafficLightsStart.
                SetProperty(
                    ref this.trafficLightsStart,
                    value,
                    "TrafficLightsStart");
            }
        }

        public string TrafficLightImageStart
        {
            get
            {
                return this.trafficLightImageStart;
            }

            set
            {
                SetProperty(
                    ref this.trafficLightImageStart,
                    value,
                    "TrafficLightImageStart");
                this.RaisePropertyChanged("TrafficLightImageStart");
            }
        }

        public string Message
        {
            get
            {
                return this.message;
            }

            set
            {
                SetProperty(
                    ref this.message,
                    value,
                    "Message");
            }
        }

        public bool Visible
        {
            get
            {
                return this.visible;
            }

            set
            {
                // Showing the page takes the main window out of tab order and sets Whited, Greyed
                // and Enabled; hiding it clears only Greyed.
                if (value == true)
                {
                    this.mainViewModel.IsTabStop = false;
                    this.mainViewModel.Whited = true;
                    this.mainViewModel.Greyed = true;
                    this.mainViewModel.Enabled = true;
                }
                else
                {
                    this.mainViewModel.Greyed = false;
                }

                SetProperty(
                    ref this.visible,
                    value,
                    "Visible");
            }
        }

        /// <summary>
        /// Flow: the light turns yellow with the search text, and mainViewModel.Read performs the
        /// NFC access. When no error results, its DeviceData.PartNumber selects the configuration
        /// to load.
        /// </summary>
        private void Read()
        {
            try
            {
                Message = PCLRes.TXT_SearchNFC;
                TrafficLightsStart = TrafficLight.Yellow;
                // The explicit notifications repeat what the setters raise, so the view is told of
                // the searching state before the read starts.
                this.RaisePropertyChanged("Message");
                this.RaisePropertyChanged("TrafficLightsStart");

                this.mainViewModel.Read();

                // ErrorExist as left by mainViewModel.Read decides the branch; in the error case
                // only the light turns red here.
                if (!this.mainViewModel.ErrorExist)
                {
                    string selectedDevice = this.mainViewModel.DeviceData.PartNumber;
                    // A null or empty part number leaves nothing to load. It is thrown as
                    // ChecksumError and caught by this method's own catch, which shows the
                    // exception's message and turns the light red.
                    if (string.IsNullOrEmpty(selectedDevice))
                    {
                        throw new NfcException(NfcError.ChecksumError);
                    }

                    this.configurationManager.LoadDeviceConfiguration(selectedDevice, this.mainViewModel.Configurator);
                    // Must follow LoadDeviceConfiguration so the view model reflects the freshly
                    // loaded Configurator.
                    this.mainViewModel.CopyFromModelToViewModel();

                    this.mainViewModel.IsProjectLoaded = true;
                    this.mainViewModel.Disabled = false;
                    this.mainViewModel.EnableWrite = true;
                }
                else
                {
                    TrafficLightsStart = TrafficLight.Red;
                }
            }
            catch (NfcException error)
            {
                // Two statuses get dedicated resource texts; any other NfcException, the checksum
                // case included, shows its own Message. Exceptions of other types are not caught
                // here and skip the lines after the catch.
                if (error.Status == NfcError.NfcNotSupported)
                {
                    this.Message = PCLRes.TX_ReaderNotConnected;
                }
                else if (error.Status == NfcError.NoQuint4Device)
                {
                    this.Message = PCLRes.TX_NoQuint4Device;
                }
                else
                {
                    this.Message = error.Message;
                }

                TrafficLightsStart = TrafficLight.Red;
            }

            // Reached after a success and after a caught NfcException alike: the read and write
            // buttons are shown, then Leave returns to the start page unless ErrorExist is set.
            // The catch branch does not set ErrorExist itself.
            this.mainViewModel.VisibleRead = true;
            this.mainViewModel.VisibleWrite = true;
            this.Leave();
        }

        private void ConfigACDC()
        {
            // Order matters. Hiding first clears Greyed, then RefreshList fills the config page
            // with "ACDC" rows and clears its selection, and showing that page greys the main
            // window again.
            this.Visible = false;
            this.mainViewModel.ConfigPage.RefreshList("ACDC");
            this.mainViewModel.ConfigPage.Visible = true;
        }

        private void ConfigDCDC()
        {
            // Same sequence as ConfigACDC, with the "DCDC" variant.
            this.Visible = false;
            this.mainViewModel.ConfigPage.RefreshList("DCDC");
            this.mainViewModel.ConfigPage.Visible = true;
        }

        private void ConfigOpen()
        {
            //Read-/Writebutton visible
            this.mainViewModel.VisibleRead = true;
            // Shows the read and write buttons, then returns to the start page through Leave and
            // its error check.
            this.mainViewModel.VisibleWrite = true;
            this.Leave();
        }

        private void Leave()
        {
            // While an error is reported the page stays open. Otherwise, hiding it clears Greyed
            // and showing StartPage sets Greyed again, so the main window ends greyed behind the
            // start page.
            if (!this.mainViewModel.ErrorExist)
            {
                //Zurück Auswahl
                this.Visible = false;
                //Startseite aktivieren
                this.mainViewModel.StartPage.Visible = true;
            }
        }

        /// <summary>
        /// Raises change notifications for Summary and SummaryLine so bound views re-read them.
        /// </summary>
        private void DataChanged()
        {
            this.RaisePropertyChanged("Summary");
            this.RaisePropertyChanged("SummaryLine");
        }
        #endregion Commands

    }//End of class SelectDeviceTypeViewModel

}
