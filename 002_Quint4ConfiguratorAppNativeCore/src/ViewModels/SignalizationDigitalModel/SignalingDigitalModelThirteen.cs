/*
 * Exposes output thirteen's signalling settings from the shared view model through
 * ISignalingDigitalModel, so the screen that edits outputs can treat it like outputs one and two.
 * The factory's OUT13_14 entry resolves to this class, which reads the Out3-prefixed properties of
 * Signalisation. Only the AppViewModel reference is kept: getters fetch those properties on every
 * call and setters assign them in place, so nothing here goes stale. Most members are explicitly
 * implemented and reachable only through an ISignalingDigitalModel reference; the two condition
 * lists are public.
 */
using System.Collections.Generic;
using Quint4ConfiguratorPcl.ViewModel;
using static Quint4ConfiguratorPcl.ViewModel.SignalisationViewModel;

namespace Quint4ConfiguratorAppNativeCore.ViewModels.SignalizationDigitalModel
{
    public class SignalingDigitalModelThirteen : ISignalingDigitalModel
    {
        /// <summary>
        /// Sole field, assigned in the constructor without a null check; a null value fails only
        /// when a property is first read or written.
        /// </summary>
        private AppViewModel appViewModel;

        /// <summary>
        /// Outputs one and two list OutInversionList, but this output offers OutOpenList as its
        /// output-type choices.
        /// </summary>
        List<OutInversion> ISignalingDigitalModel.ItemsOutputType
        {
            get
            {
                return appViewModel.Signalisation.OutOpenList;
            }
        }

        /// <summary>
        /// Reads and writes SelectedOut3Invert, the Out3 property set that backs the OUT13_14
        /// selector.
        /// </summary>
        OutInvertValue ISignalingDigitalModel.SelectedInvert
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut3Invert;
            }

            set
            {
                appViewModel.Signalisation.SelectedOut3Invert = value;
            }
        }

        /// <summary>
        /// Editability of the invert choice is decided by the view model; this adapter only reports
        /// it.
        /// </summary>
        bool ISignalingDigitalModel.InvertEnabled
        {
            get
            {
                return appViewModel.Signalisation.Out3InvertEnabled;
            }
        }

        /// <summary>
        /// Storing the first condition changes nothing else here. The operand, numeric, percent,
        /// unit and label getters that follow read their current values from the view model on each
        /// access.
        /// </summary>
        OutSelValue ISignalingDigitalModel.SelectedFirst
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut3First;
            }

            set
            {
                appViewModel.Signalisation.SelectedOut3First = value;
            }
        }

        string ISignalingDigitalModel.ConditionSymbolFirst
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut3OperandFirst;
            }
        }

        bool ISignalingDigitalModel.SelectedIsNumericFirst
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut3IsNumericFirst;
            }
        }

        bool ISignalingDigitalModel.SelectedIsNumericFirstPercent
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut3IsNumericFirstPercent;
            }
        }

        bool ISignalingDigitalModel.SelectedFirstShowPercent
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut3FirstShowPercent;
            }
        }

        string ISignalingDigitalModel.SelectedFirstPercentValue
        {
            get
            {
                return appViewModel.Signalisation.Out3FirstPercentValue;
            }
        }

        /// <summary>
        /// Raw string in both directions; no parsing happens in the adapter.
        /// </summary>
        string ISignalingDigitalModel.ValueFirst
        {
            get
            {
                return appViewModel.Signalisation.Out3ValueFirst;
            }

            set
            {
                appViewModel.Signalisation.Out3ValueFirst = value;
            }
        }

        /// <summary>
        /// Exposed for display only; there is no setter.
        /// </summary>
        string ISignalingDigitalModel.ValueFirstAbs
        {
            get
            {
                return appViewModel.Signalisation.Out3ValueFirstAbs;
            }
        }

        string ISignalingDigitalModel.SelectedUnitFirst
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut3UnitFirst;
            }
        }

        bool ISignalingDigitalModel.UinLabelFirstVisible
        {
            get
            {
                return appViewModel.Signalisation.Out3UinLabelFirstVisible;
            }
        }

        string ISignalingDigitalModel.UinLabelFirstText
        {
            get
            {
                return appViewModel.Signalisation.Out3LabelUinFirstText;
            }
        }

        bool ISignalingDigitalModel.ValueFirstEnabled
        {
            get
            {
                return appViewModel.Signalisation.Out3ValueFirstEnabled;
            }
        }

        /// <summary>
        /// Second condition group, built the same way as the first but on the Out3 Second
        /// properties.
        /// </summary>
        OutSelValue ISignalingDigitalModel.SelectedSecond
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut3Second;
            }
            set
            {
                appViewModel.Signalisation.SelectedOut3Second = value;
            }
        }

        string ISignalingDigitalModel.ConditionSymbolSecond
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut3OperandSecond;
            }
        }

        bool ISignalingDigitalModel.SelectedIsNumericSecond
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut3IsNumericSecond;
            }
        }

        bool ISignalingDigitalModel.SelectedIsNumericSecondPercent
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut3IsNumericSecondPercent;
            }
        }

        bool ISignalingDigitalModel.SelectedSecondShowPercent
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut3SecondShowPercent;
            }
        }

        string ISignalingDigitalModel.SelectedSecondPercentValue
        {
            get
            {
                return appViewModel.Signalisation.Out3SecondPercentValue;
            }
        }

        string ISignalingDigitalModel.ValueSecond
        {
            get
            {
                return appViewModel.Signalisation.Out3ValueSecond;
            }

            set
            {
                appViewModel.Signalisation.Out3ValueSecond = value;
            }
        }

        string ISignalingDigitalModel.ValueSecondAbs
        {
            get
            {
                return appViewModel.Signalisation.Out3ValueSecondAbs;
            }
        }

        string ISignalingDigitalModel.SelectedUnitSecond
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut3UnitSecond;
            }
        }

        bool ISignalingDigitalModel.UinLabelSecondVisible
        {
            get
            {
                return appViewModel.Signalisation.Out3UinLabelSecondVisible;
            }
        }

        string ISignalingDigitalModel.UinLabelSecondText
        {
            get
            {
                return appViewModel.Signalisation.Out3LabelUinSecondText;
            }
        }

        /// <summary>
        /// Writes SelectedOut3Connection directly; this is the last of the writable settings.
        /// </summary>
        OutConnectValue ISignalingDigitalModel.SelectedOutConnection
        {
            get
            {
                return appViewModel.Signalisation.SelectedOut3Connection;
            }
            set
            {
                appViewModel.Signalisation.SelectedOut3Connection = value;
            }
        }

        /// <summary>
        /// The view model must be supplied here; nothing else initialises the adapter.
        /// </summary>
        public SignalingDigitalModelThirteen(AppViewModel appVM)
        {
            appViewModel = appVM;
        }

        /// <summary>
        /// Public, not explicit. These are the shared OutSelectionListFirst and
        /// OutSelectionListSecond, the same lists output one shows; output two uses separate Out2
        /// lists.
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
                return appViewModel.Signalisation.Out3ValueSecondEnabled;
            }
        }
    }
}
