/*
 * Builds the device list for manual configuration and loads a device's stored configuration when
 * the user picks a row. RefreshList fetches every device description, turns each into a DeviceType
 * display row and keeps only the rows whose Variant matches the argument; the selection page calls
 * it with "ACDC" or "DCDC" before showing this page. Setting SelectedDevice to a row that has a
 * part number clears the main view model's settings and loads that part's configuration into its
 * Configurator. It then copies the configuration into the view model and resets the main window's
 * buttons, message, error flag and traffic light. All shared state lives in the MainViewModelBase
 * passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Quint4Configurator.Model;
using Quint4Configurator.Services;
using Quint4Configurator.Properties;
using Quint4Configurator.Tools;

namespace Quint4ConfiguratorPcl.ViewModel
{
    public class ConfigPageViewModel : ViewModelBase
    {
        #region Variable
        /// <summary>
        /// Shared main view model whose flags and configurator this page drives; the parameterless
        /// constructor leaves it null.
        /// </summary>
        private MainViewModelBase mainViewModel;
        /// <summary>
        /// Each manager is built with a FileHelper given null; the description manager feeds
        /// RefreshList and the configuration manager loads a part's settings in SelectedDevice.
        /// </summary>
        private DeviceDescriptionManager deviceDescriptionManager = new DeviceDescriptionManager(new FileHelper(null));
        private ConfigurationManager configurationManager = new ConfigurationManager(new FileHelper(null));
        /// <summary>
        /// Full, unfiltered result of the last GetAllDeviceDescriptions call; DeviceList holds only
        /// the rows that passed the variant filter.
        /// </summary>
        private IList<DeviceDescription> DeviceDescriptions;
        private List<DeviceType> deviceList;
        private int _SelIndex;
        private DeviceType _selectedDevice;
        private bool visible;
        #endregion Variable

        #region ConstructorAndDestructor
        /// <summary>
        /// Initializes a new ConfigPageViewModel instance.
        /// </summary>
        public ConfigPageViewModel()
        {
            LeaveCommand = new RelayCommand(() => this.Leave());
            this.InitControls();
        }

        /// <summary>
        /// Clears Disabled and Greyed on the main view model after the list is built, so the main
        /// window starts active.
        /// </summary>
        public ConfigPageViewModel(MainViewModelBase mainViewModel)
        {
            this.mainViewModel = mainViewModel;
            LeaveCommand = new RelayCommand(() => this.Leave());
            this.InitControls();
            this.mainViewModel.Disabled = false;
            this.mainViewModel.Greyed = false;
        }

        #endregion ConstructorAndDestructor

        #region ViewModelCommands
        public ICommand LeaveCommand
        {
            get;
            private set;
        }

        public List<DeviceType> DeviceList
        {
            get
            {
                return this.deviceList;
            }

            set
            {
                SetProperty(
                    ref this.deviceList,
                    value,
                    "DeviceList");
            }
        }

        /// <summary>
        /// Reloads all descriptions and rebuilds DeviceList for one variant. Example: a description
        /// with a 4-character Type, Variant "ACDC", Phase 1, Voltage 24 and Current 10, with
        /// argument "ACDC", becomes a row whose Type carries 22 trailing spaces and whose
        /// Description reads 1, the phase text, 24, the volt text, 10, the ampere text. With
        /// argument "DCDC" the same row is built but not added.
        /// </summary>
        public void RefreshList(string Variant)
        {
            this.DeviceDescriptions = this.deviceDescriptionManager.GetAllDeviceDescriptions();

            //An dieser Stelle kann eine eventuelle Selektion ausgelöst werden

            this.SelectedDevice = new DeviceType();
            this.DeviceList = new List<DeviceType>();
            foreach (var item in this.DeviceDescriptions)
            {
                DeviceType devLine = new DeviceType();
                // PadRight fills with spaces up to 26 characters; a Type that is already 26
                // characters or longer is kept as it is, not cut.
                devLine.Type = item.Type.PadRight(26, ' ');
                devLine.Variant = item.Variant;
                devLine.PartNo = item.PartNumber;
                devLine.Description = item.Phase + " " + PCLRes.TXT_Phase + ", " + item.Voltage + " " + PCLRes.TXT_Volt + ", " + item.Current + " " + PCLRes.TXT_Ampere;
                // Every description is converted, but only rows whose Variant is exactly equal to
                // the argument, case-sensitive, reach the list.
                if (devLine.Variant == Variant)
                {
                    this.DeviceList.Add(devLine);
                }
            }

            // -1 clears the selected index after the rebuild.
            this.SelIndex = -1;
        }

        /// <summary>
        /// Initiliasierung aller Controls
        /// </summary>
        private void InitControls()
        {
            // Starts with the "ACDC" rows so the page has content before any variant is chosen.
            this.RefreshList("ACDC");
        }

        public int SelIndex
        {
            get
            {
                return this._SelIndex;
            }

            set
            {
                SetProperty(
                    ref this._SelIndex,
                    value,
                    "SelIndex");
            }
        }

        public DeviceType SelectedDevice
        {
            get
            {
                return this._selectedDevice;
            }

            set
            {
                // The raw value, null included, is stored first; null is then replaced only in the
                // local copy, so the getter can still return null while the checks below have an
                // object to test.
                this._selectedDevice = value;

                if (value == null)
                {
                    value = new DeviceType();
                }

                // Only a row with a part number triggers loading; the empty row from RefreshList
                // or a null selection goes straight to the notification. ClearKMATSettings runs
                // first so the load starts from cleared settings, and CopyFromModelToViewModel
                // must follow the load so the view model shows the loaded Configurator.
                if (value.PartNo != null)
                {
                    this.mainViewModel.ClearKMATSettings();
                    this.configurationManager.LoadDeviceConfiguration(value.PartNo, this.mainViewModel.Configurator);
                    this.mainViewModel.CopyFromModelToViewModel();

                    // Hides this page; its Visible setter already clears Greyed, and the lines
                    // below reset the rest of the main window's state.
                    this.Visible = false;
                    this.mainViewModel.Greyed = false;
                    this.mainViewModel.Whited = false;
                    this.mainViewModel.Disabled = false;
                    //Write Button enabled
                    this.mainViewModel.EnableWrite = true;

                    this.mainViewModel.IsProjectLoaded = true;
                    //Read-/Writebutton visible
                    this.mainViewModel.VisibleRead = true;
                    this.mainViewModel.VisibleWrite = true;
                    //Message DeviceSelection leeren
                    this.mainViewModel.Message = "";
                    //Error zurücksetzen
                    this.mainViewModel.ErrorExist = false;
                    //Ampel zurücksetzen
                    this.mainViewModel.TrafficLights = TrafficLight.Grey;
                }

                // Raised on every assignment, whether or not the value changed.
                RaisePropertyChanged("SelectedDevice");
            }
        }

        /// <summary>
        /// Display row for the device list: Type is padded to 26 characters, Variant decides the
        /// filtering, PartNo is the key passed to LoadDeviceConfiguration, and Description is a
        /// readable phase/voltage/current line.
        /// </summary>
        public class DeviceType
        {
            public string Type
            {
                get;
                set;
            }

            public string Variant
            {
                get;
                set;
            }

            public string Description
            {
                get;
                set;
            }

            public string PartNo
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Simple pair of Name and ArtNo strings.
        /// </summary>
        public class Product
        {
            public string Name
            {
                get;
                set;
            }

            public string ArtNo
            {
                get;
                set;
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
                // Showing the page sets Whited, Greyed and Enabled on the main view model; hiding
                // it clears only Greyed, so Whited and Enabled keep whatever value they had.
                if (value == true)
                {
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
        #endregion ViewModelCommands

        #region Commands
        private void Leave()
        {
            // Returns to the device-type selection unless the main view model reports an error, in
            // which case this page stays open.
            if (!this.mainViewModel.ErrorExist)
            {
                //Zurück Auswahl
                this.Visible = false;
                //Geräteauswahl aktivieren
                this.mainViewModel.SelectDevice.Visible = true;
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

    }//End of class ConfigPageViewModel

}
