/*
 * A view model for choosing how the device limits its output (UI characteristic, hiccup or fuse
 * mode) together with three boost options, and for turning those choices into summary text. Each
 * mode setter, when set true, turns boosts on or off, locks some of them and records the matching
 * Characteristic. Each boost setter then applies the coupling rules of whichever mode is active.
 * Fuse and timing values are range-checked through the main view model, which also holds the
 * shared error flag. Almost every change raises DataChanged so that the computed summary
 * properties are read again.
 */
using Quint4Configurator.Properties;
using Quint4Configurator.Tools;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;

namespace Quint4ConfiguratorPcl.ViewModel
{
    public class CharacteristicViewModel : ViewModelBase
    {
        #region Properties and member variables  

        /// <summary>
        /// Main view model that supplies validation, number trimming, absolute current, output
        /// voltage and the signalisation view; only the second constructor sets it.
        /// </summary>
        MainViewModelBase mainViewModel;

        /// <summary>
        /// Assigns only LeaveCommand, leaves mainViewModel unset, and leaves UICharCommand,
        /// HiccupCommand and FuseCommand null.
        /// </summary>
        public CharacteristicViewModel()
        {
           this.LeaveCommand = new RelayCommand(() => Leave());
        }

        public CharacteristicViewModel(MainViewModelBase mainViewModel)
        {
            this.mainViewModel = mainViewModel;
            this.LeaveCommand = new RelayCommand(() => Leave());
            // All three mode commands go through LimitationTypeSelected, so a button press and a
            // list selection take the same path.
            this.UICharCommand = new RelayCommand(() => UICharMode());
            this.HiccupCommand = new RelayCommand(() => HiccupMode());
            this.FuseCommand = new RelayCommand(() => FuseMode());
        }

        string _errorMessage = "";
        public string ErrorMessage
        {
            get { return this._errorMessage; }
            set
            {
                // The summaries can show an error-related state, so they are announced again after
                // every message change.
                SetProperty(ref _errorMessage, value, nameof(ErrorMessage));
                DataChanged();
            }
        }

        public ICommand UICharCommand { get; private set; }
        public ICommand HiccupCommand { get; private set; }
        public ICommand FuseCommand { get; private set; }

        // Properties for summary //

        public string SummaryLine
        {
            // Recomputes Summary on each read and joins its entries with ", ".
            get { return String.Join(", ", Summary); }
        }

        public string SummaryText
        {
            // Same entries as SummaryLine, one per line.
            get { return String.Join(Environment.NewLine, Summary); }
        }

        public List<String> Summary
        {
            get
            {
                // Built fresh on every read from the mode flags and boost flags; nothing is
                // cached, so DataChanged must be raised for bindings to see a change.
                List<String> summary = new List<String>();


                // Mode flags are checked in the order UI, fuse, hiccup, and the first flag that is
                // true wins; if none is set the line reads as unknown.
                if (UiCharacteristicsEnabled)
                {
                    summary.Add(PCLRes.TXS_Mode + " : " + PCLRes.TXS_UICharacteristics);
                }
                else if (FusemodeEnabled)
                {
                    summary.Add(PCLRes.TXS_Mode + " : " + PCLRes.TXS_Fusemode);
                    string tempLine;
                    tempLine = PCLRes.TXS_FuseModeDelay + " " + DelayTime + " s";
                    summary.Add(tempLine);
                    tempLine = PCLRes.TXS_FuseModeCurrent + " " + FuseCurrentPercent + " %";
                    summary.Add(tempLine);
                }
                else if (HicupEnabled)
                {
                    summary.Add(PCLRes.TXS_Mode + " : " + PCLRes.TXS_Hiccup);
                }
                else
                {
                    summary.Add(PCLRes.TXS_Mode + " : " + PCLRes.TXS_Unknown);
                }


                // Boost lines follow the mode lines in the fixed order static, dynamic, SFB, and
                // only the boosts that are on are listed.
                if (StaticBoost)
                {
                    summary.Add(PCLRes.TXS_StaticBoostActivated);
                }
                if (DynamicBoost)
                {
                    summary.Add(PCLRes.TXS_DynamicBoostActivated);
                }
                if (SfbBoost)
                {
                    summary.Add(PCLRes.TXS_SFBBoostActivated);
                }

                return summary;
            }
        }

        /// <summary>
        /// Returns a single, uniform line of info.
        /// </summary>
        public string AppSummaryText
        {
            get
            {
                // Unlike Summary, this line is chosen from the Characteristic enum and not from
                // the mode flags.
                string lineCharacteristic = CreateLineCharacteristic(Characteristic);
                string lineBoost = CreateLineBoostParameters();
                return AppSummaryBuilder.Build(lineCharacteristic, lineBoost);
            }
        }



        #region creating line in app summary



        /// <summary>
        /// Considers which characteristic is active.
        /// </summary>
        /// <param name="chosenCharacteristic"></param>
        /// <returns></returns>
        private string CreateLineCharacteristic(Characteristic chosenCharacteristic)
        {
            // FuseModeVoltage has no case here and falls to the unknown text.
            switch (chosenCharacteristic)
            {
                case Characteristic.UICharacteristic:
                    return PCLRes.TXS_SummaryUICharacteristic;

                case Characteristic.FuseModel:
                    return CreateLinesFuseMode();

                case Characteristic.Hicup:
                    return PCLRes.TXS_SummaryHiccup;

                default:
                    return PCLRes.TXS_SummaryUnknownCharacteristic;
            }
        }


        /// <summary>
        /// Create the lines for the fuse mode.
        /// Possible are up to three text elements
        /// that describe the setup.
        /// </summary>
        /// <returns></returns>
        private string CreateLinesFuseMode()
        {
            #region Erstellen der Summen-Zeile 1 des Fusemodes

            // Heading line for fuse mode; the parameter line is added below it only when it has
            // content.
            string lineFuseMode = PCLRes.TXS_SummaryFuseMode;
            string lineFuseParameters = CreateLineFuseParameters();

            // When both fuse parameters equal their defaults, the joined parameter text is empty
            // and only the heading is returned.
            if (string.IsNullOrEmpty(lineFuseParameters))
            {
                return lineFuseMode;
            }

            List<string> myBuffer = new List<string>();
            myBuffer.Add(lineFuseMode);
            myBuffer.Add(lineFuseParameters);
            // Example: the heading plus "Delay = 0.5 s" gives two lines separated by
            // Environment.NewLine.
            return String.Join(Environment.NewLine, myBuffer);


            #endregion

        }


        /// <summary>
        /// Creates the line that contains fuse mode parameters.
        /// </summary>
        /// <returns></returns>
        private string CreateLineFuseParameters()
        {
            List<string> myBuffer = new List<string>();


            // A null or empty DelayTime adds nothing.
            if (!string.IsNullOrEmpty(DelayTime))
            {
                // Skip this if DelayTime is equal to the default value
                string default_delayTime = 0.1.ToString("F1", CultureInfo.CurrentCulture);

                // The comparison is an exact string match against "0.1" in the current culture, or
                // "0,1" where the comma is the decimal separator, so "0.10" is not treated as the
                // default.
                if (string.Equals(DelayTime, default_delayTime) == false)
                {
                    // Example: DelayTime "0.5" adds the delay label followed by " = 0.5 s".
                    myBuffer.Add(string.Format(PCLRes.TXS_SummaryDelayTime + " = {0} {1}", DelayTime, "s"));
                }
            }

            // A null or empty FuseCurrentPercent adds nothing.
            if (!string.IsNullOrEmpty(FuseCurrentPercent))
            {
                // Skip this if FuseCurrentPercent is equal to the default value
                string default_fuseCurrentPercent = 100.ToString();

                // Only the exact text "100" counts as the default; "80" adds the current label
                // followed by " = 80 %".
                if (string.Equals(FuseCurrentPercent, default_fuseCurrentPercent) == false)
                { myBuffer.Add(string.Format(PCLRes.TXS_SummaryCurrent + " = {0} {1}", FuseCurrentPercent, "%")); }
            }

            // Example: both values non-default give "<delay part>, <current part>", and the result
            // is then passed through ToUpperFirst.
            return String.Join(", ", myBuffer).ToUpperFirst();
        }

        #endregion


        /// <summary>
        /// Lists the active boosts in the order static, dynamic, selective fuses; if no boost is on
        /// the joined text is empty.
        /// </summary>
        private string CreateLineBoostParameters()
        {
            List<string> lines = new List<string>();

            if (StaticBoost)
            {
                lines.Add(PCLRes.TXS_SummaryStaticBoost);
            }

            if (DynamicBoost)
            {
                lines.Add(PCLRes.TXS_SummaryDynamicBoost);
            }

            if (SfbBoost)
            {
                lines.Add(PCLRes.TXS_SummarySelectiveFuses);
            }

            // Create uniform line 
            return String.Join(", ", lines).ToUpperFirst();
        }

        /// <summary>
        /// The summary properties have no backing fields, so this is the only way their bindings
        /// learn that an input behind them changed.
        /// </summary>
        void DataChanged()
        {
            // Notiy UI of new values that can be displayed
            RaisePropertyChanged("Summary");
            RaisePropertyChanged("SummaryLine");
            RaisePropertyChanged(nameof(SummaryText));
            RaisePropertyChanged(nameof(AppSummaryText));
        }

        public double VoltageNFC
        {
            get { return Convert.ToDouble(mainViewModel.OutputVoltage.OutputVoltageNFC); }
            set { SetProperty(ref voltageNFC, value, nameof(VoltageNFC)); }
        }
        double voltageNFC;

        public double Current
        {
            get { return current; }
            set { SetProperty(ref current, value, nameof(Current)); }
        }
        double current;

        public Characteristic Characteristic
        {
            get { return characteristic; }
            set
            {
                // AppSummaryText depends on Characteristic, hence the DataChanged call after
                // storing it.
                SetProperty(ref characteristic, value, nameof(Characteristic));
                DataChanged();
            }
        }
        Characteristic characteristic;

        /// <summary>
        /// Never assigned in the code shown; the private setter keeps outside code from changing
        /// it.
        /// </summary>
        public string CharacteristicImage { get; private set; }

        public bool Visible
        {
            get { return visible; }
            set { SetProperty(ref visible, value, nameof(Visible)); }
        }
        bool visible;


        public string LimitationTypeSelected
        {
            get
            {
                // Checked in the order UI, hiccup, fuse, which differs from the fuse-first order
                // in Summary; with no flag set the result is an empty string.
                string LimitationType = "";
                if (UiCharacteristicsEnabled == true)
                    LimitationType = PCLRes.TXS_UICharacteristics;
                else if (HicupEnabled == true)
                    LimitationType = PCLRes.TXS_Hiccup;
                else if (FusemodeEnabled == true)
                    LimitationType = PCLRes.TXS_Fusemode;

                return LimitationType;
            }
            set
            {
                // The value is compared with the localized resource strings, so it must be the
                // exact text offered by LimitationTypeList.
                if (value == PCLRes.TXS_UICharacteristics)
                {
                    // Only the flag set to true runs its side effects (boosts, locks,
                    // Characteristic); the flags set to false only update their Disabled mirror.
                    UiCharacteristicsEnabled = true;
                    HicupEnabled = false;
                    FusemodeEnabled = false;
                }
                else if (value == PCLRes.TXS_Hiccup)
                {
                    UiCharacteristicsEnabled = false;
                    HicupEnabled = true;
                    FusemodeEnabled = false;
                }
                else if (value == PCLRes.TXS_Fusemode)
                {
                    UiCharacteristicsEnabled = false;
                    HicupEnabled = false;
                    FusemodeEnabled = true;
                }
                // Raised even when the value matched no option, in which case no flag changed.
                RaisePropertyChanged("LimitationTypeSelected");
            }
        }

        public IList<string> LimitationTypeList
        {
            get
            {
                // A new list on every read, in the same order as the three mode commands.
                List<string> limitationType = new List<string>();
                limitationType.Add(PCLRes.TXS_UICharacteristics);
                limitationType.Add(PCLRes.TXS_Hiccup);
                limitationType.Add(PCLRes.TXS_Fusemode);
                return limitationType;
            }
        }


        public bool UiCharacteristicsEnabled
        {
            get { return uiCharacteristicsEnabled; }
            set
            {
                // All work below runs before the field itself is stored, so nested boost setters
                // still see the previous mode flag and apply that mode's rules, not the UI rules.
                if (value == true)
                {
                    // UI characteristic unlocks all three boosts, switches all of them on and
                    // hides the fuse controls.
                    FusemodeControlsEnabled = false;
                    StaticBoostDisable = false;
                    DynamicBoostDisable = false;
                    SfbBoostDisable = false;

                    SfbBoost = true;
                    StaticBoost = true;
                    DynamicBoost = true;
					
                    Characteristic = Characteristic.UICharacteristic;
                }

                // Setting false only updates the mirror and the field; boosts, locks and
                // Characteristic keep whatever they were.
                UiCharacteristicsDisabled = !value;  // Negation: yes or no
                SetProperty(ref uiCharacteristicsEnabled, value, nameof(UiCharacteristicsEnabled));
                DataChanged();
            }
        }
        bool uiCharacteristicsEnabled;

        public bool UiCharacteristicsDisabled
        {
            get { return uiCharacteristicsDisabled; }
            set { SetProperty(ref uiCharacteristicsDisabled, value, nameof(UiCharacteristicsDisabled)); }
        }
        bool uiCharacteristicsDisabled;


        public bool FusemodeEnabled
        {
            get { return fusemodeEnabled; }
            set
            {
                if (value == true)
                {
                    // Fuse mode keeps static boost on and editable, switches dynamic and SFB boost
                    // off and locks them, and shows the fuse controls.
                    FusemodeControlsEnabled = true;
                    StaticBoostDisable = false;
                    // SFB is cleared before dynamic so that, if the old mode was UI, switching
                    // dynamic off does not trigger the dynamic-off rule that clears SFB a second
                    // time.
                    SfbBoost = false;
                    SfbBoostDisable = true;
                    DynamicBoost = false;
                    DynamicBoostDisable = true;
                    StaticBoost = true;
                    Characteristic = Characteristic.FuseModel;
                }

                // Setting false does not undo the boost changes made when the mode was switched
                // on.
                FusemodeDisabled = !value;  // Negation: yes or no
                SetProperty(ref fusemodeEnabled, value, nameof(FusemodeEnabled));
                DataChanged();
            }
        }
        bool fusemodeEnabled;


        public bool FusemodeDisabled
        {
            get { return fusemodeDisabled; }
            set { SetProperty(ref fusemodeDisabled, value, nameof(FusemodeDisabled)); }
        }
        bool fusemodeDisabled;


        /// <summary>
        /// Simple notifying flag; no other member shown reads or writes it.
        /// </summary>
        public bool FuseCurrentDerated
        {
            get { return fuseCurrentDerated; }
            set { SetProperty(ref fuseCurrentDerated, value, nameof(FuseCurrentDerated)); }
        }
        bool fuseCurrentDerated;


        public bool FusemodeVoltageEnabled
        {
            get { return fusemodeVoltageEnabled; }
            set
            {
                if (value == true)
                {
                    // Voltage fuse mode shows the fuse controls but, unlike fuse mode, unlocks and
                    // switches on all three boosts.
                    FusemodeControlsEnabled = true;
                    StaticBoostDisable = false;
                    DynamicBoostDisable = false;
                    SfbBoostDisable = false;
                    StaticBoost = true;
                    DynamicBoost = true;
                    SfbBoost = true;
                    // This mode is not reachable through LimitationTypeSelected and has no case in
                    // either summary, so it is shown as unknown there.
                    Characteristic = Characteristic.FuseModeVoltage;
                }

                FusemodeVoltageDisabled = !value; // Negation: yes or no
                SetProperty(ref fusemodeVoltageEnabled, value, nameof(FusemodeVoltageEnabled));
                DataChanged();
            }
        }
        bool fusemodeVoltageEnabled;


        public bool FusemodeVoltageDisabled
        {
            get { return fusemodeVoltageDisabled; }
            set { SetProperty(ref fusemodeVoltageDisabled, value, nameof(FusemodeVoltageDisabled)); }
        }
        bool fusemodeVoltageDisabled;


        public bool HicupEnabled
        {
            get { return hicupEnabled; }
            set
            {
                if (value == true)
                {
                    // Hiccup switches SFB off and locks it, while static and dynamic boost are
                    // switched on and left editable.
                    SfbBoostDisable = true;
                    FusemodeControlsEnabled = false;
                    StaticBoostDisable = false;
                    DynamicBoostDisable = false;
                    DynamicBoost = true;
                    StaticBoost = true;
                    SfbBoost = false;
                    Characteristic = Characteristic.Hicup;
                }

                // As in the other modes, false only updates the mirror flag and the field.
                HicupDisabled = !value;       // Negation: yes or no
                SetProperty(ref hicupEnabled, value, nameof(HicupEnabled));
                DataChanged();
            }
        }
        bool hicupEnabled;

        public bool HicupDisabled
        {
            get { return hicupDisabled; }
            set { SetProperty(ref hicupDisabled, value, nameof(HicupDisabled)); }
        }
        bool hicupDisabled;


        public bool SfbBoost
        {
            get { return sfbBoost; }
            set
            {
                // Only in UI mode does SFB depend on the other boosts: switching SFB on also
                // switches static and dynamic on. In other modes the value is stored as given.
                if (UiCharacteristicsEnabled == true)
                {
                    if (value == true)
                    {
                        StaticBoost = true;
                        DynamicBoost = true;
                    }
                }
                // Stored after the cascaded setters, so their DataChanged calls still see the old
                // SFB value; the DataChanged below catches up.
                SetProperty(ref sfbBoost, value, nameof(SfbBoost));
                DataChanged();
            }
        }
        bool sfbBoost;



        public bool SfbBoostDisable
        {
            get { return sfbBoostDisable; }
            set
            {
                SetProperty(ref sfbBoostDisable, value, nameof(SfbBoostDisable));
            }
        }
        bool sfbBoostDisable;


        /// <summary>
        /// State of static and dynamic boost when Leave last ran; Leave compares against it to
        /// detect boosts that were switched off.
        /// </summary>
        public bool InitDynamicBoost
        {
            get { return initDynamicBoost; }
            set { SetProperty(ref initDynamicBoost, value, nameof(InitDynamicBoost)); }
        }
        bool initDynamicBoost;




        public bool InitStaticBoost
        {
            get { return initStaticBoost; }
            set { SetProperty(ref initStaticBoost, value, nameof(InitStaticBoost)); }
        }
        bool initStaticBoost;

        public bool DynamicBoost
        {
            get { return dynamicBoost; }
            set
            {
                // UI mode rules: dynamic on without SFB forces static on, and dynamic off forces
                // SFB off, because SFB needs both other boosts.
                if (UiCharacteristicsEnabled == true)
                {
                    if (value == true && SfbBoost == false)
                       StaticBoost = true;
                    if (value == false && SfbBoost == true)
                        SfbBoost = false;
                }
                else if(HicupEnabled == true )
                {
                    if (value == true && StaticBoost == false)
                        StaticBoost = true;
                }
                // The signalisation view is told about the new dynamic value before the field
                // stores it, so the new value is passed explicitly together with StaticBoost as it
                // is after any cascade above.
                mainViewModel.UpdateSignalisationViewBoost(StaticBoost, value);
                SetProperty(ref dynamicBoost, value, nameof(DynamicBoost));
                DataChanged();
            }
        }
        bool dynamicBoost;

        public bool DynamicBoostDisable
        {
            get { return dynamicBoostDisable; }
            set { SetProperty(ref dynamicBoostDisable, value, nameof(DynamicBoostDisable)); }
        }
        bool dynamicBoostDisable;


        public bool StaticBoost
        {
            get { return staticBoost; }
            set
            {
                // UI mode: switching static off also switches SFB and dynamic off, since neither
                // may stay on without static.
                if ((UiCharacteristicsEnabled == true) )
                {
                    if (value == false)
                    {
                        if(SfbBoost == true)
                            SfbBoost = false;
                        if (DynamicBoost == true)
                            DynamicBoost = false;
                        // SFB is cleared once more after the dynamic cascade, so it ends up off
                        // whatever the nested setters did.
                        SfbBoost = false;
                    }
                }
                else if (HicupEnabled == true)
                {
                    // Hiccup: static off forces dynamic off; switching static on has no side
                    // effects in any mode.
                    if (value == false && DynamicBoost == true)
                        DynamicBoost = false;
                }
                // The nested DynamicBoost setter has already reported the old static value; this
                // call reports the final pair.
                mainViewModel.UpdateSignalisationViewBoost(value, DynamicBoost);
                SetProperty(ref staticBoost, value, nameof(StaticBoost));
                DataChanged();
            }
        }
        bool staticBoost;

        public bool StaticBoostDisable
        {
            get { return staticBoostDisable; }
            set { SetProperty(ref staticBoostDisable, value, nameof(StaticBoostDisable)); }
        }
        bool staticBoostDisable;

        public string FuseModeVoltTimer
        {
            get { return fuseModeVoltTimer; }
            set
            {
                string error = string.Empty;
                string min = string.Empty;
                string max = string.Empty;
                // Allowed range is 0.02 to 12.00, formatted with two decimals in the current
                // culture, for example "0.02" or "0,02".
                double uiMin = 0.02;
                double uiMax = 12.00;
                min = String.Format("{0:F2}", uiMin);

                max = String.Format("{0:F2}", uiMax);

                // Test if only 2 decimals are displayed
                value = mainViewModel.CutDigits(value, 2);
                // The result is discarded, but a string that cannot be read as a number throws
                // here, before the range check runs.
                Convert.ToDouble(value);

                // ValidateDoubleValue hands back the text to store through its out parameter,
                // which replaces the input.
                if (!mainViewModel.ValidateDoubleValue(out error, value, out value, min, max))
                {
                    ErrorMessage = error;
                    mainViewModel.ErrorExist = true;
                    // The exception leaves the backing field unchanged; ErrorMessage and the main
                    // error flag keep the rejection visible.
                    throw new ArgumentException(ErrorMessage);
                }
                else
                {
                    mainViewModel.ErrorExist = false;
                    ErrorMessage = "";
                    // The second DataChanged after SetProperty is the one that shows the new value
                    // in the summaries.
                    DataChanged();
                    SetProperty(ref fuseModeVoltTimer, value, nameof(FuseModeVoltTimer));
                    DataChanged();
                }
            }
        }
        string fuseModeVoltTimer;

        public string FuseVoltagePercent
        {
            get { return fuseVoltagePercent; }
            set
            {
                string error = string.Empty;
                string min = string.Empty;
                string max = string.Empty;
                // Whole-number percentage from 33 to 90, checked by the main view model.
                min = "33";
                max = "90";

                if (!mainViewModel.ValidateIntValue(out error, value, min, max))
                {
                    ErrorMessage = error;
                    mainViewModel.ErrorExist = true;
                    // A rejected value leaves the previous value in place and sets the shared
                    // error flag that Leave checks.
                    throw new ArgumentException(ErrorMessage);
                }
                else
                {
                    mainViewModel.ErrorExist = false;
                    ErrorMessage = "";
                    DataChanged();
                    SetProperty(ref fuseVoltagePercent, value, nameof(FuseVoltagePercent));
                    DataChanged();
                }
            }
        }
        string fuseVoltagePercent;

        public string DelayTime
        {
            get { return delayTime; }
            set
            {
                string error = string.Empty;
                string min = string.Empty;
                string max = string.Empty;
                // Range is 0.05 to 12.00, formatted with two decimals in the current culture.
                double uiMin = 0.05;
                double uiMax = 12.00;
                min = String.Format("{0:F2}", uiMin);

                max = String.Format("{0:F2}", uiMax);

                // Null or empty input is rejected with its own message before any number handling.
                if (string.IsNullOrEmpty(value))
                {
                    ErrorMessage = PCLRes.TXS_ValueEmpty;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }
                else
                {
                    // Test if only 2 decimals are displayed
                    value = mainViewModel.CutDigits(value, 2);
                    // A parsable negative number is replaced by "0" before the range check, so for
                    // example "-3" is reported as out of range with the value 0.
                    if (double.TryParse(value, out double number) && number < 0)
                        value = "0";

                    // As in FuseModeVoltTimer, the checked value returned through out replaces the
                    // typed text.
                    if (!mainViewModel.ValidateDoubleValue(out error, value, out value, min, max))
                    {
                        ErrorMessage = error;
                        mainViewModel.ErrorExist = true;
                        throw new ArgumentException(ErrorMessage);
                    }
                    else
                    {
                        mainViewModel.ErrorExist = false;
                        ErrorMessage = "";
                        DataChanged();
                        SetProperty(ref delayTime, value, nameof(DelayTime));
                        DataChanged();
                    }
                }
            }
        }
        string delayTime;


        public string FuseCurrentPercent
        {
            get { return fuseCurrentPercent; }
            set
            {
                string error = string.Empty;
                string min = string.Empty;
                string max = string.Empty;

                // Whole-number percentage from 25 to 100; "100" is the default that the fuse
                // summary leaves out.
                min = "25";
                max = "100";

                if (!mainViewModel.ValidateIntValue(out error, value, min, max))
                {
                    ErrorMessage = error;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }
                else
                {
                    // The absolute current is recalculated only for non-empty input; an empty
                    // value that passes validation keeps the previous absolute value.
                    if (!string.IsNullOrEmpty(value))
                        FuseCurrentAbsolut = mainViewModel.GetAbsolutCurrent(Convert.ToDouble(value), VoltageNFC).ToString("#.0");
                    

                    mainViewModel.ErrorExist = false;
                    ErrorMessage = "";
                    DataChanged();
                    // FuseCurrentAbsolut is already updated before the percentage itself is
                    // stored.
                    SetProperty(ref fuseCurrentPercent, value, nameof(FuseCurrentPercent));
                    DataChanged();
                }

            }
        }
        string fuseCurrentPercent;

        public string FuseCurrentAbsolut
        {
            get { return fuseCurrentAbsolut; }
            set
            {
                // Raises DataChanged because the summaries are refreshed for every fuse value
                // change.
                SetProperty(ref fuseCurrentAbsolut, value, nameof(FuseCurrentAbsolut));
                DataChanged();
            }
        }
        string fuseCurrentAbsolut;


        public string FuseCurrentMin { get; set; }


        public string FuseCurrentMax { get; set; }


        public bool CurrentDerated
        {
            get { return currentDerated; }
            set { SetProperty(ref currentDerated, value, nameof(CurrentDerated)); }
        }
        bool currentDerated;


        /// <summary>
        /// Switched on by the two fuse modes and off by UI characteristic and hiccup; the mode
        /// setters never set it to false when they are cleared.
        /// </summary>
        public bool FusemodeControlsEnabled
        {
            get { return fusemodeControlsEnabled; }
            set { SetProperty(ref fusemodeControlsEnabled, value, nameof(FusemodeControlsEnabled)); }
        }
        bool fusemodeControlsEnabled;

        // --------------------------------
        // Saving and restoring data after a crash, e.g. mobile phone call

        /// <summary>
        /// Save data to restore the GUI after a crash, e.g. after a mobile phone call.
        /// </summary>
        /// <param name="dictionary"></param>
        public void SaveViewState(IDictionary<string, object> dictionary)
        {
            // Only Characteristic, the three boosts and DelayTime are saved; the mode flags, the
            // fuse values and the lock flags are not.
            dictionary[nameof(Characteristic)] = Characteristic;
			
            dictionary[nameof(StaticBoost)] = StaticBoost;
            dictionary[nameof(DynamicBoost)] = DynamicBoost;
            dictionary[nameof(SfbBoost)] = SfbBoost;

            dictionary[nameof(DelayTime)] = DelayTime;

        }

        public void RestoreViewState(IDictionary<string, object> dictionary)
        {
            // Restoring Characteristic does not set any mode flag, so the boost setters below
            // follow whichever mode flags are current.
            Characteristic = GetDictionaryEntry(dictionary, nameof(Characteristic), Characteristic.UICharacteristic);
            // The boosts are restored through their setters, so the coupling rules and the
            // signalisation update run; a later boost can change an earlier one, for example SFB
            // true in UI mode switches static and dynamic back on.
            StaticBoost = GetDictionaryEntry(dictionary, nameof(StaticBoost), false);
            DynamicBoost = GetDictionaryEntry(dictionary, nameof(DynamicBoost), false);
            SfbBoost = GetDictionaryEntry(dictionary, nameof(SfbBoost), false);

            // DelayTime bypasses its setter, so no range check, error flag or DataChanged happens;
            // the current value is used when the key is missing.
            SetProperty(ref delayTime, GetDictionaryEntry(dictionary, nameof(DelayTime), delayTime), nameof(DelayTime));
        }

        /// <summary>
        /// Restore data after app has been reactivated.
        /// Example:
        /// Textblock.Opacity = GetDictionaryEntry(dictionary, "Opacity", 1d);
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dictionary"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public T GetDictionaryEntry<T>(IDictionary<string, object> dictionary, string key, T defaultValue)
        {
            // A missing key returns defaultValue; a stored value of a different type makes the
            // cast throw InvalidCastException.
            if (dictionary.ContainsKey(key))
                return (T)dictionary[key];

            return defaultValue;
        }



        public bool BoostChanged
        {
            get { return boostChanged; }
            set { SetProperty(ref boostChanged, value, nameof(BoostChanged)); }
        }
        bool boostChanged;

        #endregion


        #region commands

      
        public ICommand LeaveCommand { get; private set; }

        #endregion

        #region methods

        void UICharMode()
        {
            // The three mode methods route through the same setter as a list selection, so the
            // flag and boost side effects match.
            LimitationTypeSelected = PCLRes.TXS_UICharacteristics;

        }

        void HiccupMode()
        {
            LimitationTypeSelected = PCLRes.TXS_Hiccup;
        }

        void FuseMode()
        {
            LimitationTypeSelected = PCLRes.TXS_Fusemode;
        }

        void Leave()
        {
            // Nothing happens while the main view model reports a validation error, so the view
            // stays open.
            if(mainViewModel.ErrorExist == false)
            {
                Visible = false;
                bool error = false;
                // The main view model is updated with the choices before the boost check below.
                mainViewModel.EvalCharacteristicsView();

                // The output check runs only when a boost that was on at the last Leave is now
                // off; switching a boost on never triggers it.
                if ((InitStaticBoost == true && StaticBoost == false) || (InitDynamicBoost == true && DynamicBoost == false))
                {
                    mainViewModel.UpdateSignalisationViewBoost(StaticBoost, DynamicBoost);

                    // Each of the three outputs has two slots, and every slot is checked even
                    // after one fails, so error means at least one failed.
                    if (CheckMaxValue(mainViewModel.Signalisation.SelectedOut1First, mainViewModel.Signalisation.Out1ValueFirst) == false)
                        error = true;
                    if (CheckMaxValue(mainViewModel.Signalisation.SelectedOut1Second, mainViewModel.Signalisation.Out1ValueSecond) == false)
                        error = true;
                    if (CheckMaxValue(mainViewModel.Signalisation.SelectedOut2First, mainViewModel.Signalisation.Out2ValueFirst) == false)
                        error = true;
                    if (CheckMaxValue(mainViewModel.Signalisation.SelectedOut2Second, mainViewModel.Signalisation.Out2ValueSecond) == false)
                        error = true;
                    if (CheckMaxValue(mainViewModel.Signalisation.SelectedOut3First, mainViewModel.Signalisation.Out3ValueFirst) == false)
                        error = true;
                    if (CheckMaxValue(mainViewModel.Signalisation.SelectedOut3Second, mainViewModel.Signalisation.Out3ValueSecond) == false)
                        error = true;

                    if (error == true)
                    {
                        // The greyed state and the warning are shown only when some output exceeds
                        // its maximum; in every other path Greyed is cleared.
                        mainViewModel.Greyed = true;
                        mainViewModel.InfoMessage.Message = PCLRes.TXT_SignalWarn;
                        mainViewModel.InfoMessageView();

                    }
                    else
                        mainViewModel.Greyed = false;
                }
                else
                    mainViewModel.Greyed = false;
                mainViewModel.IsProjectLoaded = true;

                // The current boosts become the baseline for the next Leave, whether or not the
                // check found a problem.
                InitStaticBoost = StaticBoost;
                InitDynamicBoost = DynamicBoost;
            }
        }

        private bool CheckMaxValue(SignalisationViewModel.OutSelValue Selected, string Value)
        {
            // Only the Iout and PoutP selections are compared with PoutMax; any other selection
            // always passes.
            if (Selected == SignalisationViewModel.OutSelValue.Iout || Selected == SignalisationViewModel.OutSelValue.PoutP)
            {
                // Convert.ToInt32 needs a whole-number string, so a value such as "12.5" throws,
                // while a null value converts to 0 and passes.
                int compareValue = Convert.ToInt32(Value);
                int PoutMax = mainViewModel.Signalisation.PoutMax;
                // Example: Value "120" with PoutMax 100 returns false, while "100" passes because
                // the test is strictly greater than.
                if (compareValue > PoutMax)
                    return false;
            }
            return true;
        }

        private string ShowOnOff(bool value)
        {
            string retValue = string.Empty;
            if (value == true)
                retValue = PCLRes.TXS_ON;
            else
                retValue = PCLRes.TXS_OFF;

            return retValue;
        }
        #endregion
    }
}
