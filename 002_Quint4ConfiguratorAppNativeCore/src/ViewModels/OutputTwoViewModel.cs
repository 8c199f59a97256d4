/*
 * Edits the OUT2 output: its output type and, when that type is analog, the analog output type,
 * start and end values and units, all read from and written to the shared AppViewModel's
 * Signalisation object. Start and End are written only while IsModelEditable is true. An
 * ArgumentException from the model becomes an error message, reported through a dedicated event
 * rather than through property-changed. The digital signaling settings live in a
 * SignalingDigitalViewModel for OUT2. SaveInitialParameters copies all values into backup fields
 * and RestoreInitialParameters writes them back, so Save must run before Restore.
 */
using MvvmCross.Navigation;
using System;
using System.Collections.Generic;
using static Quint4ConfiguratorAppNativeCore.ViewModels.SignalizationDigitalModel.FactorySignalingDigitalModel;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class OutputTwoViewModel : BaseViewModel
    {
        private AppViewModel appViewModel;

        /// <summary>
        /// Copies taken by SaveInitialParameters and written back by RestoreInitialParameters; they
        /// stay null until Save has run.
        /// </summary>
        private string out2OutputTypeSelectedBackup;
        private string out2AnalogOutputTypeSelectedBackup;
        private string out2AnalogStartBackup;
        private string out2AnalogEndBackup;

        public bool IsModelEditable { get; set; }

        public bool ErrorExists
        {
            get { return appViewModel.ErrorExist; }
            set { appViewModel.ErrorExist = value; }
        }

        public IList<string> Out2OutputTypes { get { return appViewModel.Signalisation.Out2OutputTypeList; } }

        public string Out2OutputTypeSelected
        {
            get { return appViewModel.Signalisation.Out2OutputTypeSelected; }
            set
            {
                appViewModel.Signalisation.Out2OutputTypeSelected = value;
                // IsAnalogOutputType is read after the new type is stored, so the analog fields
                // are refreshed only when the new type is analog.
                if(IsAnalogOutputType)
                {
                    RaisePropertyChanged(() => Out2AnalogOutputTypeSelected);
                    RaisePropertyChanged(() => Out2AnalogUnits);
                    RaisePropertyChanged(() => Out2AnalogStart);
                    RaisePropertyChanged(() => Out2AnalogEnd);
                }

                RaisePropertyChanged(() => Out2OutputTypeSelected);
                RaisePropertyChanged(() => IsAnalogOutputType);
            }
        }
        
        public bool IsAnalogOutputType { get { return appViewModel.Signalisation.Out2Analog; } }
        public IList<string> Out2AnalogOutputTypeList { get { return appViewModel.Signalisation.Out2AnalogOutTypeList; } }

        /// <summary>
        /// Changing the analog type also notifies units, start and end, because those are read back
        /// from the model after this change.
        /// </summary>
        public string Out2AnalogOutputTypeSelected
        {
            get { return appViewModel.Signalisation.Out2AnalogOutTypeSelected; }
            set
            {
                appViewModel.Signalisation.Out2AnalogOutTypeSelected = value;
                RaisePropertyChanged(() => Out2AnalogOutputTypeSelected);
                RaisePropertyChanged(() => Out2AnalogUnits);
                RaisePropertyChanged(() => Out2AnalogStart);
                RaisePropertyChanged(() => Out2AnalogEnd);
            }
        }

        public string Out2AnalogStart
        {
            get { return appViewModel.Signalisation.Out2AnalogStart; } 
            set
            {
                // When the model is not editable, the write is dropped with no notification and no
                // error message.
                if (IsModelEditable)
                {
                    try
                    {
                        // If the model setter throws ArgumentException, its message is stored and
                        // no property-changed is raised. A successful write sets an empty message,
                        // which clears any earlier error. Exceptions of other types propagate to
                        // the caller.
                        appViewModel.Signalisation.Out2AnalogStart = value;
                        Out2AnalogStartErrorMessage = string.Empty;
                        RaisePropertyChanged(() => Out2AnalogStart);
                    }
                    catch(ArgumentException x)
                    {
                        Out2AnalogStartErrorMessage = x.Message;
                    }
                }
            }
        }

        public string Out2AnalogEnd
        {
            get { return appViewModel.Signalisation.Out2AnalogEnd; }
            set
            {
                // Same rules as Out2AnalogStart: writes need IsModelEditable, and an
                // ArgumentException becomes Out2AnalogEndErrorMessage.
                if (IsModelEditable)
                {
                    try
                    {
                        appViewModel.Signalisation.Out2AnalogEnd = value;
                        Out2AnalogEndErrorMessage = string.Empty;
                        RaisePropertyChanged(() => Out2AnalogEnd);
                    }
                    catch (ArgumentException x)
                    {
                        Out2AnalogEndErrorMessage = x.Message;
                    }
                }
            }
        }

        public string Out2AnalogUnits { get { return appViewModel.Signalisation.Out2AnalogUnit; } }

        private string out2AnalogStartError;
        /// <summary>
        /// The setter raises Out2AnalogStartErrorMessageChanged rather than a property-changed
        /// notification, so listeners must subscribe to that event to learn of changes.
        /// </summary>
        public string Out2AnalogStartErrorMessage
        {
            get { return out2AnalogStartError; }
            set
            {
                out2AnalogStartError = value;
                OnOut2AnalogStartErrorMessageChanged(EventArgs.Empty);
            }
        }
        private string out2AnalogEndErrorMessage;
        public string Out2AnalogEndErrorMessage
        {
            get { return out2AnalogEndErrorMessage; }
            set
            {
                out2AnalogEndErrorMessage = value;
                OnOut2AnalogEndErrorMessageChanged(EventArgs.Empty);
            }
        }

        public event EventHandler Out2AnalogStartErrorMessageChanged;
        /// <summary>
        /// The delegate is copied to a local before the null check, so a handler removed between
        /// the check and the call cannot cause a NullReferenceException.
        /// </summary>
        void OnOut2AnalogStartErrorMessageChanged(EventArgs e)
        {
            var handler = Out2AnalogStartErrorMessageChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler Out2AnalogEndErrorMessageChanged;
        void OnOut2AnalogEndErrorMessageChanged(EventArgs e)
        {
            var handler = Out2AnalogEndErrorMessageChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// True only for a non-null, non-empty message, as after a failed write. A successful write
        /// sets string.Empty, which makes these false.
        /// </summary>
        public bool Out2AnalogStartErrorExists { get { return Out2AnalogStartErrorMessage != null && Out2AnalogStartErrorMessage.Length > 0; } }
        public bool Out2AnalogEndErrorExists { get { return Out2AnalogEndErrorMessage != null && Out2AnalogEndErrorMessage.Length > 0; } }

        public OutputTwoViewModel(AppViewModel appViewModel, IMvxNavigationService navigationService) : base(navigationService)
        {
            this.appViewModel = appViewModel;
            SignalingViewModel = new SignalingDigitalViewModel(appViewModel, SignalizationDigitalModel
                .FactorySignalingDigitalModel.GetSignalizationModel(SignalizationDigitalModel
                .FactorySignalingDigitalModel.SignalingDigitalType.OUT2, appViewModel), navigationService);
        }

        public SignalingDigitalViewModel SignalingViewModel;
        public void Init()
        {
            SignalingViewModel.Init();
        }
        public void SaveInitialParameters()
        {
            out2OutputTypeSelectedBackup = Out2OutputTypeSelected;

            //ak nie je analogovy tak je jeho nastavenie Null (setovaci del to potom ulozi na ten default)
            if(Out2AnalogOutputTypeSelected == null)
                Out2AnalogOutputTypeSelected = Out2AnalogOutputTypeList[2]; 
            // Taken after the null default above, so the backup holds the defaulted value; that
            // default needs at least three entries in Out2AnalogOutputTypeList.
            out2AnalogOutputTypeSelectedBackup = Out2AnalogOutputTypeSelected;

            out2AnalogStartBackup = Out2AnalogStart;
            out2AnalogEndBackup = Out2AnalogEnd;
            
            //DigitalOut1: A tu su uz aj vsetky ostatne digitalove veci spolocne pre OUT1 OUT2 OUT13
            SignalingViewModel.SaveInitialParameters();
        }
        public void RestoreInitialParameters()
        {
            // The output type is restored first, so the analog fields are written back under the
            // saved type. Start and End pass through their setters and revert only while
            // IsModelEditable is true.
            Out2OutputTypeSelected = out2OutputTypeSelectedBackup;
            Out2AnalogOutputTypeSelected = out2AnalogOutputTypeSelectedBackup;
            Out2AnalogStart = out2AnalogStartBackup;
            Out2AnalogEnd = out2AnalogEndBackup;

            //DigitalOut1: A tu su uz aj vsetky ostatne digitalove veci spolocne pre OUT1 OUT2 OUT13
            SignalingViewModel.RestoreInitialParameters();
        }
    }
}
