/*
 * Backs the output-voltage settings page: it holds the voltage setpoint, the adjustment window,
 * the voltage drop, parallel mode and the button lock as bound properties, with numbers kept as
 * text. Setters that take user input pass it through the main view model for trimming and range
 * validation. A rejected value sets ErrorMessage, flags the main view model's ErrorExist and
 * throws ArgumentException. Almost every setter ends in DataChanged, so the three summary strings
 * and the Summary list are rebuilt from current state. Leave closes the page only while no error
 * is flagged.
 */
using Quint4Configurator.Properties;
using Quint4Configurator.Tools;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Quint4ConfiguratorPcl.ViewModel
{
    public class OutputVoltageViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Only the constructor taking a main view model sets this; validation, device data,
        /// summaries and Leave all go through it.
        /// </summary>
        private MainViewModelBase mainViewModel;

        /// <summary>
        /// Changing this rewrites OutputVoltageDrop to the default for the mode, so the two fields
        /// move together.
        /// </summary>
        private bool parallelMode;
        private string outputVoltageNFC;
        private string errorMessage;
        private string outputVoltageNom;
        private string outputVoltageMin;
        private string outputVoltageMax;
        private string outputVoltageDrop;
        private bool voltageDropEnabled;
        private bool frontPanelSwitchLocked;
        private string outputVoltageDefaultMin;
        private string outputVoltageDefaultMax;
        private bool visible;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates only LeaveCommand and leaves mainViewModel unset, so DetailsCommand stays null.
        /// </summary>
        public OutputVoltageViewModel()
        {
            LeaveCommand = new RelayCommand(() => Leave());
        }

        /// <summary>
        /// Assigns mainViewModel first, because setting ParallelMode below reads its DeviceData and
        /// seeds OutputVoltageDrop with the non-parallel default, for example "-0.4" when
        /// outputVoltage is 7.
        /// </summary>
        public OutputVoltageViewModel(MainViewModelBase mainViewModel)
        {
            this.mainViewModel = mainViewModel;

            // The command parameter is cast to string, so a binding must supply a string or null.
            DetailsCommand = new RelayCommandWithParameter(data => ShowDetailsPage((string)data));
            LeaveCommand = new RelayCommand(() => Leave());
            ParallelMode = false;
        }

        #endregion

        #region Methods

        private void ShowDetailsPage(string data)
        {
            mainViewModel.ShowDetailsPage(data);
        }

        #endregion

        #region Commands

        public ICommand DetailsCommand { get; private set; }
        public ICommand LeaveCommand { get; private set; }

        #endregion

        #region Properties

        /// <summary>
        /// Comma-joined Summary for one-line display.
        /// </summary>
        public string SummaryLine
        {
            get
            {
                return String.Join(", ", Summary);
            }
        }

        public string SummaryText
        {
            get
            {
                return String.Join(Environment.NewLine, Summary);
            }
        }

        /// <summary>
        /// Rounds the setpoint through the main view model and prints one decimal, so a rounded 24
        /// becomes "24.0 V". The advanced-parameter text is built separately and both parts go to
        /// AppSummaryBuilder.
        /// </summary>
        public string AppSummaryText
        {
            get
            {
                var voltage = mainViewModel.RoundDoubleValue(OutputVoltageNFC);
                string summaryVoltage = string.Format(Quint4Configurator.Properties.PCLRes.TXS_SummaryOutputVoltage + " = {0:F1} {1}", voltage, "V");
                string summaryAdvancedParameters = CreateSummaryAdvancedParameters();

                return AppSummaryBuilder.Build(summaryVoltage, summaryAdvancedParameters);
            }
        }

        /// <summary>
        /// Collects only settings that differ from plain operation, comma-joins them and
        /// upper-cases the first letter. With none set, an empty string is passed on.
        /// </summary>
        private string CreateSummaryAdvancedParameters()
        {
            IList<string> parameters = new List<string>();

            if (ParallelMode)
            {
                parameters.Add(Quint4Configurator.Properties.PCLRes.TXS_SummaryParallelMode);
            }

            if (FrontPanelSwitchLocked)
            {
                parameters.Add(Quint4Configurator.Properties.PCLRes.TXS_SummaryButtonsDisabled );
            }

            // The drop is listed only when the user enabled it and its value is not one of the
            // defaults that ParallelMode writes.
            if (VoltageDropEnabled && CheckVoltageDropModified())
            {
                parameters.Add(string.Format(Quint4Configurator.Properties.PCLRes.TXS_SummaryVoltageDrop + " = {0} {1}", OutputVoltageDrop, "V"));
            }

            return StringUtils.ToUpperFirst(String.Join(", ", parameters));
        }

        /// <summary>
        /// True when the drop matches neither the parallel nor the non-parallel default for this
        /// device. Example: outputVoltage 7 with drop "-0.4" gives false, and "-0.3" gives true.
        /// The branches use the same device tests as the ParallelMode setter.
        /// </summary>
        private bool CheckVoltageDropModified()
        {
            if (mainViewModel.DeviceData.outputVoltage == 1 && mainViewModel.DeviceData.outputCurrent == 15 )
            {
                // The value is parsed with the current culture, matching how the defaults were
                // formatted with ToString.
                return Convert.ToDouble(OutputVoltageDrop) != -0.25 &&
                    Convert.ToDouble(OutputVoltageDrop) != -0.05;
            }

            if (mainViewModel.DeviceData.outputVoltage == 7 )
            {
               return Convert.ToDouble(OutputVoltageDrop) != -0.5 &&
                      Convert.ToDouble(OutputVoltageDrop) != -0.4;
            }

            return Convert.ToDouble(OutputVoltageDrop) != -0.5 &&
                   Convert.ToDouble(OutputVoltageDrop) != -0.1;
        }

        /// <summary>
        /// Builds a fresh list on every read. The list starts with the setpoint line, adds parallel
        /// mode and button lock when set, and ends with the drop line when it is not a default.
        /// Unlike CreateSummaryAdvancedParameters, VoltageDropEnabled is not checked here.
        /// </summary>
        public List<string> Summary
        {
            get
            {
                List<string> sum = new List<string>();
                string sumLine = string.Empty;
                double nomVoltage = 0;

                // A null setpoint converts to 0 and takes the else branch, leaving the label with
                // no number.
                nomVoltage = Convert.ToDouble(OutputVoltageNFC);
                if (nomVoltage > 0)
                {
                    // The "#.00" format drops a leading zero: 24 prints "24.00", and 0.5 would
                    // print ".50".
                    sumLine = Quint4Configurator.Properties.PCLRes.TXS_OutputVoltage + " : " + nomVoltage.ToString("#.00") + " V";
                }
                else
                {
                    sumLine = Quint4Configurator.Properties.PCLRes.TXS_OutputVoltage + " : ";
                }

                sum.Add(sumLine);

                if (ParallelMode)
                {
                    sum.Add(Quint4Configurator.Properties.PCLRes.TXS_ParalelMode);
                }

                if (FrontPanelSwitchLocked)
                {
                    sum.Add(Quint4Configurator.Properties.PCLRes.TXS_ButtonLock);
                }


                // Parsed once for the comparisons. Each branch below mirrors one branch of
                // CheckVoltageDropModified.
                double odrop = Convert.ToDouble(OutputVoltageDrop);
                if (mainViewModel.DeviceData.outputVoltage == 1
                    && mainViewModel.DeviceData.outputCurrent == 15)
                {
                    if (odrop != -0.25 && odrop != -0.05)
                    {
                        double vdprop = Convert.ToDouble(OutputVoltageDrop);
                        sumLine = Quint4Configurator.Properties.PCLRes.TXS_VoltageDrop + ": " + string.Format("{0:F2}", vdprop) + " V";
                        sum.Add(sumLine);
                    }
                }
                else if (mainViewModel.DeviceData.outputVoltage == 7)
                {
                    if (odrop != -0.5 &&
                        odrop != -0.4)
                    {
                        double vdprop = Convert.ToDouble(OutputVoltageDrop);
                        sumLine = Quint4Configurator.Properties.PCLRes.TXS_VoltageDrop + ": " + string.Format("{0:F2}", vdprop) + " V";
                        sum.Add(sumLine);
                    }
                }
                else
                {
                    if (odrop != -0.5 &&
                        odrop != -0.1)
                    {
                        double vdprop = Convert.ToDouble(OutputVoltageDrop);
                        sumLine = Quint4Configurator.Properties.PCLRes.TXS_VoltageDrop + ": " + string.Format("{0:F2}", vdprop) + " V";
                        sum.Add(sumLine);
                    }
                }

                return sum;
            }
        }

        /// <summary>
        /// Raises change notices for every derived summary property. A setter that skips this
        /// leaves bound summaries stale.
        /// </summary>
        private void DataChanged()
        {
            RaisePropertyChanged("Summary");
            RaisePropertyChanged("SummaryLine");
            RaisePropertyChanged("SummaryText");
            RaisePropertyChanged("AppSummaryText");
        }

        public bool ParallelMode
        {
            get
            {
                return parallelMode;
            }

            // Writes the mode's default drop before storing the flag. Both defaults lie inside the
            // drop setter's range of -0.5 to 0.5, so this assignment does not throw.
            set
            {
                if (value)
                {
                    // Devices with outputVoltage 1 and outputCurrent 15 use -0.25 in parallel and
                    // -0.05 otherwise. outputVoltage 7 uses -0.4 outside parallel mode, and all
                    // others use -0.5 and -0.1.
                    if (mainViewModel.DeviceData.outputVoltage == 1 && mainViewModel.DeviceData.outputCurrent == 15) 
                    {
                        OutputVoltageDrop = (-0.25).ToString();
                    }

                    else
                    {
                        OutputVoltageDrop = (-0.5).ToString();
                    }
                }
                else
                {
                    if (mainViewModel.DeviceData.outputVoltage == 1 && mainViewModel.DeviceData.outputCurrent == 15)
                    {
                        OutputVoltageDrop = (-0.05).ToString();
                    }
                    else if (mainViewModel.DeviceData.outputVoltage == 7)
                    {
                        OutputVoltageDrop = (-0.4).ToString();
                    }
                    else
                    {
                        OutputVoltageDrop = (-0.1).ToString();
                    }
                }
                SetProperty(ref parallelMode, value, "ParallelMode");
                DataChanged();
            }
        }

        public string OutputVoltageNFC
        {
            get
            {
                return outputVoltageNFC;
            }

            // On failure the stored value is left unchanged, because SetProperty is never reached
            // before the throw.
            set
            {
                string errMsg = "";
                value = mainViewModel.CutDigits(value, 2);

                // ValidateDoubleValue checks the text against OutputVoltageNFCMin and
                // OutputVoltageNFCMax and hands back the value to store through the same variable.
                if (!mainViewModel.ValidateDoubleValue(out errMsg, value, out value, OutputVoltageNFCMin, OutputVoltageNFCMax))
                {
                    ErrorMessage = errMsg;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }

                // An empty value skips the side effects below but is still stored.
                if (!string.IsNullOrEmpty(value))
                {
                    // When the buttons are locked, the adjustment window collapses onto the
                    // setpoint. These assignments run OutputVoltageMin's own range check, which
                    // can throw after the setpoint passed.
                    if (FrontPanelSwitchLocked)
                    {
                        OutputVoltageMin = value;
                        OutputVoltageMax = value;
                    }

                    // The other pages are told about the new voltage before it is stored here.
                    mainViewModel.UpdateSignalisationViewVoltage(Convert.ToDouble(value));
                    mainViewModel.UpdateCharacteristicsViewVoltage(Convert.ToDouble(value));
                    // Clears any error left by an earlier rejected entry once this value is
                    // accepted.
                    mainViewModel.ErrorExist = false;
                    ErrorMessage = "";
                    DataChanged();
                }

                SetProperty(ref outputVoltageNFC, value, "OutputVoltageNFC");
                DataChanged();
            }
        }

        public string OutputVoltageNFCMin { get; set; }
        public string OutputVoltageNFCMax { get; set; }

        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }

            // Also triggers DataChanged, so any error set or cleared refreshes the summaries.
            set
            {
                SetProperty(ref errorMessage, value, "ErrorMessage");
                DataChanged();
            }
        }

        public string OutputVoltageNom
        {
            get
            {
                return outputVoltageNom;
            }

            set
            {
                SetProperty(ref outputVoltageNom, value, "OutputVoltageNom");
                DataChanged();
            }
        }

        public string OutputVoltageMin
        {
            get
            {
                return outputVoltageMin;
            }

            set
            {
                string errMsg = "";
                // Validated against OutputVoltageMinMin and OutputVoltageMinMax. Unlike the
                // setpoint, no digit trimming runs first.
                if (!mainViewModel.ValidateDoubleValue(out errMsg, value, out value, OutputVoltageMinMin, OutputVoltageMinMax))
                {
                    ErrorMessage = errMsg;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }

                SetProperty(ref outputVoltageMin, value, "OutputVoltageMin");

                // Clearing the error comes after the store, so a throw leaves ErrorExist set to
                // true.
                mainViewModel.ErrorExist = false;
                ErrorMessage = "";
                DataChanged();
            }
        }

        public string OutputVoltageMinMin { get; set; }
        public string OutputVoltageMinMax { get; set; }

        public string OutputVoltageMax
        {
            get
            {
                return outputVoltageMax;
            }

            // Stored as given. Unlike the minimum, no range check runs here.
            set
            {
                SetProperty(ref outputVoltageMax, value, "OutputVoltageMax");
                DataChanged();
            }
        }

        public string OutputVoltageMaxMin { get; set; }
        public string OutputVoltageMaxMax { get; set; }

        public string OutputVoltageDrop
        {
            get
            {
                return outputVoltageDrop;
            }

            // The drop is limited to -0.5 to 0.5 V, with the bounds formatted in the current
            // culture, and is trimmed to two digits before validation.
            set
            {
                string errMsg = string.Empty;
                string min = string.Empty;
                string max = string.Empty;

                min = (-0.5).ToString();
                max = 0.5.ToString();

                value = mainViewModel.CutDigits(value, 2);

                if (!mainViewModel.ValidateDoubleValue(out errMsg, value, out value, min, max))
                {
                    ErrorMessage = errMsg;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }

                mainViewModel.ErrorExist = false;
                ErrorMessage = "";
                DataChanged();

                SetProperty(ref outputVoltageDrop, value, "OutputVoltageDrop");
                DataChanged();
            }
        }


        public bool VoltageDropEnabled
        {
            get
            {
                return voltageDropEnabled;
            }

            set
            {
                SetProperty(ref voltageDropEnabled, value, "VoltageDropEnabled");
                DataChanged();
            }
        }

        /// <summary>
        /// Sets Min and Max before storing the flag. Locking pins both to the current setpoint, and
        /// unlocking restores the default window. Both paths go through OutputVoltageMin's
        /// validation and can throw.
        /// </summary>
        public bool FrontPanelSwitchLocked
        {
            get
            {
                return frontPanelSwitchLocked;
            }

            set
            {
                if (value)
                {
                    OutputVoltageMin = OutputVoltageNFC;
                    OutputVoltageMax = OutputVoltageNFC;
                }
                else
                {
                    OutputVoltageMin = OutputVoltageDefaultMin;
                    OutputVoltageMax = OutputVoltageDefaultMax;
                }
                SetProperty(ref frontPanelSwitchLocked, value, "FrontPanelSwitchLocked");
                DataChanged();
            }
        }

        public string OutputVoltageDefaultMin
        {
            get
            {
                return outputVoltageDefaultMin;
            }

            set
            {
                SetProperty(ref outputVoltageDefaultMin, value, "OutputVoltageDefaultMin");
                DataChanged();
            }
        }

        public string OutputVoltageDefaultMax
        {
            get
            {
                return outputVoltageDefaultMax;
            }

            set
            {
                SetProperty(ref outputVoltageDefaultMax, value, "OutputVoltageDefaultMax");
                DataChanged();
            }
        }

        public bool Visible
        {
            get
            {
                return visible;
            }

            // Raises the Summary notice first, so a page that is shown or hidden rebuilds its
            // summary list.
            set
            {
                RaisePropertyChanged("Summary");
                SetProperty(ref visible, value, "Visible");
            }
        }

        #endregion

        #region Command Handlers

        /// <summary>
        /// Does nothing while a rejected entry is flagged, so the user has to fix the value before
        /// leaving. Otherwise it hides the page, asks the main view model to evaluate the
        /// output-voltage view, clears Greyed and marks the project as loaded.
        /// </summary>
        private void Leave()
        {
            if (!mainViewModel.ErrorExist)
            {
                Visible = false;
                mainViewModel.EvalOutputVoltageView();
                mainViewModel.Greyed = false;
                mainViewModel.IsProjectLoaded = true;
            }
        }

        #endregion


    }
}
