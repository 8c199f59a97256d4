/*
 * Declares the state a view reads and sets for a digital signaling output: an inversion choice,
 * two parallel condition groups each with a selected item, symbol, numeric or percent value, unit,
 * label and enabled flag, and a connection selection. Value types and option types come from the
 * statically imported signalisation view model.
 */
using static Quint4ConfiguratorPcl.ViewModel.SignalisationViewModel;
using System.Collections.Generic;

namespace Quint4ConfiguratorAppNativeCore.ViewModels.SignalizationDigitalModel
{
    public interface ISignalingDigitalModel
    {
        /// <summary>
        /// ItemsOutputType holds the inversion options; SelectedInvert stores the chosen value.
        /// </summary>
        List<OutInversion> ItemsOutputType { get; }
        OutInvertValue SelectedInvert { get; set; }
        bool InvertEnabled { get; }

        OutSelValue SelectedFirst { get; set; }
        string ConditionSymbolFirst { get; }
        bool SelectedIsNumericFirst { get; }
        bool SelectedIsNumericFirstPercent { get; }
        bool SelectedFirstShowPercent { get; }
        string SelectedFirstPercentValue { get; }
        string ValueFirst { get; set; }
        string ValueFirstAbs { get; }
        string SelectedUnitFirst { get; }
        bool UinLabelFirstVisible { get; }
        string UinLabelFirstText { get; }
        bool ValueFirstEnabled { get; }

        OutSelValue SelectedSecond { get; set; }
        string ConditionSymbolSecond { get; }
        bool SelectedIsNumericSecond { get; }
        bool SelectedIsNumericSecondPercent { get; }
        bool SelectedSecondShowPercent { get; }
        string SelectedSecondPercentValue { get; }
        string ValueSecond { get; set; }
        string ValueSecondAbs { get; }
        string SelectedUnitSecond { get; }
        bool UinLabelSecondVisible { get; }
        string UinLabelSecondText { get; }

        /// <summary>
        /// Only the connection setter sits outside both condition groups.
        /// </summary>
        OutConnectValue SelectedOutConnection { get; set; }

        /// <summary>
        /// Each condition group reads its choices from its own list.
        /// </summary>
        List<OutSelection> ItemsConditionsFirst { get; }
        List<OutSelection> ItemsConditionsSecond { get; }
        bool ValueSecondEnabled { get; }
    }
}
