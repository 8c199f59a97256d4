/*
 * Backs the output characteristic page: each property reads and writes the Characteristic part of
 * the shared AppViewModel, and every setter ignores input unless IsModelEditable is true. Init
 * snapshots the current values so that RestoreInitialParameters can roll the page back. The same
 * snapshot supplies the trigger values when the mode leaves Fusemode. Trigger time and current are
 * validated by the model; an ArgumentException becomes an error message, announced through its own
 * event rather than PropertyChanged. Mode and switch changes raise PropertyChanged for every
 * dependent property.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Quint4Configurator.Properties;
using Quint4Configurator.Tools;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class CharacteristicViewModel : BaseViewModel
    {
        /// <summary>
        /// Shared state; ErrorExists and TriggerRestore also write its ErrorExist flag.
        /// </summary>
        private AppViewModel appViewModel;

        //backup parameters
        string limitationTypeSelectedBackup;
        bool staticBoostBackup;
        bool dynamicBoostBackup;
        bool sfbBoostBackup;
        /// <summary>
        /// TriggerRestore also writes the trigger backups back when the mode leaves Fusemode.
        /// </summary>
        public string triggerTimeBackup;
        public string triggerCurrentBackup;
        private string triggerTimeErrorMessage;
        private string triggerCurrentErrorMessage;

        public IMvxCommand DisplayInfoMessageCommand { get; private set; }
        public event EventHandler DisplayInfoMessage;

        /// <summary>
        /// False by default, so every setter is a no-op until a caller enables editing; this also
        /// blocks RestoreInitialParameters.
        /// </summary>
        public bool IsModelEditable { get; set; }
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

        public void OnDisplayInfoMessagePress(EventArgs e)
        {
            DisplayInfoMessage?.Invoke(this, e);
        }

        public IList<string> LimitationTypeList
        {
            get { return appViewModel.Characteristic.LimitationTypeList; }
        }

        public string LimitationTypeSelected
        {
            get
            {
                return appViewModel.Characteristic.LimitationTypeSelected;
            }
            set
            {
                if (IsModelEditable)
                {
                    // Leaving Fusemode (current value Fusemode, new value different) first writes
                    // the saved trigger time and current back and clears the error flag, so a
                    // pending trigger error is cleared along with the mode.
                    if (appViewModel.Characteristic.LimitationTypeSelected == PCLRes.TXS_Fusemode &&
                        value != PCLRes.TXS_Fusemode)
                    {
                        TriggerRestore();
                    }

                    appViewModel.Characteristic.LimitationTypeSelected = value;
                    // The three mode flags, the boost switches and the trigger fields are all
                    // raised because the model may change them when the mode changes.
                    RaisePropertyChanged(() => LimitationTypeSelected);
                    RaisePropertyChanged(() => UiCharacteristicsEnabled);
                    RaisePropertyChanged(() => HicupEnabled);
                    RaisePropertyChanged(() => FusemodeEnabled);

                    //switches
                    RaiseSwitchChange();

                    RaisePropertyChanged(() => TriggerCurrent);
                    RaisePropertyChanged(() => TriggerTime);
                }
            }
        }

        public bool UiCharacteristicsEnabled
        {
            get
            {
                return appViewModel.Characteristic.UiCharacteristicsEnabled;
            }
        }

        public bool HicupEnabled
        {
            get
            {
                return appViewModel.Characteristic.HicupEnabled;
            }
        }

        public bool FusemodeEnabled
        {
            get
            {
                return appViewModel.Characteristic.FusemodeEnabled;
            }
        }

        public bool StaticBoost
        {
            get { return appViewModel.Characteristic.StaticBoost; }
            set
            {
                if (IsModelEditable)
                {
                    appViewModel.Characteristic.StaticBoost = value;
                    RaiseSwitchChange();
                }
            }
        }

        public bool DynamicBoost
        {
            get { return appViewModel.Characteristic.DynamicBoost; }
            set
            {
                if (IsModelEditable)
                {
                    appViewModel.Characteristic.DynamicBoost = value;
                    RaiseSwitchChange();
                }
            }
        }

        public bool SfbBoost
        {
            get { return appViewModel.Characteristic.SfbBoost; }
            set
            {
                if (IsModelEditable)
                {
                    appViewModel.Characteristic.SfbBoost = value;
                    RaiseSwitchChange();
                }
            }
        }

        /// <summary>
        /// Raises all three switches, not only the one that was set.
        /// </summary>
        private void RaiseSwitchChange()
        {
            RaisePropertyChanged(() => StaticBoost);
            RaisePropertyChanged(() => DynamicBoost);
            RaisePropertyChanged(() => SfbBoost);
        }

        public string TriggerTime
        {
            get { return appViewModel.Characteristic.DelayTime; }
            set
            {
                if (IsModelEditable)
                {
                    // If the model rejects the value with ArgumentException, its message goes to
                    // TriggerTimeErrorMessage and no PropertyChanged is raised; a valid value
                    // clears the message.
                    try
                    {
                        appViewModel.Characteristic.DelayTime = value;
                        TriggerTimeErrorMessage = string.Empty;
                        RaisePropertyChanged(() => TriggerTime);
                    }
                    catch (ArgumentException argEx)
                    {
                        TriggerTimeErrorMessage = argEx.Message;
                    }
                }
            }
        }

        public string TriggerCurrent
        {
            get { return appViewModel.Characteristic.FuseCurrentPercent; }
            set
            {
                if (IsModelEditable)
                {
                    try
                    {
                        appViewModel.Characteristic.FuseCurrentPercent = value;
                        TriggerCurrentErrorMessage = string.Empty;
                        // TriggerCurrentAbsolute is built from the model's absolute fuse current,
                        // so it is refreshed together with the percent.
                        RaisePropertyChanged(() => TriggerCurrentAbsolute);
                        RaisePropertyChanged(() => TriggerCurrent);
                    }
                    catch (ArgumentException argEx)
                    {
                        TriggerCurrentErrorMessage = argEx.Message;
                    }
                }
            }
        }

        public string TriggerCurrentAbsolute
        {
            // Wraps the model value in parentheses with an amp unit, e.g. "12.5" gives "(12.5 A)".
            get { return "(" + appViewModel.Characteristic.FuseCurrentAbsolut + " A)"; }
        }

        public CharacteristicViewModel(AppViewModel appViewModel, IMvxNavigationService navigationService) : base(navigationService)
        {
            this.appViewModel = appViewModel;

            // The command only raises DisplayInfoMessage, with null event arguments.
            DisplayInfoMessageCommand = new MvxCommand(() =>
            {
                OnDisplayInfoMessagePress(null);
                return;
            });
        }

        public void Init()
        {
            SaveInitialParameters();
        }

        /// <summary>
        /// Takes the snapshot through the public getters. Call it before edits begin, since a later
        /// call overwrites the backup.
        /// </summary>
        public void SaveInitialParameters()
        {
            limitationTypeSelectedBackup = LimitationTypeSelected;
            staticBoostBackup = StaticBoost;
            dynamicBoostBackup = DynamicBoost;
            sfbBoostBackup = SfbBoost;
            triggerTimeBackup = TriggerTime;
            triggerCurrentBackup = TriggerCurrent;
        }

        /// <summary>
        /// Writes back through the setters, so it works only while IsModelEditable is true.
        /// Limitation type is restored first, and the trigger values last, so they end at the
        /// backup even if the mode change ran its own restore.
        /// </summary>
        public void RestoreInitialParameters()
        {
            LimitationTypeSelected = limitationTypeSelectedBackup;
            StaticBoost = staticBoostBackup;
            DynamicBoost = dynamicBoostBackup;
            SfbBoost = sfbBoostBackup;
            TriggerTime = triggerTimeBackup;
            TriggerCurrent = triggerCurrentBackup;
        }

        /// <summary>
        /// Goes through the setters, so a backup the model now rejects sets an error message
        /// instead of throwing.
        /// </summary>
        private void TriggerRestore()
        {
            TriggerTime = triggerTimeBackup;
            TriggerCurrent = triggerCurrentBackup;
            appViewModel.ErrorExist = false;
        }

        public string TriggerTimeErrorMessage
        {
            get
            {
                return triggerTimeErrorMessage;
            }
            set
            {
                triggerTimeErrorMessage = value;
                // The change event fires on every set, including when a successful edit clears the
                // message to empty.
                OnTriggerTimeErrorMessageChanged(EventArgs.Empty);
            }
        }

        public event EventHandler TriggerTimeErrorMessageChanged;
        private void OnTriggerTimeErrorMessageChanged(EventArgs e)
        {
            TriggerTimeErrorMessageChanged?.Invoke(this, e);
        }

        public string TriggerCurrentErrorMessage
        {
            get
            {
                return triggerCurrentErrorMessage;
            }
            set
            {
                triggerCurrentErrorMessage = value;
                OnTriggerCurrentErrorMessageChanged(EventArgs.Empty);
            }
        }

        public event EventHandler TriggerCurrentErrorMessageChanged;
        private void OnTriggerCurrentErrorMessageChanged(EventArgs e)
        {
            TriggerCurrentErrorMessageChanged?.Invoke(this, e);
        }
    }
}
