/*
 * Presents output two's signalling settings, the Out2-prefixed properties of the shared
 * Signalisation view model, through ISignalingDigitalModel so one screen can edit outputs one, two
 * and thirteen alike. It stores nothing but the AppViewModel: every getter reads the live property
 * and every setter writes it back immediately, so the adapter never holds a copy that could drift.
 * Explicit interface implementation hides most members from the class type; only the condition
 * lists are public. Unlike the other two adapters, its condition lists come from dedicated Out2
 * lists.
 */
using System.Collections.Generic;
using Quint4ConfiguratorPcl.ViewModel;
using static Quint4ConfiguratorPcl.ViewModel.SignalisationViewModel;

namespace Quint4ConfiguratorAppNativeCore.ViewModels.SignalizationDigitalModel
{
    public class SignalingDigitalModelTwo : ISignalingDigitalModel
    {
        /// <summary>
        /// Held from construction on and never checked; a null reference shows up as a
        /// NullReferenceException on first use.
        /// </summary>
        private AppViewModel appViewModel;

        /// <summary>
        /// Same OutInversionList that output one uses; output thirteen offers OutOpenList.
        /// </summary>
        List<OutInversion> ISignalingDigitalModel.ItemsOutputType
        {
            get
            {
                return appViewModel.Signalisation.OutInversionList;
            }
        }

        /// <summary>
        /// Writes through to SelectedOut2Invert with no check or notification in this class.
        /// </summary>
        OutInvertValue ISignalingDigitalModel.SelectedInvert
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut2Invert;
            }

            set
            {
                appViewModel.Signalisation.SelectedOut2Invert = value;
            }
        }

        /// <summary>
        /// Comes from the view model; the adapter does not decide when inversion may be changed.
        /// </summary>
        bool ISignalingDigitalModel.InvertEnabled
        {
            get
            {
                return appViewModel.Signalisation.Out2InvertEnabled;
            }
        }

        /// <summary>
        /// Only the selection itself is written. Related getters such as operand, numeric flags,
        /// unit and label text are fetched fresh from the view model when read.
        /// </summary>
        OutSelValue ISignalingDigitalModel.SelectedFirst
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut2First;
            }

            set
            {
                appViewModel.Signalisation.SelectedOut2First = value;
            }
        }

        string ISignalingDigitalModel.ConditionSymbolFirst
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut2OperandFirst;
            }
        }

        bool ISignalingDigitalModel.SelectedIsNumericFirst
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut2IsNumericFirst;
            }
        }

        bool ISignalingDigitalModel.SelectedIsNumericFirstPercent
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut2IsNumericFirstPercent;
            }
        }

        bool ISignalingDigitalModel.SelectedFirstShowPercent
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut2FirstShowPercent;
            }
        }

        string ISignalingDigitalModel.SelectedFirstPercentValue
        {
            get
            {
                return appViewModel.Signalisation.Out2FirstPercentValue;
            }
        }

        /// <summary>
        /// Passed through as text in both directions; interpretation of the number is left outside
        /// this adapter.
        /// </summary>
        string ISignalingDigitalModel.ValueFirst
        {
            get
            {
                return appViewModel.Signalisation.Out2ValueFirst;
            }

            set
            {
                appViewModel.Signalisation.Out2ValueFirst = value;
            }
        }

        /// <summary>
        /// Read-only view of the first value; no setter is exposed.
        /// </summary>
        string ISignalingDigitalModel.ValueFirstAbs
        {
            get
            {
                return appViewModel.Signalisation.Out2ValueFirstAbs;
            }
        }

        string ISignalingDigitalModel.SelectedUnitFirst
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut2UnitFirst;
            }
        }

        bool ISignalingDigitalModel.UinLabelFirstVisible
        {
            get
            {
                return appViewModel.Signalisation.Out2UinLabelFirstVisible;
            }
        }

        string ISignalingDigitalModel.UinLabelFirstText
        {
            get
            {
                return appViewModel.Signalisation.Out2LabelUinFirstText;
            }
        }

        bool ISignalingDigitalModel.ValueFirstEnabled
        {
            get
            {
                return appViewModel.Signalisation.Out2ValueFirstEnabled;
            }
        }

        /// <summary>
        /// The second condition repeats the first condition's members against the Out2 Second
        /// properties.
        /// </summary>
        OutSelValue ISignalingDigitalModel.SelectedSecond
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut2Second;
            }
            set
            {
                appViewModel.Signalisation.SelectedOut2Second = value;
            }
        }

        string ISignalingDigitalModel.ConditionSymbolSecond
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut2OperandSecond;
            }
        }

        bool ISignalingDigitalModel.SelectedIsNumericSecond
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut2IsNumericSecond;
            }
        }

        bool ISignalingDigitalModel.SelectedIsNumericSecondPercent
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut2IsNumericSecondPercent;
            }
        }

        bool ISignalingDigitalModel.SelectedSecondShowPercent
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut2SecondShowPercent;
            }
        }

        string ISignalingDigitalModel.SelectedSecondPercentValue
        {
            get
            {
                return appViewModel.Signalisation.Out2SecondPercentValue;
            }
        }

        string ISignalingDigitalModel.ValueSecond
        {
            get
            {
                return appViewModel.Signalisation.Out2ValueSecond;
            }

            set
            {
                appViewModel.Signalisation.Out2ValueSecond = value;
            }
        }

        string ISignalingDigitalModel.ValueSecondAbs
        {
            get
            {
                return appViewModel.Signalisation.Out2ValueSecondAbs;
            }
        }

        string ISignalingDigitalModel.SelectedUnitSecond
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut2UnitSecond;
            }
        }

        bool ISignalingDigitalModel.UinLabelSecondVisible
        {
            get
            {
                return appViewModel.Signalisation.Out2UinLabelSecondVisible;
            }
        }

        string ISignalingDigitalModel.UinLabelSecondText
        {
            get
            {
                return appViewModel.Signalisation.Out2LabelUinSecondText;
            }
        }

        /// <summary>
        /// Direct write to SelectedOut2Connection, the last writable setting alongside invert and
        /// the two condition groups.
        /// </summary>
        OutConnectValue ISignalingDigitalModel.SelectedOutConnection
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut2Connection;
            }
            set
            {
                appViewModel.Signalisation.SelectedOut2Connection = value;
            }
        }

        /// <summary>
        /// The only way to supply the view model; null is accepted here and fails later on access.
        /// </summary>
        public SignalingDigitalModelTwo(AppViewModel appVM)
        {
            appViewModel = appVM;
        }

        /// <summary>
        /// Public rather than explicit. Output two is the only adapter with its own condition
        /// lists, Out2SelectionListFirst and Out2SelectionListSecond, while outputs one and
        /// thirteen share OutSelectionListFirst and OutSelectionListSecond.
        /// </summary>
        public List<OutSelection> ItemsConditionsFirst
        {
            get
            {
                return appViewModel.Signalisation.Out2SelectionListFirst;
            }
        }

        public List<OutSelection> ItemsConditionsSecond
        {
            get
            {
                return appViewModel.Signalisation.Out2SelectionListSecond;
            }
        }

        bool ISignalingDigitalModel.ValueSecondEnabled
        {
            get
            {
                return appViewModel.Signalisation.Out2ValueSecondEnabled;
            }
        }
    }
}
