/*
 * Edit page for the control-input settings, reading and writing AppViewModel.ControlInput
 * directly. Every setter is ignored unless IsModelEditable is true. The delay texts are validated
 * by the model setters: an ArgumentException becomes an error message and an event, not a property
 * change. Init takes a snapshot of all values, and RestoreInitialParameters writes that snapshot
 * back.
 */
using System;
using MvvmCross.Navigation;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class ControlInputViewModel : BaseViewModel
    {
        #region Fields

        private AppViewModel appViewModel;

        /// <summary>
        /// Emptied after each accepted delay value and filled with the exception message after a
        /// rejected one.
        /// </summary>
        private string delayOffErrorMessage;
        private string delayOnErrorMessage;

        /// <summary>
        /// The snapshot taken by Init. These fields are default values until Init has run.
        /// </summary>
        private bool isInputOpenCheckedBackup;
        private bool isInputClosedCheckedBackup;
        private bool isSpecifyDelaysCheckedBackup;
        private string onDelaysBackup;
        private string offDelaysBackup;

        #endregion

        #region Properties

        /// <summary>
        /// Gates every setter on this page. While it is false, assignments are silently dropped,
        /// including those made by RestoreInitialParameters.
        /// </summary>
        public bool IsModelEditable { get; set; }

        /// <summary>
        /// A pass-through to the error flag shared through AppViewModel.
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

        public bool IsInputOpenChecked
        {
            get
            {
                return appViewModel.ControlInput.OnPSUGNDOff;
            }
            set
            {
                if (IsModelEditable)
                {
                    appViewModel.ControlInput.OnPSUGNDOff = value;
                    RaisePropertyChanged(() => IsInputOpenChecked);
                }
            }
        }

        public bool IsInputClosedChecked
        {
            get
            {
                return appViewModel.ControlInput.OnPSUGNDOn;
            }
            set
            {
                if (IsModelEditable)
                {
                    appViewModel.ControlInput.OnPSUGNDOn = value;
                    RaisePropertyChanged(() => IsInputClosedChecked);
                }
            }
        }

        /// <summary>
        /// Unchecking writes the Init snapshot back into both delay properties, discarding delays
        /// typed since. Those writes also pass through validation.
        /// </summary>
        public bool IsSpecifyDelaysChecked
        {
            get
            {
                return appViewModel.ControlInput.DelaySwitchActivated;
            }
            set
            {
                if (IsModelEditable)
                {
                    appViewModel.ControlInput.DelaySwitchActivated = value;
                    //value render false, restore values
                    if (!value)
                    {
                        OnDelays = onDelaysBackup;
                        OffDelays = offDelaysBackup;
                    }
                    RaisePropertyChanged(() => IsSpecifyDelaysChecked);
                }
            }
        }

        /// <summary>
        /// If the model setter throws an ArgumentException, its message becomes DelayOnErrorMessage
        /// and no property change is raised. Any other exception propagates.
        /// </summary>
        public String OnDelays
        {
            get
            {
                return appViewModel.ControlInput.DelayON;
            }
            set
            {
                if (IsModelEditable)
                {
                    try
                    {
                        appViewModel.ControlInput.DelayON = value;
                        DelayOnErrorMessage = string.Empty;
                        RaisePropertyChanged(() => OnDelays);
                    }
                    catch (ArgumentException ex)
                    {
                        DelayOnErrorMessage = ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Same validation handling as OnDelays. The editability check sits inside the try, which
        /// gives the same behaviour.
        /// </summary>
        public String OffDelays
        {
            get
            {
                return appViewModel.ControlInput.DelayOFF;
            }
            set
            {
                try
                {
                    if (IsModelEditable)
                    {
                        appViewModel.ControlInput.DelayOFF = value;
                        DelayOffErrorMessage = string.Empty;
                        RaisePropertyChanged(() => OffDelays);
                    }
                }
                catch (ArgumentException ex)
                {
                    DelayOffErrorMessage = ex.Message;
                }
            }
        }

        /// <summary>
        /// Every assignment raises DelayOffErrorMessageChanged, even when the text is unchanged.
        /// </summary>
        public string DelayOffErrorMessage
        {
            get
            {
                return delayOffErrorMessage;
            }
            set
            {
                delayOffErrorMessage = value;
                OnDelayOffErrorMessageChanged(EventArgs.Empty);
            }
        }

        public string DelayOnErrorMessage
        {
            get
            {
                return delayOnErrorMessage;
            }
            set
            {
                delayOnErrorMessage = value;
                OnDelayOnErrorMessageChanged(EventArgs.Empty);
            }
        }

        #endregion

        #region Constructors

        public ControlInputViewModel(AppViewModel appViewModel, IMvxNavigationService navigationService) : base(navigationService)
        {
            this.appViewModel = appViewModel;
        }
        #endregion

        #region Events

        public event EventHandler DelayOffErrorMessageChanged;
        private void OnDelayOffErrorMessageChanged(EventArgs e)
        {
            EventHandler handler = this.DelayOffErrorMessageChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler DelayOnErrorMessageChanged;
        private void OnDelayOnErrorMessageChanged(EventArgs e)
        {
            EventHandler handler = this.DelayOnErrorMessageChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Must run before any edits so that the snapshot holds the values as they were when the
        /// page opened.
        /// </summary>
        public void Init()
        {
            SaveInitialParameters();
        }

        private void SaveInitialParameters()
        {
            isInputOpenCheckedBackup = IsInputOpenChecked;
            isInputClosedCheckedBackup = IsInputClosedChecked;
            isSpecifyDelaysCheckedBackup = IsSpecifyDelaysChecked;
            onDelaysBackup = OnDelays;
            offDelaysBackup = OffDelays;
        }

        /// <summary>
        /// The delays are restored before the checkbox. If the restored checkbox value is false,
        /// its setter writes the delay backups a second time, which gives the same result.
        /// </summary>
        public void RestoreInitialParameters()
        {
            IsInputOpenChecked = isInputOpenCheckedBackup;
            IsInputClosedChecked = isInputClosedCheckedBackup;
            OnDelays = onDelaysBackup;
            OffDelays = offDelaysBackup;
            IsSpecifyDelaysChecked = isSpecifyDelaysCheckedBackup;

        }

        #endregion
    }
}
