/*
 * Adapts the output-one properties of the shared signalling view model to ISignalingDigitalModel,
 * so a screen can bind to any of the three outputs through one interface. No values are cached:
 * each getter reads appViewModel.Signalisation at call time and each setter writes straight into
 * it, so changes made elsewhere show at once and two adapters for the same output stay in step.
 * Most members are explicit interface implementations, reachable only through an
 * ISignalingDigitalModel reference, while the two condition lists are public. The members form two
 * parallel sets, First and Second, each with selection, value, unit, percent and label state.
 */
using System.Collections.Generic;
using Quint4ConfiguratorPcl.ViewModel;
using static Quint4ConfiguratorPcl.ViewModel.SignalisationViewModel;

namespace Quint4ConfiguratorAppNativeCore.ViewModels.SignalizationDigitalModel
{
    public class SignalingDigitalModelOne : ISignalingDigitalModel
    {
        /// <summary>
        /// The only state. It is set once in the constructor and never null-checked, so a null
        /// AppViewModel surfaces as a NullReferenceException on the first property access rather
        /// than at construction.
        /// </summary>
        private AppViewModel appViewModel;

        /// <summary>
        /// Output one shares OutInversionList with output two; output thirteen draws its choices
        /// from OutOpenList instead.
        /// </summary>
        List<OutInversion> ISignalingDigitalModel.ItemsOutputType
        {
            get
            {
                return appViewModel.Signalisation.OutInversionList;
            }
        }

        /// <summary>
        /// Setting this writes SelectedOut1Invert on the shared view model directly, with no check
        /// or notification raised in this adapter.
        /// </summary>
        OutInvertValue ISignalingDigitalModel.SelectedInvert
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut1Invert;
            }

            set
            {
                appViewModel.Signalisation.SelectedOut1Invert = value;
            }
        }

        /// <summary>
        /// Read-only here; whether the invert choice is editable comes from the signalling view
        /// model, not from this adapter.
        /// </summary>
        bool ISignalingDigitalModel.InvertEnabled
        {
            get
            {
                return appViewModel.Signalisation.Out1InvertEnabled;
            }
        }

        /// <summary>
        /// Assigning the first condition only stores it. The dependent getters below, such as
        /// operand, numeric flags, unit and labels, are not refreshed here; each simply re-reads
        /// the view model when called.
        /// </summary>
        OutSelValue ISignalingDigitalModel.SelectedFirst
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut1First;
            }

            set
            {
                appViewModel.Signalisation.SelectedOut1First = value;
            }
        }

        string ISignalingDigitalModel.ConditionSymbolFirst
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut1OperandFirst;
            }
        }

        bool ISignalingDigitalModel.SelectedIsNumericFirst
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut1IsNumericFirst;
            }
        }

        bool ISignalingDigitalModel.SelectedIsNumericFirstPercent
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut1IsNumericFirstPercent;
            }
        }

        bool ISignalingDigitalModel.SelectedFirstShowPercent
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut1FirstShowPercent;
            }
        }

        string ISignalingDigitalModel.SelectedFirstPercentValue
        {
            get
            {
                return appViewModel.Signalisation.Out1FirstPercentValue;
            }
        }

        /// <summary>
        /// The value text passes through as an unparsed string, so any parsing or range check
        /// happens outside this adapter.
        /// </summary>
        string ISignalingDigitalModel.ValueFirst
        {
            get
            {
                return appViewModel.Signalisation.Out1ValueFirst;
            }

            set
            {
                appViewModel.Signalisation.Out1ValueFirst = value;
            }
        }

        /// <summary>
        /// Read-only companion of ValueFirst; this adapter offers no way to write it.
        /// </summary>
        string ISignalingDigitalModel.ValueFirstAbs
        {
            get
            {
                return appViewModel.Signalisation.Out1ValueFirstAbs;
            }
        }

        string ISignalingDigitalModel.SelectedUnitFirst
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut1UnitFirst;
            }
        }

        bool ISignalingDigitalModel.UinLabelFirstVisible
        {
            get
            {
                return appViewModel.Signalisation.Out1UinLabelFirstVisible;
            }
        }

        string ISignalingDigitalModel.UinLabelFirstText
        {
            get
            {
                return appViewModel.Signalisation.Out1LabelUinFirstText;
            }
        }

        bool ISignalingDigitalModel.ValueFirstEnabled
        {
            get
            {
                return appViewModel.Signalisation.Out1ValueFirstEnabled;
            }
        }

        /// <summary>
        /// The second condition mirrors the first member for member, targeting the Out1 Second
        /// properties.
        /// </summary>
        OutSelValue ISignalingDigitalModel.SelectedSecond
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut1Second;
            }
            set
            {
                appViewModel.Signalisation.SelectedOut1Second = value;
            }
        }

        string ISignalingDigitalModel.ConditionSymbolSecond
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut1OperandSecond;
            }
        }

        bool ISignalingDigitalModel.SelectedIsNumericSecond
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut1IsNumericSecond;
            }
        }

        bool ISignalingDigitalModel.SelectedIsNumericSecondPercent
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut1IsNumericSecondPercent;
            }
        }

        bool ISignalingDigitalModel.SelectedSecondShowPercent
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut1SecondShowPercent;
            }
        }

        string ISignalingDigitalModel.SelectedSecondPercentValue
        {
            get
            {
                return appViewModel.Signalisation.Out1SecondPercentValue;
            }
        }

        string ISignalingDigitalModel.ValueSecond
        {
            get
            {
                return appViewModel.Signalisation.Out1ValueSecond;
            }

            set
            {
                appViewModel.Signalisation.Out1ValueSecond = value;
            }
        }

        string ISignalingDigitalModel.ValueSecondAbs
        {
            get
            {
                return appViewModel.Signalisation.Out1ValueSecondAbs;
            } 
        }

        string ISignalingDigitalModel.SelectedUnitSecond
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut1UnitSecond;
            }
        }

        bool ISignalingDigitalModel.UinLabelSecondVisible
        {
            get
            {
                return appViewModel.Signalisation.Out1UinLabelSecondVisible;
            }
        }

        string ISignalingDigitalModel.UinLabelSecondText
        {
            get
            {
                return appViewModel.Signalisation.Out1LabelUinSecondText;
            }
        }

        /// <summary>
        /// Stored straight into SelectedOut1Connection; besides the invert and the two condition
        /// groups, it is the only writable member.
        /// </summary>
        OutConnectValue ISignalingDigitalModel.SelectedOutConnection
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut1Connection;
            }
            set
            {
                appViewModel.Signalisation.SelectedOut1Connection = value;
            }
        }

        /// <summary>
        /// Public rather than explicit. Output one reads the shared OutSelectionListFirst, the same
        /// list output thirteen uses, while output two has its own Out2 lists.
        /// </summary>
        public List<OutSelection> ItemsConditionsFirst
        {
            get
            {
                return appViewModel.Signalisation.OutSelectionListFirst;
            }
        }

        public List<OutSelection> ItemsConditionsSecond
        {
            get
            {
                return appViewModel.Signalisation.OutSelectionListSecond;
            }
        }

        bool ISignalingDigitalModel.ValueSecondEnabled
        {
            get
            {
                return appViewModel.Signalisation.Out1ValueSecondEnabled;
            }
        }

        /// <summary>
        /// The only constructor, so the adapter cannot be built without a view model, though a null
        /// one is not rejected.
        /// </summary>
        public SignalingDigitalModelOne(AppViewModel appVM)
        {
            appViewModel = appVM;
        }
    }
}
