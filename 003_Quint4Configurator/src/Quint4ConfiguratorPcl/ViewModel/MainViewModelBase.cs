/*
 * Connects an IPowerSupplyConfigurator parameter store to a set of page view-models so a power
 * supply can be configured over NFC. Read and ReadPassword ask the configurator to read the tag.
 * When the configurator raises NfcTagDetected after a Read, CopyFromModelToViewModel runs the Fill
 * methods, which turn raw parameter codes into display strings, selections and flags on the pages.
 * Write runs the reverse path: the Eval methods convert page state back into parameters, the
 * configurator writes the tag, and the pages are refilled from the model. ResetDataKMAT builds a
 * complete parameter set from an order number and parameter string, with no tag involved. The Fill
 * and Eval steps rely on DeviceData's raw codes being filled first, and the UI flags Greyed,
 * Disabled, IsProjectLoaded and the Enable properties write into each other, so whichever is set
 * last decides Enabled.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Quint4Configurator.Model;
using Quint4Configurator.Properties;
using System.IO;
using System.Net.Http;
using Quint4Configurator.Services;
using System.Threading.Tasks;
using System.Net.Http.Headers;

namespace Quint4ConfiguratorPcl.ViewModel
{
    /// <summary>
    /// Holds the configurator, the page view-models, the UI state flags and all value conversions
    /// in one class. A derived class can replace the virtual members: Configurator,
    /// ShowDetailsPage, UpdateSignalisationViewBoost and the analog start/end limit methods.
    /// </summary>
    public class MainViewModelBase : ViewModelBase
    {
        //********** Richtige Werte **************
        const int NumberOfBlocks = 128;
        /// <summary>
        /// With NumberOfBlocks at 128, MemDumpData reads 128 × 4 = 512 bytes of
        /// InternalBufferForDebugging and prints one line per four-byte block.
        /// </summary>
        const int BlockSize = 4;

        /// <summary>
        /// Prefix that GetPsuType extends into the device description, e.g. the prefix followed by
        /// "1AC/24DC/10" for input code 0, output code 2 and 10 A.
        /// </summary>
        const string Quint4PowerSupply = "QUINT4-PS/";

        /// <summary>
        /// Written to the VoltageDropActivation parameter at the end of every EvalOutputVoltageView
        /// call, so each save turns that flag on.
        /// </summary>
        const bool VoltageDropActivationValue = true;

        /// <summary>
        /// One HttpClient is shared by every instance through this static field, and it is reached
        /// only through the IHttpClient wrapper on the next line.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();
        /// <summary>
        /// DownloadCenterService receives this interface, not the HttpClient itself.
        /// </summary>
        static readonly IHttpClient httpClient = new HttpClientWrapper(client);
        /// <summary>
        /// Gets a value indicating whether the last NFC command was a read.
        /// </summary>
        public bool IsReadCommand { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the last NFC command was a password read.
        /// </summary>
        public bool IsReadPasswordCommand { get; private set; }

        /// <summary>
        /// The model configurator
        /// </summary>
        public virtual IPowerSupplyConfigurator Configurator { get; set; }

        /// <summary>
        /// Gets the command that shows the data sheet.
        /// </summary>
        public ICommand ShowDataSheetCommand { get; private set; }

        /// <summary>
        /// Gets or sets the application id.
        /// </summary>
        /// <value>
        /// The application id.
        /// </value>
        public string AppId { get; set; }

        /// <summary>
        /// Gets or sets the product id.
        /// </summary>
        /// <value>
        /// The product id.
        /// </value>
        public string ProductId { get; set; }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>
        /// The language.
        /// </value>
        public string Language { get; set; }

        /// <summary>
        /// Each view-model gets its own service, but all of them share the static client above.
        /// ShowDataSheet hands this instance to every DataSheetManager it creates.
        /// </summary>
        readonly DownloadCenterService downloadCenter = new DownloadCenterService(httpClient);
        /// <summary>
        /// New instance of the QUINT4PowerSupply View-Model
        /// </summary>
        /// <param name="configurator">The configurator.</param>
        public MainViewModelBase(IPowerSupplyConfigurator configurator)
        {
            // Store the powersupply
            Configurator = configurator;
            // Both password flags start false in both constructors. This class assigns them only
            // in the constructors and never reads them.
            PasswordProtectionCleared = false;
            PasswordProtectionSet = false;
            // Register to the tag deteced event
            configurator.NfcTagDetected += new EventHandler(configurator_NfcTagDetected);

            // Register to the message changed event
            configurator.MessageChanged += (s, e) => Message = configurator.Message;

            // Register to the traffic light changed event
            configurator.TrafficLightChanged += (s, e) => TrafficLights = configurator.TrafficLight;

            // Register to the project loaded changed event
            configurator.IsProjectLoadedChanged += (s, e) => IsProjectLoaded = configurator.IsProjectLoaded;
            // Runs the IsProjectLoaded setter, which sets Disabled true (and so Enabled false) and
            // EnableWrite false. The later Greyed = false sets Enabled and EnableRead back to
            // true, so after construction the view is enabled for reading but not for writing.
            IsProjectLoaded = false;
            
            // Init the view-models
            StartPage = new StartPageViewModel(this);
            // Each page view-model receives this instance, and the Fill and Eval methods read and
            // write their fields directly. All of them must therefore exist before
            // CopyFromModelToViewModel, CopyFromViewModelToModel or any command runs. Information
            // in particular must exist before ProductName, ProductCopyright or ProductBuild is
            // set.
            SelectDevice = new SelectDeviceTypeViewModel(this);
            ConfigPage = new ConfigPageViewModel(this);
            DeviceData = new DeviceDataViewModel(this);
            Characteristic = new CharacteristicViewModel(this);
            OutputVoltage = new OutputVoltageViewModel(this);
            ControlInput = new ControlInputViewModel(this);
            Signalisation = new SignalisationViewModel(this);
            Settings = new SettingsViewModel(this);
            Password = new PasswordViewModel(this);
            Information = new InformationViewModel(this);
            InfoMessage = new MessageViewModel(this);
            FactorySet = new FactorySetViewModel(this);

            // Init the commands
            ReadCommand = new RelayCommand(() => Read());
            // Write is called with withoutTagDetection left at its default of false. Code that
            // needs the other mode must call Write(true) directly.
            WriteCommand = new RelayCommand(() => Write());
            CharacteristicsCommand = new RelayCommand(() => CharacteristicsView());
            DeviceDataCommand = new RelayCommand(() => DeviceDataView());
            SignalisationCommand = new RelayCommand(() => SignalisationView());
            OutputVoltageCommand = new RelayCommand(() => OutputVoltageView());
            ControlInputCommand = new RelayCommand(() => ControlInputView());
            SettingsCommand = new RelayCommand(() => SettingsView());
            InformationCommand = new RelayCommand(() => InformationView());
            HomePageCommand = new RelayCommand(() => ShowHomePage());
            // ShowDataSheet catches every exception itself and reports it through Message, so
            // awaiting it inside this lambda does not let an error escape from the command.
            ShowDataSheetCommand = new RelayCommand(async () => await ShowDataSheet());

            // Init the data
            EnableWrite = false;
            Greyed = false;
            // Going through the TrafficLights setter also sets TrafficLightImage to the grey
            // picture path, so both bound values start out consistent.
            TrafficLights = TrafficLight.Grey;
            IsDataRead = false;
            IsTabStop = false;

            // Show the start page
            StartPage.Visible = true;
        }
        
        /// <summary>
        /// Constructor for Testing 
        /// </summary>
        public MainViewModelBase()
        {
            // No configurator is stored or subscribed here, so Configurator stays null until it is
            // assigned through its virtual property. Read, Write, the Fill and Eval methods and
            // every parameter helper call it, so that assignment must come first.
            IsProjectLoaded = false; 
            PasswordProtectionCleared = false;
            PasswordProtectionSet = false;

            // Init the view-models
            StartPage = new StartPageViewModel(this);
            SelectDevice = new SelectDeviceTypeViewModel(this);
            ConfigPage = new ConfigPageViewModel(this);
            DeviceData = new DeviceDataViewModel(this);
            Characteristic = new CharacteristicViewModel(this);
            OutputVoltage = new OutputVoltageViewModel(this);
            ControlInput = new ControlInputViewModel(this);
            Signalisation = new SignalisationViewModel(this);
            Settings = new SettingsViewModel(this);
            Password = new PasswordViewModel(this);
            Information = new InformationViewModel(this);
            InfoMessage = new MessageViewModel(this);
            FactorySet = new FactorySetViewModel(this);

            // Init the commands
            ReadCommand = new RelayCommand(() => Read());
            WriteCommand = new RelayCommand(() => Write());
            CharacteristicsCommand = new RelayCommand(() => CharacteristicsView());
            DeviceDataCommand = new RelayCommand(() => DeviceDataView());
            SignalisationCommand = new RelayCommand(() => SignalisationView());
            OutputVoltageCommand = new RelayCommand(() => OutputVoltageView());
            ControlInputCommand = new RelayCommand(() => ControlInputView());
            SettingsCommand = new RelayCommand(() => SettingsView());
            InformationCommand = new RelayCommand(() => InformationView());
            HomePageCommand = new RelayCommand(() => ShowHomePage());
            ShowDataSheetCommand = new RelayCommand(async () => await ShowDataSheet());

            // Init the data
            EnableWrite = false;
            Greyed = false;
            TrafficLights =  TrafficLight.Grey;
            IsDataRead = false;
            IsTabStop = false;

            // Show the start page
            StartPage.Visible = true;
        }

        #region Properties


        /// <summary>
        /// Set by FillSignalisationView the first time it shows the input-voltage info message.
        /// Nothing in this class sets it back to false, so that fill shows the message at most once
        /// per view-model instance.
        /// </summary>
        public bool InfoMessageAllradyViewed { get; set; }

        public bool MainViewDisabled { get; set; }

        public bool PasswordProtectionCleared { get; set; }

        public bool PasswordShowChangeMsg { get; set; }

        public bool PasswordProtectionSet { get; set; }



        /// <summary>
        /// Copy view properties to model properties.
        /// </summary>
        public void CopyFromViewModelToModel()
        {
            byte[] NFCData = new byte[BlockSize];

            // The five Eval steps share one try block and run in this order. If one throws, the
            // steps before it have already written their values into the model and the steps after
            // it are skipped. Only Message and the red light report the failure.
            try
            {
                // Save Device Data
                EvalDeviceDataView();

                // Save Output Voltage
                EvalOutputVoltageView();

                // Save Characteristics
                EvalCharacteristicsView();

                // Save Signalisation
                EvalSignalisationView();

                // Save Control Input
                EvalControlInputView();
            }
            catch (Exception ex)
            {
                Message = ex.Message;
                TrafficLights = TrafficLight.Red;
            }
        }

        /// <summary>
        /// Copy model properties to view properties.
        /// </summary>
        public void CopyFromModelToViewModel()
        {
            // FillDeviceDataView must come first. It stores the raw variants, outputVoltage,
            // outputCurrent and alternate-Vin values on DeviceData, which SetIndividualVoutValues,
            // the parallel-mode checks in FillOutputVoltageView and FillSignalisationView all
            // read.
            try
            {
                // Read Device Data
                FillDeviceDataView();

                // SetIndividualVoutValues narrows the min/max limits of the three output-voltage
                // parameters before FillOutputVoltageView turns those limits into text-box bounds.
                // Swapping the two calls would show the limits as they were before narrowing.
                int variant = DeviceData.variants;
                SetIndividualVoutValues(DeviceData.outputVoltage, variant);

                // Read Output Voltage
                FillOutputVoltageView();

                // Read Characteristic
                FillCharacteristicsView();

                // Read Signalisation
                FillSignalisationView();

                // Read Control Input
                FillControlInputView();
            }
            catch (Exception ex)
            {
                Message = ex.Message;
                TrafficLights = TrafficLight.Red;
            }
        }

        
        public string SystemLanguage { get; set; }

        /// <summary>
        /// Empty in this class and virtual, so a derived class decides what showing a details page
        /// means. Calling it here does nothing.
        /// </summary>
        public virtual void ShowDetailsPage(String data)
        {
         

        }

           

        /// <summary>
        /// Create a list of string for the log file.
        /// </summary>
        public List<String> LoggingData
        {
            get
            {
                // Each access builds a new list with sections in this order: device data, output
                // voltage, control input, characteristics, signalisation. Each section is a header
                // of five asterisks around the localized title, then that page's Summary lines,
                // then a spacer line of two spaces.
                try
                {
                    List<String> ret = new List<string>();

                    ret.Add("*****" + PCLRes.TXS_DeviceData + "*****");
                    ret.AddRange(DeviceData.Summary);
                    ret.Add("  ");
                    ret.Add("*****" + PCLRes.TXS_OutputVoltage + "*****");
                    ret.AddRange(OutputVoltage.Summary);
                    ret.Add("  ");
                    ret.Add("*****" + PCLRes.TXS_ControlInput + "*****");
                    ret.AddRange(ControlInput.Summary);
                    ret.Add("  ");
                    ret.Add("*****" + PCLRes.TX_Characteristics + "*****");
                    ret.AddRange(Characteristic.Summary);
                    ret.Add("  ");
                    ret.Add("*****" + PCLRes.TXS_Signalistation + "*****");
                    ret.AddRange(Signalisation.Summary);
                    ret.Add("  ");

                    return ret;
                }
                catch (Exception)
                {
                    // Any exception, for example a null Summary passed to AddRange, makes the
                    // getter return null instead of a partial list and turns the light red.
                    // Callers writing the log must therefore handle null.
                    Message = PCLRes.TXS_ErrCreateLog;
                    TrafficLights = TrafficLight.Red;
                    return null;
                }
            }
        }

        public List<String> MemDumpData
        {
            // Returns 128 lines, one per four-byte block of InternalBufferForDebugging, e.g. the
            // bytes 0x01, 0xAB, 0x00, 0xFF give the line "01 AB 00 FF".
            get
            {
                try
                {
                    int i;
                    List<String> ret = new List<string>();

                    byte[] receivedbuffer = new byte[BlockSize];

                    for (i = 0; i < NumberOfBlocks; i++)
                    {

                        // Block i starts at byte offset i × 4, so the last block (i = 127) reads
                        // bytes 508 to 511. A buffer shorter than 512 bytes makes BlockCopy throw,
                        // and the catch below turns that into a null result and a red light.
                        Buffer.BlockCopy(Configurator.InternalBufferForDebugging, (i * BlockSize), receivedbuffer, 0, BlockSize);
                        // X2 prints each byte as two uppercase hex digits with a leading zero, so
                        // every line has the same width.
                        String hexOutput = receivedbuffer[0].ToString("X2") + " " + receivedbuffer[1].ToString("X2") + " " + receivedbuffer[2].ToString("X2") + " " + receivedbuffer[3].ToString("X2");
                        ret.Add(hexOutput);
                    }

                    return ret;
                }
                catch (Exception)
                {
                    Message = PCLRes.TXS_ErrCreateLog;
                    TrafficLights = TrafficLight.Red;
                    return null;
                }
            }
        }
        

        #region ViewModels

        /// <summary>
        /// Gets the start page view-model instance.
        /// </summary>
        public StartPageViewModel StartPage { get; private set; }

        /// <summary>
        /// Gets the device type view-model instance.
        /// </summary>
        public SelectDeviceTypeViewModel SelectDevice { get; private set; }

        /// <summary>
        /// Gets the configuration view-model instance.
        /// </summary>
        public ConfigPageViewModel ConfigPage { get; private set; }

        /// <summary>
        /// Gets the device-data view-model instance.
        /// </summary>
        public DeviceDataViewModel DeviceData { get; private set; }

        /// <summary>
        /// Gets the characteristic view-model instance.
        /// </summary>
        public CharacteristicViewModel Characteristic { get; private set; }

        /// <summary>
        /// Gets the signalisation view-model instance.
        /// </summary>
        public SignalisationViewModel Signalisation { get; private set; }

        /// <summary>
        /// Gets the output voltage view-model instance.
        /// </summary>
        public OutputVoltageViewModel OutputVoltage { get; private set; }

        /// <summary>
        /// Gets the control-input view-model instance.
        /// </summary>
        public ControlInputViewModel ControlInput { get; private set; }

        /// <summary>
        /// Gets the settings view-model instance.
        /// </summary>
        public SettingsViewModel Settings { get; private set; }

        /// <summary>
        /// Gets the password view-model instance.
        /// </summary>
        public PasswordViewModel Password { get; private set; }

        /// <summary>
        /// Gets the information view-model instance.
        /// </summary>
        public InformationViewModel Information { get; private set; }

        /// <summary>
        /// Shown and hidden by InfoMessageView. FillSignalisationView sets its Message text before
        /// showing it.
        /// </summary>
        public MessageViewModel InfoMessage { get; private set; }

        public FactorySetViewModel FactorySet { get; private set; }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the command bound to the UI 'ReadData' control.
        /// </summary>
        public ICommand ReadCommand { get; private set; }

        /// <summary>
        /// Gets the command bound to the UI 'SaveData' control.
        /// </summary>
        public ICommand WriteCommand { get; private set; }

        /// <summary>
        /// Gets the command bound to the UI 'CharacteristicsView' control.
        /// </summary>
        public ICommand CharacteristicsCommand { get; private set; }

        /// <summary>
        /// Gets the command bound to the UI 'DeviceDataView' control.
        /// </summary>
        public ICommand DeviceDataCommand { get; private set; }

        /// <summary>
        /// Gets the command bound to the UI 'SignalisationView' control.
        /// </summary>
        public ICommand SignalisationCommand { get; private set; }

        /// <summary>
        /// Gets the command bound to the UI 'OutputVoltageView' control.
        /// </summary>
        public ICommand OutputVoltageCommand { get; private set; }

        /// <summary>
        /// Gets the command bound to the UI 'ControlInputView' control.
        /// </summary>
        public ICommand ControlInputCommand { get; private set; }

        /// <summary>
        /// Gets the command bound to the UI 'SettingsView' control.
        /// </summary>
        public ICommand SettingsCommand { get; private set; }

        /// <summary>
        /// Gets the command bound to the UI 'InformationView' control.
        /// </summary>
        public ICommand InformationCommand { get; private set; }

        /// <summary>
        /// Gets the command bound to the UI 'HomePage' control.
        /// </summary>
        public ICommand HomePageCommand { get; private set; }

        #endregion

        /// <summary>
        /// Gets or sets the KMAT order no.
        /// </summary>
        /// <value>
        /// The KMAT order no.
        /// </value>
        public String KMAT_OrderNo
        {
            get
            {

                return kmat_OrderNo;
            }
            set
            {
                // SetProperty receives the property name as a string literal here and in every
                // property below. Renaming a property means changing that literal as well,
                // otherwise the change is announced under the old name.
                SetProperty(ref kmat_OrderNo, value, "KMAT_OrderNo");
            }
        }

        private string kmat_OrderNo;

        /// <summary>
        /// Gets or sets the KMAT parameter.
        /// </summary>
        /// <value>
        /// The KMAT parameter.
        /// </value>
        public String KMAT_Parameter
        {
            get
            {
                return kmat_Parameter;
            }
            set
            {
                SetProperty(ref kmat_Parameter, value, "KMAT_Parameter");
            }
        }

        private string kmat_Parameter;

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                // Only an exact match with the localized timeout text sets IsTimeout. No other
                // message clears it, so once true it stays true until something assigns IsTimeout
                // = false.
                if (value == PCLRes.TXS_ErrNfcTimeout)
                    IsTimeout = true;
  
                SetProperty(ref message, value, "Message");
            }
        }
        private string message;

        public bool IsTimeout
        {
            get
            {
                return isTimeout;
            }
            set
            {
                SetProperty(ref isTimeout, value, "IsTimeout");
            }
        }
        private bool isTimeout;

        public string DataPath
        {
            get
            {
                return dataPath;
            }
            set
            {
                SetProperty(ref dataPath, value, "DataPath");
            }
        }

        private string dataPath;

        /// <summary>
        /// Get or sets the traffic lights.
        /// </summary>
        public TrafficLight TrafficLights
        {
            get
            {
                return trafficLights;
            }
            set
            {

                // Each of the four colours maps to a WPF component resource path. A value outside
                // these four leaves TrafficLightImage at its previous path.
                switch (value)
                {
                    case TrafficLight.Grey:
                        TrafficLightImage = "/Quint4Configurator;component/Pictures/nfc_grey.png";
                        break;
                    case TrafficLight.Green:
                        TrafficLightImage = "/Quint4Configurator;component/Pictures/nfc_green.png";
                        break;
                    case TrafficLight.Yellow:
                        TrafficLightImage = "/Quint4Configurator;component/Pictures/nfc_yellow.png";
                        break;
                    case TrafficLight.Red:
                        TrafficLightImage = "/Quint4Configurator;component/Pictures/nfc_red.png";
                        break;
                }

                // The image change is announced before the colour itself is stored, so a handler
                // for TrafficLightImage that reads TrafficLights still sees the old colour.
                RaisePropertyChanged("TrafficLightImage");

                SetProperty(ref trafficLights, value, "TrafficLights");
            }
        }
        private TrafficLight trafficLights;

        public String TrafficLightImage
        {
            get
            {
                return trafficLightImage;
            }
            set
            {

                // RaisePropertyChanged runs after SetProperty even when the path has not changed,
                // and the TrafficLights setter raises it once more. Bindings therefore see several
                // notifications for each colour change.
                SetProperty(ref trafficLightImage, value, "TrafficLightImage");
                RaisePropertyChanged("TrafficLightImage");
            }
        }

        private string trafficLightImage;

        /// <summary>
        /// Get or sets is the data read 
        /// </summary>
        public bool IsDataRead
        {
            get
            {
                return isDataRead;
            }
            set
            {
                SetProperty(ref isDataRead, value, "IsDataRead");
            }
        }
        private bool isDataRead;

        /// <summary>
        /// Gets or sets is factory set flag.
        /// </summary>
        public bool IsFactorySet
        {

            get
            {
                return isFactorySet;
            }
            set
            {
                SetProperty(ref isFactorySet, value, "IsFactorySet");
            }
        }
        private bool isFactorySet;

        /// <summary>
        /// Gets or sets is the project loaded.
        /// </summary>
        public bool IsProjectLoaded
        {
            get
            {
                return isProjectLoaded;
            }
            set
            {
                // A loaded project clears Disabled (which sets Enabled true), allows writing and
                // switches on the three menu entries through EnableMenu. An unloaded project sets
                // Disabled and blocks writing but leaves the menu entries alone; ShowHomePage is
                // what switches them off.
                if (value == true)
                {
                    Disabled = false;
                    EnableWrite = true;
                    EnableMenu(true);
                }
                else
                {
                    Disabled = true;
                    EnableWrite = false;
                }
                SetProperty(ref isProjectLoaded, value, "IsProjectLoaded");
            }
        }
        private bool isProjectLoaded;

        public bool IsMenuSaveAsEnabled
        {
            get
            {
                return isMenuSaveAsEnabled;
            }
            set
            {
                // Assigned directly and announced on every set, even when the value is unchanged,
                // unlike the SetProperty-based properties. EnableMenu sets this flag and the two
                // following ones together.
                isMenuSaveAsEnabled = value;
                RaisePropertyChanged("IsMenuSaveAsEnabled");
            }
        }
        private bool isMenuSaveAsEnabled;

        public bool IsMenuFactorySetEnabled
        {
            get
            {
                return isMenuFactorySetEnabled;
            }
            set
            {
                isMenuFactorySetEnabled = value;
                RaisePropertyChanged("IsMenuFactorySetEnabled");
            }
        }
        private bool isMenuFactorySetEnabled;

        public bool IsMenuCloseConfigEnabled
        {
            get
            {
                return isMenuCloseConfigEnabled;
            }
            set
            {
                isMenuCloseConfigEnabled = value;
                RaisePropertyChanged("IsMenuCloseConfigEnabled");
            }
        }
        private bool isMenuCloseConfigEnabled;

        public bool Greyed
        {
            get
            {
                return greyed;
            }
            set
            {

                // True is the state used while a page is open: the main view, reading and writing
                // are all switched off. False switches the view and reading back on but leaves
                // EnableWrite as it is, so writing stays off until IsProjectLoaded is set true
                // again.
                if (value == true)
                {
                    Enabled = false;
                    EnableWrite = false;
                    EnableRead = false;
                }
                else
                {
                    Enabled = true;
                    EnableRead = true;
                }

                RaisePropertyChanged("Enabled");
                SetProperty(ref greyed, value, "Greyed");
            }
        }
        private bool greyed;

        public bool Whited
        {
            get
            {
                return whited;
            }
            set
            {
                SetProperty(ref whited, value, "Whited");
            }
        }
        private bool whited;

        public bool DisableRead
        {
            get
            {
                return disableRead;
            }
            set
            {
                SetProperty(ref disableRead, value, "DisableRead");
            }
        }
        private bool disableRead;

        public bool DisableWrite
        {
            get
            {
                return disableWrite;
            }
            set
            {
                SetProperty(ref disableWrite, value, "DisableWrite");
            }
        }
        private bool disableWrite;

        public bool Disabled
        {
            get
            {
                return disabled;
            }
            set
            {
                // Disabled and Greyed both write the shared Enabled flag, so whichever is set last
                // wins. For example, setting IsProjectLoaded true while a page has set Greyed true
                // makes Enabled true again.
                if (value == true)
                {
                    Enabled = false;
                }
                else
                {
                    Enabled = true;
                }

                RaisePropertyChanged("Enabled");
                SetProperty(ref disabled, value, "Disabled");
            }
        }
        private bool disabled;

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                SetProperty(ref enabled, value, "Enabled");
            }
        }
        private bool enabled;


        public bool IsTabStop
        {
            get
            {
                return isTabStop;
            }
            set
            {
                SetProperty(ref isTabStop, value, "IsTabStop");
            }
        }
        private bool isTabStop;

        public bool EnableWrite
        {
            get
            {
                return enableWrite;
            }

            set
            {
                SetProperty(ref enableWrite, value, "EnableWrite");
            }
        }
        private bool enableWrite;

        public bool EnableRead
        {
            get
            {
                return enableRead;
            }
            set
            {
                SetProperty(ref enableRead, value, "EnableRead");
            }
        }
        private bool enableRead;

        public bool VisibleWrite
        {
            get
            {
                return visibleWrite;
            }
            set
            {
                SetProperty(ref visibleWrite, value, "VisibleWrite");
            }
        }
        private bool visibleWrite;

        public bool VisibleRead
        {
            get
            {
                return visibleRead;
            }
            set
            {
                SetProperty(ref visibleRead, value, "VisibleRead");
            }
        }		
        private bool visibleRead;

        /// <summary>
        /// Set true by Read and ReadPassword when the configurator throws an NfcException. Set back
        /// to false each time a page is toggled by one of the view functions.
        /// </summary>
        public bool ErrorExist
        {
            get
            {
                return errorExist;
            }
            set
            {
                SetProperty(ref errorExist, value, "ErrorExist");
            }
        }
        private bool errorExist;
      

		public bool WriteMemDump
        {
            get
            {
                return writeMemDump;
            }
            set
            {
                SetProperty(ref writeMemDump, value, "WriteMemDump");
            }
        }
        private bool writeMemDump;

        public String GreyedColor
        {
            get
            {
                return greyedColor;
            }
            set
            {
                SetProperty(ref greyedColor, value, "GreyedColor");
            }
        }
        private string greyedColor;

        public String GreyedMargin
        {
            get
            {
                return greyedMargin;
            }
            set
            {
                SetProperty(ref greyedMargin, value, "GreyedMargin");
            }
        }
        private string greyedMargin;

        public String ProductName
        {
            get
            {
                return productName;
            }
            // The value is handed to the Information page first, so Information must already
            // exist. Both constructors create it before this setter can be reached.
            set
            {
                //Combine the value from .lng file with data from the program itself and store it in VM 
                this.Information.ProductName = value;
                SetProperty(ref productName, value, "ProductName");
            }
        }
        private string productName;

        public String ProductCopyright
        {
            get
            {
                return productCopyright;
            }
            set
            {
                //Combine the value from .lng file with data from the program itself and store it in VM 
                this.Information.ProductCopyright = value;
                SetProperty(ref productCopyright, value, "ProductCopyright");
            }
        }
        private string productCopyright;

        public String ProductBuild
        {
            get
            {
                return productBuild;
            }
            set
            {
                //Combine the value from .lng file with data from the program itself and store it in VM 
                this.Information.ProductBuild = value;
                SetProperty(ref productBuild, value, "ProductBuild");
            }
        }
        private string productBuild;

        private readonly String uriDescription;

        #endregion

        #region methods

        /// <summary>
        /// Reads all device settings from the NFC tag and store the data in the model.
        /// </summary>
        public void Read()
        {
            // The two flags tell configurator_NfcTagDetected what is pending. Only IsReadCommand
            // being true makes the tag event copy model data into the pages.
            this.IsReadCommand = true;
            this.IsReadPasswordCommand = false;
            try
            {
                // The pages are not filled here. That happens in configurator_NfcTagDetected when
                // the configurator raises NfcTagDetected for this read.
                Configurator.ReadNfc();
            }
            catch (Quint4Configurator.Model.NfcException ex)
            {
                Message = ex.Message;
                ErrorExist = true;
                TrafficLights = TrafficLight.Red;
                // After showing the error and turning the light red, a new NfcException with the
                // same Status is thrown, so callers still see the failure and can react to its
                // status.
                throw new NfcException(ex.Status);
            }

        }

        /// <summary>
        /// Read the password data.
        /// </summary>
		public void ReadPassword()
        {
            // Sets the flags the opposite way from Read, so an NfcTagDetected event during the
            // password read does not overwrite the pages from the model.
            this.IsReadPasswordCommand = true;
            this.IsReadCommand = false;
       
            try
            {
                Configurator.ReadPasswordNfc();

            }
            catch (Quint4Configurator.Model.NfcException ex)
            {
                Message = ex.Message;
                ErrorExist = true;
                TrafficLights = TrafficLight.Red;
                throw new NfcException(ex.Status);
            }

        }

        /// <summary>
        /// Saves the models data to NFC tag.
        /// </summary>
        public void Write(bool withoutTagDetection = false)
        {
            // Both read flags are cleared so that a tag event during the write does not copy model
            // data into the pages. The pages are refilled explicitly after the write instead.
            this.IsReadCommand = false;
            this.IsReadPasswordCommand = false;
            try
            {
                // WriteNfcData is set before the Eval steps. FillOutputVoltageView reads it to
                // show VoutNomSetNfc rather than VoutNom in the NFC voltage box.
                Configurator.SetBoolValue(Parameters.WriteNfcData, true);
                CopyFromViewModelToModel();
                // The order is: page state into the model, model to the tag, then model back into
                // the pages. This way the pages show the values as stored after rounding and
                // capping. For example, 29.60 entered on a code 2 device is stored as 29598 and
                // comes back as "29.60".
                Configurator.WriteNfc(withoutTagDetection);
                CopyFromModelToViewModel();
            }
            catch (Exception ex)
            {
                Message = ex.Message;
                TrafficLights = TrafficLight.Red;
            }
        }

        /// <summary>
        /// Copy model properties to view properties.
        /// </summary>
        private void configurator_NfcTagDetected(object sender, EventArgs e)
        {
            // Only a pending Read copies model data into the pages. After ReadPassword or Write
            // the event is ignored here.
            if (IsReadCommand == true)
                CopyFromModelToViewModel();
        }

 
        /// <summary>
        /// Get or sets the password.
        /// </summary>
        public String DevicePassword
        {
            get
            {
                return devicePassword;
            }
            set
            {
                // Filled by FillDeviceDataView from the six LockPW parameters through getPassword.
                // EvalDeviceDataView writes DeviceData.OldPassword back to the model, not this
                // value.
                SetProperty(ref devicePassword, value, "DevicePassword");
            }
        }
        private string devicePassword;

        public bool WritingAllowed
        {
            get
            {
                return writingAllowed;
            }
            set
            {
                // FillDeviceDataView and EvalDeviceDataView call RaisePropertyChanged right after
                // assigning this property, so each of their changes is announced more than once.
                SetProperty(ref writingAllowed, value, "WritingAllowed");
            }
        }
        private bool writingAllowed;



        #endregion

        #region help functions

        public double RoundDoubleValue(string valIn)
        {
            double valOut = 0.0d;

            if (valIn != string.Empty)
                valOut = Math.Round(Convert.ToDouble(valIn), 1);

            return valOut;
        }

        /// <summary>
        /// Snaps the value to a grid of steps of scale thousandths: value × 1000 / scale is rounded
        /// to a whole step by Convert.ToInt32 and then multiplied back. For example, "24.5" with
        /// scale 3 gives 24500 / 3 = 8166.67 → 8167 → 8167 × 3 / 1000 = 24.501.
        /// </summary>
        public double RoundDoubleValueScale(string valIn, int scale)
        {
            double valOut = 0.0d;
            double valInt = 0.0d;

            // IsNullOrEmpty also covers null, so null and empty text both return 0, unlike
            // RoundDoubleValue's plain empty-string test.
            if (!string.IsNullOrEmpty(valIn))
            {
                valInt = Convert.ToDouble(valIn);

                // A scale of zero or less skips the grid, which would otherwise divide by zero,
                // and rounds to one decimal instead, e.g. "24.56" → 24.6.
                if(scale > 0)
                    valOut = Convert.ToInt32((valInt * 1000) / scale) * (double)scale / 1000;
                else
                    valOut = Math.Round(valInt, 1);
            }

            return valOut;
        }

        public bool ValidateStartEndvalue(out string Message, string StartValue, string Endvalue, string Unit, double diff = 0.0d)
        {
            double start = 0.0d;
            double end = 0.0d;

            if (string.IsNullOrEmpty(StartValue) || string.IsNullOrEmpty(Endvalue))
            {
                Message = "";
            }
            else
            {
                start = Convert.ToDouble(StartValue);
                end = Convert.ToDouble(Endvalue);

                if (start > end)
                {
                    Message = PCLRes.TXT_AnalogStartGTEnd;
                    return false;
                }

                // The span test runs only for a positive diff, so with the default diff of 0 an
                // equal start and end pass.
                if ((diff > 0.0d) && ((end-start) < diff) )
                {
                    Message = string.Format(PCLRes.TXS_DifferenceToSmall, diff.ToString("N1"), Unit );
                    return false;
                }
            }

            Message = "";
            return true;
        }

        /// <summary>
        /// Checks typed text in stages. Empty text fails. Any character other than the digits, '-'
        /// and the current culture's decimal separator fails and shortens valOut. Then, only when a
        /// project is loaded, the text must parse and lie between valMin and valMax inclusive.
        /// </summary>
        public bool ValidateDoubleValue(out string Message, string valIn, out string valOut, string valMin, string valMax)
        {
            double valIn2 = 0.0d;
            double valMin2 = 0.0d;
            double valMax2 = 0.0d;

            valOut = valIn;

            if (string.IsNullOrEmpty(valIn))
            {
                Message = PCLRes.TXS_ValueEmpty;
                valOut = valIn;
                return false;
            }

            string allowed = "0123456789-";
            // Because the separator comes from CurrentCulture, "12,5" passes the filter under a
            // comma culture and "12.5" under a dot culture, but never both.
            string decimalSep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            allowed += decimalSep;
            String strIllChar = valIn.Substring(valIn.Length - 1);

            char[] charValArray = valIn.ToCharArray();

            for (int i = 0; i < charValArray.Length; i++)
            {
                strIllChar = charValArray[i].ToString();

                // For example, with valIn "12a5" the loop stops at index 2, the message names 'a',
                // and valOut becomes "12", which drops the bad character and everything after it.
                if (!allowed.Contains(strIllChar))
                {
                    Message = String.Format(PCLRes.TXT_IllegalChar, strIllChar);

                    //remove illegal character from Textbox
                    valOut = valIn.Substring(0, i);

                    return false;
                }
            }

        
            // Here the character filter runs before the project check. ValidateRuntime,
            // ValidateIntValue and ValidateDeviceMark test IsProjectLoaded before their other
            // checks and accept anything when no project is loaded.
            if (!IsProjectLoaded)
            {
                Message = "";
                valOut = valIn;
                return true;
            }

            // TryParse still matters after the filter: under a dot culture "1-2" or "1.2.3"
            // contain only allowed characters but do not parse, so they get the numeric message.
            if (!double.TryParse(valIn, out valIn2))
            {
                Message = String.Format(PCLRes.TXS_ValueNumeric, valIn);
                valOut = valIn;
                return false;
            }

            valIn2 = Convert.ToDouble(valIn);
            valMin2 = Convert.ToDouble(valMin);
            valMax2 = Convert.ToDouble(valMax);

            if ((valIn2 < valMin2) || (valIn2 > valMax2))
            {
                Message = String.Format(PCLRes.TXS_ValueBetween, valIn, valMin, valMax);
                valOut = valIn;
                return false;
            }

            Message = "";
            valOut = valIn;

            return true;
        }


        /// <summary>
        /// Same parse-and-range test as ValidateDoubleValue but without the character filter. The
        /// project check comes first, so with no project loaded even empty or non-numeric text
        /// passes.
        /// </summary>
        public bool ValidateRuntime(out string Message, string valIn, out string valOut, string valMin, string valMax)
        {
            double valIn2 = 0.0d;
            double valMin2 = 0.0d;
            double valMax2 = 0.0d;
            valOut = valIn;

            if (!IsProjectLoaded)
            {
                Message = "";
                valOut = valIn;
                return true;
            }

            // Only the empty string is rejected here. A null valIn passes this test, then fails
            // TryParse and gets the numeric message instead.
            if (valIn == string.Empty)
            {
                Message = PCLRes.TXS_ValueEmpty;
                valOut = valIn;
                return false;
            }

            if (!double.TryParse(valIn, out valIn2))
            {
                Message = String.Format(PCLRes.TXS_ValueNumeric, valIn);
                valOut = valIn;
                return false;
            }

            valIn2 = Convert.ToDouble(valIn);
            valMin2 = Convert.ToDouble(valMin);
            valMax2 = Convert.ToDouble(valMax);

            if ((valIn2 < valMin2) || (valIn2 > valMax2))
            {
                Message = String.Format(PCLRes.TXS_ValueBetween, valIn, valMin, valMax);
                valOut = valIn;
                return false;
            }

            Message = "";
            valOut = valIn;

            return true;
        }

        /// <summary>
        /// Integer version of the range test. Int32.TryParse rejects decimals, so "5.5" gets the
        /// numeric message, and the bounds are inclusive.
        /// </summary>
        public bool ValidateIntValue(out string Message, string valIn, string valMin, string valMax)
        {
            try
            {
                Int32 valIn2 = 0;
                Int32 valMin2 = 0;
                Int32 valMax2 = 0;

                if (!IsProjectLoaded)
                {
                    Message = "";
                    return true;
                }

                // Unlike ValidateRuntime, IsNullOrEmpty here rejects null with the empty-value
                // message as well.
                if (string.IsNullOrEmpty(valIn))
                {
                    Message = PCLRes.TXS_ValueEmpty;
                    return false;
                }

                if (!Int32.TryParse(valIn, out valIn2))
                {
                    Message = String.Format(PCLRes.TXS_ValueNumeric, valIn);
                    return false;
                }

                valIn2 = Convert.ToInt32(valIn);
                valMin2 = Convert.ToInt32(valMin);
                valMax2 = Convert.ToInt32(valMax);

                if ((valIn2 < valMin2) || (valIn2 > valMax2))
                {
                    Message = String.Format(PCLRes.TXS_ValueBetween, valIn, valMin, valMax);
                    return false;
                }


                Message = "";

                return true;
            }
            catch (Exception )
            {
                // Any exception ends here, for example a valMin or valMax that Convert.ToInt32
                // cannot parse. It reports the illegal-character text without a character
                // argument.
                Message = PCLRes.TXT_IllegalChar;
                return false;
            }
        }
        /// <summary>
        /// Accepts device descriptions of up to 32 characters drawn from the allowed set. An empty
        /// string passes.
        /// </summary>
        public bool ValidateDeviceMark(out string Message, string valIn)
        {
        
            // Length is read before the project check, so valIn must not be null even when no
            // project is loaded.
            int length = valIn.Length;
            // The set holds every printable ASCII character except the space, so a space or a
            // letter such as 'é' fails.
            String allowed = "!#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~\"";

            if (!IsProjectLoaded)
            {
                Message = "";
                return true;
            }

            // The length message is fixed English text, while the other messages here come from
            // PCLRes.
            if (length > 32)
            {
                Message = "The device description should not be longer than 32 characters.";
                return false;
            }

            char[] charValArray = valIn.ToCharArray();

            for (int i = 0; i < length; i++)
            {
                if (!allowed.Contains(charValArray[i].ToString()))
                {
                    Message = String.Format(PCLRes.TXT_IllegalCharDeviceDesc, charValArray[i].ToString());
                    return false;
                }
            }

            Message = "";

            return true;


        }

        /// <summary>
        /// Truncates a number string, without rounding, to count digits after the current culture's
        /// decimal separator. For example, "12.3456" with count 2 gives cut = 2 + 1 + 2 = 5 →
        /// "12.34", and count 0 gives cut = 2 → "12", which drops the separator too.
        /// </summary>
        public string CutDigits(string input, int count)
        {
            int i = 0;
            string valOut = input;
            int cut = 0;
            string decimalSep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            i = input.IndexOf(decimalSep);

            // Text without a separator, or text that starts with one (index 0, e.g. ".5"), is
            // returned unchanged.
            if (i > 0)
            {
                if (count > 0)
                    cut = i + 1 + count;
                else
                    cut = i;

                // Text already shorter than cut, e.g. "12.3" with count 2, is returned as it is,
                // without padding.
                if (input.Length >= cut)
                    valOut = input.Substring(0, cut);
            }

            return valOut;

        }

        #endregion

        #region view functions

        /// <summary>
        /// Show the characteristic view.
        /// </summary>
        private void CharacteristicsView()
        {
            // Each toggle in this region follows one pattern: clear ErrorExist, flip the page's
            // Visible flag and set Greyed to match. Opening a page therefore locks the main view,
            // and closing it unlocks it.
            ErrorExist = false;
            if (Characteristic.Visible == false)
            {
                Characteristic.Visible = true;
                Greyed = true;

            }
            else
            {
                Characteristic.Visible = false;
                Greyed = false;
            }
        }

        /// <summary>
        /// Show the device data view.
        /// </summary>
        private void DeviceDataView()
        {
            // Greyed is one flag shared by all pages. With two pages open, closing either one
            // ungreys the main view while the other page stays visible.
            ErrorExist = false;
            if (DeviceData.Visible == false)
            {
                DeviceData.Visible = true;
                Greyed = true;

            }
            else
            {
                DeviceData.Visible = false;
                Greyed = false;
            }
        }

        /// <summary>
        /// Show the signalisation view.
        /// </summary>
        private void SignalisationView()
        {
            ErrorExist = false;
            if (Signalisation.Visible == false)
            {
                Signalisation.Visible = true;
                Greyed = true;
            }
            else
            {
                Signalisation.Visible = false;
                Greyed = false;
            }
        }

        /// <summary>
        /// Show the output voltage view.
        /// </summary>
        private void OutputVoltageView()
        {
            ErrorExist = false;
            if (OutputVoltage.Visible == false)
            {
                OutputVoltage.Visible = true;
                Greyed = true;
            }
            else
            {
                OutputVoltage.Visible = false;
                Greyed = false;
            }
        }

        /// <summary>
        /// Show the control input view.
        /// </summary>
        private void ControlInputView()
        {
            ErrorExist = false;
            if (ControlInput.Visible == false)
            {
                ControlInput.Visible = true;
                Greyed = true;
            }
            else
            {
                ControlInput.Visible = false;
                Greyed = false;
            }
        }

        /// <summary>
        /// Show the setting view.
        /// </summary>
        private void SettingsView()
        {
            ErrorExist = false;
            if (Settings.Visible == false)
            {
                Settings.Visible = true;
                Greyed = true;
            }
            else
            {
                Settings.Visible = false;
                Greyed = false;
            }
        }
        /// <summary>
        /// Show the information view.
        /// </summary>
        private void InformationView()
        {
            ErrorExist = false;
            if (Information.Visible == false)
            {
                Information.Visible = true;
                Greyed = true;
            }
            else
            {
                Information.Visible = false;
                Greyed = false;
            }
        }

        /// <summary>
        /// Returns to the start page: clears its message, sets its light to grey, sets
        /// ConfigPage.SelIndex to −1 (no selection) and switches off the project menu entries. Any
        /// open pages and the Greyed state are left as they are.
        /// </summary>
        private void ShowHomePage()
        {
            StartPage.Message = "";

            StartPage.TrafficLightsStart = TrafficLight.Grey;
            ConfigPage.SelIndex = -1;

            StartPage.Visible = true;
            EnableMenu(false);

        }

        /// <summary>
        /// One switch for the Save As, factory-set and close-configuration entries. IsProjectLoaded
        /// turns them on and ShowHomePage turns them off.
        /// </summary>
        public void EnableMenu(bool value)
        {
            IsMenuSaveAsEnabled = value;
            IsMenuFactorySetEnabled = value;
            IsMenuCloseConfigEnabled = value;
        }


        /// <summary>
        /// Show the Message view.
        /// </summary>
        public void InfoMessageView()
        {
            // Public version of the toggles, called by FillSignalisationView after it has set
            // Greyed and the message text. Because it toggles, calling it while the message is
            // visible hides the message and ungreys the view.
            ErrorExist = false;
            if (InfoMessage.Visible == false)
            {
                InfoMessage.Visible = true;
                Greyed = true;
            }
            else
            {
                InfoMessage.Visible = false;
                Greyed = false;
            }
        }

        /// <summary>
        /// Clears the order string on both the configurator and DeviceData and hides the KMAT
        /// controls. KMAT_OrderNo and KMAT_Parameter on this class keep their values.
        /// </summary>
        public void ClearKMATSettings()
        {
            Configurator.KMAT_OrderString = string.Empty;
            DeviceData.KMAT_Enabled = false;
            DeviceData.KMAT_Visible = false;
            DeviceData.KMAT_OEMString = string.Empty;
            DeviceData.KMAT_OrderString = string.Empty;
        }

        #endregion

        #region fill view functions

        /// <summary>
        /// Fill the device data view.
        /// </summary>
        public void FillDeviceDataView()
        {
            // The KMAT controls start hidden and disabled. Only an order string with 17 or 2
            // fields, handled below, turns them on again.
            DeviceData.KMAT_Enabled = false;
            DeviceData.KMAT_Visible = false;

            // Read some values from NFC tag that are not from interest for the user interface
            DeviceData.family = Configurator.GetIntValue(Parameters.Family);
            // These raw codes stay on DeviceData for the later Fill steps and for
            // EvalOutputVoltageView, which reads DeviceData.outputVoltage when rounding the
            // setpoint.
            DeviceData.variants = Configurator.GetIntValue(Parameters.Variants);
            DeviceData.outputCurrent = Configurator.GetIntValue(Parameters.OutputCurrent);
            DeviceData.outputVoltage = Configurator.GetIntValue(Parameters.OutputVoltage);
            DeviceData.inputVoltage = Configurator.GetIntValue(Parameters.InputVoltage);

            // Calculate PartNumber and store it in the viewmodel
            DeviceData.PartNumber = GetPartNumber(DeviceData.variants, DeviceData.inputVoltage, DeviceData.outputCurrent, DeviceData.outputVoltage);
            // A null or empty order string counts as none, and the computed part number is
            // displayed.
            if (!string.IsNullOrEmpty(Configurator.KMAT_OrderString))
            {

                // Convert.ToInt16 of a char gives its code. A first character with code 255 is
                // treated like a missing order string.
                if (Convert.ToInt16(Configurator.KMAT_OrderString.ToCharArray()[0]) != 255)
                {
                    // Kmatstring vorhanden dann ggf. zerlegen


                    String[] KMATString = Configurator.KMAT_OrderString.Split('/');
                    // Only 17 or 2 slash-separated fields are accepted. For example, "ABCDEFG/XYZ"
                    // has 2 fields, so KMAT data is enabled but the KMAT view is hidden and "XYZ"
                    // becomes the OEM string. With 17 fields the KMAT view is shown with an empty
                    // OEM string.
                    DeviceData.KMAT_NoParams = KMATString.Length;
                    if ((KMATString.Length == 17) || (KMATString.Length == 2))
                    {
                        DeviceData.KMAT_OrderString = Configurator.KMAT_OrderString;
                        DeviceData.KMAT_Enabled = true;
                        DeviceData.KMAT_Visible = true;
                        if (KMATString.Length == 2)
                        {
                            DeviceData.KMAT_OEMString = KMATString[1];
                            DeviceData.KMAT_Visible = false;
                        }
                        else
                        {
                            DeviceData.KMAT_OEMString = "";
                        }
                        // The displayed part number is the first seven characters of the order
                        // string, e.g. "ABCDEFG" from the example above. An accepted string
                        // shorter than seven characters makes Substring throw, which ends the
                        // whole fill in CopyFromModelToViewModel's catch.
                        DeviceData.DisplayPartNumber = Configurator.KMAT_OrderString.Substring(0, 7);
                    }
                    else
                    {
                        // Any other field count erases the order string in the configurator as
                        // well, so the model no longer holds it after this fill.
                        Configurator.KMAT_OrderString = "";
                        DeviceData.KMAT_OEMString = "";
                        DeviceData.KMAT_OrderString = "";
                        DeviceData.KMAT_Enabled = false;
                        DeviceData.KMAT_Visible = false;
                        DeviceData.DisplayPartNumber = DeviceData.PartNumber;
                    }
                }
                else
                {
                    DeviceData.DisplayPartNumber = DeviceData.PartNumber;
                }
            }
            else
            {
                DeviceData.DisplayPartNumber = DeviceData.PartNumber;
            }

          
            // Calculate Device description and store it in the viewmodel
            DeviceData.DeviceDescription = GetPsuType(DeviceData.family, DeviceData.variants, DeviceData.outputCurrent, DeviceData.outputVoltage, DeviceData.inputVoltage);
            // IsVinAlternateSignalisation sets IsVinAlternateSignalisationLocked as a side effect,
            // so it must run before that value is copied on the next line. When it returns false,
            // the locked flag keeps its value from an earlier call.
            DeviceData.SupportsAlternateVinSignalisation = IsVinAlternateSignalisation(DeviceData.family, DeviceData.variants, DeviceData.outputCurrent, DeviceData.outputVoltage, DeviceData.inputVoltage);
            DeviceData.LockedAlternateVinSignalisation = IsVinAlternateSignalisationLocked;


            // Calculate serial no and store it in the viewmodel
            char SerialNumCharacter = Convert.ToChar(Configurator.GetIntValue(Parameters.SerialNumCharacter));
            int SerialNumNumber = Configurator.GetIntValue(Parameters.SerialNumNumber);

            int TotalRuntime = Configurator.GetIntValue(Parameters.TotalRuntime);
            int LastRuntime = Configurator.GetIntValue(Parameters.LastRuntime);
            double Runtimehours = 0.0;
            double LastRuntimehours = 0.0;

            // Counts are divided by 60 and shown with one decimal, e.g. 90 → "1.5". N1 also adds
            // the culture's group separator, so 150000 gives "2,500.0" under an English culture.
            // Zero and negative counts both show "0.0"; the last-runtime value below is handled
            // the same way.
            if (TotalRuntime > 0)
            {
                Runtimehours = TotalRuntime / 60.0;
                DeviceData.TotalOperatingTime = Runtimehours.ToString("N1");
            }
            else
            {
                Runtimehours = 0.0;
                DeviceData.TotalOperatingTime = Runtimehours.ToString("N1");
            }

            if (LastRuntime > 0)
            {
                LastRuntimehours = LastRuntime / 60.0;
                DeviceData.LastOperatingTime = LastRuntimehours.ToString("N1");
            }
            else
            {
                LastRuntimehours = 0.0;
                DeviceData.LastOperatingTime = LastRuntimehours.ToString("N1");
            }

            int ProdDateCodeWeek = Configurator.GetIntValue(Parameters.ProdDateCodeWeek);
            int ProdDateCodeYear = Configurator.GetIntValue(Parameters.ProdDateCodeYear);
            int PsuRev = Configurator.GetIntValue(Parameters.PsuRev);

            DeviceData.RevisionNumber = PsuRev.ToString();

            // The serial number joins the part number; the revision, year and week as two digits
            // each; the serial letter; and a four-digit number. For example, part "1234567",
            // revision 1, year 3, week 12, 'A', 42 → "1234567010312A0042". Both the letter and the
            // number must be non-zero, otherwise it stays empty.
            if ((SerialNumCharacter > 0x00) && (SerialNumNumber > 0))
                DeviceData.SerialNumber = DeviceData.PartNumber + String.Format("{0:D2}", PsuRev) + String.Format("{0:D2}", ProdDateCodeYear)
                                          + String.Format("{0:D2}", ProdDateCodeWeek) + SerialNumCharacter.ToString() + String.Format("{0:D4}", SerialNumNumber);
            else
                DeviceData.SerialNumber = "";

            // Calculate datecode and store it in the viewmodel
            if ((ProdDateCodeWeek > 0) && (ProdDateCodeYear > 0))
            {
                DeviceData.DateCodeWeek = ProdDateCodeWeek.ToString();
                DeviceData.DateCodeYear = ProdDateCodeYear.ToString();
                DeviceData.DateCode = PCLRes.TXS_Week + " " + DeviceData.DateCodeWeek + "/20" + DeviceData.DateCodeYear;
            }
            else
            {
                DeviceData.DateCodeWeek = "--";
                DeviceData.DateCodeYear = "--";
                DeviceData.DateCode = PCLRes.TXS_Week + " " + DeviceData.DateCodeWeek + "/--" + DeviceData.DateCodeYear;
            }

            // Calculate device mark and store it in the viewmodel
            DeviceData.DeviceMark = GetDeviceMark();

            // WritingAllowed follows the protection flag read from the tag. EvalDeviceDataView
            // sets it false again when saving with protection on.
            DeviceData.PasswordProtection = Configurator.GetBoolValue(Parameters.Lock_Access);

            if (DeviceData.PasswordProtection == true)
            {
                WritingAllowed = false;
                RaisePropertyChanged("WritingAllowed");
            }
            else
            {
                WritingAllowed = true;
                RaisePropertyChanged("WritingAllowed");
            }
           
            // getPassword always yields six characters, one per LockPW parameter, whatever the
            // stored codes are.
            DevicePassword = getPassword();
        }

        /// <summary>
        /// Reads the mark from the consecutive enum values Cu_DeviceMark_01 to Cu_DeviceMark_63, so
        /// those members must be contiguous in Parameters. Reading stops at the first 0x00 or 0xFF,
        /// e.g. codes 80, 83, 0xFF give "PS".
        /// </summary>
        private String GetDeviceMark()
        {
            String DeviceMark = String.Empty;
            String Char = String.Empty;
            Int32 ichar = 0;

            // Read Device Mark
            for (int i = (int)Parameters.Cu_DeviceMark_01; i <= (int)Parameters.Cu_DeviceMark_63; i++)
            {

                ichar = Configurator.GetIntValue((Parameters)i);

                if ((ichar == 0x00) || (ichar == 0xFF))
                    break;

                DeviceMark = DeviceMark + Convert.ToChar(ichar).ToString();
            }

            return DeviceMark;
        }

        /// <summary>
        /// Writes the mark in the layout GetDeviceMark reads. For example, "AB" puts 65 and 66 in
        /// the first two slots and 0xFF in all later slots, so reading stops after two characters.
        /// An empty mark leaves every slot at 0xFF and reads back as empty; Mark must not be null.
        /// </summary>
        private void SetDeviceMark(String Mark)
        {
            int numChars = Mark.Length;

            char[] charArr = Mark.ToCharArray();

            int StartDeviceMark = ((int)Parameters.Cu_DeviceMark_01);
            int EndDeviceMark = ((int)Parameters.Cu_DeviceMark_63);
            int LastChar = StartDeviceMark + (numChars - 1);

            // Leere Bytes mit 0xFF Belegen  
            for (int i = StartDeviceMark; i <= EndDeviceMark; i++)
            {
                // Every slot is reset first, so a shorter new mark leaves no characters of an
                // older, longer one behind.
                Configurator.SetIntValue((Parameters)i, 0xFF);
            }


            // fill Bytes by the first chars of the Mark with ascii code
            int ArrPos = 0;
            for (int i = StartDeviceMark; i <= LastChar; i++)
            {
                // Each character is stored as its UTF-16 code through Convert.ToInt32.
                // ValidateDeviceMark limits marks to printable ASCII.
                Configurator.SetIntValue((Parameters)i, Convert.ToInt32(charArr[ArrPos++]));
            }
        }
        /// <summary>
        /// Fill the control input view.
        /// </summary>
		private void FillControlInputView()
        {
            Configurator.GetParameter(Parameters.SwitchOnDelay);
            Configurator.GetParameter(Parameters.SwitchOffDelay);

            double delayON = 0.0d;
            double delayOFF = 0.0d;

            delayON = Configurator.GetDoubleValue(Parameters.SwitchOnDelay);
            // The delay option counts as off only when both delays are exactly 0.1, an exact
            // double comparison. Any other pair shows it as activated. Both values are displayed
            // with ToString() in the current culture.
            delayOFF = Configurator.GetDoubleValue(Parameters.SwitchOffDelay);

            //  Delay ON
            ControlInput.DelayON = delayON.ToString();

            // Delay OFF
             ControlInput.DelayOFF = delayOFF.ToString();

            // Delay Option does exist
             if ((delayON == 0.1) && (delayOFF == 0.1))
                 ControlInput.DelaySwitchActivated = false;
             else
                ControlInput.DelaySwitchActivated = true;

             // RemoteEdge 0 selects the OnPSUGNDOn option and any other value selects OnPSUGNDOff.
             // EvalControlInputView writes 0 or 1 back from the same two flags.
             if (Configurator.GetIntValue(Parameters.RemoteEdge) == 0)
             {
                 ControlInput.OnPSUGNDOff = false;
                 ControlInput.OnPSUGNDOn = true;
             }
             else
             {
                 ControlInput.OnPSUGNDOn = false;
                 ControlInput.OnPSUGNDOff = true; // default nach Reset 
             }
        }

        /// <summary>
        /// Returns the raw parameter value, without the division by 1000 that FillOutputVoltageView
        /// applies for display.
        /// </summary>
        public double GetOutputVoltageNFC()
        {
            return Configurator.GetDoubleValue(Parameters.VoutNomSetNfc);
        }

        /// <summary>
        /// Same raw read for the minimum setpoint; the method below does the same for the maximum.
        /// </summary>
        public double GetOutputVoltageMin()
        {
            return Configurator.GetDoubleValue(Parameters.VoPotiMinSet);
        }

        public double GetOutputVoltageMax()
        {
            return Configurator.GetDoubleValue(Parameters.VoPotiMaxSet);
        }

        /// <summary>
        /// Fits the min/max limits of VoPotiMinSet, VoPotiMaxSet and VoutNomSetNfc to the device's
        /// output-voltage code and variant, so the Fill step that follows offers the matching
        /// range.
        /// </summary>
        private void SetIndividualVoutValues(int vOut, int variant)
        {
            double VoutNeuVerriegelt;
            double VoPotiMinVerriegelt;
            double VoPotiMaxVerriegelt;

            VoutNeuVerriegelt = Configurator.GetDoubleValue(Parameters.VoutNomSetNfc);
            VoPotiMinVerriegelt = Configurator.GetDoubleValue(Parameters.VoPotiMinSet);
            VoPotiMaxVerriegelt = Configurator.GetDoubleValue(Parameters.VoPotiMaxSet);

            // When the nominal, min and max setpoints are all equal, the limits are left as they
            // are. FillOutputVoltageView reports this case as a locked front-panel switch.
            if ((VoutNeuVerriegelt == VoPotiMinVerriegelt) && (VoutNeuVerriegelt == VoPotiMaxVerriegelt))
                return;

            // Otherwise one min/max pair goes to all three parameters, chosen by the voltage code.
            // Codes 7, 4 and 1 each have their own pair. Code 2 uses a lower maximum for variants
            // 1, 3 and 5. Any other code takes the default branch, which uses the same pair as
            // code 2 with other variants.
            switch (vOut)
            {
                case 7: //110V 
                    Configurator.SetMinValue(Parameters.VoPotiMinSet, 36630);
                    Configurator.SetMaxValue(Parameters.VoPotiMinSet, 45033);

                    Configurator.SetMinValue(Parameters.VoPotiMaxSet, 36630);
                    Configurator.SetMaxValue(Parameters.VoPotiMaxSet, 45033);

                    Configurator.SetMinValue(Parameters.VoutNomSetNfc, 36630);
                    Configurator.SetMaxValue(Parameters.VoutNomSetNfc, 45033);
                    break;
                case 4: //48V
                    Configurator.SetMinValue(Parameters.VoPotiMinSet, 15966);
                    Configurator.SetMaxValue(Parameters.VoPotiMinSet, 18699);

                    Configurator.SetMinValue(Parameters.VoPotiMaxSet, 15966);
                    Configurator.SetMaxValue(Parameters.VoPotiMaxSet, 18699);

                    Configurator.SetMinValue(Parameters.VoutNomSetNfc, 15966);
                    Configurator.SetMaxValue(Parameters.VoutNomSetNfc, 18699);
                    break;
                case 2:
                    // Only these exact variants values select the lower maximum; for example,
                    // variants 2 or 9 take the else branch.
                    if ((variant == 1) || (variant == 3) || (variant == 5))
                    {
                        Configurator.SetMinValue(Parameters.VoPotiMinSet, 7966);
                        Configurator.SetMaxValue(Parameters.VoPotiMinSet, 9367);

                        Configurator.SetMinValue(Parameters.VoPotiMaxSet, 7966);
                        Configurator.SetMaxValue(Parameters.VoPotiMaxSet, 9367);

                        Configurator.SetMinValue(Parameters.VoutNomSetNfc, 7966);
                        Configurator.SetMaxValue(Parameters.VoutNomSetNfc, 9367);
                    }
                    else
                    {
                        Configurator.SetMinValue(Parameters.VoPotiMinSet, 7966);
                        Configurator.SetMaxValue(Parameters.VoPotiMinSet, 9866);

                        Configurator.SetMinValue(Parameters.VoPotiMaxSet, 7966);
                        Configurator.SetMaxValue(Parameters.VoPotiMaxSet, 9866);

                        Configurator.SetMinValue(Parameters.VoutNomSetNfc, 7966);
                        Configurator.SetMaxValue(Parameters.VoutNomSetNfc, 9866);
                    }
                    break;
                case 1: //12V 
                    Configurator.SetMinValue(Parameters.VoPotiMinSet, 3966);
                    Configurator.SetMaxValue(Parameters.VoPotiMinSet, 5033);

                    Configurator.SetMinValue(Parameters.VoPotiMaxSet, 3966);
                    Configurator.SetMaxValue(Parameters.VoPotiMaxSet, 5033);

                    Configurator.SetMinValue(Parameters.VoutNomSetNfc, 3966);
                    Configurator.SetMaxValue(Parameters.VoutNomSetNfc, 5033);
                    break;
                default:
                    // 24V indiv
                    Configurator.SetMinValue(Parameters.VoPotiMinSet, 7966);
                    Configurator.SetMaxValue(Parameters.VoPotiMinSet, 9866);

                    Configurator.SetMinValue(Parameters.VoPotiMaxSet, 7966);
                    Configurator.SetMaxValue(Parameters.VoPotiMaxSet, 9866);

                    Configurator.SetMinValue(Parameters.VoutNomSetNfc, 7966);
                    Configurator.SetMaxValue(Parameters.VoutNomSetNfc, 9866);
                    break;
            }

            VoutNeuVerriegelt = Configurator.GetDoubleValue(Parameters.VoutNomSetNfc);
            VoPotiMinVerriegelt = Configurator.GetDoubleValue(Parameters.VoPotiMinSet);
            VoPotiMaxVerriegelt = Configurator.GetDoubleValue(Parameters.VoPotiMaxSet);
        }

        /// <summary>
        /// Fill the output voltage.
        /// </summary>
		private void FillOutputVoltageView()
        {
            // WriteNfcData decides which stored voltage fills the NFC box below: VoutNomSetNfc
            // when true, VoutNom when false.
            bool WriteNfcData = Configurator.GetBoolValue(Parameters.WriteNfcData);

            string AnalogVoltageNeuMin = string.Empty;
            string AnalogVoltageNeuMax = string.Empty;

            // Calculation of upper and lower limit [10V, 16V, 20V] values of [Output voltage] for combobox
            OutputVoltage.OutputVoltageMinMin = (Configurator.GetMinValue(Parameters.VoPotiMinSet) / 1000.0d).ToString("#.00");
            // Limits are divided by 1000 and formatted "#.00", e.g. 23898 → "23.90". "#" prints no
            // leading zero, so 500 would give ".50".
            OutputVoltage.OutputVoltageMinMax = (Configurator.GetMaxValue(Parameters.VoPotiMinSet) / 1000.0d).ToString("#.00");
            OutputVoltage.OutputVoltageMaxMin = (Configurator.GetMinValue(Parameters.VoPotiMaxSet) / 1000.0d).ToString("#.00");
            OutputVoltage.OutputVoltageMaxMax = (Configurator.GetMaxValue(Parameters.VoPotiMaxSet) / 1000.0d).ToString("#.00");

            // Calculation of upper and lower limit [10V, 16V, 20V] values of [Output voltage] for textbox
            OutputVoltage.OutputVoltageNFCMin = (Configurator.GetMinValue(Parameters.VoutNomSetNfc) / 1000.0d).ToString("#.00");
            OutputVoltage.OutputVoltageNFCMax = (Configurator.GetMaxValue(Parameters.VoutNomSetNfc) / 1000.0d).ToString("#.00");


            AnalogVoltageNeuMin = (Configurator.GetDoubleValue(Parameters.VoutNomSetNfc) / 1000.0d).ToString("#.00");
            AnalogVoltageNeuMax = (Configurator.GetDoubleValue(Parameters.VoutNom) / 1000.0d).ToString("#.00");

            int variant = Configurator.GetIntValue(Parameters.Variants);
            int inputVoltage = Configurator.GetIntValue(Parameters.InputVoltage);
            // Bit 0 of the variants byte (variant_PLUS in GetPartNumber), together with a DC input
            // code, replaces the NFC box's upper limit.
            bool isPLUS = CheckBitSet((Byte)variant, 0);

            bool isDCInput = false;
            if ((inputVoltage == 2) || (inputVoltage == 3) || (inputVoltage == 5) || (inputVoltage == 7)) // 2: 12V DC | 3: 24V DC | 5: 48 DC | 7: SPECIAL VARIANT
                isDCInput = true;
            else
                isDCInput = false;

            if (isPLUS & isDCInput) //OK
            {
                double PlusMaxVolt = 28.1;

                // Only the upper bound changes, formatted the same way: 28.1 → "28.10". The lower
                // bound keeps the limit computed above.
                OutputVoltage.OutputVoltageNFCMax = PlusMaxVolt.ToString("#.00");
            }


            if (WriteNfcData == true)
            {
                    OutputVoltage.OutputVoltageNFC = AnalogVoltageNeuMin;
            }
            else
            {
                OutputVoltage.OutputVoltageNFC = AnalogVoltageNeuMax;
            }

            // Calculation of upper and lower limit [10V, 16V, 20V] values of [Output voltage fine]
            OutputVoltage.OutputVoltageMin = (Configurator.GetDoubleValue(Parameters.VoPotiMinSet) / 1000.0d).ToString("#.00");
            OutputVoltage.OutputVoltageMax = (Configurator.GetDoubleValue(Parameters.VoPotiMaxSet) / 1000.0d).ToString("#.00");

            // The default range is the min setpoint's allowed range, copied from the strings
            // computed above.
            OutputVoltage.OutputVoltageDefaultMin = OutputVoltage.OutputVoltageMinMin;
            OutputVoltage.OutputVoltageDefaultMax = OutputVoltage.OutputVoltageMinMax;

            // Calculation of front switch locked
            OutputVoltage.FrontPanelSwitchLocked = IsFrontPanelSwitchLocked(OutputVoltage.OutputVoltageNFC, OutputVoltage.OutputVoltageMin, OutputVoltage.OutputVoltageMax);

            // VoutDrop is read signed, divided by 1000 and rounded to two decimals, e.g. −501 →
            // −0.501 → −0.5, which IsParalleModeEnabled then reports as parallel mode. F2 shows it
            // as "-0.50".
            double voltageDropValue = Math.Round(Configurator.GetSDoubleValue(Parameters.VoutDrop) / 1000, 2);
            // ParallelMode must be set first because IsOutputVoltageDropEnabled takes it as an
            // input. In parallel mode the drop is always reported as disabled.
            OutputVoltage.ParallelMode = IsParalleModeEnabled(voltageDropValue);
            OutputVoltage.VoltageDropEnabled = IsOutputVoltageDropEnabled(OutputVoltage.ParallelMode, voltageDropValue);
            OutputVoltage.OutputVoltageDrop = String.Format("{0:F2}", voltageDropValue);
        }

        /// <summary>
        /// Parallel mode is a drop of exactly −0.25 for voltage code 1 with 15 A, and exactly −0.5
        /// for every other device, compared on the already-rounded value. The single &amp;
        /// evaluates both comparisons and gives the same result as &amp;&amp; here.
        /// </summary>
        private bool IsParalleModeEnabled(double voltageDropValue)
        {
            if(DeviceData.outputVoltage == 1 & DeviceData.outputCurrent == 15)
            {
                return (voltageDropValue == -0.25);
            }
            else
            {
                return (voltageDropValue == -0.5);            
            }
        }

        /// <summary>
        /// The drop counts as enabled when parallel mode is off and the value differs from the
        /// device's reference value: −0.05 for code 1 with 15 A, −0.4 for code 7, −0.1 otherwise.
        /// For example, ResetDataKMAT's −99 rounds to −0.1 and reads back as disabled on a general
        /// device, while −0.3 reads as enabled.
        /// </summary>
        private bool IsOutputVoltageDropEnabled(bool isParallelModeActivated, double voltageDropValue)
        {
            if (DeviceData.outputVoltage == 1 & DeviceData.outputCurrent == 15)
            {
                return (!isParallelModeActivated && !(voltageDropValue == -0.05));
            }
            else if(DeviceData.outputVoltage == 7)
            {
                return (!isParallelModeActivated && !(voltageDropValue == -0.4));
            }
            else
            {
                return (!isParallelModeActivated && !(voltageDropValue == -0.1));
            }   
        }

        private bool IsFrontPanelSwitchLocked(string outputVoltage, string outputVoltageMin, string outputVoltageMax)
        {
            // Compares formatted strings, not numbers, so all three must come from the same "#.00"
            // formatting. For example, "24.00" three times → locked, but "24.00" against "24.0"
            // would not match.
            return ((outputVoltageMin == outputVoltage) && (outputVoltageMax == outputVoltage));
        }

        /// <summary>
        /// Fill the current page.
        /// </summary>
        private void FillCharacteristicsView()
        {
            // Read output characteristic
            this.Characteristic.UiCharacteristicsDisabled = true;
            this.Characteristic.FusemodeDisabled = true;
            this.Characteristic.HicupDisabled = true;

            // Modes 1 to 4 each select exactly one of the four characteristic options by setting
            // its Enabled/Disabled pair. Any other value leaves the Enabled flags as they were,
            // with only the three Disabled flags set above.
            int iMode = Configurator.GetIntValue(Parameters.Mode);

            switch (iMode)
            {
                case 1:  //U/I-Characteristics
                    this.Characteristic.UiCharacteristicsEnabled = true;
                    this.Characteristic.UiCharacteristicsDisabled = false;
                    this.Characteristic.FusemodeEnabled = false;
                    this.Characteristic.FusemodeDisabled = true;
                    this.Characteristic.FusemodeVoltageEnabled = false;
                    this.Characteristic.FusemodeVoltageDisabled = true;
                    this.Characteristic.HicupEnabled = false;
                    this.Characteristic.HicupDisabled = true;
                    break;
                case 2:  //Fuse mode current path coordination
                    this.Characteristic.UiCharacteristicsEnabled = false;
                    this.Characteristic.UiCharacteristicsDisabled = true;
                    this.Characteristic.FusemodeEnabled = true;
                    this.Characteristic.FusemodeDisabled = false;
                    this.Characteristic.FusemodeVoltageEnabled = false;
                    this.Characteristic.FusemodeVoltageDisabled = true;
                    this.Characteristic.HicupEnabled = false;
                    this.Characteristic.HicupDisabled = true;
                    break;
                case 3:  //Fuse mode voltage
                    this.Characteristic.UiCharacteristicsEnabled = false;
                    this.Characteristic.UiCharacteristicsDisabled = true;
                    this.Characteristic.FusemodeEnabled = false;
                    this.Characteristic.FusemodeDisabled = true;
                    this.Characteristic.FusemodeVoltageEnabled = true;
                    this.Characteristic.FusemodeVoltageDisabled = false;
                    this.Characteristic.HicupEnabled = false;
                    this.Characteristic.HicupDisabled = true;
                    break;
                case 4:  //Hiccup
                    this.Characteristic.UiCharacteristicsEnabled = false;
                    this.Characteristic.UiCharacteristicsDisabled = true;
                    this.Characteristic.FusemodeEnabled = false;
                    this.Characteristic.FusemodeDisabled = true;
                    this.Characteristic.FusemodeVoltageEnabled = false;
                    this.Characteristic.FusemodeVoltageDisabled = true;
                    this.Characteristic.HicupEnabled = true;
                    this.Characteristic.HicupDisabled = false;
                    break;
            }

            this.Characteristic.BoostChanged = false;
            // Read SFB boost
            this.Characteristic.SfbBoost = Configurator.GetBoolValue(Parameters.Sfb);

            // Read dynamic boost
            this.Characteristic.DynamicBoost = Configurator.GetBoolValue(Parameters.ExtraBoost);

            //Read static boost
            this.Characteristic.StaticBoost = Configurator.GetBoolValue(Parameters.PowerBoost);

            // The Init copies keep the boost values as read, alongside the editable DynamicBoost
            // and StaticBoost; BoostChanged was reset above.
            this.Characteristic.InitDynamicBoost = Configurator.GetBoolValue(Parameters.ExtraBoost);
           
            this.Characteristic.InitStaticBoost =  Configurator.GetBoolValue(Parameters.PowerBoost);


            /////////////////////////////// Fuse
            // Fuse delay time
            double fusedelay = Configurator.GetIntValue(Parameters.TFuseMax) / 1000.0d;
            // TFuseMax is shown divided by 1000, e.g. 100 → "0.1". EvalCharacteristicsView
            // multiplies by 1000 when saving.
            this.Characteristic.DelayTime = fusedelay.ToString();
         
            // Trip current
            int firefactor = Configurator.GetIntValue(Parameters.FuseTriggerFactor);
            // A stored trigger factor of 0 is shown as 100, the value ResetDataKMAT writes for
            // non-fuse characteristics.
            if (firefactor == 0) firefactor = 100;
            this.Characteristic.FuseCurrentPercent = firefactor.ToString();

            // Trip current derating
            this.Characteristic.FuseCurrentDerated = Configurator.GetBoolValue(Parameters.FusePowerReference);


            this.Characteristic.FuseCurrentPercent = firefactor.ToString();

            // Trip current derating
            this.Characteristic.FuseCurrentDerated = Configurator.GetBoolValue(Parameters.FusePowerReference);

            /////////////////////////////// Fuse Mode Voltage
            // Fuse delay time
            if (iMode == 3)
            {
                // Only mode 3 fills the voltage-fuse fields. The timer is the raw count × 0.02,
                // e.g. 1 → "0.02", which is the default EvalCharacteristicsView writes.
                double voltimer = Configurator.GetIntValue(Parameters.FuseModeVoltTim) * 0.02;
                this.Characteristic.FuseModeVoltTimer = voltimer.ToString();

                // Trip current
                int trip = Configurator.GetIntValue(Parameters.FuseModeVoltTrg);
                // The trigger is the raw count × 0.09765625, rounded by Convert.ToInt32. For
                // example, 768 → 75, and 300 → 29.3 → 29, which the clamp below raises to 33.
                trip = Convert.ToInt32(trip * 0.09765625);

                // The clamp to 33–90 changes only the displayed value and does not alter the
                // stored raw value here. A later save in mode 3 does write the clamped percentage
                // back.
                if (trip < 33)
                    trip = 33;
                else if (trip>90)
                    trip = 90;
        
                this.Characteristic.FuseVoltagePercent = trip.ToString();
            }
        }

        /// <summary>
        /// Recomputes the absolute value next to each output's first condition from its percentage.
        /// A percentage that does not parse keeps its old absolute text, and any exception is
        /// swallowed, leaving the later outputs unchanged.
        /// </summary>
        public void UpdateSignalisationViewVoltage(Double VoltageNFC)
        {
            try
            {
                double value = 0;

                // Results are shown with "#.0", e.g. 21.6 → "21.6" and 0.5 → ".5".
                if (Double.TryParse(Signalisation.Out1ValueFirst, out value))
                    Signalisation.Out1ValueFirstAbs = GetAbsolutValue(Signalisation.SelectedOut1First, value, VoltageNFC).ToString("#.0");

                if (Double.TryParse(Signalisation.Out2ValueFirst, out value))
                    Signalisation.Out2ValueFirstAbs = GetAbsolutValue(Signalisation.SelectedOut2First, value, VoltageNFC).ToString("#.0");

                if (Double.TryParse(Signalisation.Out3ValueFirst, out value))
                    Signalisation.Out3ValueFirstAbs = GetAbsolutValue(Signalisation.SelectedOut3First, value, VoltageNFC).ToString("#.0");

            }
            catch (Exception)
            { }
        }

        public void UpdateCharacteristicsViewVoltage(Double VoltageNFC)
        {
            try
            {
                double value = 0;

                value = Convert.ToDouble(Characteristic.FuseCurrentPercent);
                Characteristic.FuseCurrentAbsolut = GetAbsolutCurrent(value, VoltageNFC).ToString("#.0");

            }
            catch (Exception)
            { }
        }

        public virtual void UpdateSignalisationViewBoost(bool StaticBoost, bool DynamicBoost)
        {
            // Current and Voltage are read from the OutputCurrent and OutputVoltage parameters;
            // GetNomVoltage reads the latter as a code (1, 2, 4, 7) rather than volts. The boost
            // flags come from the caller.
            Signalisation.Current = Configurator.GetDoubleValue(Parameters.OutputCurrent);
            Signalisation.Voltage = Configurator.GetDoubleValue(Parameters.OutputVoltage);
            Signalisation.DynamicBoost = DynamicBoost;
            Signalisation.StaticBoost = StaticBoost;
        }

        /// <summary>
        /// Turns a percentage into an absolute value. Uout → percent of NFCVoltage. Iout → percent
        /// of the rated current at that voltage (rated power / NFCVoltage). PoutP → percent of
        /// rated power, since NFCVoltage × (PoutNom / NFCVoltage) gives PoutNom back. For example,
        /// 24 V/10 A at NFCVoltage 24 and 90 %: Uout 21.6, Iout 9, PoutP 216. Other selections
        /// return 0.
        /// </summary>
        public double GetAbsolutValue(SignalisationViewModel.OutSelValue Selected, double Value, double NFCVoltage)
        {
            try
            {
                double valOut = 0.0d;
                double iNom = 0.0d;
                double Pabs = 0.0d;

                double iOut = Configurator.GetDoubleValue(Parameters.OutputCurrent);
                // GetNomVoltage returns 0 for unknown voltage codes, which makes PoutNom and every
                // Iout or PoutP result 0.
                double vNom = GetNomVoltage();
                double PoutNom = vNom * iOut;

                switch (Selected)
                {
                    case SignalisationViewModel.OutSelValue.None:
                        break;
                    case SignalisationViewModel.OutSelValue.Uout:
                        valOut = (NFCVoltage / 100) * Value;
                        break;
                    case SignalisationViewModel.OutSelValue.PoutP:
                        iNom = PoutNom / NFCVoltage;
                        Pabs = NFCVoltage * iNom;
                        valOut = (Pabs / 100) * Value;
                        break;
                    case SignalisationViewModel.OutSelValue.Iout:
                        iNom = PoutNom / NFCVoltage;
                        valOut = (iNom / 100) * Value;
                        break;
                    default:
                        break;
                }

                return valOut;
            }
            catch (Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Raised from the DataSheetUrl setter with EventArgs.Empty after each assignment.
        /// </summary>
        public event EventHandler DataSheetUrlChanged;

        /// <summary>
        /// Gets or sets the data sheet URL.
        /// </summary>
        /// <value>
        /// The data sheet URL.
        /// </value>
        public string DataSheetUrl
        {
            get
            {
                return dataSheetUrl;
            }
            set
            {
                SetProperty(ref dataSheetUrl, value, "DataSheetUrl");
                //We need an underlying event, so that the view can listen for property changes.
                var handler = this.DataSheetUrlChanged;
                // The handler is copied to a local before the null test, so an unsubscribe between
                // the test and the call cannot make it null.
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }
        private string dataSheetUrl;

        /// <summary>
        /// Shows the data sheet.
        /// </summary>
        public async System.Threading.Tasks.Task ShowDataSheet()
        {
            try
            {
                // Language must hold at least two characters, and its first two form the locale,
                // e.g. "de-DE" → "de". Null or shorter text throws and ends in the generic catch.
                var localeString = this.Language.Substring(0, 2);

                // Set the app ID and ge the product id for the data sheet
                this.AppId = "YOUR_APP_ID";
                // A new DataSheetManager is built for each call around the shared downloadCenter,
                // using the AppId set on the line above.
                DataSheetManager dw = new DataSheetManager(this.AppId, downloadCenter);

                // The lookup uses the computed PartNumber, not DisplayPartNumber, so a device with
                // a KMAT order string still searches by its base part number.
                this.ProductId = DeviceData.PartNumber;

                var datasheet = await dw.GetDataSheet(this.ProductId, localeString);
                // Setting DataSheetUrl also raises DataSheetUrlChanged. On any failure below, it
                // keeps its previous value.
                DataSheetUrl = datasheet;
            }

            // Exception for server not found 
            catch (ServerNotFoundException)
            {
                // The two specific catches come before the general Exception catch, as C#
                // requires, and each sets its own message.
                Message = PCLRes.TXS_ServerNotAvailable;
            }

            // Exception for data sheet not found
            catch (FileNotFoundException)
            {
                // ProductId is already set by the time GetDataSheet can throw, so the message
                // names the part number that was looked up.
                Message = String.Format(PCLRes.TXS_DatasheetNotFound, this.ProductId);
            }

            catch (Exception)
            {
                // Every other failure, including a Language that is too short, gets the generic
                // message.
                Message = PCLRes.TXS_DatasheetUnexpected;
            }
        }

        public double GetAbsolutCurrent(double Value, double NFCVoltage)
        {
            try
            {
                double valOut = 0.0d;
                double iOut = Configurator.GetDoubleValue(Parameters.OutputCurrent);
                double vNom = GetNomVoltage();
                double PoutNom = vNom * iOut;

                // Evaluated left to right: PoutNom / NFCVoltage is the rated current at that
                // voltage, then / 100 × Value takes the percentage. For example, 24 V/10 A at
                // NFCVoltage 24 and Value 150 → 240 / 24 / 100 × 150 = 15.
                valOut = PoutNom / NFCVoltage / 100 * Value;

                return valOut;
            }
            catch (Exception )
            {
                return 0;
            }
        }

        /// <summary>
        /// Check for invalid OR of out0 operands
        /// </summary>
        /// <returns></returns>
        public bool CheckForInvalidOROut0()
        {
            // Returns false only when at least two of the seven Out0 conditions are set and fewer
            // than two of the seven Out0_*3 flags are set, whichever ones they are; every other
            // case returns true. For example, Vout and Temp with only Vout3 → false; with Vout3
            // and Temp3 → true; a single condition → true.
            bool[] bin0 = new bool[7];
            bool[] bin3 = new bool[7];

            bin0[0] = Configurator.GetBoolValue(Parameters.Out0_Vout);
            bin0[1] = Configurator.GetBoolValue(Parameters.Out0_Pout);
            bin0[2] = Configurator.GetBoolValue(Parameters.Out0_RunTime);
            bin0[3] = Configurator.GetBoolValue(Parameters.Out0_Temp);
            bin0[4] = Configurator.GetBoolValue(Parameters.Out0_VinOk);
            bin0[5] = Configurator.GetBoolValue(Parameters.Out0_Ovp);
            bin0[6] = Configurator.GetBoolValue(Parameters.Out0_AC3);

            bin3[0] = Configurator.GetBoolValue(Parameters.Out0_Vout3);
            bin3[1] = Configurator.GetBoolValue(Parameters.Out0_Pout3);
            bin3[2] = Configurator.GetBoolValue(Parameters.Out0_RunTime3);
            bin3[3] = Configurator.GetBoolValue(Parameters.Out0_Temp3);
            bin3[4] = Configurator.GetBoolValue(Parameters.Out0_VinOk3);
            bin3[5] = Configurator.GetBoolValue(Parameters.Out0_Ovp3);
            bin3[6] = Configurator.GetBoolValue(Parameters.Out0_AC33);

            bool firstelem = false;
            bool triggered = false;

            // triggered turns true at the second set flag, i.e. as soon as two or more conditions
            // are set.
            for (int i = 0; i < 7; i++)
            {
                if ((firstelem == true) && (bin0[i] == true))
                {
                    triggered = true;
                }

                if (bin0[i] == true)
                {
                    firstelem = true;
                }
            }


            // Link flags are counted only when triggered. Otherwise the count stays 0 and the
            // method returns true.
            int countercount = 0;

            if (triggered == true)
            {
                for (int i = 0; i < 7; i++)
                {
                    if (bin3[i] == true)
                        countercount++;
                }
            }

            if ((triggered == true) && (countercount < 2))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Check for invalid OR of out1 operands
        /// </summary>
        /// <returns></returns>
        public bool CheckForInvalidOROut1()
        {
            // Same rule as CheckForInvalidOROut0, applied to the Out1_* conditions and their
            // Out1_*3 flags.
            bool[] bin0 = new bool[7];
            bool[] bin3 = new bool[7];

            bin0[0] = Configurator.GetBoolValue(Parameters.Out1_Vout);
            bin0[1] = Configurator.GetBoolValue(Parameters.Out1_Pout);
            bin0[2] = Configurator.GetBoolValue(Parameters.Out1_RunTime);
            bin0[3] = Configurator.GetBoolValue(Parameters.Out1_Temp);
            bin0[4] = Configurator.GetBoolValue(Parameters.Out1_VinOk);
            bin0[5] = Configurator.GetBoolValue(Parameters.Out1_Ovp);
            bin0[6] = Configurator.GetBoolValue(Parameters.Out1_AC3);

            bin3[0] = Configurator.GetBoolValue(Parameters.Out1_Vout3);
            bin3[1] = Configurator.GetBoolValue(Parameters.Out1_Pout3);
            bin3[2] = Configurator.GetBoolValue(Parameters.Out1_RunTime3);
            bin3[3] = Configurator.GetBoolValue(Parameters.Out1_Temp3);
            bin3[4] = Configurator.GetBoolValue(Parameters.Out1_VinOk3);
            bin3[5] = Configurator.GetBoolValue(Parameters.Out1_Ovp3);
            bin3[6] = Configurator.GetBoolValue(Parameters.Out1_AC33);

            bool firstelem = false;
            bool triggered = false;

            for (int i = 0; i < 7; i++)
            {
                if ((firstelem == true) && (bin0[i] == true))
                {
                    triggered = true;
                }

                if (bin0[i] == true)
                {
                    firstelem = true;
                }
            }


            int countercount = 0;

            if (triggered == true)
            {
                for (int i = 0; i < 7; i++)
                {
                    if (bin3[i] == true)
                        countercount++;
                }
            }

            if ((triggered == true) && (countercount < 2))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Check for invalid OR of out2 operands
        /// </summary>
        /// <returns></returns>
        public bool CheckForInvalidOROut2()
        {
            // Same rule again, for the Out2_* conditions and their Out2_*3 flags.
            bool[] bin0 = new bool[7];
            bool[] bin3 = new bool[7];

            bin0[0] = Configurator.GetBoolValue(Parameters.Out2_Vout);
            bin0[1] = Configurator.GetBoolValue(Parameters.Out2_Pout);
            bin0[2] = Configurator.GetBoolValue(Parameters.Out2_RunTime);
            bin0[3] = Configurator.GetBoolValue(Parameters.Out2_Temp);
            bin0[4] = Configurator.GetBoolValue(Parameters.Out2_VinOk);
            bin0[5] = Configurator.GetBoolValue(Parameters.Out2_Ovp);
            bin0[6] = Configurator.GetBoolValue(Parameters.Out2_AC3);

            bin3[0] = Configurator.GetBoolValue(Parameters.Out2_Vout3);
            bin3[1] = Configurator.GetBoolValue(Parameters.Out2_Pout3);
            bin3[2] = Configurator.GetBoolValue(Parameters.Out2_RunTime3);
            bin3[3] = Configurator.GetBoolValue(Parameters.Out2_Temp3);
            bin3[4] = Configurator.GetBoolValue(Parameters.Out2_VinOk3);
            bin3[5] = Configurator.GetBoolValue(Parameters.Out2_Ovp3);
            bin3[6] = Configurator.GetBoolValue(Parameters.Out2_AC33);

            bool firstelem = false;
            bool triggered = false;

            for (int i = 0; i < 7; i++)
            {
                if ((firstelem == true) && (bin0[i] == true))
                {
                    triggered = true;
                }

                if (bin0[i] == true)
                {
                    firstelem = true;
                }
            }


            int countercount = 0;

            if (triggered == true)
            {
                for (int i = 0; i < 7; i++)
                {
                    if (bin3[i] == true)
                        countercount++;
                }
            }

            if ((triggered == true) && (countercount < 2))
                return false;
            else
                return true;
        }                

        /// <summary>
        /// Fill the signalisation view.
        /// </summary>
        private void FillSignalisationView()
        {
            // and0, and1 and and2 record whether an output's first slot is taken. Each further
            // condition goes to the second slot with an AND connection only when one of the link
            // flags collected so far (valSecOut0 to valSecOut2) is set. Otherwise the connection
            // stays NONE and the second slot stays None.
            bool and0 = false;
            bool and1 = false;
            bool and2 = false;
            bool is3AC = false;

            double mD = 0.0d;


            // Check if input voltage is "3 Phase"
            if ((Configurator.GetIntValue(Parameters.InputVoltage) == 1))
                is3AC = true;
            else
                is3AC = false;


            // Input code 1 counts as three-phase; GetPsuType labels the same code "3AC".
            Signalisation.Current = Configurator.GetDoubleValue(Parameters.OutputCurrent);
            Signalisation.Voltage = Configurator.GetDoubleValue(Parameters.OutputVoltage);

            // 3-AC-OK works only for 10 A, 20 A and 40 A devices with 3-phase input
            if (((Signalisation.Current == 40) || (Signalisation.Current == 20) || (Signalisation.Current == 10)) && (is3AC == true))
                Signalisation.Is3AC_OK_Possible = true;
            else
                Signalisation.Is3AC_OK_Possible = false;


            // VoltageNFC is stored in volts, e.g. 24000 → 24.
            Signalisation.VoltageNFC = Configurator.GetDoubleValue(Parameters.VoutNomSetNfc) / 1000;

            // The boost flags come from the Characteristic page, so FillCharacteristicsView must
            // run before this method, which is the order CopyFromModelToViewModel uses.
            Signalisation.StaticBoost = Characteristic.StaticBoost;
            Signalisation.DynamicBoost = Characteristic.DynamicBoost;
            // The alternate-Vin flags likewise come from DeviceData, which FillDeviceDataView
            // fills.
            Signalisation.AlternativeVinSignalisation = DeviceData.SupportsAlternateVinSignalisation;
            Signalisation.LockedVinSignalisation = DeviceData.LockedAlternateVinSignalisation;

            // All second selections and connections start at None, so the branches below only need
            // to set them when an AND-linked second condition is found.
            Signalisation.SelectedOut1Second = SignalisationViewModel.OutSelValue.None;
            Signalisation.SelectedOut2Second = SignalisationViewModel.OutSelValue.None;
            Signalisation.SelectedOut3Second = SignalisationViewModel.OutSelValue.None;

            Signalisation.SelectedOut1Connection = SignalisationViewModel.OutConnectValue.NONE;
            Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.NONE;
            Signalisation.SelectedOut3Connection = SignalisationViewModel.OutConnectValue.NONE;

            // The LastValue fields hold every stored threshold, whichever condition is active,
            // e.g. Out1VinTresVolt 21600 → "21.60".
            Signalisation.LastValueVIn1 = (Configurator.GetDoubleValue(Parameters.Out1VinTresVolt) / 1000.0d).ToString("#.00");
            Signalisation.LastValueVIn2 = (Configurator.GetDoubleValue(Parameters.Out2VinTresVolt) / 1000.0d).ToString("#.00");
            Signalisation.LastValueVIn3 = (Configurator.GetDoubleValue(Parameters.Out3VinTresVolt) / 1000.0d).ToString("#.00");

            Signalisation.LastValueVOut1 = Configurator.GetIntValue(Parameters.Out0_LimitVout).ToString();
            Signalisation.LastValueVOut2 = Configurator.GetIntValue(Parameters.Out1_LimitVout).ToString();
            Signalisation.LastValueVOut3 = Configurator.GetIntValue(Parameters.Out2_LimitVout).ToString();

            Signalisation.LastValuePOut1 = Configurator.GetIntValue(Parameters.Out0_LimitPout).ToString();
            Signalisation.LastValuePOut2 = Configurator.GetIntValue(Parameters.Out1_LimitPout).ToString();
            Signalisation.LastValuePOut3 = Configurator.GetIntValue(Parameters.Out2_LimitPout).ToString();

            // Runtime limits are stored in tenths and shown with one decimal, e.g. 875 → "87.5".
            mD = (Convert.ToDouble(Configurator.GetIntValue(Parameters.Out0_LimitTotRuntime)) / 10.0d);
                       
            Signalisation.LastValueTOut1 = mD.ToString("N1");
            mD = Convert.ToDouble(Configurator.GetIntValue(Parameters.Out1_LimitTotRuntime)) / 10.0d;
            Signalisation.LastValueTOut2 = mD.ToString("N1");
            mD = Convert.ToDouble(Configurator.GetIntValue(Parameters.Out2_LimitTotRuntime)) / 10.0d;
            Signalisation.LastValueTOut3 = mD.ToString("N1");

            ///////////////// Out 1 //////////////////////
            bool valSecOut0 = false;

            // Vout
            if (Configurator.GetBoolValue(Parameters.Out0_Vout))
            {
                // valSecOut0 collects the link flags of every condition seen so far, so a later
                // condition becomes AND-linked through an earlier condition's flag as well as its
                // own.
                valSecOut0 |= Configurator.GetBoolValue(Parameters.Out0_Vout3);

                // The checks run in a fixed priority order: Vout, Pout, runtime, temperature, Vin,
                // OVP, 3-AC. The first set condition in that order fills the first slot and a
                // later one fills the second. For example, Pout and Temp set with Pout3 → first
                // Pout, second Temp with AND.
                if (and0 == false)
                {
                    Signalisation.Out1ValueFirstEnabled = true;
                    Signalisation.SelectedOut1First = SignalisationViewModel.OutSelValue.Uout;
                    and0 = true;

                    Signalisation.Out1ValueFirst = Configurator.GetIntValue(Parameters.Out0_LimitVout).ToString();
                }
                else
                {
         

                    if (valSecOut0 == false)
                        Signalisation.SelectedOut1Connection = SignalisationViewModel.OutConnectValue.NONE;
                    else
                    {
                        Signalisation.SelectedOut1Connection = SignalisationViewModel.OutConnectValue.AND;
                        Signalisation.SelectedOut1Second = SignalisationViewModel.OutSelValue.Uout;
                        Signalisation.Out1ValueSecondEnabled = true;

                        Signalisation.Out1ValueSecond = Configurator.GetIntValue(Parameters.Out0_LimitVout).ToString();
                    }
                }
            }

            //Pout
            if (Configurator.GetBoolValue(Parameters.Out0_Pout))
            {
                valSecOut0 |= Configurator.GetBoolValue(Parameters.Out0_Pout3);
                // Out1PoutIoutUser goes with the Out0_* conditions, just as in
                // EvalSignalisationView. It decides whether the power condition appears as current
                // (Iout) or as power (PoutP).
                Signalisation.Out1IsCurrentPout = Configurator.GetBoolValue(Parameters.Out1PoutIoutUser);

                if (and0 == false)
                {
                    Signalisation.Out1ValueFirstEnabled = true;
                    if (Signalisation.Out1IsCurrentPout)
                    {
                        Signalisation.SelectedOut1First = SignalisationViewModel.OutSelValue.Iout;
                    }
                    else
                    {
                        Signalisation.SelectedOut1First = SignalisationViewModel.OutSelValue.PoutP;
                    }

                    // Power and voltage limits are shown as the raw integer, with no scaling.
                    Signalisation.Out1ValueFirst = Configurator.GetIntValue(Parameters.Out0_LimitPout).ToString();

                    and0 = true;
                }
                else
                {
                    if (valSecOut0 == false)
                        Signalisation.SelectedOut1Connection = SignalisationViewModel.OutConnectValue.NONE;
                    else
                    {
                        Signalisation.SelectedOut1Connection = SignalisationViewModel.OutConnectValue.AND;
                        Signalisation.Out1ValueSecondEnabled = true;
                        if (Signalisation.Out1IsCurrentPout)
                        {
                            Signalisation.SelectedOut1Second = SignalisationViewModel.OutSelValue.Iout;
                        }
                        else
                        {
                            Signalisation.SelectedOut1Second = SignalisationViewModel.OutSelValue.PoutP;
                        }

                        Signalisation.Out1ValueSecond = Configurator.GetIntValue(Parameters.Out0_LimitPout).ToString();
                    }
                }
            }

            //run time
            if (Configurator.GetBoolValue(Parameters.Out0_RunTime))
            {
                valSecOut0 |= Configurator.GetBoolValue(Parameters.Out0_RunTime3);

                if (and0 == false)
                {
                    Signalisation.SelectedOut1First = SignalisationViewModel.OutSelValue.Time;
                    Signalisation.Out1ValueFirstEnabled = true;

                    mD = (Convert.ToDouble(Configurator.GetIntValue(Parameters.Out0_LimitTotRuntime))) / 10.0d;
                    Signalisation.Out1ValueFirst = mD.ToString("N1");

                    and0 = true;
                }
                else
                {
                    if (valSecOut0 == false)
                        Signalisation.SelectedOut1Connection = SignalisationViewModel.OutConnectValue.NONE;
                    else
                    {
                        Signalisation.SelectedOut1Connection = SignalisationViewModel.OutConnectValue.AND;
                        Signalisation.SelectedOut1Second = SignalisationViewModel.OutSelValue.Time;
                        Signalisation.Out1ValueSecondEnabled = true;

                        mD = (Convert.ToDouble(Configurator.GetIntValue(Parameters.Out0_LimitTotRuntime))) / 10.0d;
                        Signalisation.Out1ValueSecond = mD.ToString("N1");
                    }
                }
            }
           

            // temperature
            if (Configurator.GetBoolValue(Parameters.Out0_Temp))
            {
                valSecOut0 |= Configurator.GetBoolValue(Parameters.Out0_Temp3);

                if (and0 == false)
                {
                    // Temperature carries no threshold, so the first value box is enabled but not
                    // filled.
                    Signalisation.Out1ValueFirstEnabled = true;
                    Signalisation.SelectedOut1First = SignalisationViewModel.OutSelValue.Temp;

                    and0 = true;
                }
                else
                {
                    if (valSecOut0 == false)
                        Signalisation.SelectedOut1Connection = SignalisationViewModel.OutConnectValue.NONE;
                    else
                    {
                        Signalisation.SelectedOut1Connection = SignalisationViewModel.OutConnectValue.AND;
                        Signalisation.Out1ValueSecondEnabled = true;
                        Signalisation.SelectedOut1Second = SignalisationViewModel.OutSelValue.Temp;
                    }
                }
            }

            // VIN ok
            if (Signalisation.AlternativeVinSignalisation)
            {
                // On devices with alternate Vin signalisation, the Vin condition comes from the
                // threshold enable and connect parameters and carries a voltage, e.g. 21600 →
                // "21.60". Out0_VinOk is not consulted in that case.
                if (Configurator.GetBoolValue(Parameters.Out1EnableVinThreshold))
                {
                    valSecOut0 |= Configurator.GetBoolValue(Parameters.Out1ConnectVinThreshold);
                    if (and0 == false)
                    {
                        Signalisation.Out1ValueFirstEnabled = true;
                        Signalisation.SelectedOut1First = SignalisationViewModel.OutSelValue.Uin;
                        and0 = true;

                        Signalisation.Out1ValueFirst = (Configurator.GetDoubleValue(Parameters.Out1VinTresVolt) / 1000.0d).ToString("#.00");
                    }
                    else
                    {
                        if (valSecOut0 == false)
                            Signalisation.SelectedOut1Connection = SignalisationViewModel.OutConnectValue.NONE;
                        else
                        {
                            Signalisation.SelectedOut1Connection = SignalisationViewModel.OutConnectValue.AND;
                            Signalisation.SelectedOut1Second = SignalisationViewModel.OutSelValue.Uin;
                            Signalisation.Out1ValueSecondEnabled = true;

                            Signalisation.Out1ValueSecond = (Configurator.GetDoubleValue(Parameters.Out1VinTresVolt) / 1000.0d).ToString("#.00");
                        }
                    }
                }
            }
            else if (Configurator.GetBoolValue(Parameters.Out0_VinOk))
            {      
                // Without the alternate signalisation, Vin OK is a plain flag with no value field.
                valSecOut0 |= Configurator.GetBoolValue(Parameters.Out0_VinOk3);
                Signalisation.Out1ValueFirstEnabled = false;
                if (and0 == false)
                {
                    Signalisation.SelectedOut1First = SignalisationViewModel.OutSelValue.Uin;
                    and0 = true;
                }
                else
                {
                    if (valSecOut0 == false)
                        Signalisation.SelectedOut1Connection = SignalisationViewModel.OutConnectValue.NONE;
                    else
                    {
                        Signalisation.SelectedOut1Connection = SignalisationViewModel.OutConnectValue.AND;

                        Signalisation.Out1ValueSecondEnabled = false;
                        Signalisation.SelectedOut1Second = SignalisationViewModel.OutSelValue.Uin;
                    }
                }
            }

            // OVP
            if (Configurator.GetBoolValue(Parameters.Out0_Ovp))
            {
                valSecOut0 |= Configurator.GetBoolValue(Parameters.Out0_Ovp3);
                Signalisation.Out1ValueFirstEnabled = false;

                if (and0 == false)
                {
                    Signalisation.SelectedOut1First = SignalisationViewModel.OutSelValue.UoutOVP;
                    and0 = true;
                }
                else
                {
                    if (valSecOut0 == false)
                        Signalisation.SelectedOut1Connection = SignalisationViewModel.OutConnectValue.NONE;
                    else
                    {
                        Signalisation.SelectedOut1Connection = SignalisationViewModel.OutConnectValue.AND;
                        Signalisation.Out1ValueSecondEnabled = false;

                        Signalisation.SelectedOut1Second = SignalisationViewModel.OutSelValue.UoutOVP;
                    }
                }
            }

            // 2 from 3 ac ok
            if (Signalisation.Is3AC_OK_Possible == true)
            {
                if (Configurator.GetBoolValue(Parameters.Out0_AC3))
                {
                    valSecOut0 |= Configurator.GetBoolValue(Parameters.Out0_AC33);
                    Signalisation.Out1ValueFirstEnabled = false;
                    // The first selection list is switched to its 3-AC variant before AC3 is
                    // selected, and only when the device supports the 3-AC check.
                    Signalisation.OutSelectionListFirst = Signalisation.OutSelectionListFirst3AC;

                    if (and0 == false)
                    {
                        Signalisation.SelectedOut1First = SignalisationViewModel.OutSelValue.AC3;
                        and0 = true;
                    }
                    else
                    {
                        if (valSecOut0 == false)
                            Signalisation.SelectedOut1Connection = SignalisationViewModel.OutConnectValue.NONE;
                        else
                        {
                            Signalisation.SelectedOut1Connection = SignalisationViewModel.OutConnectValue.AND;

                            Signalisation.Out1ValueSecondEnabled = false;


                            Signalisation.OutSelectionListSecond = Signalisation.OutSelectionListSecond3AC;
                            Signalisation.SelectedOut1Second = SignalisationViewModel.OutSelValue.AC3;
                        }
                    }
                }
            }

            // When no condition is found, both slots show None.
            if (and0 == false)
            {
                Signalisation.SelectedOut1First = SignalisationViewModel.OutSelValue.None;
                Signalisation.SelectedOut1Second = SignalisationViewModel.OutSelValue.None;
            }

            ///////////////// Out 2 //////////////////////
            bool valSecOut1 = false;

            // Control 0 puts output 2 into analog mode. Any other value puts it into digital mode,
            // where the same condition chain applies to the Out1_* parameters.
            int selControl = Configurator.GetIntValue(Parameters.Control);

            if (selControl == 0)
            {
                Signalisation.Out2Analog = true;
                Signalisation.Out2Digital = false;

                Int32 AnalogRouting = Configurator.GetIntValue(Parameters.Routing);

                // Routing 0, 1 and 2 switch on the Uout, Iout or Pout analog option; other values
                // switch on none. These flags are only ever set true here, never cleared.
                switch (AnalogRouting)
                {
                    case 0:
                        Signalisation.Out2AnalogUoutEnabled = true;
                        break;
                    case 1:
                        Signalisation.Out2AnalogIoutEnabled = true;
                        break;
                    case 2:
                        Signalisation.Out2AnalogPoutEnabled = true;
                        break;
                    default:
                        break;
                }

                // Gain and offset are read signed. The end value is derived first and the start
                // value from it. For example, routing 0, gain 182, offset 4: end = round((20 − 4)
                // / 182 / 0.002929688) = 30.
                Int16 iAnalogGain = Configurator.GetSIntValue(Parameters.AnalogGain);
                Int16 iAnalogOffset = Configurator.GetSIntValue(Parameters.AnalogOffset);

                // Startwert 
                Signalisation.Out2AnalogEnd = GetAnalogEndValue(AnalogRouting, Convert.ToDouble(iAnalogOffset), Convert.ToDouble(iAnalogGain)).ToString();
                // Continuing the example: start = round(30 − 16 / 182 / 0.002929688) =
                // round(−0.007), i.e. 0.
                Signalisation.Out2AnalogStart = GetAnalogStartValue(AnalogRouting, (iAnalogGain), Convert.ToDouble(Signalisation.Out2AnalogEnd)).ToString();
            }
            else
            {
                Signalisation.Out2Analog = false;
                Signalisation.Out2Digital = true;

                // Uout
                if (Configurator.GetBoolValue(Parameters.Out1_Vout))
                {
                    // Output 2's digital chain mirrors output 1's on the Out1_* parameters, using
                    // Out2PoutIoutUser and the Out2 Vin threshold.
                    valSecOut1 |= Configurator.GetBoolValue(Parameters.Out1_Vout3);

                    if (and1 == false)
                    {
                        Signalisation.Out2ValueFirstEnabled = true;
                        Signalisation.SelectedOut2First = SignalisationViewModel.OutSelValue.Uout;
                        and1 = true;

                        Signalisation.Out2ValueFirst = Configurator.GetIntValue(Parameters.Out1_LimitVout).ToString();
                    }
                    else
                    {
                        if (valSecOut1 == false)
                            Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.NONE;
                        else
                        {
                            Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.AND;

                            Signalisation.SelectedOut2Second = SignalisationViewModel.OutSelValue.Uout;
                            Signalisation.Out2ValueSecondEnabled = true;

                            Signalisation.Out2ValueSecond = Configurator.GetIntValue(Parameters.Out1_LimitVout).ToString();
                        }
                    }
                }

                //Pout
                if (Configurator.GetBoolValue(Parameters.Out1_Pout))
                {
                    valSecOut1 |= Configurator.GetBoolValue(Parameters.Out1_Pout3);
                    Signalisation.Out2IsCurrentPout = Configurator.GetBoolValue(Parameters.Out2PoutIoutUser);

                    if (and1 == false)
                    {

                        Signalisation.Out2ValueFirstEnabled = true;
                        if (Signalisation.Out2IsCurrentPout)
                        {
                            Signalisation.SelectedOut2First = SignalisationViewModel.OutSelValue.Iout;
                        }
                        else
                        {
                            Signalisation.SelectedOut2First = SignalisationViewModel.OutSelValue.PoutP;
                        }

                        Signalisation.Out2ValueFirst = Configurator.GetIntValue(Parameters.Out1_LimitPout).ToString();

                        and1 = true;
                    }
                    else
                    {
                        if (valSecOut1 == false)
                            Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.NONE;
                        else
                        {
                            Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.AND;

                            Signalisation.Out2ValueSecondEnabled = true;
                            if (Signalisation.Out2IsCurrentPout)
                            {
                                Signalisation.SelectedOut2Second = SignalisationViewModel.OutSelValue.Iout;
                            }
                            else
                            {
                                Signalisation.SelectedOut2Second = SignalisationViewModel.OutSelValue.PoutP;
                            }



                            Signalisation.Out2ValueSecond = Configurator.GetIntValue(Parameters.Out1_LimitPout).ToString();
                        }
                    }
                }

                //run time
                if (Configurator.GetBoolValue(Parameters.Out1_RunTime))
                {
                    valSecOut1 |= Configurator.GetBoolValue(Parameters.Out1_RunTime3);

                    if (and1 == false)
                    {
                        Signalisation.SelectedOut2First = SignalisationViewModel.OutSelValue.Time;
                        Signalisation.Out2ValueFirstEnabled = true;

                        mD = (Convert.ToDouble(Configurator.GetIntValue(Parameters.Out1_LimitTotRuntime))) / 10.0d;

                        Signalisation.Out2ValueFirst = mD.ToString("N1");
                        
                        and1 = true;
                    }
                    else
                    {
                        if (valSecOut1 == false)
                            Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.NONE;
                        else
                        {
                            Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.AND;

                            Signalisation.SelectedOut2Second = SignalisationViewModel.OutSelValue.Time;
                            Signalisation.Out2ValueSecondEnabled = true;

                            mD = (Convert.ToDouble(Configurator.GetIntValue(Parameters.Out1_LimitTotRuntime))) / 10.0d;
                           
                            Signalisation.Out2ValueSecond = mD.ToString("N1");
                        }
                    }
                }


                // temperature
                if (Configurator.GetBoolValue(Parameters.Out1_Temp))
                {
                    valSecOut1 |= Configurator.GetBoolValue(Parameters.Out1_Temp3);

                    if (and1 == false)
                    {
                        Signalisation.Out2ValueFirstEnabled = true;
                        Signalisation.SelectedOut2First = SignalisationViewModel.OutSelValue.Temp;
                        and1 = true;
                    }
                    else
                    {
                        if (valSecOut1 == false)
                            Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.NONE;
                        else
                        {
                            Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.AND;
                            Signalisation.Out2ValueSecondEnabled = true;

                            Signalisation.SelectedOut2Second = SignalisationViewModel.OutSelValue.Temp;
                        }
                    }
                }


                // VIN ok
                if (Signalisation.AlternativeVinSignalisation)
                {
                    if (Configurator.GetBoolValue(Parameters.Out2EnableVinThreshold))
                    {
                        valSecOut1 |= Configurator.GetBoolValue(Parameters.Out2ConnectVinThreshold);
                        if (and1 == false)
                        {
                            Signalisation.Out2ValueFirstEnabled = true;
                            Signalisation.SelectedOut2First = SignalisationViewModel.OutSelValue.Uin;
                            and1 = true;

                            Signalisation.Out2ValueFirst = (Configurator.GetDoubleValue(Parameters.Out2VinTresVolt) / 1000.0d).ToString("#.00");
                        }
                        else
                        {
                            if (valSecOut1 == false)
                                Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.NONE;
                            else
                            {
                                Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.AND;

                                Signalisation.SelectedOut2Second = SignalisationViewModel.OutSelValue.Uin;
                                Signalisation.Out2ValueSecondEnabled = true;

                                Signalisation.Out2ValueSecond = (Configurator.GetDoubleValue(Parameters.Out2VinTresVolt) / 1000.0d).ToString("#.00");
                            }
                        }
                    }
                }
                else if (Configurator.GetBoolValue(Parameters.Out1_VinOk))
                {
                    // Plain Vin OK on output 2 shows the localized input-voltage info once: it
                    // greys the main view, sets the message text, opens the message page and then
                    // marks the message as viewed.
                    if (InfoMessageAllradyViewed == false)
                    {
                        this.Greyed = true;

                        this.InfoMessage.Message = PCLRes.TXS_ERRInputVoltageOK;
                        this.InfoMessageView();

                        InfoMessageAllradyViewed = true;
                    }

                    valSecOut1 |= Configurator.GetBoolValue(Parameters.Out1_VinOk3);

                    Signalisation.Out2ValueFirstEnabled = false;
                    if (and1 == false)
                    {
                        // On this output the plain Vin OK flag is displayed as the PoutP
                        // selection, not Uin. If PoutP already fills the first slot, the second
                        // slot and its connection are cleared instead, so PoutP is never shown
                        // twice.
                        Signalisation.SelectedOut2First = SignalisationViewModel.OutSelValue.PoutP;
                        and1 = true;
                    }
                    else
                    {
                        if (valSecOut1 == false)
                        {
                            Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.NONE;
                        }
                        else
                        {
                            Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.AND;

                            Signalisation.Out2ValueSecondEnabled = false;
                            if (Signalisation.SelectedOut2First != SignalisationViewModel.OutSelValue.PoutP)
                            {
                                Signalisation.SelectedOut2Second = SignalisationViewModel.OutSelValue.PoutP;
                            }
                            else
                            {
                                Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.NONE;
                                Signalisation.SelectedOut2Second = SignalisationViewModel.OutSelValue.None;
                            }
                        }
                    }
                }



                // OVP
                if (Configurator.GetBoolValue(Parameters.Out1_Ovp))
                {
                    valSecOut1 |= Configurator.GetBoolValue(Parameters.Out1_Ovp3);
                    Signalisation.Out2ValueFirstEnabled = false;

                    if (and1 == false)
                    {
                        Signalisation.SelectedOut2First = SignalisationViewModel.OutSelValue.UoutOVP;
                        and1 = true;
                    }
                    else
                    {
                        if (valSecOut1 == false)
                            Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.NONE;
                        else
                        {
                            Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.AND;

                            Signalisation.SelectedOut2Second = SignalisationViewModel.OutSelValue.UoutOVP;
                            Signalisation.Out2ValueSecondEnabled = false;
                        }
                    }
                }

                // 2 from 3 ac ok
                if (Signalisation.Is3AC_OK_Possible == true)
                {
                    if (Configurator.GetBoolValue(Parameters.Out1_AC3))
                    {
                        valSecOut1 |= Configurator.GetBoolValue(Parameters.Out1_AC33);
                        Signalisation.OutSelectionListFirst = Signalisation.OutSelectionListFirst3AC;
                        Signalisation.Out2ValueFirstEnabled = false;


                        if (and1 == false)
                        {
                            Signalisation.SelectedOut2First = SignalisationViewModel.OutSelValue.AC3;
                            and1 = true;
                        }
                        else
                        {
                            if (valSecOut1 == false)
                                Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.NONE;
                            else
                            {
                                Signalisation.SelectedOut2Connection = SignalisationViewModel.OutConnectValue.AND;

                                Signalisation.Out2ValueSecondEnabled = false;
                                Signalisation.OutSelectionListSecond = Signalisation.OutSelectionListSecond3AC;
                                Signalisation.SelectedOut2Second = SignalisationViewModel.OutSelValue.AC3;
                            }
                        }
                    }
                }

                // In digital mode with no condition found, both slots show None.
                if (and1 == false)
                {
                    Signalisation.SelectedOut2First = SignalisationViewModel.OutSelValue.None;
                    Signalisation.SelectedOut2Second = SignalisationViewModel.OutSelValue.None;
                }
            }



            ///////////////// Out 3 //////////////////////
            bool valSecOut2 = false;

            // Vout
            if (Configurator.GetBoolValue(Parameters.Out2_Vout))
            {
                // Output 3 repeats output 1's chain on the Out2_* parameters, using
                // Out3PoutIoutUser and the Out3 Vin threshold.
                valSecOut2 |= Configurator.GetBoolValue(Parameters.Out2_Vout3);

                if (and2 == false)
                {
                    Signalisation.Out3ValueFirstEnabled = true;
                    Signalisation.SelectedOut3First = SignalisationViewModel.OutSelValue.Uout;
                    and2 = true;

                    Signalisation.Out3ValueFirst = Configurator.GetIntValue(Parameters.Out2_LimitVout).ToString();
                }
                else
                {
                    if (valSecOut2 == false)
                        Signalisation.SelectedOut3Connection = SignalisationViewModel.OutConnectValue.NONE;
                    else
                    {
                        Signalisation.SelectedOut3Connection = SignalisationViewModel.OutConnectValue.AND;
                        Signalisation.SelectedOut3Second = SignalisationViewModel.OutSelValue.Uout;
                        Signalisation.Out3ValueSecondEnabled = true;

                        Signalisation.Out3ValueSecond = Configurator.GetIntValue(Parameters.Out2_LimitVout).ToString();
                    }
                }
            }

            //Pout
            if (Configurator.GetBoolValue(Parameters.Out2_Pout))
            {
                valSecOut2 |= Configurator.GetBoolValue(Parameters.Out2_Pout3);
                Signalisation.Out3IsCurrentPout = Configurator.GetBoolValue(Parameters.Out3PoutIoutUser);

                if (and2 == false)
                {
                    Signalisation.Out3ValueFirstEnabled = true;
                    if (Signalisation.Out3IsCurrentPout)
                    {
                        Signalisation.SelectedOut3First = SignalisationViewModel.OutSelValue.Iout;
                    }
                    else
                    {
                        Signalisation.SelectedOut3First = SignalisationViewModel.OutSelValue.PoutP;
                    }

                    Signalisation.Out3ValueFirst = Configurator.GetIntValue(Parameters.Out2_LimitPout).ToString();

                    and2 = true;
                }
                else
                {
                    if (valSecOut2 == false)
                        Signalisation.SelectedOut3Connection = SignalisationViewModel.OutConnectValue.NONE;
                    else
                    {
                        Signalisation.SelectedOut3Connection = SignalisationViewModel.OutConnectValue.AND;
                        Signalisation.Out3ValueSecondEnabled = true;
                        if (Signalisation.Out3IsCurrentPout)
                        {
                            Signalisation.SelectedOut3Second = SignalisationViewModel.OutSelValue.Iout;
                        }
                        else
                        {
                            Signalisation.SelectedOut3Second = SignalisationViewModel.OutSelValue.PoutP;
                        }

                        Signalisation.Out3ValueSecond = Configurator.GetIntValue(Parameters.Out2_LimitPout).ToString();
                    }
                }
            }

            //run time
            if (Configurator.GetBoolValue(Parameters.Out2_RunTime))
            {
                valSecOut2 |= Configurator.GetBoolValue(Parameters.Out2_RunTime3);

                if (and2 == false)
                {
                    Signalisation.SelectedOut3First = SignalisationViewModel.OutSelValue.Time;
                    Signalisation.Out3ValueFirstEnabled = true;

                    mD = (Convert.ToDouble(Configurator.GetIntValue(Parameters.Out2_LimitTotRuntime))) / 10.0d;
                    
                    Signalisation.Out3ValueFirst = mD.ToString("N1");

                    and2 = true;
                }
                else
                {
                    if (valSecOut2 == false)
                        Signalisation.SelectedOut3Connection = SignalisationViewModel.OutConnectValue.NONE;
                    else
                    {
                        Signalisation.SelectedOut3Connection = SignalisationViewModel.OutConnectValue.AND;

                        Signalisation.SelectedOut3Second = SignalisationViewModel.OutSelValue.Time;
                        Signalisation.Out3ValueSecondEnabled = true;

                        mD = (Convert.ToDouble(Configurator.GetIntValue(Parameters.Out2_LimitTotRuntime))) / 10.0d;

                        Signalisation.Out3ValueSecond = mD.ToString("N1");
                    }
                }
            }

            // temperature
            if (Configurator.GetBoolValue(Parameters.Out2_Temp))
            {
                valSecOut2 |= Configurator.GetBoolValue(Parameters.Out2_Temp3);

                if (and2 == false)
                {
                    Signalisation.Out3ValueFirstEnabled = true;
                    Signalisation.SelectedOut3First = SignalisationViewModel.OutSelValue.Temp;
                    and2 = true;
                }
                else
                {
                    if (valSecOut2 == false)
                        Signalisation.SelectedOut3Connection = SignalisationViewModel.OutConnectValue.NONE;
                    else
                    {
                        Signalisation.SelectedOut3Connection = SignalisationViewModel.OutConnectValue.AND;
                        Signalisation.Out3ValueSecondEnabled = true;

                        Signalisation.SelectedOut3Second = SignalisationViewModel.OutSelValue.Temp;
                    }
                }
            }

            // VIN ok
            if (Signalisation.AlternativeVinSignalisation)
            {
                if (Configurator.GetBoolValue(Parameters.Out3EnableVinThreshold))
                {
                    valSecOut2 |= Configurator.GetBoolValue(Parameters.Out3ConnectVinThreshold);
                    if (and2 == false)
                    {
                        Signalisation.Out3ValueFirstEnabled = true;
                        Signalisation.SelectedOut3First = SignalisationViewModel.OutSelValue.Uin;
                        and2 = true;

                        Signalisation.Out3ValueFirst = (Configurator.GetDoubleValue(Parameters.Out3VinTresVolt) / 1000.0d).ToString("#.00");
                    }
                    else
                    {
                        if (valSecOut2 == false)
                            Signalisation.SelectedOut3Connection = SignalisationViewModel.OutConnectValue.NONE;
                        else
                        {
                            Signalisation.SelectedOut3Connection = SignalisationViewModel.OutConnectValue.AND;
                            Signalisation.SelectedOut3Second = SignalisationViewModel.OutSelValue.Uin;
                            Signalisation.Out3ValueSecondEnabled = true;

                            Signalisation.Out3ValueSecond = (Configurator.GetDoubleValue(Parameters.Out3VinTresVolt) / 1000.0d).ToString("#.00");
                        }
                    }
                }
            }
            else if (Configurator.GetBoolValue(Parameters.Out2_VinOk))
            {      
                valSecOut2 |= Configurator.GetBoolValue(Parameters.Out2_VinOk3);
                Signalisation.Out3ValueFirstEnabled = false;
                if (and2 == false)
                {
                    Signalisation.SelectedOut3First = SignalisationViewModel.OutSelValue.Uin;
                    and2 = true;
                }
                else
                {
                    if (valSecOut2 == false)
                        Signalisation.SelectedOut3Connection = SignalisationViewModel.OutConnectValue.NONE;
                    else
                    {
                        Signalisation.SelectedOut3Connection = SignalisationViewModel.OutConnectValue.AND;
                        Signalisation.Out3ValueSecondEnabled = false;

                        Signalisation.SelectedOut3Second = SignalisationViewModel.OutSelValue.Uin;
                    }
                }
            }

            // OVP
            if (Configurator.GetBoolValue(Parameters.Out2_Ovp))
            {
                valSecOut2 |= Configurator.GetBoolValue(Parameters.Out2_Ovp3);
                Signalisation.Out3ValueFirstEnabled = false;

                if (and2 == false)
                {
                    Signalisation.SelectedOut3First = SignalisationViewModel.OutSelValue.UoutOVP;
                    and2 = true;
                }
                else
                {
                    if (valSecOut2 == false)
                        Signalisation.SelectedOut3Connection = SignalisationViewModel.OutConnectValue.NONE;
                    else
                    {
                        Signalisation.SelectedOut3Connection = SignalisationViewModel.OutConnectValue.AND;
                        Signalisation.Out3ValueSecondEnabled = false;

                        Signalisation.SelectedOut3Second = SignalisationViewModel.OutSelValue.UoutOVP;
                    }
                }
            }

            // 2 from 3 ac ok
            if (Signalisation.Is3AC_OK_Possible == true)
            {
                if (Configurator.GetBoolValue(Parameters.Out2_AC3))
                {
                    valSecOut2 |= Configurator.GetBoolValue(Parameters.Out2_AC33);
                    Signalisation.OutSelectionListFirst = Signalisation.OutSelectionListFirst3AC;
                    Signalisation.Out3ValueFirstEnabled = false;
                    if (and2 == false)
                    {
                        Signalisation.SelectedOut3First = SignalisationViewModel.OutSelValue.AC3;
                        and2 = true;
                    }
                    else
                    {
                        if (valSecOut2 == false)
                            Signalisation.SelectedOut3Connection = SignalisationViewModel.OutConnectValue.NONE;
                        else
                        {
                            Signalisation.SelectedOut3Connection = SignalisationViewModel.OutConnectValue.AND;
                            Signalisation.Out3ValueSecondEnabled = false;

                            Signalisation.OutSelectionListSecond = Signalisation.OutSelectionListSecond3AC;
                            Signalisation.SelectedOut3Second = SignalisationViewModel.OutSelValue.AC3;
                        }
                    }
                }
            }

            // Only the first slot is reset here. The second is already None from the reset near
            // the top, since it is only set when a first condition exists.
            if (and2 == false)
            {
                Signalisation.SelectedOut3First = SignalisationViewModel.OutSelValue.None;
            }

            // invert
            if (Configurator.GetBoolValue(Parameters.Out0_Total))
                Signalisation.SelectedOut1Invert = SignalisationViewModel.OutInvertValue.LOW;
            else
                Signalisation.SelectedOut1Invert = SignalisationViewModel.OutInvertValue.HIGH;

            // A set Total flag is shown as LOW and a cleared one as HIGH. EvalSignalisationView
            // writes the reverse mapping.
            if (Configurator.GetBoolValue(Parameters.Out1_Total))
                Signalisation.SelectedOut2Invert = SignalisationViewModel.OutInvertValue.LOW;
            else
                Signalisation.SelectedOut2Invert = SignalisationViewModel.OutInvertValue.HIGH;


            if (Configurator.GetBoolValue(Parameters.Out2_Total))
                Signalisation.SelectedOut3Invert = SignalisationViewModel.OutInvertValue.LOW;
            else
                Signalisation.SelectedOut3Invert = SignalisationViewModel.OutInvertValue.HIGH;
        }
        #endregion

        #region Eval View functions
        /// <summary>
        /// Evaluate the device data view and store the values in the model.
        /// </summary>
        public void EvalDeviceDataView()
        {

            // The device mark is written first and unconditionally, with unused slots padded with
            // 0xFF.
            SetDeviceMark(DeviceData.DeviceMark);

            // Without password protection, a Lock_Access of 1 or 2 becomes 2, anything else
            // becomes 0, and all six password bytes are zeroed. With protection, setPassword
            // stores DeviceData.OldPassword and writing is blocked.
            if (DeviceData.PasswordProtection == false)
            {
                int AccessControl = Configurator.GetIntValue(Parameters.Lock_Access);

                if ((AccessControl == 1) || (AccessControl == 2))
                {
                    Configurator.SetIntValue(Parameters.Lock_Access, 2);
                }
                else
                {
                    Configurator.SetIntValue(Parameters.Lock_Access, 0);
                }

                Configurator.SetIntValue(Parameters.LockPW_1, 0);
                Configurator.SetIntValue(Parameters.LockPW_2, 0);
                Configurator.SetIntValue(Parameters.LockPW_3, 0);
                Configurator.SetIntValue(Parameters.LockPW_4, 0);
                Configurator.SetIntValue(Parameters.LockPW_5, 0);
                Configurator.SetIntValue(Parameters.LockPW_6, 0);
            }
            else
            {
                // setPassword ignores a null or empty OldPassword, so in that case the stored
                // password and Lock_Access stay as they were.
                setPassword(DeviceData.OldPassword);

                WritingAllowed = false;
                RaisePropertyChanged("WritingAllowed");
            }

        }

        /// <summary>
        /// Evaluate the output voltage view and store the values in the model.
        /// </summary>
        public void EvalOutputVoltageView()
        {
            double plusModeLimit = 28.1;

            Int32 NeusteOutputVoltageValue = 0;
            Int32 ExaktVoltage = 0;
            int vOut = DeviceData.outputVoltage;
            // OutputVoltageDrop is parsed in the current culture and multiplied by 1000, e.g.
            // "-0.50" → −500, the reverse of FillOutputVoltageView's division. It is written
            // through SetDoubleValue.
            double voltageDropValue = Convert.ToDouble(OutputVoltage.OutputVoltageDrop)*1000;

            Configurator.SetDoubleValue(Parameters.VoutDrop, voltageDropValue);

            // Get value for NFC AnalogVoltageNeuMin textbox in millivolt
            NeusteOutputVoltageValue = (Int32)(Convert.ToDouble(OutputVoltage.OutputVoltageNFC) * 1000.0d);

            // round value which came in from text box.  
            ExaktVoltage = CalculateRoundedVoltage(NeusteOutputVoltageValue, 3, vOut);


            // AnalogVoltageNeuMin
            // stuff everything into model (model writes everything into ini-file)
            Configurator.SetIntValue(Parameters.VoutNomSetNfc, ExaktVoltage);
            // The rounded setpoint goes to both VoutNomSetNfc and VoutNom, so
            // FillOutputVoltageView shows the same value whichever one WriteNfcData selects.
            Configurator.SetIntValue(Parameters.VoutNom, ExaktVoltage);
            
            // PS+
            int variant = Configurator.GetIntValue(Parameters.Variants);
            int inputVoltage = Configurator.GetIntValue(Parameters.InputVoltage);
            bool isPLUS = CheckBitSet((Byte)variant, 0);

            bool isDCInput = false;
            if ((inputVoltage == 2) || (inputVoltage == 3) || (inputVoltage == 5)) // 2: 12V DC | 3: 24V DC | 5: 48 DC
                isDCInput = true;
            else
                isDCInput = false;

            // For a variant_PLUS device with DC input, the max setpoint is fixed at 28100
            // regardless of the text box.
            if (isPLUS & isDCInput) //OK
            {
                NeusteOutputVoltageValue = (Int32)(plusModeLimit * 1000.0d);

                Configurator.SetIntValue(Parameters.VoPotiMaxSet, NeusteOutputVoltageValue);
            }
            else
            {
                // Get value for NFC AnalogVoltageNeuMax textbox in millivolt
                NeusteOutputVoltageValue = (Int32)(Convert.ToDouble(OutputVoltage.OutputVoltageMax) * 1000.0d);
                if (NeusteOutputVoltageValue == 29600) // Hack because Database has higher resolution 
                    NeusteOutputVoltageValue = 29598;

                Configurator.SetIntValue(Parameters.VoPotiMaxSet, NeusteOutputVoltageValue);
            }

            // AnalogVoltageNeuMin
            NeusteOutputVoltageValue = (int)(Convert.ToDouble(OutputVoltage.OutputVoltageMin) * 1000.0d);
            if (NeusteOutputVoltageValue == 23900) // Hack because Database has higher resolution 
                NeusteOutputVoltageValue = 23898;

            // The minimum is written after the maximum. Neither is rounded to the step of 3 that
            // the nominal setpoint gets.
            Configurator.SetIntValue(Parameters.VoPotiMinSet, NeusteOutputVoltageValue);

            Configurator.SetBoolValue(Parameters.VoltageDropActivation, VoltageDropActivationValue);
            // WriteNfcData is set here too (Write sets it as well), so the next fill shows
            // VoutNomSetNfc.
            Configurator.SetBoolValue(Parameters.WriteNfcData, true);
        }

        /// <summary>
        /// For scale ≥ 1, rounds to the nearest multiple of scale, e.g. 21601 with 3 →
        /// round(7200.33) = 7200 → 21600, and 21500 → round(7166.67) = 7167 → 21501. For scale &lt;
        /// 1 it returns value / scale rounded, which is a step count rather than a multiple.
        /// </summary>
        private int CalculateRoundedValue(double value, double scale)
        {
            if (scale < 1)
            {
                return (int)Math.Round(value / scale);
            }

            return ((int)Math.Round((value / scale), 0) * (int)(scale));
        }

        /// <summary>
        /// Same rounding as CalculateRoundedValue, then capped by voltage code: code 1 to 15099,
        /// code 2 to 29598, code 4 to 56097; other codes are not capped. For example, 29600 with
        /// scale 3 → 9866.67 → 9867 × 3 = 29601 → capped to 29598 for code 2.
        /// </summary>
        private int CalculateRoundedVoltage(double value, double scale, int voltage)
        {
            int ExaktVoltage = 0;

            if (scale < 1)
            {
                ExaktVoltage = (int)Math.Round(value / scale);
            }
            else
            {
                ExaktVoltage = ((int)Math.Round((value / scale), 0) * (int)(scale));
            }

            // These caps equal the max setpoints ResetDataKMAT writes for 12, 24 and 48 V devices.
            if ((voltage == 1) && (ExaktVoltage > 15099))
                ExaktVoltage = 15099;

            if ((voltage == 2) && (ExaktVoltage > 29598))
                ExaktVoltage = 29598;

            if ((voltage == 4) && (ExaktVoltage > 56097))
                ExaktVoltage = 56097;

            return ExaktVoltage;
        }

        /// <summary>
        /// Evaluate the characteristics view and store the values in the model.
        /// </summary>
        public void EvalCharacteristicsView()
        {
            // The flags are tested in the order Ui, fuse, fuse voltage, hiccup. If several are
            // true the last one wins; if none is true, mode 0 is written.
            Int32 charValue = 0;
            // Save output characteristic			
            if (this.Characteristic.UiCharacteristicsEnabled == true)
            {
                charValue = 1;
            }

            if (this.Characteristic.FusemodeEnabled == true)
            {
                charValue = 2;
            }

            if (this.Characteristic.FusemodeVoltageEnabled == true)
            {
                charValue = 3;
            }

            if (this.Characteristic.HicupEnabled == true)
            {
                charValue = 4;
            }

            Configurator.SetIntValue(Parameters.Mode, charValue);

            // The voltage-fuse timer and trigger are reset to 1 and 768 on every save (shown as
            // 0.02 and 75 by FillCharacteristicsView). They are overwritten only in mode 3.
            Configurator.SetIntValue(Parameters.FuseModeVoltTim, 1);
            Configurator.SetIntValue(Parameters.FuseModeVoltTrg, 768);

            // Fuse settings are written only in mode 2 with a delay entered, e.g. "0.5" → 500 in
            // TFuseMax; otherwise the stored fuse values stay as they were. FuseCurrentPercent
            // must be integer text for Convert.ToInt32.
            if ((charValue == 2) && (!string.IsNullOrEmpty(this.Characteristic.DelayTime)))
            {
                // Write delay
                Int32 iFuseDelay = Convert.ToInt32(Convert.ToDouble(this.Characteristic.DelayTime) * 1000.0d);
                Configurator.SetIntValue(Parameters.TFuseMax, iFuseDelay);

                // Write trip current
                Int32 iFireFactor = Convert.ToInt32(this.Characteristic.FuseCurrentPercent);
                Configurator.SetIntValue(Parameters.FuseTriggerFactor, iFireFactor);

                // Write trip current derated
                Configurator.SetBoolValue(Parameters.FusePowerReference, this.Characteristic.FuseCurrentDerated);
            }

            // Mode 3 applies the inverse of FillCharacteristicsView's scaling, dividing the timer
            // by 0.02 and the percent by 0.09765625, e.g. "0.1" → 5 and "75" → 768.
            if ((charValue == 3) && (!string.IsNullOrEmpty(this.Characteristic.FuseModeVoltTimer)))
            {
                // Write delay
                Int32 iVoltDelay = Convert.ToInt32(Convert.ToDouble(this.Characteristic.FuseModeVoltTimer) / 0.02);
                Configurator.SetIntValue(Parameters.FuseModeVoltTim, iVoltDelay);

                // FuseVoltagePercent must be integer text; "75.5" makes Convert.ToInt32 throw.
                Int32 iVoltagePercent = Convert.ToInt32(this.Characteristic.FuseVoltagePercent);

                iVoltagePercent = Convert.ToInt32(iVoltagePercent / 0.09765625);

                Configurator.SetIntValue(Parameters.FuseModeVoltTrg, iVoltagePercent);
            }

            // Save SFB Boost
            Configurator.SetBoolValue(Parameters.Sfb, this.Characteristic.SfbBoost);

            // Save dynamic boost
            Configurator.SetBoolValue(Parameters.ExtraBoost, this.Characteristic.DynamicBoost);

            // Save static boost
            Configurator.SetBoolValue(Parameters.PowerBoost, this.Characteristic.StaticBoost);
        }

        /// <summary>
        /// Reset signalisation data.
        /// </summary>
        public void ResetSignalisationData()
        {
            // Out 0 //
            Configurator.SetBoolValue(Parameters.Out0_Vout, false);
            // Clears every condition flag and every '2' and '3' link flag for all three outputs,
            // plus the Vin-threshold enable, invert and connect flags and the OVP-aux flags.
            // Limits, Total flags and the PoutIoutUser flags are not touched.
            Configurator.SetBoolValue(Parameters.Out0_Pout, false);
            Configurator.SetBoolValue(Parameters.Out0_RunTime, false);
            Configurator.SetBoolValue(Parameters.Out0_Temp, false);
            Configurator.SetBoolValue(Parameters.Out0_VinOk, false);
            Configurator.SetBoolValue(Parameters.Out0_Ovp, false);
            Configurator.SetBoolValue(Parameters.Out0_AC3, false);
            
            // The Vin-threshold parameters carry the next output's number, so Out1* belongs with
            // the Out0_* block, as in FillSignalisationView.
            Configurator.SetBoolValue(Parameters.Out1EnableVinThreshold, false);
            Configurator.SetBoolValue(Parameters.Out1EnableOvpAux, false);

            Configurator.SetBoolValue(Parameters.Out0_Vout2, false);
            Configurator.SetBoolValue(Parameters.Out0_Pout2, false);
            Configurator.SetBoolValue(Parameters.Out0_RunTime2, false);
            Configurator.SetBoolValue(Parameters.Out0_Temp2, false);
            Configurator.SetBoolValue(Parameters.Out0_VinOk2, false);
            Configurator.SetBoolValue(Parameters.Out0_Ovp2, false);
            Configurator.SetBoolValue(Parameters.Out0_AC32, false);

            Configurator.SetBoolValue(Parameters.Out1InvertVinThreshold, false);

            Configurator.SetBoolValue(Parameters.Out0_Vout3, false);
            Configurator.SetBoolValue(Parameters.Out0_Pout3, false);
            Configurator.SetBoolValue(Parameters.Out0_RunTime3, false);
            Configurator.SetBoolValue(Parameters.Out0_Temp3, false);
            Configurator.SetBoolValue(Parameters.Out0_VinOk3, false);
            Configurator.SetBoolValue(Parameters.Out0_Ovp3, false);
            Configurator.SetBoolValue(Parameters.Out0_AC33, false);

            Configurator.SetBoolValue(Parameters.Out1ConnectVinThreshold, false);

            // Out 1 //

            Configurator.SetBoolValue(Parameters.Out1_Vout, false);
            Configurator.SetBoolValue(Parameters.Out1_Pout, false);
            Configurator.SetBoolValue(Parameters.Out1_RunTime, false);
            Configurator.SetBoolValue(Parameters.Out1_Temp, false);
            Configurator.SetBoolValue(Parameters.Out1_VinOk, false);
            Configurator.SetBoolValue(Parameters.Out1_Ovp, false);
            Configurator.SetBoolValue(Parameters.Out1_AC3, false);

            Configurator.SetBoolValue(Parameters.Out2EnableVinThreshold, false);
            Configurator.SetBoolValue(Parameters.Out2EnableOvpAux, false);

            Configurator.SetBoolValue(Parameters.Out1_Vout2, false);
            Configurator.SetBoolValue(Parameters.Out1_Pout2, false);
            Configurator.SetBoolValue(Parameters.Out1_RunTime2, false);
            Configurator.SetBoolValue(Parameters.Out1_Temp2, false);
            Configurator.SetBoolValue(Parameters.Out1_VinOk2, false);
            Configurator.SetBoolValue(Parameters.Out1_Ovp2, false);
            Configurator.SetBoolValue(Parameters.Out1_AC32, false);

            Configurator.SetBoolValue(Parameters.Out2InvertVinThreshold, false);

            Configurator.SetBoolValue(Parameters.Out1_Vout3, false);
            Configurator.SetBoolValue(Parameters.Out1_Pout3, false);
            Configurator.SetBoolValue(Parameters.Out1_RunTime3, false);
            Configurator.SetBoolValue(Parameters.Out1_Temp3, false);
            Configurator.SetBoolValue(Parameters.Out1_VinOk3, false);
            Configurator.SetBoolValue(Parameters.Out1_Ovp3, false);
            Configurator.SetBoolValue(Parameters.Out1_AC33, false);

            Configurator.SetBoolValue(Parameters.Out2ConnectVinThreshold, false);

            // Out 2 //

            Configurator.SetBoolValue(Parameters.Out2_Vout, false);
            Configurator.SetBoolValue(Parameters.Out2_Pout, false);
            Configurator.SetBoolValue(Parameters.Out2_RunTime, false);
            Configurator.SetBoolValue(Parameters.Out2_Temp, false);
            Configurator.SetBoolValue(Parameters.Out2_VinOk, false);
            Configurator.SetBoolValue(Parameters.Out2_Ovp, false);
            Configurator.SetBoolValue(Parameters.Out2_AC3, false);

            Configurator.SetBoolValue(Parameters.Out3EnableVinThreshold, false);
            Configurator.SetBoolValue(Parameters.Out3EnableOvpAux, false);

            Configurator.SetBoolValue(Parameters.Out2_Vout2, false);
            Configurator.SetBoolValue(Parameters.Out2_Pout2, false);
            Configurator.SetBoolValue(Parameters.Out2_RunTime2, false);
            Configurator.SetBoolValue(Parameters.Out2_Temp2, false);
            Configurator.SetBoolValue(Parameters.Out2_VinOk2, false);
            Configurator.SetBoolValue(Parameters.Out2_Ovp2, false);
            Configurator.SetBoolValue(Parameters.Out2_AC32, false);

            Configurator.SetBoolValue(Parameters.Out3InvertVinThreshold, false);

            Configurator.SetBoolValue(Parameters.Out2_Vout3, false);
            Configurator.SetBoolValue(Parameters.Out2_Pout3, false);
            Configurator.SetBoolValue(Parameters.Out2_RunTime3, false);
            Configurator.SetBoolValue(Parameters.Out2_Temp3, false);
            Configurator.SetBoolValue(Parameters.Out2_VinOk3, false);
            Configurator.SetBoolValue(Parameters.Out2_Ovp3, false);
            Configurator.SetBoolValue(Parameters.Out2_AC33, false);

            Configurator.SetBoolValue(Parameters.Out3ConnectVinThreshold, false);
        }

        /// <summary>
        /// Evaluate the signalisation view and store the values in the model.
        /// </summary>
        public void EvalSignalisationView()
        {
            Int32 output0 = 0;
            Int32 runtimevalue = 0;

            bool and = false;

            // Depends on this reset: the switches below only set flags true for the selected
            // conditions, so anything deselected is already false.
            ResetSignalisationData();

            // The AND state is written as each selected condition's '3' flag. For example, first
            // Uout and second Temp with AND → Out0_Vout, Out0_Vout3, Out0_Temp and Out0_Temp3 all
            // true. With NONE the '3' flags are written false.
            if (Signalisation.SelectedOut1Connection == SignalisationViewModel.OutConnectValue.AND)
                and = true;
            else
                and = false;

            switch (Signalisation.SelectedOut1First)
            {
                case SignalisationViewModel.OutSelValue.Uout:
                    Configurator.SetBoolValue(Parameters.Out0_Vout, true);
                    // Values are parsed with Convert.ToInt32, so they must be integer text, e.g.
                    // "90" → 90 in Out0_LimitVout.
                    output0 = Convert.ToInt32(Signalisation.Out1ValueFirst);
                    Configurator.SetIntValue(Parameters.Out0_LimitVout, output0);

                    if (Signalisation.SelectedOut1Second != SignalisationViewModel.OutSelValue.None)
                        Configurator.SetBoolValue(Parameters.Out0_Vout3, and);
                    break;
                case SignalisationViewModel.OutSelValue.PoutP:
                    Configurator.SetBoolValue(Parameters.Out0_Pout, true);
                    output0 = Convert.ToInt32(Signalisation.Out1ValueFirst);
                    Configurator.SetIntValue(Parameters.Out0_LimitPout, output0);
                    // Iout and PoutP share Out0_Pout and Out0_LimitPout. Out1PoutIoutUser records
                    // which of the two was chosen.
                    Configurator.SetBoolValue(Parameters.Out1PoutIoutUser, false);

                    if (Signalisation.SelectedOut1Second != SignalisationViewModel.OutSelValue.None)
                    {
                        Configurator.SetBoolValue(Parameters.Out0_Pout3, and);
                        Configurator.SetBoolValue(Parameters.Out1PoutIoutUser, false);
                    }
                    break;
                case SignalisationViewModel.OutSelValue.Iout:
                    Configurator.SetBoolValue(Parameters.Out0_Pout, true);
                    output0 = Convert.ToInt32(Signalisation.Out1ValueFirst);
                    Configurator.SetIntValue(Parameters.Out0_LimitPout, output0);
                    Configurator.SetBoolValue(Parameters.Out1PoutIoutUser, true);

                    if (Signalisation.SelectedOut1Second != SignalisationViewModel.OutSelValue.None)
                    {
                        Configurator.SetBoolValue(Parameters.Out0_Pout3, and);
                        Configurator.SetBoolValue(Parameters.Out1PoutIoutUser, true);
                    }
                    break;
                case SignalisationViewModel.OutSelValue.Time: // runtime
                    Configurator.SetBoolValue(Parameters.Out0_RunTime, true);
                    // Runtime text is multiplied by 10 back into tenths, e.g. "87.5" → 875.
                    // Convert.ToInt32 rounds halves to even.
                    runtimevalue = Convert.ToInt32(Convert.ToDouble(Signalisation.Out1ValueFirst) * 10.0);
                    Configurator.SetIntValue(Parameters.Out0_LimitTotRuntime, runtimevalue);

                    if (Signalisation.SelectedOut1Second != SignalisationViewModel.OutSelValue.None)
                        Configurator.SetBoolValue(Parameters.Out0_RunTime3, and);
                    break;
                case SignalisationViewModel.OutSelValue.Temp:
                    Configurator.SetBoolValue(Parameters.Out0_Temp, true);

                    if (Signalisation.SelectedOut1Second != SignalisationViewModel.OutSelValue.None)
                        Configurator.SetBoolValue(Parameters.Out0_Temp3, and);
                    break;
                case SignalisationViewModel.OutSelValue.Uin:
                    if (Signalisation.AlternativeVinSignalisation)
                    {
                        int mVIN = 0;
                        int mVIN2 = 0;
                        int vOut = DeviceData.outputVoltage;

                        Configurator.SetBoolValue(Parameters.Out1EnableVinThreshold, true);
                        mVIN = (Int32)(Convert.ToDouble(Signalisation.Out1ValueFirst) * 1000.0d);

                        // With alternate Vin signalisation, the threshold is entered in volts,
                        // converted to thousandths and snapped to a multiple of 3, e.g. "21.5" →
                        // 21500 → 21501.
                        mVIN2 = CalculateRoundedValue(mVIN, 3);

                        Configurator.SetIntValue(Parameters.Out1VinTresVolt, mVIN2);

                        if (Signalisation.SelectedOut1Second != SignalisationViewModel.OutSelValue.None)
                            Configurator.SetBoolValue(Parameters.Out1ConnectVinThreshold, and);
                    }
                    else
                    {
                        Configurator.SetBoolValue(Parameters.Out0_VinOk, true);

                        if (Signalisation.SelectedOut1Second != SignalisationViewModel.OutSelValue.None)
                            Configurator.SetBoolValue(Parameters.Out0_VinOk3, and);
                    }
                    break;
                case SignalisationViewModel.OutSelValue.UoutOVP:
                    Configurator.SetBoolValue(Parameters.Out0_Ovp, true);

                    if (Signalisation.SelectedOut1Second != SignalisationViewModel.OutSelValue.None)
                        Configurator.SetBoolValue(Parameters.Out0_Ovp3, and);
                    break;
                // AC3 is written only when the device supports the 3-AC check; otherwise the
                // selection is dropped.
                case SignalisationViewModel.OutSelValue.AC3:
                    if (Signalisation.Is3AC_OK_Possible == true)
                    {
                        Configurator.SetBoolValue(Parameters.Out0_AC3, true);

                        if (Signalisation.SelectedOut1Second != SignalisationViewModel.OutSelValue.None)
                            Configurator.SetBoolValue(Parameters.Out0_AC33, and);
                    }
                    break;
                default:
                    break;
            }

            // In the second slot the '3' flag is always written with the AND state. If both slots
            // pick the same quantity, the second value overwrites the first slot's limit.
            switch (Signalisation.SelectedOut1Second)
            {
                case SignalisationViewModel.OutSelValue.Uout:
                    Configurator.SetBoolValue(Parameters.Out0_Vout, true);
                    output0 = Convert.ToInt32(Signalisation.Out1ValueSecond);
                    Configurator.SetIntValue(Parameters.Out0_LimitVout, output0);
                    Configurator.SetBoolValue(Parameters.Out0_Vout3, and);
                    break;
                case SignalisationViewModel.OutSelValue.PoutP:
                    Configurator.SetBoolValue(Parameters.Out0_Pout, true);
                    output0 = Convert.ToInt32(Signalisation.Out1ValueSecond);
                    Configurator.SetIntValue(Parameters.Out0_LimitPout, output0);
                    Configurator.SetBoolValue(Parameters.Out0_Pout3, and);
                    Configurator.SetBoolValue(Parameters.Out1PoutIoutUser, false);
                    break;
                case SignalisationViewModel.OutSelValue.Iout:
                    Configurator.SetBoolValue(Parameters.Out0_Pout, true);
                    output0 = Convert.ToInt32(Signalisation.Out1ValueSecond);
                    Configurator.SetIntValue(Parameters.Out0_LimitPout, output0);
                    Configurator.SetBoolValue(Parameters.Out0_Pout3, and);
                    Configurator.SetBoolValue(Parameters.Out1PoutIoutUser, true);
                    break;
                case SignalisationViewModel.OutSelValue.Time: // runtime
                    Configurator.SetBoolValue(Parameters.Out0_RunTime, true);
                    runtimevalue = Convert.ToInt32(Convert.ToDouble(Signalisation.Out1ValueSecond) * 10.0);
                    Configurator.SetIntValue(Parameters.Out0_LimitTotRuntime, runtimevalue);
                    Configurator.SetBoolValue(Parameters.Out0_RunTime3, and);
                    break;
                case SignalisationViewModel.OutSelValue.Temp:
                    Configurator.SetBoolValue(Parameters.Out0_Temp, true);
                    Configurator.SetBoolValue(Parameters.Out0_Temp3, and);
                    break;
                case SignalisationViewModel.OutSelValue.Uin:
                    if (Signalisation.AlternativeVinSignalisation)
                    {
                        int mVIN = 0;
                        int mVIN2 = 0;
                        int vOut = DeviceData.outputVoltage;

                        Configurator.SetBoolValue(Parameters.Out1EnableVinThreshold, true);
                        mVIN = (Int32)(Convert.ToDouble(Signalisation.Out1ValueSecond) * 1000.0d);

                        mVIN2 = CalculateRoundedValue(mVIN, 3);

                        Configurator.SetIntValue(Parameters.Out1VinTresVolt, mVIN2);

                        Configurator.SetBoolValue(Parameters.Out1ConnectVinThreshold, and);
                    }
                    else
                    {
                        Configurator.SetBoolValue(Parameters.Out0_VinOk, true);
                        Configurator.SetBoolValue(Parameters.Out0_VinOk3, and);
                    }
                    break;
                case SignalisationViewModel.OutSelValue.UoutOVP:
                    Configurator.SetBoolValue(Parameters.Out0_Ovp, true);
                    Configurator.SetBoolValue(Parameters.Out0_Ovp3, and);
                    break;
                case SignalisationViewModel.OutSelValue.AC3:
                    if (Signalisation.Is3AC_OK_Possible == true)
                    {
                        Configurator.SetBoolValue(Parameters.Out0_AC3, true);
                        Configurator.SetBoolValue(Parameters.Out0_AC33, and);
                    }
                    break;
                default:
                    break;
            }

            /////////////////////



            if (Signalisation.SelectedOut2Connection == SignalisationViewModel.OutConnectValue.AND)
                and = true;
            else
                and = false;

            // Digital mode writes Control 1 and the Out1_* chain. Analog mode writes Control 0,
            // the routing, gain and offset, and leaves the Out1_* flags as cleared by the reset.
            if (Signalisation.Out2Digital)
            {
                Configurator.SetIntValue(Parameters.Control, 1);

                switch (Signalisation.SelectedOut2First)
                {
                    case SignalisationViewModel.OutSelValue.Uout:
                        Configurator.SetBoolValue(Parameters.Out1_Vout, true);
                        output0 = Convert.ToInt32(Signalisation.Out2ValueFirst);
                        Configurator.SetIntValue(Parameters.Out1_LimitVout, output0);
                        if (Signalisation.SelectedOut2Second != SignalisationViewModel.OutSelValue.None)
                            Configurator.SetBoolValue(Parameters.Out1_Vout3, and);
                        break;
                    case SignalisationViewModel.OutSelValue.PoutP:
                        Configurator.SetBoolValue(Parameters.Out1_Pout, true);
                        output0 = Convert.ToInt32(Signalisation.Out2ValueFirst);
                        Configurator.SetIntValue(Parameters.Out1_LimitPout, output0);
                        Configurator.SetBoolValue(Parameters.Out2PoutIoutUser, false);
                        if (Signalisation.SelectedOut2Second != SignalisationViewModel.OutSelValue.None)
                        {
                            Configurator.SetBoolValue(Parameters.Out1_Pout3, and);
                            Configurator.SetBoolValue(Parameters.Out2PoutIoutUser, false);
                        }
                        break;
                    case SignalisationViewModel.OutSelValue.Iout:
                        Configurator.SetBoolValue(Parameters.Out1_Pout, true);
                        output0 = Convert.ToInt32(Signalisation.Out2ValueFirst);
                        Configurator.SetIntValue(Parameters.Out1_LimitPout, output0);
                        Configurator.SetBoolValue(Parameters.Out2PoutIoutUser, true);
                        if (Signalisation.SelectedOut2Second != SignalisationViewModel.OutSelValue.None)
                        {
                            Configurator.SetBoolValue(Parameters.Out1_Pout3, and);
                            Configurator.SetBoolValue(Parameters.Out2PoutIoutUser, true);
                        }
                        break;
                    case SignalisationViewModel.OutSelValue.Time: // runtime
                        Configurator.SetBoolValue(Parameters.Out1_RunTime, true);
                        runtimevalue = Convert.ToInt32(Convert.ToDouble(Signalisation.Out2ValueFirst) * 10.0);
                        Configurator.SetIntValue(Parameters.Out1_LimitTotRuntime, runtimevalue);
                        if (Signalisation.SelectedOut2Second != SignalisationViewModel.OutSelValue.None)
                            Configurator.SetBoolValue(Parameters.Out1_RunTime3, and);
                        break;
                    case SignalisationViewModel.OutSelValue.Temp:
                        Configurator.SetBoolValue(Parameters.Out1_Temp, true);
                        if (Signalisation.SelectedOut2Second != SignalisationViewModel.OutSelValue.None)
                            Configurator.SetBoolValue(Parameters.Out1_Temp3, and);
                        break;
                    case SignalisationViewModel.OutSelValue.Uin:
                        if (Signalisation.AlternativeVinSignalisation)
                        {
                            int mVIN = 0;
                            int mVIN2 = 0;
                            int vOut = DeviceData.outputVoltage;

                            Configurator.SetBoolValue(Parameters.Out2EnableVinThreshold, true);
                            mVIN = (Int32)(Convert.ToDouble(Signalisation.Out2ValueFirst) * 1000.0d);

                            mVIN2 =  CalculateRoundedValue(mVIN, 3);

                            Configurator.SetIntValue(Parameters.Out2VinTresVolt, mVIN2);
                            if (Signalisation.SelectedOut2Second != SignalisationViewModel.OutSelValue.None)
                                Configurator.SetBoolValue(Parameters.Out2ConnectVinThreshold, and);
                        }
                        else
                        {
                            Configurator.SetBoolValue(Parameters.Out1_VinOk, true);
                            if (Signalisation.SelectedOut2Second != SignalisationViewModel.OutSelValue.None)
                                Configurator.SetBoolValue(Parameters.Out1_VinOk3, and);
                        }
                        break;
                    case SignalisationViewModel.OutSelValue.UoutOVP:
                        Configurator.SetBoolValue(Parameters.Out1_Ovp, true);
                        if (Signalisation.SelectedOut2Second != SignalisationViewModel.OutSelValue.None)
                            Configurator.SetBoolValue(Parameters.Out1_Ovp3, and);
                        break;
                    case SignalisationViewModel.OutSelValue.AC3:
                        if (Signalisation.Is3AC_OK_Possible == true)
                        {
                            Configurator.SetBoolValue(Parameters.Out1_AC3, true);
                            if (Signalisation.SelectedOut2Second != SignalisationViewModel.OutSelValue.None)
                                Configurator.SetBoolValue(Parameters.Out1_AC33, and);
                        }
                        break;

                    default:
                        break;
                }

                switch (Signalisation.SelectedOut2Second)
                {
                    case SignalisationViewModel.OutSelValue.Uout:
                        Configurator.SetBoolValue(Parameters.Out1_Vout, true);
                        output0 = Convert.ToInt32(Signalisation.Out2ValueSecond);
                        Configurator.SetIntValue(Parameters.Out1_LimitVout, output0);
                        Configurator.SetBoolValue(Parameters.Out1_Vout3, and);
                        break;
                    case SignalisationViewModel.OutSelValue.PoutP:
                        Configurator.SetBoolValue(Parameters.Out1_Pout, true);
                        output0 = Convert.ToInt32(Signalisation.Out2ValueSecond);
                        Configurator.SetIntValue(Parameters.Out1_LimitPout, output0);
                        Configurator.SetBoolValue(Parameters.Out1_Pout3, and);
                        Configurator.SetBoolValue(Parameters.Out2PoutIoutUser, false);
                        break;
                    case SignalisationViewModel.OutSelValue.Iout:
                        Configurator.SetBoolValue(Parameters.Out1_Pout, true);
                        output0 = Convert.ToInt32(Signalisation.Out2ValueSecond);
                        Configurator.SetIntValue(Parameters.Out1_LimitPout, output0);
                        Configurator.SetBoolValue(Parameters.Out1_Pout3, and);
                        Configurator.SetBoolValue(Parameters.Out2PoutIoutUser, true);
                        break;
                    case SignalisationViewModel.OutSelValue.Time: // runtime
                        Configurator.SetBoolValue(Parameters.Out1_RunTime, true);
                        runtimevalue = Convert.ToInt32(Convert.ToDouble(Signalisation.Out2ValueSecond) * 10.0);
                        Configurator.SetIntValue(Parameters.Out1_LimitTotRuntime, runtimevalue);
                        Configurator.SetBoolValue(Parameters.Out1_RunTime3, and);
                        break;
                    case SignalisationViewModel.OutSelValue.Temp:
                        Configurator.SetBoolValue(Parameters.Out1_Temp, true);
                        Configurator.SetBoolValue(Parameters.Out1_Temp3, and);
                        break;
                    case SignalisationViewModel.OutSelValue.Uin:
                        if (Signalisation.AlternativeVinSignalisation)
                        {
                            int mVIN = 0;
                            int mVIN2 = 0;
                            int vOut = DeviceData.outputVoltage;

                            Configurator.SetBoolValue(Parameters.Out2EnableVinThreshold, true);
                            mVIN = (Int32)(Convert.ToDouble(Signalisation.Out2ValueSecond) * 1000.0d);

                            mVIN2 = CalculateRoundedValue(mVIN, 3);

                            Configurator.SetIntValue(Parameters.Out2VinTresVolt, mVIN2);
                            Configurator.SetBoolValue(Parameters.Out2ConnectVinThreshold, and);
                        }
                        else
                        {
                            Configurator.SetBoolValue(Parameters.Out1_VinOk, true);
                            Configurator.SetBoolValue(Parameters.Out1_VinOk3, and);
                        }
                        break;
                    case SignalisationViewModel.OutSelValue.UoutOVP:
                        Configurator.SetBoolValue(Parameters.Out1_Ovp, true);
                        Configurator.SetBoolValue(Parameters.Out1_Ovp3, and);
                        break;
                    case SignalisationViewModel.OutSelValue.AC3:
                        if (Signalisation.Is3AC_OK_Possible == true)
                        {
                            Configurator.SetBoolValue(Parameters.Out1_AC3, true);
                            Configurator.SetBoolValue(Parameters.Out1_AC33, and);
                        }
                        break;
                    default:
                        break;
                }

            }
            else
            {
                Configurator.SetIntValue(Parameters.Control, 0);

                Int32 AnalogRouting = 2; // PoutP is always standard in manual mode

                // Later tests win, so Pout beats Iout and Iout beats Uout when several options are
                // set. With none set, the default of 2 stays.
                if (Signalisation.Out2AnalogUoutEnabled)
                    AnalogRouting = 0;

                if (Signalisation.Out2AnalogIoutEnabled)
                    AnalogRouting = 1;

                if (Signalisation.Out2AnalogPoutEnabled)
                    AnalogRouting = 2;

                // routing in eeprom schreiben
                Configurator.SetIntValue(Parameters.Routing, AnalogRouting);


                // Berechnung Gain und Offset  
                double AnalogGain = GetAnalogGain(AnalogRouting, Convert.ToDouble(Signalisation.Out2AnalogStart), Convert.ToDouble(Signalisation.Out2AnalogEnd));
                // Gain uses the entered start and end, and offset uses the unrounded gain; both
                // are rounded only when stored. For example, routing 0, start 0, end 30 → gain
                // 182.04 → 182, and offset 20 − 182.04 × 0.002929688 × 30 ≈ 4.0 → 4.
                double AnalogOffset = GetAnalogOffset(AnalogRouting, AnalogGain, Convert.ToDouble(Signalisation.Out2AnalogEnd));

                // Start and end must differ. Equal values give an infinite gain, which
                // Convert.ToInt32 rejects with an OverflowException that CopyFromViewModelToModel
                // catches.
                Int32 iAnalogGainEEPROM = Convert.ToInt32(Math.Round(AnalogGain));
                Int32 iAnalogOffsetEEPROM = Convert.ToInt32(Math.Round(AnalogOffset));

                // offset in eeprom schreiben
                Configurator.SetIntValue(Parameters.AnalogOffset, iAnalogOffsetEEPROM);
                // Gain in eeprom schreiben
                Configurator.SetIntValue(Parameters.AnalogGain, iAnalogGainEEPROM);
            }



            // #### Out 3


            if (Signalisation.SelectedOut3Connection == SignalisationViewModel.OutConnectValue.AND)
                and = true;
            else
                and = false;

            // Output 3 repeats output 1's two switches on the Out2_* parameters, using
            // Out3PoutIoutUser and the Out3 Vin threshold.
            switch (Signalisation.SelectedOut3First)
            {
                case SignalisationViewModel.OutSelValue.Uout:
                    Configurator.SetBoolValue(Parameters.Out2_Vout, true);
                    output0 = Convert.ToInt32(Signalisation.Out3ValueFirst);
                    Configurator.SetIntValue(Parameters.Out2_LimitVout, output0);
                    if (Signalisation.SelectedOut3Second != SignalisationViewModel.OutSelValue.None)
                        Configurator.SetBoolValue(Parameters.Out2_Vout3, and);
                    break;
                case SignalisationViewModel.OutSelValue.PoutP:
                    Configurator.SetBoolValue(Parameters.Out2_Pout, true);
                    output0 = Convert.ToInt32(Signalisation.Out3ValueFirst);
                    Configurator.SetIntValue(Parameters.Out2_LimitPout, output0);
                    Configurator.SetBoolValue(Parameters.Out3PoutIoutUser, false);
                    if (Signalisation.SelectedOut3Second != SignalisationViewModel.OutSelValue.None)
                    {
                        Configurator.SetBoolValue(Parameters.Out2_Pout3, and);
                        Configurator.SetBoolValue(Parameters.Out3PoutIoutUser, false);
                    }
                    break;
                case SignalisationViewModel.OutSelValue.Iout:
                    Configurator.SetBoolValue(Parameters.Out2_Pout, true);
                    output0 = Convert.ToInt32(Signalisation.Out3ValueFirst);
                    Configurator.SetIntValue(Parameters.Out2_LimitPout, output0);
                    Configurator.SetBoolValue(Parameters.Out3PoutIoutUser, true);
                    if (Signalisation.SelectedOut3Second != SignalisationViewModel.OutSelValue.None)
                    {
                        Configurator.SetBoolValue(Parameters.Out2_Pout3, and);
                        Configurator.SetBoolValue(Parameters.Out3PoutIoutUser, true);
                    }
                    break;
                case SignalisationViewModel.OutSelValue.Time: // runtime
                    Configurator.SetBoolValue(Parameters.Out2_RunTime, true);
                    runtimevalue = Convert.ToInt32(Convert.ToDouble(Signalisation.Out3ValueFirst) * 10.0);
                    Configurator.SetIntValue(Parameters.Out2_LimitTotRuntime, runtimevalue);
                    if (Signalisation.SelectedOut3Second != SignalisationViewModel.OutSelValue.None)
                        Configurator.SetBoolValue(Parameters.Out2_RunTime3, and);
                    break;
                case SignalisationViewModel.OutSelValue.Temp:
                    Configurator.SetBoolValue(Parameters.Out2_Temp, true);
                    if (Signalisation.SelectedOut3Second != SignalisationViewModel.OutSelValue.None)
                        Configurator.SetBoolValue(Parameters.Out2_Temp3, and);
                    break;
                case SignalisationViewModel.OutSelValue.Uin:
                    if (Signalisation.AlternativeVinSignalisation)
                    {
                        int mVIN = 0;
                        int mVIN2 = 0;
                        int vOut = DeviceData.outputVoltage;

                        Configurator.SetBoolValue(Parameters.Out3EnableVinThreshold, true);
                        mVIN = (Int32)(Convert.ToDouble(Signalisation.Out3ValueFirst) * 1000.0d);

                        mVIN2 = CalculateRoundedValue(mVIN, 3);

                        Configurator.SetIntValue(Parameters.Out3VinTresVolt, mVIN2);
                        if (Signalisation.SelectedOut3Second != SignalisationViewModel.OutSelValue.None)
                            Configurator.SetBoolValue(Parameters.Out3ConnectVinThreshold, and);
                    }
                    else
                    {
                        Configurator.SetBoolValue(Parameters.Out2_VinOk, true);
                        if (Signalisation.SelectedOut3Second != SignalisationViewModel.OutSelValue.None)
                            Configurator.SetBoolValue(Parameters.Out2_VinOk3, and);
                    }
                    break;
                case SignalisationViewModel.OutSelValue.UoutOVP:
                    Configurator.SetBoolValue(Parameters.Out2_Ovp, true);
                    if (Signalisation.SelectedOut3Second != SignalisationViewModel.OutSelValue.None)
                        Configurator.SetBoolValue(Parameters.Out2_Ovp3, and);
                    break;
                case SignalisationViewModel.OutSelValue.AC3:
                    if (Signalisation.Is3AC_OK_Possible == true)
                    {
                        Configurator.SetBoolValue(Parameters.Out2_AC3, true);
                        if (Signalisation.SelectedOut3Second != SignalisationViewModel.OutSelValue.None)
                            Configurator.SetBoolValue(Parameters.Out2_AC33, and);
                    }
                    break;

                default:
                    break;
            }

            switch (Signalisation.SelectedOut3Second)
            {
                case SignalisationViewModel.OutSelValue.Uout:
                    Configurator.SetBoolValue(Parameters.Out2_Vout, true);
                    output0 = Convert.ToInt32(Signalisation.Out3ValueSecond);
                    Configurator.SetIntValue(Parameters.Out2_LimitVout, output0);
                    Configurator.SetBoolValue(Parameters.Out2_Vout3, and);
                    break;
                case SignalisationViewModel.OutSelValue.PoutP:
                    Configurator.SetBoolValue(Parameters.Out2_Pout, true);
                    output0 = Convert.ToInt32(Signalisation.Out3ValueSecond);
                    Configurator.SetIntValue(Parameters.Out2_LimitPout, output0);
                    Configurator.SetBoolValue(Parameters.Out2_Pout3, and);
                    Configurator.SetBoolValue(Parameters.Out3PoutIoutUser, false);
                    break;
                case SignalisationViewModel.OutSelValue.Iout:
                    Configurator.SetBoolValue(Parameters.Out2_Pout, true);
                    output0 = Convert.ToInt32(Signalisation.Out3ValueSecond);
                    Configurator.SetIntValue(Parameters.Out2_LimitPout, output0);
                    Configurator.SetBoolValue(Parameters.Out2_Pout3, and);
                    Configurator.SetBoolValue(Parameters.Out3PoutIoutUser, true);
                    break;
                case SignalisationViewModel.OutSelValue.Time: // runtime
                    Configurator.SetBoolValue(Parameters.Out2_RunTime, true);
                    runtimevalue = Convert.ToInt32(Convert.ToDouble(Signalisation.Out3ValueSecond) * 10.0);
                    Configurator.SetIntValue(Parameters.Out2_LimitTotRuntime, runtimevalue);
                    Configurator.SetBoolValue(Parameters.Out2_RunTime3, and);
                    break;
                case SignalisationViewModel.OutSelValue.Temp:
                    Configurator.SetBoolValue(Parameters.Out2_Temp, true);
                    Configurator.SetBoolValue(Parameters.Out2_Temp3, and);
                    break;
                case SignalisationViewModel.OutSelValue.Uin:
                    if (Signalisation.AlternativeVinSignalisation)
                    {
                        int mVIN = 0;
                        int mVIN2 = 0;
                        int vOut = DeviceData.outputVoltage;

                        Configurator.SetBoolValue(Parameters.Out3EnableVinThreshold, true);
                        mVIN = (Int32)(Convert.ToDouble(Signalisation.Out3ValueSecond) * 1000.0d);

                        mVIN2 = CalculateRoundedValue(mVIN, 3);

                        Configurator.SetIntValue(Parameters.Out3VinTresVolt, mVIN2);
                        Configurator.SetBoolValue(Parameters.Out3ConnectVinThreshold, and);
                    }
                    else
                    {
                        Configurator.SetBoolValue(Parameters.Out3EnableVinThreshold, false);
                        Configurator.SetBoolValue(Parameters.Out2_VinOk, true);
                        Configurator.SetBoolValue(Parameters.Out2_VinOk3, and);
                    }
                    break;
                case SignalisationViewModel.OutSelValue.UoutOVP:
                    Configurator.SetBoolValue(Parameters.Out2_Ovp, true);
                    Configurator.SetBoolValue(Parameters.Out2_Ovp3, and);
                    break;
                case SignalisationViewModel.OutSelValue.AC3:
                    if (Signalisation.Is3AC_OK_Possible == true)
                    {
                        Configurator.SetBoolValue(Parameters.Out2_AC3, true);
                        Configurator.SetBoolValue(Parameters.Out2_AC33, and);
                    }
                    break;
                default:
                    break;
            }




   
        

            // ### Invert



            if (Signalisation.SelectedOut1Invert == SignalisationViewModel.OutInvertValue.HIGH)
                Configurator.SetBoolValue(Parameters.Out0_Total, false);
            else
                Configurator.SetBoolValue(Parameters.Out0_Total, true);


            // HIGH writes Total false and LOW writes it true, the reverse of
            // FillSignalisationView's display mapping.
            if (Signalisation.SelectedOut2Invert == SignalisationViewModel.OutInvertValue.HIGH)
                Configurator.SetBoolValue(Parameters.Out1_Total, false);
            else
                Configurator.SetBoolValue(Parameters.Out1_Total, true);

            if (Signalisation.SelectedOut3Invert == SignalisationViewModel.OutInvertValue.HIGH)
                Configurator.SetBoolValue(Parameters.Out2_Total, false);
            else
                Configurator.SetBoolValue(Parameters.Out2_Total, true);
        }

        private double GetAnalogGain(int Mode, double StartValue, double EndValue)
        {
            double a1 = 0.002929688; // in V ;
            double a2 = 0.009765625; // in A in 110V
            double a3 = 0.00012207; // in W
            double result1 = 0;

            if (Mode == 0)
            {
                result1 = (1 / a1 * (16 / (EndValue - StartValue)));
            }

            if (Mode == 1)
            {
                result1 = (1 / a2 * (16 / (EndValue - StartValue)));
            }

            if (Mode == 2)
            {
                result1 = (1 / a3 * (16 / (EndValue - StartValue)));
            }

            return result1;
        }

        private double GetAnalogOffset(int Mode, double AnalogGain, double EndValue)
        {
            double a1 = 0.002929688; // in V ;
            double a2 = 0.009765625; // in A in 110V
            double a3 = 0.00012207; // in W
            double result1 = 0;

            if (Mode == 0)
            {
                result1 = 20 - AnalogGain * a1 * EndValue;
            }

            if (Mode == 1)
            {
                result1 = 20 - AnalogGain * a2 * EndValue;
            }

            if (Mode == 2)
            {
                result1 = 20 - AnalogGain * a3 * EndValue;
            }

            return result1;
        }

        public virtual int GetMinAnalogStartValue(int Mode)
        {
            int min = 0;

           return min;
        }
     
        public virtual int GetMaxAnalogEndValue(int Mode)
        {
            int max = 0;

            int iOut = Configurator.GetIntValue(Parameters.OutputCurrent);
            int vNom = GetNomVoltage();
            int PoutNom = iOut * vNom;

            if (Mode == 0) // Uout
            {
                switch (vNom)
                {
                    case 12:
                        max = 18;
                        break;
                    case 24:
                        if (IsPlusPSUDetected() == true)
                            max = 30;
                        else
                            max = 32;
                        break;
                    case 48:
                        max = 60;
                        break;
                    case 110:
                        max = 150;
                        break;
                }
            }

            if (Mode == 1) // Iout
            {
                switch (iOut)
                {
                    case 4:
                        max = 5;
                        break;
                    case 5:
                        max = 10;
                        break;
                    case 8:
                        max = 16;
                        break;
                    case 10:
                        if (vNom == 48)
                            max = 15;
                        else
                            max = 20;
                        break;
                    case 15:
                        max = 20;
                        break;
                    case 20:
                        if ((vNom == 24) || (vNom == 48))
                            max = 30;
                        else
                            max = 40;
                        break;
                    case 40:
                        if (vNom == 24)
                            max = 60;
                        else
                            max = 80;
                        break;
                    case 60:
                        max = 120;
                        break;
                }
            }

            if (Mode == 2) // PoutP
            {
                switch (PoutNom)
                {
                    case 96:
                        max = 200;
                        break;
                    case 120:
                        max = 240;
                        break;
                    case 180:
                        max = 240;
                        break;
                    case 240:
                        max = 480;
                        break;
                    case 440:
                        max = 550;
                        break;
                    case 480:
                        if ((vNom == 24) || (vNom == 48))
                            max = 720;
                        else
                            max = 960;
                        break;
                    case 960:
                        if ((vNom == 24) || (vNom == 48))
                            max = 1440;
                        else
                            max = 1920;
                        break;
                    case 1440:
                        max = 2880;
                        break;
                }
            }
          
            return max;
        }

        public virtual int GetDefaultAnalogStartValue(int Mode)
        {
            int min = 0;

            return min;
        }


        public virtual int GetDefaultAnalogEndValue(int Mode)
        {
            int defvalue = 0;

            int iOut = Configurator.GetIntValue(Parameters.OutputCurrent);
            int vNom = GetNomVoltage();
            int PoutNom = iOut * vNom;

            bool isPlus = IsPlusPSUDetected();

            if (Mode == 0) // Uout
            {
                switch (vNom)
                {
                    case 12:
                        defvalue = 15;
                        break;
                    case 24:
                        defvalue = 30;
                        break;
                    case 48:
                        defvalue = 60;
                        break;
                    case 110:
                        defvalue = 135;
                        break;
                }
            }

            if (Mode == 1) // Iout
            {
                switch (iOut)
                {
                    case 4:
                        defvalue = 4;
                        break;
                    case 5:
                        defvalue = 5;
                        break;
                    case 8:
                        defvalue = 8;
                        break;
                    case 10:
                        defvalue = 10;
                        break;
                    case 15:
                        defvalue = 15;
                        break;
                    case 20:
                        defvalue = 20;
                        break;
                    case 40:
                        defvalue = 40;
                        break;
                    case 60:
                        defvalue = 60;
                        break;
                }
            }

            if (Mode == 2) // PoutP
            {
                switch (PoutNom)
                {
                    case 96:
                        defvalue = 96;
                        break;
                    case 120:
                        defvalue = 120;
                        break;
                    case 180:
                        defvalue = 180;
                        break;
                    case 240:
                        defvalue = 240;
                        break;
                    case 480:
                        defvalue = 480;
                        break;
                    case 440:
                        defvalue = 440;
                        break;
                    case 960:
                        defvalue = 960;
                        break;
                    case 1440:
                        defvalue = 1440;
                        break;
                }
            }

            return defvalue;
        }

        private double GetAnalogStartValue(int Mode, double AnalogGain, double EndValue)
        {
            double a1 = 0.002929688; // Volts for 
            double a2 = 0.009765625; // Ampere 
            double a3 = 0.00012207; // Watt
            double result1 = 0;

            if (Mode == 0)
            {
                result1 = Math.Round(EndValue - 16 / AnalogGain / a1);
            }

            if (Mode == 1)
            {
                result1 = Math.Round(EndValue - 16 / AnalogGain / a2);
            }

            if (Mode == 2)
            {
                result1 = Math.Round(EndValue - 16 / AnalogGain / a3);

                // bei negativem Gain -0.6... liefert Match Round -1; es ist eigentlich -0.6, da aber nur GanzeZahlen dargestellt
                // werden, muss hier eine 0 weil VB das so gemacht hat dargestellt werden!!
                if (result1 == -1)
                    result1 = 0;
            }

            return result1;
        }

        private double GetAnalogEndValue(int Mode, double AnalogOffset, double AnalogGain)
        {
          
            double a1 = 0.002929688; // Volt
            double a2 = 0.009765625; // Ampere
            double a3 = 0.00012207; // Watt
            double result1 = 0;

            // Wenn beide Werte 0 sind, dann sind die analogwerte noch nicht eingelesen worden und sind daher wie bei "" vom andern NFC lesen gesetzt-> Anzeigew as damit beim ersten start des Programms 0 drin steht, aber nicht weil eine 0 programmiert wurde
            if ((AnalogGain == 0.0d) && (AnalogOffset == 0.0d))
                result1 = 0;
            else
            {
                if (Mode == 0)
                {
                    result1 = Math.Round((20 - AnalogOffset) / AnalogGain / a1);
                }

                if (Mode == 1)
                {
                    result1 = Math.Round((20 - AnalogOffset) / AnalogGain / a2);
                }

                if (Mode == 2)
                {
                    result1 = Math.Round((20 - AnalogOffset) / AnalogGain / a3);

                    if (result1 == 551)
                        result1 = 550;
                }
            }

            return result1;
        }  

        private int GetNomVoltage()
        {
            int Uout = Configurator.GetIntValue(Parameters.OutputVoltage);
            int Unom = 0;

            switch (Uout)
            {
                case 1:
                    Unom = 12;
                    break;
                case 2:
                    Unom = 24;
                    break;
                case 4:
                    Unom = 48;
                    break;
                case 7:
                    Unom = 110;
                    break;
            }

            return Unom;
        }
        /// <summary>
        /// Evaluate the control input view and store the values in the model.
        /// </summary>
		public void EvalControlInputView()
        {
              double delayON = 0.0d;
            double delayOFF = 0.0d;

            // Stuff Remote Enable into Model
            Configurator.SetBoolValue(Parameters.RemoteEnable, true);

            // DelayON
            delayON = Convert.ToDouble(ControlInput.DelayON);
            // DelayOFF
            delayOFF = Convert.ToDouble(ControlInput.DelayOFF);
        
            Configurator.SetDoubleValue(Parameters.SwitchOnDelay, delayON);
            Configurator.SetDoubleValue(Parameters.SwitchOffDelay, delayOFF);
            
            // Stuff Edge into Model
            if (ControlInput.OnPSUGNDOn == true)
                Configurator.SetIntValue(Parameters.RemoteEdge, 0);
            if (ControlInput.OnPSUGNDOff == true)
                Configurator.SetIntValue(Parameters.RemoteEdge, 1);

        }

        #endregion

        /// <summary>
        /// Converts the int value to a string with three digits.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A string with three digits.</returns>
        private string Form3Digits(int value)
        {
            double doubleVal = 0;
            String ret = string.Empty;

            if (value > 0)
            {
                doubleVal = value;
                doubleVal /= 1000;
            }

            return String.Format("{0:F3}", doubleVal);
        }

        /// <summary>
        /// Gets the part number.
        /// </summary>
        /// <param name="variants">The variants.</param>
        /// <param name="inputVoltage">The input voltage.</param>
        /// <param name="outputCurrent">The output current.</param>
        /// <param name="outputVoltage">The output voltage.</param>
        /// <returns>A part number in string representation.</returns>
        private String GetPartNumber(int variants, int inputVoltage, int outputCurrent, int outputVoltage)
        {
            String part_number = String.Empty;

            Byte variant = (Byte)variants;

            // Check variant
            Boolean variant_PLUS = CheckBitSet(variant, 0);  // Bit0
            Boolean variant_PT = CheckBitSet(variant, 1);    // Bit1
            Boolean variant_SC = CheckBitSet(variant, 2);    // Bit2
            Boolean variant_CO = CheckBitSet(variant, 3);    // Bit3


            // Check if "Special" or "Plus" Power Supply
            if (variant_SC && variant_PT)
            {
                variant_SC = false;
                variant_PT = false;
            }
            switch (inputVoltage)
            {
                case 0:  // 1AC
                    {
                        switch (outputCurrent)
                        {
                            case 4:
                                if (outputVoltage == 7)
                                {
                                    part_number = "2904613";
                                }
                                break;

                            case 5:
                                {

                                    switch (outputVoltage)
                                    {
                                        case 2: // 24V
                                            {
                                                part_number = "2904600";
                                                break;
                                            }

                                        case 4: // 48V
                                            {
                                                part_number = "2904610";
                                                break;
                                            }
                                    }

                                    break;
                                }

                            case 10:
                                {


                                    switch (outputVoltage)
                                    {
                                        case 2: // 24V
                                            {
                                                if (variants == 1)
                                                    part_number = "2904616"; // PLUS
                                                else if (variant_CO == true)
                                                    part_number = "2904625";
                                                else
                                                    part_number = "2904601";
                                                break;
                                            }

                                        case 4: // 48V
                                            {
                                                if (variant_CO == true)
                                                    part_number = "2904626";
                                                else
                                                    part_number = "2904611";
                                                break;
                                            }
                                    }

                                    break;
                                }

                            case 15:
                                if (outputVoltage == 1)
                                {
                                    part_number = "2904608";
                                }
                                break;


                            case 20:
                                {
                                    switch (variants)
                                    {
                                        case 1:
                                            part_number = "2904617";
                                            break;
                                        default:
                                            switch (outputVoltage)
                                            {
                                                case 2: // 24V
                                                    {
                                                        part_number = "2904602";
                                                        break;
                                                    }

                                                case 4: // 48V
                                                    {
                                                        part_number = "2904612";
                                                        break;
                                                    }
                                            }
                                            break;

                                    }
                                    break;
                                }

                            case 40:
                                if (outputVoltage == 2)
                                {
                                    switch (variants)
                                    {
                                        case 1: // 1AC
                                            part_number = "2904618";
                                            break;
                                        default:
                                            part_number = "2904603";
                                            break;

                                    }

                                }
                                break;
                        }

                        break;
                    }

                case 1:  // 3AC
                    {
                        switch (outputCurrent)
                        {
                            // Output Voltage: 110 V
                            case 4:

                                if (outputVoltage == 7)
                                {
                                    part_number = "2904613";
                                }
                                break;

                            // Output Voltage: 24 V
                            case 5:

                                // Check if 24V out
                                if (outputVoltage == 2)
                                {
                                    part_number = "2904620";
                                }

                                break;

                            // Output Voltage: 24 V
                            case 10:

                                // Check if 24V out
                                if (outputVoltage == 2)
                                {
                                    part_number = "2904621";
                                }

                                break;

                            // Output Voltage: 24 V
                            case 20:

                                // Check if 24V out
                                if (outputVoltage == 2)
                                {
                                    part_number = "2904622";
                                }
                                //48V
                                else if (outputVoltage == 4)
                                {
                                    part_number = "2904627";
                                }

                                break;

                            // Output Voltage: 24 V
                            case 40:

                                // Check if 24V out
                                if (outputVoltage == 2)
                                {
                                    part_number = "2904623";
                                }

                                break;
                        }
                        break;
                    }

                case 2:  // 12DC
                    {
                        switch (outputVoltage)
                        {
                            // Output Voltage = 24V
                            case 2:

                                //has Compression
                                if (variant_PT == true)
                                {
                                    part_number = "2910124";
                                }
                                else
                                {
                                    part_number = "1046859";
                                }

                                break;

                            // Output Voltage = 12V
                            case 1:

                                //has Compression
                                if (variant_PT == true)
                                {
                                    part_number = "2910126";
                                }
                                else
                                {
                                    part_number = "1046861";
                                }

                                break;
                        }
                        break;
                    }

                case 3:  // 24DC
                    {
                        switch (outputCurrent)
                        {
                            case 5:
                                //24V
                                if (outputVoltage == 2)
                                {
                                    
                                    if (variant_PT == true)
                                    //has Compression
                                    {
                                        if (variant_CO == true)
                                            part_number = "2910132";
                                        else
                                            part_number = "2910119";

                                    }

                                    else if (variant_CO == true)
                                        part_number = "1046872";
                                    else
                                        part_number = "1046800";
                                }

                                if (outputVoltage == 4)
                                {
                                    if (variant_PT == true)
                                        part_number = "2910123";
                                       
                                }

                                break;

                            case 8:
                                {
                                    if (variant_PT == true)
                                    //has Compression
                                    {
                                        part_number = "2910122";
                                    }

                                    else
                                        part_number = "1046806";

                                    break;
                                }

                            case 10:
                                {
                                   
                                    if (variant_PT == true)
                                    //has Compression
                                    {
                                        if (variant_CO == true)
                                            part_number = "2910133";
                                        else
                                            part_number = "2910120";

                                    }

                                    else if (variant_CO == true)
                                        part_number = "1046880";

                                    else
                                        part_number = "1046803";

                                    break;
                                }

                            case 20:
                                {
                                    if (variant_PT == true)
                                    {
                                        part_number = "2910121";
                                    }
                                    else if (variant_PLUS == true)
                                        part_number = "1046881";
                                    else
                                        part_number = "1046805";
                                }
                                break;
                        }
                        break;
                    }

                case 5:  // 48DC
                    {
                        switch (outputVoltage)
                        {
                            // Output Voltage = 24V
                            case 2:

                                //has Compression
                                if (variant_PT == true)
                                {
                                    part_number = "2910125";
                                }
                                else
                                {
                                    part_number = "1046860";
                                }

                                break;

                            // Output Voltage = 48V
                            case 4:

                                //has Compression
                                if (variant_PT == true)
                                {
                                    part_number = "2910128";
                                }
                                else
                                {
                                    part_number = "1046867";
                                }

                                break;
                        }
                        break;
                    }
            }

            return part_number;
        }

        private char[] PasswordKey
        {
            get
            {
                return new char[] { Convert.ToChar(0), Convert.ToChar(0), Convert.ToChar(0), Convert.ToChar(0), Convert.ToChar(0), Convert.ToChar(0) };
            }
        }

        private String getPassword()
        {
            char[] PasswordInChar = new char[6];
            String[] PasswordSingleChar = new String[6];
            String returnPassword = string.Empty;

            PasswordInChar[0] = Convert.ToChar(Configurator.GetIntValue(Parameters.LockPW_1) ^ PasswordKey[0]);
            PasswordInChar[1] = Convert.ToChar(Configurator.GetIntValue(Parameters.LockPW_2) ^ PasswordKey[1]);
            PasswordInChar[2] = Convert.ToChar(Configurator.GetIntValue(Parameters.LockPW_3) ^ PasswordKey[2]);
            PasswordInChar[3] = Convert.ToChar(Configurator.GetIntValue(Parameters.LockPW_4) ^ PasswordKey[3]);
            PasswordInChar[4] = Convert.ToChar(Configurator.GetIntValue(Parameters.LockPW_5) ^ PasswordKey[4]);
            PasswordInChar[5] = Convert.ToChar(Configurator.GetIntValue(Parameters.LockPW_6) ^ PasswordKey[5]);

            returnPassword = String.Join<char>("", PasswordInChar);

            return returnPassword;
        }

        private void setPassword(String Password)
        {
            if (!string.IsNullOrEmpty(Password))
            {
                if (Password.Length < 6)
                    Password = Password.PadRight(6, ' ');

                char[] PasswordInChar = Password.ToCharArray();

                Configurator.SetIntValue(Parameters.Lock_Access, 1);

                Configurator.SetIntValue(Parameters.LockPW_1, Convert.ToInt32(PasswordInChar[0]) ^ PasswordKey[0]);
                Configurator.SetIntValue(Parameters.LockPW_2, Convert.ToInt32(PasswordInChar[1]) ^ PasswordKey[1]);
                Configurator.SetIntValue(Parameters.LockPW_3, Convert.ToInt32(PasswordInChar[2]) ^ PasswordKey[2]);
                Configurator.SetIntValue(Parameters.LockPW_4, Convert.ToInt32(PasswordInChar[3]) ^ PasswordKey[3]);
                Configurator.SetIntValue(Parameters.LockPW_5, Convert.ToInt32(PasswordInChar[4]) ^ PasswordKey[4]);
                Configurator.SetIntValue(Parameters.LockPW_6, Convert.ToInt32(PasswordInChar[5]) ^ PasswordKey[5]);
            }
        }

        public void clearPassword()
        {
            Configurator.SetIntValue(Parameters.Lock_Access, 0);

            Configurator.SetIntValue(Parameters.LockPW_1, 0);
            Configurator.SetIntValue(Parameters.LockPW_2, 0);
            Configurator.SetIntValue(Parameters.LockPW_3, 0);
            Configurator.SetIntValue(Parameters.LockPW_4, 0);
            Configurator.SetIntValue(Parameters.LockPW_5, 0);
            Configurator.SetIntValue(Parameters.LockPW_6, 0);
        }


        public bool IsPlusPSUDetected()
        {
            int variants = Configurator.GetIntValue(Parameters.Variants);

            Byte variant = (Byte)variants;

            // Check Varaint 
            Boolean variant_PLUS = CheckBitSet(variant, 0);  // Bit0

            return variant_PLUS;
        }
        /// <summary>
        /// IsVinAlternateSignalisationLocked
        /// </summary>
        public Boolean IsVinAlternateSignalisationLocked {  get; set; }

        /// <summary>
        /// gets the Vin Alternative Signalisation supported information
        /// </summary>
        private Boolean IsVinAlternateSignalisation(int family, int variants, int outputCurrent, int outputVoltage, int inputVoltage)
        {
           StringBuilder part_number = new StringBuilder(Quint4PowerSupply);

            bool isDC_Input = false;

            Byte variant = (Byte)variants;
            
            // Check variant
            Boolean variant_PLUS = CheckBitSet(variant, 0);  // Bit0
            Boolean variant_PT = CheckBitSet(variant, 1);    // Bit1
            Boolean variant_SC = CheckBitSet(variant, 2);    // Bit2

            // Check if "Special" or "Plus" Power Supply
            if (variant_SC && variant_PT)
            {
                variant_SC = false;
                variant_PT = false;
            }

            switch (inputVoltage)
            {
                case 0: // 1AC
                    {
                        isDC_Input = false;
                        break;
                    }

                case 1: // 3AC
                    {
                        isDC_Input = false;
                        break;
                    }

                case 2: // 12DC
                    {
                        isDC_Input = true;
                        break;
                    }

                case 3: // 24DC
                    {
                        isDC_Input = true;
                        break;
                    }


                case 5:  // 48DC
                    {
                        isDC_Input = true;
                        break;
                    }
            }


            int OutputNom = 0;

            switch (outputVoltage)
            {

                case 1:
                    {
                        OutputNom = 12;
                        break;
                    }

                case 2:
                    {
                        OutputNom = 24;
                        break;
                    }

                case 4:
                    {
                        OutputNom = 48;
                        break;
                    }

                case 7:
                    {
                        OutputNom = 110;
                        break;
                    }
            }

            // PoutNom in Watt
            int PoutNom = OutputNom * outputCurrent;

            if ((isDC_Input) && (PoutNom <= 120))
            {
                IsVinAlternateSignalisationLocked = true;
                return true;
            }
            else if ((isDC_Input) && (PoutNom > 120))
            {
                IsVinAlternateSignalisationLocked = false;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the PSU type.
        /// </summary>
        /// <param name="variants">The variants.</param>
        /// <param name="outputCurrent">The output current.</param>
        /// <param name="outputVoltage">The output voltage.</param>
        /// <param name="inputVoltage">The input voltage.</param>
        /// <returns>A PSU type string</returns>
        private String GetPsuType(int family, int variants, int outputCurrent, int outputVoltage, int inputVoltage)
        {
            StringBuilder part_number = new StringBuilder(Quint4PowerSupply);

            bool isDC_Input = false;

            Byte variant = (Byte)variants;
            // Check variant
            Boolean variant_PLUS = CheckBitSet(variant, 0);  // Bit0
            Boolean variant_PT = CheckBitSet(variant, 1);    // Bit1
            Boolean variant_SC = CheckBitSet(variant, 2);    // Bit2
            Boolean variant_CO = CheckBitSet(variant, 3);    // Bit3


            // Check if "Special" or "Plus" Power Supply
            if (variant_SC && variant_PT)
            {
                variant_SC = false;
                variant_PT = false;
            }


            switch (inputVoltage)
            {
                case 0:
                    {
                        part_number.Append("1AC/");
                        isDC_Input = false;

                        break;
                    }

                case 1:
                    {
                        part_number.Append("3AC/");
                        isDC_Input = false;
                        break;
                    }

                case 2:
                    {
                        part_number.Append("12DC/");
                        isDC_Input = true;
                        break;
                    }

                case 3:
                    {
                        part_number.Append("24DC/");
                        isDC_Input = true;
                        break;
                    }


                case 5:
                    {
                        part_number.Append("48DC/");
                        isDC_Input = true;
                        break;
                    }

                case 14:
                    {
                        part_number.Append("WIDE RANGE/");
                        break;
                    }

                case 15:
                    {
                        part_number.Append("SPECIAL VARIANT/");
                        break;
                    }

                case 4:
                    {
                        break;
                    }
            }


            switch (outputVoltage)
            {


                case 1:
                    {
                        part_number.Append("12DC/");
                        break;
                    }

                case 2:
                    {
                        part_number.Append("24DC/");
                        break;
                    }
                case 4:
                    {
                        part_number.Append("48DC/");
                        break;
                    }
                case 7:
                    {
                        part_number.Append("110DC/");
                        break;
                    }
                case 15:
                    {
                        part_number.Append("SPECIAL VARIANT/");
                        break;
                    }
                case 3:
                    {
                        break;
                    }
                case 5:
                    {
                        break;
                    }
                case 6:
                    {
                        break;
                    }
            }

            part_number.Append(outputCurrent);

            if (isDC_Input == true)
            {
                if (variant_PT == true)
                {
                    part_number.Append("/PT");
                }
                else
                {
                    part_number.Append("/SC");
                }
            }

            if (variant_CO == true)
            {
                part_number.Append("/CO");
            }

            if (variant_PLUS == true)
            {
                part_number.Append("/+");
            }


            return part_number.ToString();
        }

        private static Boolean CheckBitSet(Byte b, Int32 BitNumber)
        {
            if ((BitNumber < 8) && (BitNumber > -1))
            {
                Boolean bReturn = (b & (1 << BitNumber)) > 0;
                return bReturn;
            }
            else
            {
                throw new InvalidOperationException("Der Wert für BitNumber " + BitNumber.ToString() + " war nicht im zulässigen Bereich! (BitNumber = (min)0 - (max)7)");
            }

        }

        internal static Int32 GetVoltage(Int32 NomVoltage)
        {
            int voltage = 0;
            switch (NomVoltage)
            {
                case 12:
                    voltage = 1;
                    break;

                case 24:
                    voltage = 2;
                    break;

                case 48:
                    voltage = 4;
                    break;

                case 110:
                    voltage = 7;
                    break;
            }

            return voltage;
        }

        private List<Article.Info> infos;
        public List<Article.Info> Infos
        {
            get { return infos; }
            set { SetProperty(ref infos, value, "Infos"); }
        }

        public void InitInfos()
        {
            List<Article.Info> infos = new List<Article.Info>();
            infos.Add(new Article.Info() { ArticleNum = "2904608", MaterialNum = "2908937", AC = 1, Voltage = 12, Current = 15 });
            infos.Add(new Article.Info() { ArticleNum = "2904600", MaterialNum = "2907866", AC = 1, Voltage = 24, Current = 5 });
            infos.Add(new Article.Info() { ArticleNum = "2904601", MaterialNum = "2907867", AC = 1, Voltage = 24, Current = 10 });
            infos.Add(new Article.Info() { ArticleNum = "2904602", MaterialNum = "2907869", AC = 1, Voltage = 24, Current = 20 });
            infos.Add(new Article.Info() { ArticleNum = "2904603", MaterialNum = "2908936", AC = 1, Voltage = 24, Current = 40 });
            infos.Add(new Article.Info() { ArticleNum = "2904617", MaterialNum = "2908940", AC = 1, Voltage = 24, Current = 20 });
            infos.Add(new Article.Info() { ArticleNum = "2904618", MaterialNum = "1106339", AC = 1, Voltage = 24, Current = 40 });
            infos.Add(new Article.Info() { ArticleNum = "2904610", MaterialNum = "2908938", AC = 1, Voltage = 48, Current = 5 });
            infos.Add(new Article.Info() { ArticleNum = "2904611", MaterialNum = "2908939", AC = 1, Voltage = 48, Current = 10 });
            infos.Add(new Article.Info() { ArticleNum = "2904612", MaterialNum = "1197483", AC = 1, Voltage = 48, Current = 20 });

            //AC3
            infos.Add(new Article.Info() { ArticleNum = "2904613", MaterialNum = "1161606", AC = 1, Voltage = 110, Current = 4 });
            infos.Add(new Article.Info() { ArticleNum = "2904620", MaterialNum = "2907870", AC = 3, Voltage = 24, Current = 5 });
            infos.Add(new Article.Info() { ArticleNum = "2904621", MaterialNum = "2907872", AC = 3, Voltage = 24, Current = 10 });
            infos.Add(new Article.Info() { ArticleNum = "2904622", MaterialNum = "2907873", AC = 3, Voltage = 24, Current = 20 });
            infos.Add(new Article.Info() { ArticleNum = "2904623", MaterialNum = "2908941", AC = 3, Voltage = 24, Current = 40 });
            infos.Add(new Article.Info() { ArticleNum = "2904627", MaterialNum = "1197484", AC = 3, Voltage = 48, Current = 20 });
            this.Infos = infos;
        }

        /// <summary>
        /// Determines whether the specified string is a KMAT article number.
        /// </summary>
        /// <param name="s">The string input.</param>
        /// <param name="info">The article.</param>
        /// <returns>
        ///   <c>true</c> if found else <c>false</c>.
        /// </returns>
        public Boolean IsKmatArticleNr(String s, out Article.Info info)
        {
            info = FindBy_KmatArticleNr(s);
            return info != null;
        }

        /// <summary>
        /// Finds an article by its KMAT configurator string.
        /// </summary>
        /// <param name="s">The string enumeratable.</param>
        /// <returns>An article or null.</returns>
        public Article.Info FindBy_KmatArticleNr(String s)
        {
            return Infos.Find(i => i.MaterialNum == s);
        }

        #region convert info

        /// <summary>
        /// Resets the data KMAT.
        /// </summary>
        /// <param name="OrderNo">The order no.</param>
        /// <param name="Parameter">The parameter.</param>
        public void ResetDataKMAT(string OrderNo, string Parameter)
        {
            Article article;

            //handle article number
            Article.Info info = null;
            Article.Info found;
            InitInfos();
            if (this.IsKmatArticleNr(OrderNo, out found))
            {
                info = found;
            }

            article = new Article(info, Parameter);

            //generate ini data ob this article
            Configurator.SetIntValue(Parameters.OutputVoltage, GetVoltage(article.Voltage));

            Configurator.SetIntValue(Parameters.OutputCurrent, article.Current);

            int volt = (int)Math.Round(article.V_OUT * 1000);
            Configurator.SetIntValue(Parameters.VoutNomSetNfc, volt);
            Configurator.SetIntValue(Parameters.VoutNom, volt);

            if (article.P_USE)
            {
                if ((article.Voltage == 12) && (article.Current == 15))
                    Configurator.SetIntValue(Parameters.VoutDrop, -250);
                else
                    Configurator.SetIntValue(Parameters.VoutDrop, -501);
            }
            else
            {
                if ((article.Voltage == 12) && (article.Current == 15))
                    Configurator.SetIntValue(Parameters.VoutDrop, -50);
                else
                    Configurator.SetIntValue(Parameters.VoutDrop, -99);
            }

            if (article.SW_BLOCK)
            {
                Configurator.SetDoubleValue(Parameters.VoPotiMinSet, article.V_OUT * 1000);
                Configurator.SetDoubleValue(Parameters.VoPotiMaxSet, article.V_OUT * 1000);
            }
            else
            {
                if (article.Voltage == 12)
                {
                    Configurator.SetDoubleValue(Parameters.VoPotiMinSet, 11898);
                    Configurator.SetDoubleValue(Parameters.VoPotiMaxSet, 15099);

                }
                else if (article.Voltage == 24)
                {
                    Configurator.SetDoubleValue(Parameters.VoPotiMinSet, 23898);
                    Configurator.SetDoubleValue(Parameters.VoPotiMaxSet, 29598);
                }
                else if (article.Voltage == 48)
                {
                    Configurator.SetDoubleValue(Parameters.VoPotiMinSet, 47898);
                    Configurator.SetDoubleValue(Parameters.VoPotiMaxSet, 56097);
                }
                else if (article.Voltage == 110)
                {
                    Configurator.SetDoubleValue(Parameters.VoPotiMinSet, 109890);
                    Configurator.SetDoubleValue(Parameters.VoPotiMaxSet, 135099);
                }
                else
                {
                    Article.WrongValue("Voltage", "" + article.Voltage);
                }

                if (article.AC == 1)
                {
                    Configurator.SetIntValue(Parameters.InputVoltage, 0);
                }
                else if (article.AC == 3)
                {
                    Configurator.SetIntValue(Parameters.InputVoltage, 1);
                }
            }

            string REM_CON = "";
            switch (article.REM_CON)
            {
                case Article.RemCon.D:
                    REM_CON = Convert.ToString(0, 2 /* radix */).PadLeft(2, '0');
                    break;
                case Article.RemCon.O:
                    REM_CON = Convert.ToString(3, 2 /* radix */).PadLeft(2, '0');
                    break;
                case Article.RemCon.C:
                    REM_CON = Convert.ToString(1, 2 /* radix */).PadLeft(2, '0');
                    break;
            }

            Configurator.SetBoolValue(Parameters.RemoteEdge, REM_CON[0] == '1');
            Configurator.SetBoolValue(Parameters.RemoteEnable, REM_CON[1] == '1');

            bool Total = false;
            bool combination = false;
            bool CurrPout = false;
            bool Vout = false;
            bool Pout = false;
            bool RunTime = false;
            bool VinOk = false;
            bool Ovp = false;
            bool Temp = false;
            bool AC = false;

            switch (article.SOUT1)
            {
                case Article.SOut1.UH:
                    Vout = true;
                    break;
                case Article.SOut1.UL:
                    Total = true;
                    combination = true;
                    Vout = true;
                    break;
                case Article.SOut1.IH:
                    Pout = true;
                    CurrPout = true;
                    break;
                case Article.SOut1.IL:
                    Total = true;
                    combination = true;
                    Pout = true;
                    CurrPout = true;
                    break;
                case Article.SOut1.PH:
                    Pout = true;
                    break;
                case Article.SOut1.PL:
                    Total = true;
                    combination = true;
                    Pout = true;
                    break;
                case Article.SOut1.CH:
                    RunTime = true;
                    break;
                case Article.SOut1.CL:
                    Total = true;
                    combination = true;
                    RunTime = true;
                    break;
                case Article.SOut1.AC:
                    AC = true;
                    break;
                case Article.SOut1.OL:
                    Ovp = true;
                    break;
                case Article.SOut1.OH:
                    combination = true;
                    Total = true;
                    Ovp = true;
                    break;
                case Article.SOut1.TH:
                    Temp = true;
                    break;
                case Article.SOut1.TL:
                    Total = true;
                    combination = true;
                    Temp = true;
                    break;
                case Article.SOut1.LH:
                    VinOk = true;
                    break;
                case Article.SOut1.LL:
                    Total = true;
                    combination = true;
                    VinOk = true;
                    break;
            }

            Configurator.SetBoolValue(Parameters.Out0_Total, Total);
            Configurator.SetBoolValue(Parameters.Out0_CombiEnable, combination);
            Configurator.SetBoolValue(Parameters.Out1PoutIoutUser, CurrPout);
            Configurator.SetBoolValue(Parameters.Out0_Vout, Vout);
            Configurator.SetBoolValue(Parameters.Out0_Pout, Pout);
            Configurator.SetBoolValue(Parameters.Out0_RunTime, RunTime);
            Configurator.SetBoolValue(Parameters.Out0_VinOk, AC);
            Configurator.SetBoolValue(Parameters.Out0_Ovp, Ovp);
            Configurator.SetBoolValue(Parameters.Out0_Temp, Temp);
            Configurator.SetBoolValue(Parameters.Out0_AC3, VinOk);

            //Limits
            if (Vout)
            {
                Configurator.SetIntValue(Parameters.Out0_LimitVout, (int)Math.Round((100 * article.TOUT1 / article.V_OUT)));
            }
            if (Pout)
            {
                if (!CurrPout)
                {
                    Configurator.SetIntValue(Parameters.Out0_LimitPout, (int)Math.Round((100 * article.TOUT1 / article.Pnenn)));
                }
                else
                {
                    Configurator.SetIntValue(Parameters.Out0_LimitPout, (int)Math.Round((100 * article.TOUT1 * article.V_OUT / article.Pnenn)));
                }
            }
            if (RunTime)
            {
                //value is in h and sollte in 1/10 min sein, somit 100[_/h]/600[min/h] = 10[_/min] = 10/10 [10_/10min] 
                Configurator.SetIntValue(Parameters.Out0_LimitTotRuntime, (int)Math.Round(article.TOUT1 * 10 * 24));
            }

            #region SOut2
            int selAnalog = -1;

            //Result
            bool Total1 = false;
            bool combination1 = false;
            bool selExtAna = false;
            bool CurrPout1 = false;
            bool Vout1 = false;
            bool Pout1 = false;
            bool RunTime1 = false;
            bool VinOk1 = false;
            bool Ovp1 = false;
            bool Temp1 = false;
            bool AC1 = false;

            switch (article.SOUT2)
            {
                case Article.SOut2.UH:
                    Total1 = false;
                    combination1 = false;
                    Vout1 = true;
                    selExtAna = true;
                    break;
                case Article.SOut2.UL:
                    Total1 = true;
                    combination1 = true;
                    Vout1 = true;
                    selExtAna = true;
                    break;
                case Article.SOut2.IH:
                    Total1 = false;
                    combination1 = false;
                    Pout1 = true;
                    CurrPout1 = true;
                    selExtAna = true;
                    break;
                case Article.SOut2.IL:
                    Total1 = true;
                    combination1 = true;
                    Pout1 = true;
                    CurrPout1 = true;
                    selExtAna = true;
                    break;
                case Article.SOut2.PH:
                    Total1 = false;
                    combination1 = false;
                    Pout1 = true;
                    selExtAna = true;
                    break;
                case Article.SOut2.PL:
                    Total1 = true;
                    combination1 = true;
                    Pout1 = true;
                    selExtAna = true;
                    break;
                case Article.SOut2.CH:
                    Total1 = false;
                    combination1 = false;
                    RunTime1 = true;
                    selExtAna = true;
                    break;
                case Article.SOut2.CL:
                    Total1 = true;
                    combination1 = true;
                    RunTime1 = true;
                    selExtAna = true;
                    break;
                case Article.SOut2.AC:
                    Total1 = false;
                    combination1 = false;
                    VinOk1 = true;
                    selExtAna = true;
                    break;
                case Article.SOut2.OL:
                    Total1 = false;
                    combination1 = false;
                    Ovp1 = true;
                    selExtAna = true;
                    break;
                case Article.SOut2.OH:
                    Total1 = true;
                    combination1 = true;
                    Ovp1 = true;
                    selExtAna = true;
                    break;
                case Article.SOut2.TH:
                    Total1 = false;
                    combination1 = false;
                    Temp1 = true;
                    selExtAna = true;
                    break;
                case Article.SOut2.TL:
                    Total1 = true;
                    combination1 = true;
                    Temp1 = true;
                    selExtAna = true;
                    break;
                case Article.SOut2.LH:
                    Total1 = false;
                    combination1 = false;
                    AC1 = true;
                    break;
                case Article.SOut2.LL:
                    Total1 = true;
                    combination1 = true;
                    AC1 = true;
                    break;
                case Article.SOut2.IA:
                    selAnalog = 1;
                    break;
                case Article.SOut2.UA:
                    selAnalog = 0;
                    break;
                case Article.SOut2.PA:
                    selAnalog = 2;
                    break;
            }

            Int32 start = GetDefaultAnalogStartValue( selAnalog);
            Int32 end = GetDefaultAnalogEndValue(selAnalog);

            double gain = GetAnalogGain(selAnalog, start, end);
            double offset = GetAnalogOffset(selAnalog, gain, end);

            int AnalogGain = Convert.ToInt32(Math.Round(gain));
            int AnalogOffset = Convert.ToInt32(Math.Round(offset));

            Configurator.SetIntValue(Parameters.AnalogOffset, AnalogOffset);
            Configurator.SetIntValue(Parameters.AnalogGain, AnalogGain);


            Configurator.SetBoolValue(Parameters.Out1_Total, Total1);
            Configurator.SetBoolValue(Parameters.Out1_CombiEnable, combination1);

            Configurator.SetBoolValue(Parameters.Control, selExtAna);
            Configurator.SetBoolValue(Parameters.Out2PoutIoutUser, CurrPout1);

            Configurator.SetBoolValue(Parameters.Out1_Vout, Vout1);
            Configurator.SetBoolValue(Parameters.Out1_Pout, Pout1);
            Configurator.SetBoolValue(Parameters.Out1_RunTime, RunTime1);
            Configurator.SetBoolValue(Parameters.Out1_VinOk, VinOk1);
            Configurator.SetBoolValue(Parameters.Out1_Ovp, Ovp1);
            Configurator.SetBoolValue(Parameters.Out1_Temp, Temp1);
            Configurator.SetBoolValue(Parameters.Out1_AC3, AC1);

            if (selAnalog != -1)
            {
                Configurator.SetIntValue(Parameters.Routing, selAnalog);
                Configurator.SetIntValue(Parameters.Control, 0);
            }
            else
            {
                Configurator.SetIntValue(Parameters.Control, 1);
            }


            if (Vout1)
            {
                Configurator.SetIntValue(Parameters.Out1_LimitVout, (int)Math.Round((100 * article.TOUT2 / article.V_OUT)));
            }

            if (Pout1)
            {
                if (!CurrPout1)
                {
                    Configurator.SetIntValue(Parameters.Out1_LimitPout, (int)Math.Round((100 * article.TOUT2 / article.Pnenn)));
                }
                else
                {
                    Configurator.SetIntValue(Parameters.Out1_LimitPout, (int)Math.Round((100 * article.TOUT2 * article.V_OUT / article.Pnenn)));
                }
            }
            if (RunTime1)
            {
                //value is in h and sollte in 1/10 min sein, somit 100[_/h]/600[min/h] = 10[_/min] = 10/10 [10_/10min] 
                Configurator.SetIntValue(Parameters.Out1_LimitTotRuntime, (int)Math.Round(article.TOUT2 * 10 * 24));
            }
            #endregion
            #region SOut1314

            //Result
            bool Total2 = false;
            bool combination2 = false;
            bool CurrPout2 = false;
            bool Vout2 = false;
            bool Pout2 = false;
            bool RunTime2 = false;
            bool VinOk2 = false;
            bool Ovp2 = false;
            bool Temp2 = false;
            bool AC2 = false;

            switch (article.SOUT1314)
            {
                case Article.SOut1314.UH:
                    Vout2 = true;
                    break;
                case Article.SOut1314.UL:
                    Total2 = true;
                    combination2 = true;
                    Vout2 = true;
                    break;
                case Article.SOut1314.IH:
                    Pout2 = true;
                    CurrPout2 = true;
                    break;
                case Article.SOut1314.IL:
                    Total2 = true;
                    combination2 = true;
                    Pout2 = true;
                    CurrPout2 = true;
                    break;
                case Article.SOut1314.PH:
                    Pout2 = true;
                    break;
                case Article.SOut1314.PL:
                    Total2 = true;
                    combination2 = true;
                    Pout2 = true;
                    break;
                case Article.SOut1314.CH:
                    RunTime2 = true;
                    break;
                case Article.SOut1314.CL:
                    Total2 = true;
                    combination2 = true;
                    RunTime2 = true;
                    break;
                case Article.SOut1314.AC:
                    AC2 = true;
                    break;
                case Article.SOut1314.OL:
                    Ovp2 = true;
                    break;
                case Article.SOut1314.OH:
                    combination2 = true;
                    Total2 = true;
                    Ovp2 = true;
                    break;
                case Article.SOut1314.TH:
                    Temp2 = true;
                    break;
                case Article.SOut1314.TL:
                    Total2 = true;
                    combination2 = true;
                    Temp2 = true;
                    break;
                case Article.SOut1314.LH:
                    VinOk2 = true;
                    break;
                case Article.SOut1314.LL:
                    Total2 = true;
                    combination2 = true;
                    VinOk2 = true;
                    break;
            }

            Configurator.SetBoolValue(Parameters.Out2_Total, Total2);
            Configurator.SetBoolValue(Parameters.Out2_CombiEnable, combination2);
            Configurator.SetBoolValue(Parameters.Out3PoutIoutUser, CurrPout2);

            Configurator.SetBoolValue(Parameters.Out2_Vout, Vout2);
            Configurator.SetBoolValue(Parameters.Out2_Pout, Pout2);
            Configurator.SetBoolValue(Parameters.Out2_RunTime, RunTime2);
            Configurator.SetBoolValue(Parameters.Out2_VinOk, AC2);
            Configurator.SetBoolValue(Parameters.Out2_Ovp, Ovp2);
            Configurator.SetBoolValue(Parameters.Out2_Temp, Temp2);
            Configurator.SetBoolValue(Parameters.Out2_AC3, VinOk2);

            if (Vout2)
            {
                Configurator.SetIntValue(Parameters.Out2_LimitVout, (int)Math.Round((100 * article.TOUT1314 / article.V_OUT)));
            }
            if (Pout2)
            {
                if (!CurrPout2)
                {
                    Configurator.SetIntValue(Parameters.Out2_LimitPout, (int)Math.Round((100 * article.TOUT1314 / article.Pnenn)));
                }
                else
                {
                    Configurator.SetIntValue(Parameters.Out2_LimitPout, (int)Math.Round((100 * article.TOUT1314 * article.V_OUT / article.Pnenn)));
                }
            }
            if (RunTime2)
            {
                //value is in h and sollte in 1/10 min sein, somit 100[_/h]/600[min/h] = 10[_/min] = 10/10 [10_/10min] 
                Configurator.SetIntValue(Parameters.Out2_LimitTotRuntime, (int)Math.Round((article.TOUT1314 * 10 * 24)));
            }
            #endregion

            #region Characteristics

            Configurator.SetIntValue(Parameters.Mode, (int)article.OUT_CHAR);

            Configurator.SetBoolValue(Parameters.PowerBoost, article.S_BOOST);
            Configurator.SetBoolValue(Parameters.ExtraBoost, article.D_BOOST);
            Configurator.SetBoolValue(Parameters.Sfb, article.SFB);

            if (article.OUT_CHAR == Article.OutChar.F)
            {
                Configurator.SetIntValue(Parameters.FuseTriggerFactor, (Int32)Math.Round(100.0d * article.FM_CURR * article.V_OUT / article.Pnenn));


                if ((article.OUT_CHAR == Article.OutChar.F) && (!string.IsNullOrEmpty(article.conf.FM_TIME)))
                {
                    Int32 iFuseDelay = Convert.ToInt32(article.FM_TIME * 1000.0d);
                    Configurator.SetIntValue(Parameters.TFuseMax, iFuseDelay);
                }
            }
            else
            {
                Configurator.SetIntValue(Parameters.FuseTriggerFactor, 100);
                Configurator.SetIntValue(Parameters.TFuseMax, 100);
            }
            #endregion
        }

        #endregion

        public class UrlEventArgs : EventArgs
        {
            public enum ResultType
            {
                OK,
                ServerNotFound,
                UrlNotFound,
                GenericError
            }
            public ResultType ResponseType { get; set; }
            public string Url { get; set; }
        }
    }
}
