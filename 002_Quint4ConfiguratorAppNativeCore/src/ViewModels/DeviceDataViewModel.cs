/*
 * Shows device facts taken from AppViewModel.DeviceData, all read-only except DeviceMark. A
 * DeviceMark write goes through only when IsModelEditable is true. The model setter validates it,
 * and an ArgumentException becomes DeviceMarkingErrorMessage. Init takes a snapshot of the mark
 * and RestoreInitialParameters writes it back.
 */
using System;
using MvvmCross.Navigation;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class DeviceDataViewModel : BaseViewModel
    {
        #region Fields

        private AppViewModel appViewModel;

        /// <summary>
        /// Set by Init and used by RestoreInitialParameters.
        /// </summary>
        private string deviceMarkBackup;

        private string deviceMarkingErrorMessage;

        #endregion

        #region Properties

        /// <summary>
        /// While this is false, DeviceMark assignments are dropped, including the one made by
        /// RestoreInitialParameters.
        /// </summary>
        public bool IsModelEditable { get; set; }

        public string DeviceType
        {
            get { return appViewModel.DeviceData.DeviceDescription; }
        }

        public string PartNumber
        {
            get { return appViewModel.DeviceData.DisplayPartNumber; }
        }

        public string SerialNumber
        {
            get { return appViewModel.DeviceData.SerialNumber; }
        }

        public string Revision
        {
            get { return appViewModel.DeviceData.RevisionNumber; }
        }

        public string Date
        {
            get { return appViewModel.DeviceData.DateCode; }
        }

        public string OperatingHours
        {
            get { return appViewModel.DeviceData.LastOperatingTime; }

        }

        public string TotalHours
        {
            get { return appViewModel.DeviceData.TotalOperatingTime; }
        }

        /// <summary>
        /// The CMAT properties expose the model's KMAT fields under another name.
        /// </summary>
        public bool CMATVisible
        {
            get { return appViewModel.DeviceData.KMAT_Visible; }
        }

        public string CMATOrderKey
        {
            get { return appViewModel.DeviceData.KMAT_OrderString; }
        }

        /// <summary>
        /// On an ArgumentException the message is shown and no property change is raised; other
        /// exceptions propagate.
        /// </summary>
        public string DeviceMark
        {
            get
            {
                return appViewModel.DeviceData.DeviceMark;
            }
            set
            {
                if (IsModelEditable)
                {
                    try
                    {
                        appViewModel.DeviceData.DeviceMark = value;
                        DeviceMarkingErrorMessage = string.Empty;
                        RaisePropertyChanged(() => DeviceMark);
                    }
                    catch (ArgumentException ex)
                    {
                        DeviceMarkingErrorMessage = ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Every assignment raises DeviceMarkingErrorMessageChanged, even when the value is
        /// unchanged.
        /// </summary>
        public string DeviceMarkingErrorMessage
        {
            get
            {
                return deviceMarkingErrorMessage;
            }
            set
            {
                deviceMarkingErrorMessage = value;
                OnDeviceMarkingErrorMessageChanged(EventArgs.Empty);
            }
        }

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

        #endregion

        #region Events

        public event EventHandler DeviceMarkingErrorMessageChanged;
        private void OnDeviceMarkingErrorMessageChanged(EventArgs e)
        {
            DeviceMarkingErrorMessageChanged?.Invoke(this, e);
        }
        #endregion

        #region Constructors

        public DeviceDataViewModel(AppViewModel appViewModel, IMvxNavigationService navigationService) : base(navigationService)
        {
            this.appViewModel = appViewModel;
        }
        #endregion

        #region Public Methods

        public void Init()
        {
            SaveInitialParameters();
        }

        private void SaveInitialParameters()
        {
            deviceMarkBackup = DeviceMark;
        }

        /// <summary>
        /// Only takes effect while IsModelEditable is true, and it is validated again like any
        /// edit.
        /// </summary>
        public void RestoreInitialParameters()
        {
            DeviceMark = deviceMarkBackup;
        }

        #endregion
    }
}
