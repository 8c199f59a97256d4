/*
 * Connects a screen that configures one digital signaling output to an ISignalingDigitalModel,
 * which holds the values and rejects invalid ones by throwing ArgumentException. A first condition
 * and an optional second condition are picked from item lists. This class caches the picked list
 * item, while the model keeps only its OutSelValue. Each successful change re-syncs the inversion
 * picker and raises change notices for the derived labels, hints and visibility flags. Rejected
 * changes are caught and turned into error flags and messages. SaveInitialParameters and
 * RestoreInitialParameters snapshot and roll back the model state, and SwapAdd toggles whether a
 * second condition is joined.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Quint4ConfiguratorAppNativeCore.ViewModels.SignalizationDigitalModel;
using static Quint4ConfiguratorPcl.ViewModel.SignalisationViewModel;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class SignalingDigitalViewModel : BaseViewModel
    {
        /// <summary>
        /// Shared application state, used here only to read and write the common error flag behind
        /// ErrorExists.
        /// </summary>
        private AppViewModel appViewModel;

        private ISignalingDigitalModel signalingDigitalModel;

        /// <summary>
        /// The *Backup fields are filled by SaveInitialParameters and written back by
        /// RestoreInitialParameters.
        /// </summary>
        private OutInversion selectTypeBackup;
        private OutInversion selectType;
        private OutInvertValue selectedInvertBackup;

        /// <summary>
        /// Cached list item for the first condition; the model stores only its OutSelValue, so the
        /// bound picker reads this field.
        /// </summary>
        private OutSelection selectedFirst;
        private OutSelValue internalSelectedFirstBackup;
        private string valueFirstBackup;

        private OutSelection selectedSecond;
        private OutSelValue internalSelectedSecondBackup;
        private string valueSecondBackup;

        /// <summary>
        /// These messages raise their own Changed events rather than PropertyChanged, so views must
        /// subscribe to those events.
        /// </summary>
        private string digitalFirstValueErrorMessage;

        private string digitalSecondValueErrorMessage;

        public IMvxCommand SwapAddCommand { get; private set; }
        public IMvxCommand DisplayInfoMessageCommand { get; private set; }
        public event EventHandler DisplayInfoMessage;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber leaving between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        public void OnDisplayInfoMessagePress(EventArgs e)
        {
            var handler = DisplayInfoMessage;
            if (handler != null)
            {
                // Raise the event
                handler(this, e);
            }
        }

        /// <summary>
        /// Gates only the public SelectedFirst/SelectedSecond and ValueFirst/ValueSecond setters;
        /// the InternalSelected setters used by RestoreInitialParameters write to the model
        /// regardless.
        /// </summary>
        public bool IsModelEditable { get; set; }

        #region SelectType

        public List<OutInversion> ItemsOutputType => signalingDigitalModel.ItemsOutputType;

        /// <summary>
        /// The getter ignores the selectType field and looks up the item matching the model's
        /// current inversion, returning null if no item matches.
        /// </summary>
        public OutInversion SelectType
        {
            get
            {
                return ItemsOutputType.Find(x => x.OutInvert == signalingDigitalModel.SelectedInvert);
            }
            set
            {
                SelectedInvert = value.OutInvert;
                selectType = value;
                RaisePropertyChanged(() => SelectType);
            }
        }

        public OutInvertValue SelectedInvert
        {
            get
            {
                return signalingDigitalModel.SelectedInvert;
            }
            set
            {
                signalingDigitalModel.SelectedInvert = value;
            }
        }
        public bool InvertEnabled => signalingDigitalModel.InvertEnabled;
#endregion

        #region First

        public List<OutSelection> ItemsConditionsFirst => signalingDigitalModel.ItemsConditionsFirst;

        public OutSelection SelectedFirst
        {
            get
            {
                return selectedFirst;
            }
            set
            {
                // The model is updated only when editing is allowed and the item differs from the
                // cached one; otherwise only the cache changes and the model stays as it is.
                if (IsModelEditable && selectedFirst != value)
                {
                    InternalSelectedFirst = value.OutSelect;
                }
                selectedFirst = value;
            }
        }

        /// <summary>
        /// A successful write to the model refreshes every dependent property and clears this
        /// condition's error; an ArgumentException from the model sets the error instead.
        /// </summary>
        OutSelValue InternalSelectedFirst
        {
            get
            {
                return signalingDigitalModel.SelectedFirst;
            }
            set
            {
                try
                {
                    signalingDigitalModel.SelectedFirst = value;
                    // The selected condition can change the valid inversion, so the type picker is
                    // re-synced after each successful write.
                    UpdateSelectTypeSpinner();
                    RaisePropertyChanged(() => ConditionSymbolFirst);
                    RaisePropertyChanged(() => SelectedIsNumericFirst);
                    RaisePropertyChanged(() => SelectedIsNumericFirstPercent);
                    RaisePropertyChanged(() => ValueFirst);
                    RaisePropertyChanged(() => ValueHintsFirst);
                    RaisePropertyChanged(() => UinLabelFirstText);
                    RaisePropertyChanged(() => IsInfoNeededFirst);
                    RaisePropertyChanged(() => ValueFirstEnabled);
                    FirstConditionError = false;
                    FirstConditionErrorMessage = string.Empty;
                    RaisePropertyChanged(() => FirstConditionDataVisibility);
                    RaisePropertyChanged(() => UinLabelFirstVisible);
                    // Retries the second condition, which may have been rejected only because of
                    // the old first one. Trace: second fails, so SecondConditionError is true;
                    // first then succeeds, so the second is re-applied. If it now succeeds, it
                    // clears its own error and sees FirstConditionError false, so the calls do not
                    // loop back.
                    if (SecondConditionError)
                    {
                        InternalSelectedSecond = selectedSecond.OutSelect;
                    }
                }
                catch (ArgumentException e)
                {
                    // Only the error state and the two visibility flags are refreshed here, so the
                    // other derived labels keep their last notified values.
                    FirstConditionError = true;
                    FirstConditionErrorMessage = e.Message;
                    RaisePropertyChanged(() => FirstConditionDataVisibility);
                    RaisePropertyChanged(() => UinLabelFirstVisible);
                }
            }
        }

        public string ConditionSymbolFirst => signalingDigitalModel.ConditionSymbolFirst;

        public bool SelectedIsNumericFirst => signalingDigitalModel.SelectedIsNumericFirst;

        public bool SelectedIsNumericFirstPercent => signalingDigitalModel.SelectedIsNumericFirstPercent;

        public string ValueFirst
        {
            get
            {
                return signalingDigitalModel.ValueFirst;
            }
            set
            {
                // When the model is not editable, the new text is dropped silently.
                if (IsModelEditable)
                {
                    try
                    {
                        signalingDigitalModel.ValueFirst = value;
                        // The message is cleared only on success; on failure ValueFirst is not
                        // re-raised, so the view keeps the rejected text next to the error.
                        DigitalFirstValueErrorMessage = string.Empty;
                        RaisePropertyChanged(() => ValueHintsFirst);
                        RaisePropertyChanged(() => ValueFirst);
                    }
                    catch (ArgumentException e)
                    {
                        DigitalFirstValueErrorMessage = e.Message;
                    }
                }
            }
        }

        public string ValueHintsFirst
        {
            get
            {
                var unit = "";
                // The model's percent text replaces the unit only when the condition is not
                // entered as a percentage, the model asks for percent display, and that text is
                // non-empty.
                if (!SelectedIsNumericFirstPercent && signalingDigitalModel.SelectedFirstShowPercent && !string.IsNullOrEmpty(signalingDigitalModel.SelectedFirstPercentValue))
                {
                    unit = signalingDigitalModel.SelectedFirstPercentValue;
                }
                else
                {
                    unit = signalingDigitalModel.SelectedUnitFirst;
                }
                // For example, a percent-numeric condition with an absolute value of "24" and unit
                // "V" yields "% ( 24 V)"; a non-percent condition yields just the unit.
                return GenerateHint(SelectedIsNumericFirstPercent, signalingDigitalModel.ValueFirstAbs, unit);
            }
        }

        /// <summary>
        /// Reads the public field directly, so the label hides while the first condition is
        /// rejected.
        /// </summary>
        public bool UinLabelFirstVisible => !firstConditionError && signalingDigitalModel.UinLabelFirstVisible;
        public string UinLabelFirstText => signalingDigitalModel.UinLabelFirstText;
        public bool ValueFirstEnabled => signalingDigitalModel.ValueFirstEnabled;

        #endregion

        #region Add

        /// <summary>
        /// True means no second condition is connected (NONE). Setting false always links the
        /// conditions with AND, so no other connection can be chosen here.
        /// </summary>
        public bool IsAddPossible
        {
            get
            {
                return signalingDigitalModel.SelectedOutConnection == OutConnectValue.NONE;
            }
            set
            {
                if (value)
                {
                    signalingDigitalModel.SelectedOutConnection = OutConnectValue.NONE;
                }
                else
                {
                    signalingDigitalModel.SelectedOutConnection = OutConnectValue.AND;
                }
                RaisePropertyChanged(() => IsAddPossible);
            }
        }

        /// <summary>
        /// When the second condition is switched off, it is reset to the None item before the
        /// connection is set to NONE. The reset goes through SelectedSecond, so it reaches the
        /// model only while editing is allowed.
        /// </summary>
        public void SwapAdd()
        {
            if (IsAddPossible)
            {
                IsAddPossible = false;
            }
            else
            {
                RemoveSecondParameters();
                IsAddPossible = true;
            }
        }
        #endregion

        #region Second

        public List<OutSelection> ItemsConditionsSecond => signalingDigitalModel.ItemsConditionsSecond;

        public OutSelection SelectedSecond
        {
            get
            {
                return selectedSecond;
            }
            set
            {
                // Same rule as SelectedFirst: the model is written only when editing is allowed
                // and the item changed.
                if (IsModelEditable && selectedSecond != value)
                {
                    InternalSelectedSecond = value.OutSelect;
                }
                selectedSecond = value;
            }
        }

        public bool ValueSecondEnabled => signalingDigitalModel.ValueSecondEnabled;

        OutSelValue InternalSelectedSecond
        {
            get
            {
                return signalingDigitalModel.SelectedSecond;
            }
            set
            {
                try
                {
                    // A successful write refreshes the second condition's dependents and clears
                    // its error; an ArgumentException sets the error instead.
                    signalingDigitalModel.SelectedSecond = value;
                    UpdateSelectTypeSpinner();
                    RaisePropertyChanged(() => ConditionSymbolSecond);
                    RaisePropertyChanged(() => SelectedIsNumericSecond);
                    RaisePropertyChanged(() => SelectedIsNumericSecondPercent);
                    RaisePropertyChanged(() => ValueSecond);
                    RaisePropertyChanged(() => ValueHintsSecond);
                    RaisePropertyChanged(() => UinLabelSecondText);
                    RaisePropertyChanged(() => IsInfoNeededSecond);
                    RaisePropertyChanged(() => ValueSecondEnabled);
                    SecondConditionError = false;
                    SecondConditionErrorMessage = string.Empty;
                    RaisePropertyChanged(() => SecondConditionDataVisibility);
                    RaisePropertyChanged(() => UinLabelSecondVisible);
                    // Mirror of the first condition: a first condition that was rejected earlier
                    // is re-applied now that the second has changed.
                    if (FirstConditionError)
                    {
                        InternalSelectedFirst = selectedFirst.OutSelect;
                    }
                }
                catch (ArgumentException e)
                {
                    SecondConditionError = true;
                    SecondConditionErrorMessage = e.Message;
                    RaisePropertyChanged(() => SecondConditionDataVisibility);
                    RaisePropertyChanged(() => UinLabelSecondVisible);
                }
            }
        }

        public string ConditionSymbolSecond => signalingDigitalModel.ConditionSymbolSecond;

        public bool SelectedIsNumericSecond => signalingDigitalModel.SelectedIsNumericSecond;

        public bool SelectedIsNumericSecondPercent => signalingDigitalModel.SelectedIsNumericSecondPercent;

        public string ValueSecond
        {
            get
            {
                return signalingDigitalModel.ValueSecond;
            }
            set
            {
                if (IsModelEditable)
                {
                    try
                    {
                        signalingDigitalModel.ValueSecond = value;
                        DigitalSecondValueErrorMessage = string.Empty;
                        RaisePropertyChanged(() => ValueHintsSecond);
                        RaisePropertyChanged(() => ValueSecond);
                    }
                    catch (ArgumentException e)
                    {
                        DigitalSecondValueErrorMessage = e.Message;
                    }
                }
            }
        }

        public string ValueHintsSecond
        {
            get
            {
                var unit = "";
                if (!SelectedIsNumericSecondPercent && signalingDigitalModel.SelectedSecondShowPercent && !string.IsNullOrEmpty(signalingDigitalModel.SelectedSecondPercentValue))
                {
                    unit = signalingDigitalModel.SelectedSecondPercentValue;
                }
                else
                {
                    unit = signalingDigitalModel.SelectedUnitSecond;
                }
                return GenerateHint(SelectedIsNumericSecondPercent, signalingDigitalModel.ValueSecondAbs, unit);
            }
        }

        public bool UinLabelSecondVisible => !secondConditionError && signalingDigitalModel.UinLabelSecondVisible;
        public string UinLabelSecondText => signalingDigitalModel.UinLabelSecondText;
        #endregion

        /// <summary>
        /// Reads and writes the flag on the shared AppViewModel, so it is visible to every view
        /// model holding the same instance.
        /// </summary>
        public bool ErrorExists { get => appViewModel.ErrorExist; set => appViewModel.ErrorExist = value; }

        public bool IsInfoNeededFirst => IsInfoNeeded(signalingDigitalModel.SelectedFirst);

        public bool IsInfoNeededSecond => IsInfoNeeded(signalingDigitalModel.SelectedSecond);

        /// <summary>
        /// The info button applies only to these two selection values.
        /// </summary>
        bool IsInfoNeeded(OutSelValue value)
        {
            return value == OutSelValue.Make_an_entry || value == OutSelValue.Tooltip;
        }

        public string DigitalFirstValueErrorMessage
        {
            get => digitalFirstValueErrorMessage;
            set
            {
                digitalFirstValueErrorMessage = value;
                OnDigitalFirstValueErrorMessageChanged(EventArgs.Empty);
            }
        }

        public string DigitalSecondValueErrorMessage
        {
            get => digitalSecondValueErrorMessage;
            set
            {
                digitalSecondValueErrorMessage = value;
                OnDigitalSecondValueErrorMessageChanged(EventArgs.Empty);
            }
        }

        // Event which is raised when DigitalFirstValueErrorMessage property changes.
        public event EventHandler DigitalFirstValueErrorMessageChanged;
        // Method on this class which raises the "changed" event.
        private void OnDigitalFirstValueErrorMessageChanged(EventArgs e)
        {
            // Get a temporary copy of the event definition
            EventHandler handler = DigitalFirstValueErrorMessageChanged;
            // Check to see if there are any subscribers
            if (handler != null)
            {
                // Raise the event
                handler(this, e);
            }
        }

        // Event which is raised when DigitalSecondValueErrorMessage property changes.
        public event EventHandler DigitalSecondValueErrorMessageChanged;
        // Method on this class which raises the "changed" event.
        private void OnDigitalSecondValueErrorMessageChanged(EventArgs e)
        {
            // Get a temporary copy of the event definition
            EventHandler handler = DigitalSecondValueErrorMessageChanged;
            // Check to see if there are any subscribers
            if (handler != null)
            {
                // Raise the event
                handler(this, e);
            }
        }

        /// <summary>
        /// These public fields back the error properties. Writing them directly skips
        /// PropertyChanged, and the visibility getters read them directly.
        /// </summary>
        public bool firstConditionError;
        public string firstConditionErrorMessage;

        public bool FirstConditionError
        {
            get => firstConditionError;
            set
            {
                firstConditionError = value;
                RaisePropertyChanged(() => FirstConditionError);
            }
        }

        /// <summary>
        /// Value input is shown only for a numeric condition that is not in error.
        /// </summary>
        public bool FirstConditionDataVisibility => !firstConditionError && SelectedIsNumericFirst;

        public string FirstConditionErrorMessage
        {
            get => firstConditionErrorMessage;
            set
            {
                firstConditionErrorMessage = value;
                RaisePropertyChanged(() => FirstConditionErrorMessage);
            }
        }

        public bool secondConditionError;
        public string secondConditionErrorMessage;

        public bool SecondConditionError
        {
            get => secondConditionError;
            set
            {
                secondConditionError = value;
                RaisePropertyChanged(() => SecondConditionError);
            }
        }

        public bool SecondConditionDataVisibility => !secondConditionError && SelectedIsNumericSecond;

        public string SecondConditionErrorMessage
        {
            get => secondConditionErrorMessage;
            set
            {
                secondConditionErrorMessage = value;
                RaisePropertyChanged(() => SecondConditionErrorMessage);
            }
        }

        /// <summary>
        /// Finds the item for the model's current inversion and assigns it through SelectType,
        /// which writes that same inversion back to the model. It then notifies SelectType and
        /// InvertEnabled.
        /// </summary>
        void UpdateSelectTypeSpinner()
        {
            SelectType = ItemsOutputType.Find(x => x.OutInvert == SelectedInvert);
            RaisePropertyChanged(() => SelectType);
            RaisePropertyChanged(() => InvertEnabled);
        }

        public SignalingDigitalViewModel(AppViewModel appViewModel, ISignalingDigitalModel signalingDataModel, IMvxNavigationService navigationService) :
            base(navigationService)
        {
            this.appViewModel = appViewModel;
            this.signalingDigitalModel = signalingDataModel;
            SwapAddCommand = new MvxCommand(() => SwapAdd());
            // The command raises DisplayInfoMessage with null event args, so subscribers must not
            // dereference them.
            DisplayInfoMessageCommand = new MvxCommand(() => OnDisplayInfoMessagePress(null));
        }

        public void Init()
        {
            // The setter writes to the model: NONE if the second condition is None, AND otherwise.
            IsAddPossible = signalingDigitalModel.SelectedSecond == OutSelValue.None;
            // Assigns the backing fields directly, bypassing the setters, so loading the current
            // selection does not write back to the model. Find returns null when no list item
            // matches.
            selectedFirst = FindConditionItemFirst(InternalSelectedFirst);
            selectedSecond = FindConditionItemSecond(InternalSelectedSecond);
        }

        public void SaveInitialParameters()
        {
            // Records the model's values, not the cached list items, so the snapshot does not
            // depend on Init having run.
            selectTypeBackup = SelectType;
            selectedInvertBackup = SelectedInvert;
            internalSelectedFirstBackup = InternalSelectedFirst;
            valueFirstBackup = ValueFirst;
            internalSelectedSecondBackup = InternalSelectedSecond;
            valueSecondBackup = ValueSecond;
        }

        public void RestoreInitialParameters()
        {
            // Inversion first, then each selection before its value; each InternalSelected write
            // also re-syncs the type picker. ValueFirst and ValueSecond are restored only while
            // IsModelEditable is true.
            SelectType = selectTypeBackup;
            SelectedInvert = selectedInvertBackup;
            InternalSelectedFirst = internalSelectedFirstBackup;
            ValueFirst = valueFirstBackup;
            InternalSelectedSecond = internalSelectedSecondBackup;
            ValueSecond = valueSecondBackup;
        }

        public void RemoveFirstParameters()
        {
            // Goes through SelectedFirst so the model is updated when allowed; that setter raises
            // no notice itself, so one is raised here.
            SelectedFirst = FindConditionItemFirst(OutSelValue.None);
            RaisePropertyChanged(() => SelectedFirst);
        }

        public void RemoveSecondParameters()
        {
            SelectedSecond = FindConditionItemSecond(OutSelValue.None);
            RaisePropertyChanged(() => SelectedSecond);
        }

        OutSelection FindConditionItemFirst(OutSelValue value)
        {
            return ItemsConditionsFirst.Find(x => x.OutSelect == value);
        }

        OutSelection FindConditionItemSecond(OutSelValue value)
        {
            return ItemsConditionsSecond.Find(x => x.OutSelect == value);
        }
        
        /// <summary>
        /// The percent wrapper is added only when isNumericPercent is true; otherwise the result is
        /// just the unit, which may be empty.
        /// </summary>
        private string GenerateHint(bool isNumericPercent, string absValue, string unit)
        {
            string hints = "";
            if (isNumericPercent)
            {
                hints += "% ( " + absValue + " ";
            }
            hints += unit;
            if (isNumericPercent)
            {
                hints += ")";
            }
            return hints;
        }
    }
}
