/*
 * Exposes the output-voltage settings held in appViewModel.OutputVoltage to a view. Every read
 * goes to that shared model, and writes reach it only while IsModelEditable is true. The model
 * validates the two voltage strings: an ArgumentException puts its message in the matching error
 * property, which raises its own event rather than a property change, and an accepted value clears
 * that message. Init snapshots all five settings so that RestoreInitialParameters can push them
 * back through the same setters, so Init must run before any restore.
 */
using MvvmCross.Navigation;
using Quint4Configurator.Model;
using Quint4Configurator.Services;
using System;
using System.Linq.Expressions;
using System.Resources;
using Quint4Configurator.Tools;
namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class OutputVoltageViewModel : BaseViewModel
    {
        private AppViewModel appViewModel;
        /// <summary>
        /// SaveInitialParameters fills these backups once. IsVoltageDropEnabled also uses
        /// outputVoltageDropBackup to reset the drop value whenever the drop is switched off.
        /// </summary>
        private string outputVoltageBackup;
        private bool isFrontButtonLockedBackup;
        private bool isParallelModeEnabledBackup;
        private bool isVoltageDropEnabledBackup;
        private string outputVoltageDropBackup;
        private string outputVoltageErrorMessage;
        private string outputVoltageDropErrorMessage;

        /// <summary>
        /// Guards every setter that writes the output-voltage model. While it is false, assignments
        /// are silently ignored, including those made by RestoreInitialParameters.
        /// </summary>
        public bool IsModelEditable { get; set; }

        public string OutputVoltage
        {
            get
            {
                return appViewModel.OutputVoltage.OutputVoltageNFC;
            }

            set
            {
                if (IsModelEditable)
                {
                    try
                    {
                        // If the model rejects the value with an ArgumentException, the catch
                        // records the message and no property change is raised for OutputVoltage.
                        appViewModel.OutputVoltage.OutputVoltageNFC = value;
                        OutputVoltageErrorMessage = string.Empty;
                        RaisePropertyChanged(() => OutputVoltage);
                    }
                    catch (ArgumentException iae)
                    {
                        OutputVoltageErrorMessage = iae.Message;
                    }
                }
            }
        }
  
        public bool IsFrontButtonLocked
        {
            get
            {
                return appViewModel.OutputVoltage.FrontPanelSwitchLocked;
            }

            set
            {
                if (IsModelEditable)
                {
                    appViewModel.OutputVoltage.FrontPanelSwitchLocked = value;
                    RaisePropertyChanged(() => IsFrontButtonLocked);
                }
            }
        }

        public bool IsParallelModeEnabled
        {            
            get
            {
                return appViewModel.OutputVoltage.ParallelMode;
            }
            set
            {
                if (IsModelEditable)
                {
                    // Parallel mode and voltage drop are kept exclusive. Turning parallel mode on
                    // first switches the drop off through its property, which also resets
                    // OutputVoltageDrop to the backup. Turning parallel mode off leaves the drop
                    // flag untouched.
                    if (value == true)
                    {
                        IsVoltageDropEnabled = false;
                    }
                    appViewModel.OutputVoltage.ParallelMode = value;
                    RaisePropertyChanged(() => IsParallelModeEnabled);
                    // The drop is announced again because switching it off above may have changed
                    // its value.
                    RaisePropertyChanged(() => OutputVoltageDrop);
                }
            }
        }

        public bool IsVoltageDropEnabled
        {
            get{
                return appViewModel.OutputVoltage.VoltageDropEnabled;
            }
            set
            {
                if (IsModelEditable)
                {
                    appViewModel.OutputVoltage.VoltageDropEnabled = value;
                    // This checks the model rather than value, so the reset happens only if the
                    // model actually stored false. The restored drop is the one captured by
                    // SaveInitialParameters, or null if Init has not run.
                    if (appViewModel.OutputVoltage.VoltageDropEnabled == false)
                    {
                        OutputVoltageDrop = outputVoltageDropBackup;
                    }
                    RaisePropertyChanged(() => IsVoltageDropEnabled);
                }
            }
        }

        public string OutputVoltageDrop
        {
            get
            {
                return appViewModel.OutputVoltage.OutputVoltageDrop;
            }

            set
            {
                if (IsModelEditable)
                {
                    try
                    {
                        appViewModel.OutputVoltage.OutputVoltageDrop = value;
                        OutputVoltageDropErrorMessage = string.Empty;
                        RaisePropertyChanged(() => OutputVoltageDrop);
                    }
                    catch (ArgumentException iae)
                    {
                        OutputVoltageDropErrorMessage = iae.Message;
                    }
                }
            }
        }

        public string OutputVoltageErrorMessage
        {
            get
            {
                return outputVoltageErrorMessage;
            }

            set
            {
                outputVoltageErrorMessage = value;
                // The event fires on every assignment, including clearing and unchanged values, so
                // listeners can both show and hide the error.
                OnOutputVoltageErrorMessageChanged(EventArgs.Empty);
            }
        }

        public string OutputVoltageDropErrorMessage
        {
            get
            {
                return outputVoltageDropErrorMessage;
            }

            set
            {
                outputVoltageDropErrorMessage = value;
                OnOutputVoltageDropErrorMessageChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Passes straight through to the flag shared on appViewModel and, unlike the settings, is
        /// not guarded by IsModelEditable.
        /// </summary>
        public bool ErrorExists
        {
            get
            {
                return appViewModel.ErrorExist;
            }

            set
            {
                appViewModel.ErrorExist = value;
            }
        }

        //event
        public event EventHandler OutputVoltageErrorMessageChanged;
        //eventmethod
        private void OnOutputVoltageErrorMessageChanged(EventArgs e)
        {
            if (OutputVoltageErrorMessageChanged != null)
            {
                OutputVoltageErrorMessageChanged(this, e);
            }
        }

        public event EventHandler OutputVoltageDropErrorMessageChanged;
        private void OnOutputVoltageDropErrorMessageChanged(EventArgs e)
        {
            if (OutputVoltageDropErrorMessageChanged != null)
            {
                OutputVoltageDropErrorMessageChanged(this, e);
            }
        }

        public OutputVoltageViewModel(AppViewModel appViewModel, IMvxNavigationService navigationService) : base (navigationService)
        {
            this.appViewModel = appViewModel;
        }

        public void Init()
        {
            SaveInitialParameters();
        }

        private void SaveInitialParameters()
        {
            // The snapshot is taken through the public getters, so it records whatever the model
            // holds when Init runs.
            outputVoltageBackup = OutputVoltage;
            isFrontButtonLockedBackup  = IsFrontButtonLocked ;
            isParallelModeEnabledBackup = IsParallelModeEnabled;
            isVoltageDropEnabledBackup = IsVoltageDropEnabled;
            outputVoltageDropBackup = OutputVoltageDrop;
        }

        public void RestoreInitialParameters()
        {
            // Order matters here. Restoring parallel mode as true switches the drop off and resets
            // its value, so the drop flag and drop value are applied afterwards to end up matching
            // the snapshot. A backup value the model rejects only updates the error message.
            OutputVoltage = outputVoltageBackup;
            IsFrontButtonLocked = isFrontButtonLockedBackup;
            IsParallelModeEnabled = isParallelModeEnabledBackup;
            IsVoltageDropEnabled = isVoltageDropEnabledBackup;
            OutputVoltageDrop = outputVoltageDropBackup;
        }
    }
}
