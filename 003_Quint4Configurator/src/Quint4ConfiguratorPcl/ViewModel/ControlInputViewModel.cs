namespace Quint4ConfiguratorPcl.ViewModel {
    using Quint4Configurator.Properties;
    using Quint4Configurator.Tools;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Input;

    public class ControlInputViewModel : ViewModelBase {
        /// <summary>
        /// The color for a disabled screen element
        /// </summary>
        private const string ShadowColor = "#99FFFFFF";
        private const string NormalColor = "#00FFFFFF";

        /// <summary>
        /// The main view model
        /// </summary>
        private MainViewModelBase mainViewModel;
        /// <summary>
        /// The selection list for the delay times.
        /// </summary>
        private List<string> timeSelectionList;
        /// <summary>
        /// The input for the ON delay (seconds).
        /// </summary>
        private string delayON;

        /// <summary>
        /// The input for the OFF delay (seconds).
        /// </summary>
        private string delayOFF;

        /// <summary>
        /// The index in the selection list (ON delay).
        /// </summary>
        private int selectedDelayONIndex;

        /// <summary>
        /// The index in the selection list (OFF delay).
        /// </summary>
        private int selectedDelayOFFIndex;

        /// <summary>
        /// defines if the switch enable for the textbox is active
        /// </summary>
        private bool delaySwitchActivated;

        /// <summary>
        /// Defines if this view is visible.
        /// </summary>
        private bool visible;

        /// <summary>
        /// The radio button state: PSU on while the control input is not connected to GND.
        /// </summary>
        private bool onPSUGNDOff;

        /// <summary>
        /// The radio button state: PSU on while the control input is connected to GND.
        /// </summary>
        private bool onPSUGNDOn;

        /// <summary>
        /// The control input-view is disabled
        /// </summary>
        private bool controlInputDisabled;

        /// <summary>
        /// Default-Value for switch ON
        /// </summary>
        private string switchOnDefault;

        /// <summary>
        /// Default-Value for switch OFF
        /// </summary>
        private string switchOffDefault;

        /// <summary>
        /// The shadow color of the inactive the radio button set.
        /// PSU Off in case of short circuit
        /// </summary>
        private string onPSUDisableColor;

        /// <summary>
        /// The shadow color of the inactive the radio button set.
        /// Selection of PSU ON
        /// </summary>
        private string onPSUGNDOnColor;

        /// <summary>
        /// The shadow color of the inactive the radio button set.
        /// Selection of PSU OFF
        /// </summary>
        private string onPSUGNDOffColor;

        /// <summary>
        /// The color of the headline
        /// </summary>
        private string headColor;

        /// <summary>
        /// The color if disabled
        /// </summary>
        private string disabledColor;

        /// <summary>
        /// The delay is enabled/disabled
        /// </summary>
        private bool delayEnabled;

        /// <summary>
        /// The error message.
        /// </summary>
        private string errorMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlInputViewModel"/> class.
        /// </summary>
        public ControlInputViewModel() {
            //// Commands.
            LeaveCommand = new RelayCommand(() => this.Leave());
            ControlInputDisabled = true;
            OnPSUGNDOff = false;
            OnPSUGNDOn = false;
            InitializeControls();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlInputViewModel"/> class.
        /// </summary>
        public ControlInputViewModel(MainViewModelBase mainViewModel) {
            //// Commands.
            LeaveCommand = new RelayCommand(() => this.Leave());
            this.mainViewModel = mainViewModel;
            ControlInputDisabled = true;
            OnPSUGNDOff = false;
            OnPSUGNDOn = false;
            InitializeControls();
        }

        /// <summary>
        /// Gets the leave command.
        /// </summary>
        /// <value>
        /// The leave command.
        /// </value>
        public ICommand LeaveCommand { get; private set; }

        /// <summary>
        /// Initializes the controls.
        /// </summary>
        private void InitializeControls() {
            TimeSelectionList = new List<string>();

            for (double time = 0.0; time < 12; time += 0.1) {
                var timeString = string.Format("{0:N1}", time);
                TimeSelectionList.Add(timeString);
            }
        }

        /// <summary>
        /// Gets or sets the time selection list.
        /// </summary>
        /// <value>
        /// The time selection list.
        /// </value>
        public List<string> TimeSelectionList {
            get {
                return this.timeSelectionList;
            }
            set {
                this.SetProperty(ref this.timeSelectionList, value, "TimeSelectionList");
            }
        }

        /// <summary>
        /// Gets or sets the delay on.
        /// </summary>
        /// <value>
        /// The delay on.
        /// </value>
        public string DelayON {
            get {
                return this.delayON;
            }
            set {
                string error = "";

                if (string.IsNullOrEmpty(value)) {
                    this.ErrorMessage = Quint4Configurator.Properties.PCLRes.TXS_ValueEmpty;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(this.ErrorMessage);
                }

                value = mainViewModel.CutDigits(value, 1);
                if (double.TryParse(value, out double number) && number < 0) {
                    value = 0.0.ToString();
                }

                if (!(mainViewModel.ValidateDoubleValue(out error, value, out value, 0.0.ToString(), 12.0.ToString()))) {
                    this.ErrorMessage = error;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(this.ErrorMessage);
                }

                if (!string.IsNullOrEmpty(value)) {
                    mainViewModel.ErrorExist = false;
                    this.ErrorMessage = "";
                    this.DataChanged();
                }

                this.SetProperty(ref this.delayON, value, "DelayON");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the delay off.
        /// </summary>
        /// <value>
        /// The delay off.
        /// </value>
        public string DelayOFF {
            get {
                return this.delayOFF;
            }
            set {
                string error = "";

                if (string.IsNullOrEmpty(value)) {
                    this.ErrorMessage = Quint4Configurator.Properties.PCLRes.TXS_ValueEmpty;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(this.ErrorMessage);
                }

                value = mainViewModel.CutDigits(value, 1);
                if (double.TryParse(value, out double number) && number < 0) {
                    value = 0.0.ToString();
                }

                if (!(mainViewModel.ValidateDoubleValue(out error, value, out value, 0.0.ToString(), 12.0.ToString()))) {
                    this.ErrorMessage = error;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(this.ErrorMessage);
                }

                if (!string.IsNullOrEmpty(value)) {
                    mainViewModel.ErrorExist = false;
                    this.ErrorMessage = "";
                    this.DataChanged();
                }

                this.SetProperty(ref this.delayOFF, value, "DelayOFF");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Updates the double value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="target">The target.</param>
        private void UpdateDoubleValue(string value, double minValue, double maxValue, ref string target) {
            string error = string.Empty;

            string sMinValue = minValue.ToString(CultureInfo.CurrentCulture);
            string sMaxValue = maxValue.ToString(CultureInfo.CurrentCulture);

            if (mainViewModel.ValidateDoubleValue(out error, value, out value, sMinValue, sMaxValue)) {
                this.SetProperty(ref target, value, "UpdateDoubleValue");
                this.ErrorMessage = string.Empty;
                mainViewModel.ErrorExist = false;
                this.DataChanged();
            }
            else {
                this.ErrorMessage = error;
                mainViewModel.ErrorExist = true;
                throw new ArgumentException(this.ErrorMessage);
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected delay on.
        /// </summary>
        /// <value>
        /// The index of the selected delay on.
        /// </value>
        public int SelectedDelayONIndex {
            get {
                return this.selectedDelayONIndex;
            }
            set {
                this.SetProperty(ref this.selectedDelayONIndex, value, "SelectedDelayONIndex");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected delay off.
        /// </summary>
        /// <value>
        /// The index of the selected delay off.
        /// </value>
        public int SelectedDelayOFFIndex {
            get {
                return this.selectedDelayOFFIndex;
            }
            set {
                this.SetProperty(ref this.selectedDelayOFFIndex, value, "SelectedDelayOFFIndex");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the delay switch activated.
        /// </summary>
        /// <value>
        /// The delay switch activated.
        /// </value>
        public bool DelaySwitchActivated {
            get { return this.delaySwitchActivated; }
            set {
                this.SetProperty(ref this.delaySwitchActivated, value, "DelaySwitchActivated");
                this.DataChanged();
            }
        }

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

        public List<string> Summary {
            get {
                List<string> summary = new List<string>();

                if (this.onPSUGNDOn)
                {
                    summary.Add(PCLRes.TXS_PSUOnGND);
                }

                if (this.onPSUGNDOff)
                {
                    summary.Add(PCLRes.TXS_PSUOnNotGND);
                }

                double don = Convert.ToDouble(this.DelayON);
                double doff = Convert.ToDouble(this.DelayOFF);

                if (don != 0.1)
                {
                    summary.Add(PCLRes.TXS_DelayOn + " : " + this.DelayON + " s");
                }

                if (doff != 0.1)
                {
                    summary.Add(PCLRes.TXS_DelayOff + " : " + this.DelayOFF + " s");
                }

                return summary;
            }
        }

        public string AppSummaryText
        {
            get
            {
                string lineIn = this.CreateLineInputStatus();
                string lineDly = this.CreateLineDelayOnOff();
                return AppSummaryBuilder.Build(lineIn, lineDly);
            }
        }

        private string CreateLineInputStatus()
        {
            if (this.onPSUGNDOn)
            {
                return PCLRes.TXS_PsuOnIfClosed;
            }

            return PCLRes.TXS_PsuOnIfOpened;
        }

        private string CreateLineDelayOnOff()
        {
            List<string> delayOnOff = new List<string>();

            if (!string.IsNullOrWhiteSpace(this.DelayON))
            {
                if (this.DelayON != 0.1.ToString("F1", CultureInfo.CurrentCulture))
                {
                    delayOnOff.Add(string.Format(PCLRes.TXS_SummaryDelayOn + " = {0} {1}", this.DelayON, "s"));
                }
            }

            if (!string.IsNullOrWhiteSpace(this.DelayOFF))
            {
                if (this.DelayOFF != 0.1.ToString("F1", CultureInfo.CurrentCulture))
                {
                    delayOnOff.Add(string.Format(PCLRes.TXS_SummaryDelayOff + " = {0} {1}", this.DelayOFF, "s"));
                }
            }

            return string.Join("; ", delayOnOff);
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
        /// Gets or sets a value indicating whether the PSU is on while the control input is not connected to GND.
        /// </summary>
        /// <value>
        ///   <c>true</c> if selected; otherwise, <c>false</c>.
        /// </value>
        public bool OnPSUGNDOff
        {
            get { return this.onPSUGNDOff; }
            set
            {
                if (value == true)
                {
                    this.OnPSUGNDOffColor = NormalColor;
                    this.DelayEnabled = true;
                    this.HeadColor = NormalColor;
                }
                else
                {
                    this.OnPSUGNDOffColor = ControlInputViewModel.ShadowColor;
                    this.DisabledColor = ControlInputViewModel.ShadowColor;
                }

                this.SetProperty(ref this.onPSUGNDOff, value, "OnPSUGNDOff");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the PSU is on while the control input is connected to GND.
        /// </summary>
        /// <value>
        ///   <c>true</c> if selected; otherwise, <c>false</c>.
        /// </value>
        public bool OnPSUGNDOn
        {
            get { return this.onPSUGNDOn; }
            set
            {
                if (value == true)
                {
                    this.OnPSUGNDOnColor = NormalColor;
                    this.DelayEnabled = true;
                    this.HeadColor = NormalColor;
                }
                else
                {
                    this.OnPSUGNDOnColor = ControlInputViewModel.ShadowColor;
                    this.DisabledColor = ControlInputViewModel.ShadowColor;
                }

                this.SetProperty(ref this.onPSUGNDOn, value, "OnPSUGNDOn");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control input is disabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the control input is disabled; otherwise, <c>false</c>.
        /// </value>
        public bool ControlInputDisabled
        {
            get { return this.controlInputDisabled; }
            set
            {
                if (value == true)
                {
                    this.DisabledColor = NormalColor;
                    this.HeadColor = ControlInputViewModel.ShadowColor;
                    this.OnPSUGNDOnColor = ControlInputViewModel.ShadowColor;
                    this.OnPSUGNDOffColor = ControlInputViewModel.ShadowColor;
                    this.DelayEnabled = false;
                }
                else
                {
                    this.DisabledColor = ControlInputViewModel.ShadowColor;
                    this.DelayEnabled = true;
                }

                this.SetProperty(ref this.controlInputDisabled, value, "ControlInputDisabled");
                this.DataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the default switch on value.
        /// </summary>
        /// <value>
        /// The default switch on.
        /// </value>
        public string SwitchOnDefault {
            get {
                return this.switchOnDefault;
            }
            set {
                this.SetProperty(ref this.switchOnDefault, value, "SwitchOnDefault");
            }
        }

        /// <summary>
        /// Gets or sets the switch off default value.
        /// </summary>
        /// <value>
        /// The switch off default.
        /// </value>
        public string SwitchOffDefault {
            get {
                return this.switchOffDefault;
            }
            set {
                this.SetProperty(ref this.switchOffDefault, value, "SwitchOffDefault");
            }
        }

        /// <summary>
        /// Gets or sets the color of the PSUDisable.
        /// </summary>
        /// <value>
        /// The color of the PSUDisable.
        /// </value>
        public string OnPSUDisableColor {
            get {
                return onPSUDisableColor;
            }
            set {
                this.SetProperty(ref this.onPSUDisableColor, value, "OnPSUDisableColor");
            }
        }

        /// <summary>
        /// Gets or sets the color of the PSUGND on.
        /// </summary>
        /// <value>
        /// The color of the PSUGND on.
        /// </value>
        public string OnPSUGNDOnColor {
            get {
                return onPSUGNDOnColor;
            }
            set {
                this.SetProperty(ref this.onPSUGNDOnColor, value, "OnPSUGNDOnColor");
            }
        }

        /// <summary>
        /// Gets or sets the color of the PSUGND off.
        /// </summary>
        /// <value>
        /// The color of the PSUGND off.
        /// </value>
        public string OnPSUGNDOffColor {
            get {
                return onPSUGNDOffColor;
            }
            set {
                this.SetProperty(ref this.onPSUGNDOffColor, value, "OnPSUGNDOffColor");
            }
        }

        /// <summary>
        /// Gets or sets the color of the head.
        /// </summary>
        /// <value>
        /// The color of the head.
        /// </value>
        public string HeadColor {
            get {
                return headColor;
            }
            set {
                this.SetProperty(ref this.headColor, value, "HeadColor");
            }
        }

        /// <summary>
        /// Gets or sets the color of the disabled elements.
        /// </summary>
        /// <value>
        /// The color of the disabled elements.
        /// </value>
        public string DisabledColor {
            get {
                return disabledColor;
            }
            set {
                this.SetProperty(ref this.disabledColor, value, "DisabledColor");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the delay textboxes are enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if the delay textboxes are enabled; otherwise, <c>false</c>.
        /// </value>
        public bool DelayEnabled {
            get {
                return this.delayEnabled;
            }
            set {
                this.SetProperty(ref this.delayEnabled, value, "DelayEnabled");
            }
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

        /// <summary>
        /// Leaves this instance.
        /// </summary>
        private void Leave() {
            if (!mainViewModel.ErrorExist) {
                this.Visible = false;
                mainViewModel.EvalControlInputView();

                mainViewModel.Greyed = false;
                mainViewModel.IsProjectLoaded = true;
            }
        }

        private void DataChanged()
        {
            this.RaisePropertyChanged("Summary");
            this.RaisePropertyChanged("SummaryLine");
            this.RaisePropertyChanged("SummaryText");
            this.RaisePropertyChanged("AppSummaryText");
        }
    }
}
