namespace Quint4ConfiguratorPcl.ViewModel {
    using Quint4Configurator.Properties;
    using Quint4Configurator.Tools;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;

    /// <summary>
    /// View-Model der Geraete Daten.
    /// </summary>
    public class DeviceDataViewModel : ViewModelBase {
        /// <summary>
        /// The main view model
        /// </summary>
        private MainViewModelBase mainViewModel;

        /// <summary>
        /// Defines if this view is visible.
        /// </summary>
        private bool visible;

        /// <summary>
        /// The error message.
        /// </summary>
        private string errorMessage;

        /// <summary>
        /// Die Device Mark.
        /// </summary>
        private string deviceMark;

        /// <summary>
        /// Die OEM Plus Kennung.
        /// </summary>
        private string kmat_OEMString;

        /// <summary>
        /// Die PLUS-Order-Nummer.
        /// </summary>
        private string kmat_OrderString;

        /// <summary>
        /// Zeige ob das Gerät KMAT unterstützt.
        /// </summary>
        private bool kmat_Enabled;

        /// <summary>
        /// Zeige ob die KMAT-Angaben sichtbar sind.
        /// </summary>
        private bool kmat_Visible;

        /// <summary>
        /// Die Anzahl der KMAT-Parameter.
        /// </summary>
        private int kmat_NoParams;

        /// <summary>
        /// Die Beschreibung des Geraetetyps.
        /// </summary>
        private string deviceDescription;

        /// <summary>
        /// The RevisionNumber.
        /// </summary>
        private string revisionNumber;

        /// <summary>
        /// Die Artikelnummer.
        /// </summary>
        private string partNumber;

        /// <summary>
        /// Die Artikelnummer zur Anzeige.
        /// </summary>
        private string displayPartNumber;

        /// <summary>
        /// The date code.
        /// </summary>
        private string dateCode;

        /// <summary>
        /// The production year from date code.
        /// </summary>
        private string dateCodeYear;

        /// <summary>
        /// The production week from date code.
        /// </summary>
        private string dateCodeWeek;

        /// <summary>
        /// Die Seriennummer des Geraetes.
        /// </summary>
        private string serialNumber;

        /// <summary>
        /// Die gesamte Betriebszeit.
        /// </summary>
        private string totalOperatingTime;

        /// <summary>
        /// Die letzte Betriebszeit.
        /// </summary>
        private string lastOperatingTime;

        /// <summary>
        /// Defines if the device is passwort protected.
        /// </summary>
        private bool passwordProtection;

        /// <summary>
        /// The old password.
        /// </summary>
        private string oldPassword;

        /// <summary>
        /// The change count.
        /// </summary>
        private int changeCount;

        /// <summary>
        /// The commit password.
        /// </summary>
        private string commitPassword;

        /// <summary>
        /// The password to display on the device.
        /// </summary>
        private string displayPassword;

        /// <summary>
        /// The text for the password button.
        /// </summary>
        private string buttonWPText;

        /// <summary>
        /// The text or the password info label.
        /// </summary>
        private string labelWPText;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDataViewModel"/> class.
        /// </summary>
        public DeviceDataViewModel() {
            // Commands.
            LeaveCommand = new RelayCommand(() => this.Leave());
            WriteProtectionCommand = new RelayCommand(() => this.SetProtection());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDataViewModel"/> class.
        /// </summary>
        /// <param name="mainViewModel">The main view model.</param>
        public DeviceDataViewModel(MainViewModelBase mainViewModel) {
            this.mainViewModel = mainViewModel;

            // Commands.
            LeaveCommand = new RelayCommand(() => this.Leave());
            WriteProtectionCommand = new RelayCommand(() => this.SetProtection());
        }

        /// <summary>
        /// Gets the leave command.
        /// </summary>
        /// <value>
        /// The leave command.
        /// </value>
        public ICommand LeaveCommand { get; private set; }

        /// <summary>
        /// Gets the write protection command.
        /// </summary>
        /// <value>
        /// Der Commmand to set the write protection.
        /// </value>
        public ICommand WriteProtectionCommand { get; private set; }

        public string SummaryLine {
            get {
                return string.Join(", ", Summary);
            }
        }

        public string SummaryText {
            get {
                return string.Join(Environment.NewLine, Summary);
            }
        }

        public string AppSummaryText
        {
            get
            {
                string deviceMark = "";

                if (!string.IsNullOrEmpty(this.DeviceMark))
                {
                    deviceMark = PCLRes.TXS_DeviceMark + ": " + this.DeviceMark;
                }

                return AppSummaryBuilder.Build(this.DeviceDescription, deviceMark);
            }
        }

        public List<string> Summary {
            get {
                List<string> summary = new List<string>();
                string line = string.Empty;

                line = PCLRes.TXS_Device + " : " + this.DeviceDescription;
                summary.Add(line);

                if (string.IsNullOrEmpty(this.DisplayPartNumber)) {
                    line = PCLRes.TXS_Partnumber + " : ----";
                }
                else {
                    line = PCLRes.TXS_Partnumber + " : " + this.DisplayPartNumber;
                }

                if (this.KMAT_Enabled) {
                    if (!string.IsNullOrEmpty(this.KMAT_OrderString)) {
                        int firstCharCode = Convert.ToInt16(this.KMAT_OrderString.ToCharArray()[0]);
                        if (firstCharCode != 255) {
                            line = PCLRes.TXS_Partnumber + " : " + this.KMAT_OrderString.Substring(0, 7);
                        }
                    }
                }

                summary.Add(line);

                if (string.IsNullOrEmpty(this.SerialNumber)) {
                    line = PCLRes.TXS_Seriennummer + " : ----";
                }
                else {
                    line = PCLRes.TXS_Seriennummer + " : " + this.SerialNumber;
                }

                summary.Add(line);

                if (string.IsNullOrEmpty(this.DateCodeYear) || string.IsNullOrEmpty(this.DateCodeWeek)) {
                    line = PCLRes.TXS_Datecode + " : ----";
                }
                else {
                    line = PCLRes.TXS_Datecode + " : " + this.DateCodeYear + this.DateCodeWeek;
                }

                summary.Add(line);

                if (!string.IsNullOrEmpty(this.DeviceMark)) {
                    string dm1 = string.Empty;
                    string dm2 = string.Empty;
                    if (this.DeviceMark.Length > 18) {
                        dm1 = this.DeviceMark.Substring(0, 18);
                        dm2 = this.DeviceMark.Substring(18, this.DeviceMark.Length - 18);
                        line = PCLRes.TXS_DeviceMark + " : " + dm1;
                        summary.Add(line);
                        summary.Add(dm2);
                    }
                    else {
                        line = PCLRes.TXS_DeviceMark + " : " + this.DeviceMark;
                        summary.Add(line);
                    }
                }

                if (string.IsNullOrEmpty(this.TotalOperatingTime) || Convert.ToDouble(this.TotalOperatingTime) == 0.0) {
                    line = PCLRes.TXS_TotalOperatingTime + " : ----";
                }
                else {
                    line = PCLRes.TXS_TotalOperatingTime + " : " + this.TotalOperatingTime + " " + PCLRes.TXT_HourAbbreviation;
                }

                summary.Add(line);

                if (string.IsNullOrEmpty(this.LastOperatingTime) || Convert.ToDouble(this.LastOperatingTime) == 0.0) {
                    line = PCLRes.TXS_LastOperatingTime + " : ----";
                }
                else {
                    line = PCLRes.TXS_LastOperatingTime + " : " + this.LastOperatingTime + " " + PCLRes.TXT_HourAbbreviation;
                }

                summary.Add(line);

                if (this.PasswordProtection) {
                    line = PCLRes.TXS_WritProtectionEnabled;
                }
                else {
                    line = PCLRes.TXS_WritProtectionDisabled;
                }

                summary.Add(line);

                return summary;
            }
        }

        private void DataChanged()
        {
            this.RaisePropertyChanged("Summary");
            this.RaisePropertyChanged("SummaryLine");
            this.RaisePropertyChanged("SummaryText");
            this.RaisePropertyChanged("AppSummaryText");
        }

        /// <summary>
        /// Gets or sets a value indicating whether this view is visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if visible; otherwise, <c>false</c>.
        /// </value>
        public bool Visible {
            get { return this.visible; }
            set { this.SetProperty(ref this.visible, value, "Visible"); }
        }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>
        /// The error message.
        /// </value>
        public string ErrorMessage {
            get {
                return this.errorMessage;
            }
            set {
                this.SetProperty(ref this.errorMessage, value, "ErrorMessage");
                this.DataChanged();
            }
        }

        private bool supportsAlternateVinSignalisation;
        public bool SupportsAlternateVinSignalisation
        {

            get { return this.supportsAlternateVinSignalisation; }
            set { this.supportsAlternateVinSignalisation = value; }
        }

        private bool  lockedAlternateVinSignalisation;
        public bool LockedAlternateVinSignalisation
        {

            get { return this.lockedAlternateVinSignalisation; }
            set { this.lockedAlternateVinSignalisation = value; }
        }

        /// <summary>
        /// Gets or sets the device mark.
        /// </summary>
        /// <value>
        /// The device mark.
        /// </value>
        public string DeviceMark {
            get {
                return this.deviceMark;
            }
            set {
                string error = string.Empty;

                if (!this.mainViewModel.ValidateDeviceMark(out error, value)) {
                    this.ErrorMessage = error;

                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(this.ErrorMessage);
                }

                mainViewModel.ErrorExist = false;
                this.ErrorMessage = "";

                this.SetProperty(ref this.deviceMark, value, "DeviceMark");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the kmat_ oem string.
        /// </summary>
        /// <value>
        /// The kmat_ oem string.
        /// </value>
        public string KMAT_OEMString {
            get {
                return kmat_OEMString;
            }
            set {
                this.SetProperty(ref this.kmat_OEMString, value, "KMAT_OEMString");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the kmat_ order string.
        /// </summary>
        /// <value>
        /// The kmat_ order string.
        /// </value>
        public string KMAT_OrderString {
            get {
                return kmat_OrderString;
            }
            set {
                if (string.IsNullOrEmpty(value)) {
                    this.KMAT_Enabled = false;
                }
                else {
                    this.KMAT_Enabled = true;
                }
                this.SetProperty(ref this.kmat_OrderString, value, "KMAT_OrderString");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the kmat service is enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if the kmat service is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool KMAT_Enabled {
            get {
                return kmat_Enabled;
            }
            set {
                this.SetProperty(ref this.kmat_Enabled, value, "KMAT_Enabled");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the kmat service is visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if the kmat service is visible; otherwise, <c>false</c>.
        /// </value>
        public bool KMAT_Visible {
            get {
                return kmat_Visible;
            }
            set {
                this.SetProperty(ref this.kmat_Visible, value, "KMAT_Visible");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the kmat_ no parameter.
        /// </summary>
        /// <value>
        /// The kmat_ no parameter.
        /// </value>
        public int KMAT_NoParams {
            get {
                return kmat_NoParams;
            }
            set {
                this.SetProperty(ref this.kmat_NoParams, value, "KMAT_NoParams");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the device description.
        /// </summary>
        /// <value>
        /// The device description.
        /// </value>
        public string DeviceDescription {
            get {
                return deviceDescription;
            }
            set {
                if (this.KMAT_Enabled) {
                    if (string.IsNullOrEmpty(this.KMAT_OEMString)) {
                        value = value + "/...";
                    }
                    else {
                        value = value + "/" + this.KMAT_OEMString;
                    }
                }

                this.SetProperty(ref this.deviceDescription, value, "DeviceDescription");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or Sets the revision number label.
        /// </summary>
        /// <value>
        /// The revision number label.
        /// </value>
        public string RevisionNumber {
            get { return revisionNumber; }
            set {
                this.SetProperty(ref this.revisionNumber, value, "RevisionNumber");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the device part number.
        /// </summary>
        /// <value>
        /// The device part number.
        /// </value>
        public string PartNumber {
            get { return partNumber; }
            set {
                this.SetProperty(ref this.partNumber, value, "PartNumber");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the device display part number.
        /// </summary>
        /// <value>
        /// The display part number.
        /// </value>
        public string DisplayPartNumber {
            get { return displayPartNumber; }
            set {
                this.SetProperty(ref this.displayPartNumber, value, "DisplayPartNumber");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the date code.
        /// </summary>
        /// <value>
        /// The date code.
        /// </value>
        public string DateCode {
            get { return dateCode; }
            set {
                this.SetProperty(ref this.dateCode, value, "DateCode");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the year from the date code.
        /// </summary>
        /// <value>
        /// The date codes year.
        /// </value>
        public string DateCodeYear {
            get { return dateCodeYear; }
            set {
                this.SetProperty(ref this.dateCodeYear, value, "DateCodeYear");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the week from the date code.
        /// </summary>
        /// <value>
        /// The date codes week.
        /// </value>
        public string DateCodeWeek {
            get { return dateCodeWeek; }
            set {
                this.SetProperty(ref this.dateCodeWeek, value, "DateCodeWeek");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the device serial number.
        /// </summary>
        /// <value>
        /// The device serial number.
        /// </value>
        public string SerialNumber {
            get { return serialNumber; }
            set {
                this.SetProperty(ref this.serialNumber, value, "SerialNumber");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the total operating time.
        /// </summary>
        /// <value>
        /// The total operating time.
        /// </value>
        public string TotalOperatingTime {
            get { return totalOperatingTime; }
            set {
                this.SetProperty(ref this.totalOperatingTime, value, "TotalOperatingTime");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the last operating time.
        /// </summary>
        /// <value>
        /// The last operating time.
        /// </value>
        public string LastOperatingTime {
            get { return lastOperatingTime; }
            set {
                this.SetProperty(ref this.lastOperatingTime, value, "LastOperatingTime");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the output current.
        /// </summary>
        /// <value>
        /// The output current.
        /// </value>
        public int outputCurrent {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the output voltage.
        /// </summary>
        /// <value>
        /// The output voltage.
        /// </value>
        public int outputVoltage {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the input voltage.
        /// </summary>
        /// <value>
        /// The input voltage.
        /// </value>
        public int inputVoltage {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the variants.
        /// </summary>
        /// <value>
        /// The variants.
        /// </value>
        public int variants {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the family.
        /// </summary>
        /// <value>
        /// The family.
        /// </value>
        public int family {
            get;
            set;
        }
        /// <summary>
        /// Sets the Checkbox to enable the password input.
        /// </summary>
        public bool PasswordProtection {
            get {
                return this.passwordProtection;
            }
            set {
                if (value) {
                    this.labelWPText = PCLRes.TXS_WritProtectionEnabled;
                    this.ButtonWPText = PCLRes.TXS_DisableProtection;
                    this.OldPasswordEnabled = true;
                    this.CommitPasswordEnabled = false;
                }
                else {
                    this.labelWPText = PCLRes.TXS_WritProtectionDisabled;
                    this.ButtonWPText = PCLRes.TXS_EnableProtection;
                    this.OldPassword = "";
                    this.CommitPassword = "";
                    this.OldPasswordEnabled = true;
                    this.CommitPasswordEnabled = true;
                }
                this.RaisePropertyChanged("ButtonWPText");
                this.RaisePropertyChanged("LabelWPText");
                this.RaisePropertyChanged("OldPasswordEnabled");
                this.RaisePropertyChanged("CommitPasswordEnabled");
                this.SetProperty(ref this.passwordProtection, value, "PasswordProtection");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the old password.
        /// </summary>
        /// <value>
        /// The old password.
        /// </value>
        public string OldPassword {
            get {
                return this.oldPassword;
            }
            set {
                if (!string.IsNullOrEmpty(value)) {
                    if (value.Length < 4) {
                        this.ErrorMessage = Quint4Configurator.Properties.PCLRes.TXT_PasswordLen;
                        mainViewModel.ErrorExist = true;
                        throw new ArgumentException(this.ErrorMessage);
                    }
                    else {
                        mainViewModel.ErrorExist = false;
                        this.ErrorMessage = "";
                    }
                }
                else {
                    mainViewModel.ErrorExist = false;
                    this.ErrorMessage = "";
                }
                this.SetProperty(ref this.oldPassword, value, "OldPassword");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the change count.
        /// </summary>
        /// <value>
        /// The change count.
        /// </value>
        private int ChangeCount {
            get {
                return this.changeCount;
            }
            set {
                this.SetProperty(ref this.changeCount, value, "ChangeCount");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Old password textbox is enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if <see cref="OldPasswordEnabled"/> is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool OldPasswordEnabled { get; set; }

        /// <summary>
        /// Gets or sets the commit password.
        /// </summary>
        /// <value>
        /// The commit password.
        /// </value>
        public string CommitPassword {
            get {
                return this.commitPassword;
            }
            set {
                this.SetProperty(ref this.commitPassword, value, "CommitPassword");
                this.DataChanged();
            }
        }
        /// <summary>
        /// Gets or sets the display password.
        /// </summary>
        /// <value>
        /// The display password.
        /// </value>

        public string DisplayPassword {
            get {
                return this.displayPassword;
            }
            set {
                if (!string.IsNullOrEmpty(value)) {
                    this.OldPassword = value;
                }
                this.SetProperty(ref this.displayPassword, value, "DisplayPassword");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Commit password textbox is enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [commit password enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool CommitPasswordEnabled { get; set; }

        /// <summary>
        /// Gets or sets the button WP text.
        /// </summary>
        /// <value>
        /// The button WP text.
        /// </value>
        public string ButtonWPText {
            get {
                return this.buttonWPText;
            }
            set {
                this.SetProperty(ref this.buttonWPText, value, "ButtonWPText");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the label WP text.
        /// </summary>
        /// <value>
        /// The label WP text.
        /// </value>
        public string LabelWPText {
            get {
                return this.labelWPText;
            }
            set {
                this.SetProperty(ref this.labelWPText, value, "LabelWPText");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Leaves this instance.
        /// </summary>
        private void Leave() {
            if (!this.mainViewModel.ErrorExist) {
                this.Visible = false;

                this.DisplayPassword = string.Empty;
                this.CommitPassword = string.Empty;

                mainViewModel.EvalDeviceDataView();
                mainViewModel.Greyed = false;
                mainViewModel.IsProjectLoaded = true;
            }

            mainViewModel.EvalDeviceDataView();
        }

        /// <summary>
        /// Sets the protection.
        /// </summary>
        private void SetProtection() {
            this.ErrorMessage = "";
            this.OldPassword = this.DisplayPassword;

            string old = this.OldPassword;
            string pwd = this.mainViewModel.DevicePassword;
            if (this.PasswordProtection) {
                if (!string.IsNullOrEmpty(this.OldPassword)) {
                    //Password muss 6 Zeichen lang sein (wenn 6 nicht erreicht, mit Leerzeichen auffüllen
                    if (old.Length < 6) {
                        old = old.PadRight(6, ' ');
                    }
                    //Password muss 6 Zeichen lang sein (wenn 6 nicht erreicht, mit Leerzeichen auffüllen
                    if (pwd.Length < 6) {
                        pwd = pwd.PadRight(6, ' ');
                    }

                    if (old == pwd) {
                        this.ChangeCount = this.ChangeCount + 1;
                        this.mainViewModel.clearPassword();
                        this.mainViewModel.PasswordProtectionCleared = true;
                        this.mainViewModel.PasswordShowChangeMsg = true;

                        this.PasswordProtection = false;
                        this.OldPassword = "";
                        this.DisplayPassword = "";
                        this.CommitPassword = "";
                        this.ErrorMessage = "";
                    }
                    else {
                        this.ErrorMessage = Quint4Configurator.Properties.PCLRes.TXT_PasswordWrong;
                        this.RaisePropertyChanged("ErrorMessage");
                    }
                }
                else {
                    this.ErrorMessage = Quint4Configurator.Properties.PCLRes.TXT_PasswordEnter;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
            else {
                if ((!string.IsNullOrEmpty(this.OldPassword)) && (!string.IsNullOrEmpty(this.CommitPassword))) {
                    if (this.OldPassword == this.CommitPassword) {
                        this.ErrorMessage = "";
                        this.mainViewModel.DevicePassword = this.CommitPassword;
                        this.CommitPassword = "";
                        this.DisplayPassword = "";
                        this.mainViewModel.PasswordProtectionSet = true;
                        this.PasswordProtection = true;
                        this.mainViewModel.PasswordShowChangeMsg = false;
                        this.mainViewModel.PasswordProtectionCleared = false;
                        this.mainViewModel.IsFactorySet = false;
                    }
                    else {
                        this.ErrorMessage = Quint4Configurator.Properties.PCLRes.TXT_PasswordNotEqual;
                        this.RaisePropertyChanged("ErrorMessage");
                    }
                }
                else {
                    this.ErrorMessage = Quint4Configurator.Properties.PCLRes.TXT_PasswordEnterCommit;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }
    }
}
