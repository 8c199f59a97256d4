/*
 * Keeps the state of a signalling editor for three outputs, each driven by a first condition and
 * an optional AND-linked second one, with output 2 able to run in an analog mode with a start and
 * end value. Selection setters configure operand, unit, width, enable and label properties, store
 * the choice and reload the cached last value through the matching value setter. Value setters
 * validate through mainViewModel and, on failure, set ErrorMessage and mainViewModel.ErrorExist
 * and throw ArgumentException. Most setters end in DataChanged, which announces the summary
 * properties; these rebuild their text from the current state on each read.
 */
using Quint4Configurator;
using Quint4Configurator.Properties;
using Quint4Configurator.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Quint4ConfiguratorPcl.ViewModel
{
    /// <summary>
    /// SetProperty and RaisePropertyChanged come from ViewModelBase. Most stored properties below
    /// write through SetProperty, while derived ones such as Summary, SummaryLine, SummaryText and
    /// AppSummaryText have no field and are announced by name so a bound view reads them again.
    /// </summary>
    public class SignalisationViewModel : ViewModelBase
    {
        /// <summary>
        /// These signs are shared by the operand properties shown next to each condition and by the
        /// text builders. Uout conditions and alternate Uin use GreaterThan; Iout, PoutP and Time
        /// use LessThan; quantities without a number get "=" written directly in the selection
        /// setters.
        /// </summary>
        private const string GreaterThan = ">";
        private const string LessThan = "<";
        /// <summary>
        /// Prefixes for the three lines of AppSummaryText. Output 2 uses LabelOut2 only in digital
        /// mode; in analog mode CreateLineOut2 formats its own header with the current range.
        /// </summary>
        private const string LabelOut1 = "Out 1";
        private const string LabelOut2 = "Out 2";
        private const string LabelOut1314 = "Out 13/14";
        /// <summary>
        /// Parent view model, set by the second constructor and null after the parameterless one.
        /// It supplies device data, the validators, CutDigits, GetAbsolutValue and the analog range
        /// defaults, and it holds the ErrorExist flag that the setters here raise and clear, so the
        /// selection and value setters need it present.
        /// </summary>
        private MainViewModelBase mainViewModel;
        private bool tabModeExtended;
        private bool tabModeStandard;
        private double voltageNFC;
        private double current;
        private double voltage;
        private bool is3AC_OK_Possible;
        private int out1ValueLeft;
        private string out1FirstPercentValue;
        private string out1SecondPercentValue;
        private string out2FirstPercentValue;
        private string out2SecondPercentValue;
        private string out3FirstPercentValue;
        private string out3SecondPercentValue;
        private bool dynamicBoost;
        private bool staticBoost;
        private bool alternativeVinSignalisation;
        private bool lockedVinSignalisation;
        private string inputFieldWidthOut1First;
        private string inputFieldWidthOut1Second;
        private string inputFieldWidthOut2First;
        private string inputFieldWidthOut2Second;
        private string inputFieldWidthOut3First;
        private string inputFieldWidthOut3Second;
        /// <summary>
        /// Last values per quantity and output: VIn, VOut, POut and TOut for outputs 1 to 3. They
        /// are written through the public LastValue properties; GetOut1LastValue and its siblings
        /// pick one of them when a selection changes, so the value field is refilled with the
        /// cached figure for the new quantity.
        /// </summary>
        private string lastValueVIn1;
        private string lastValueVIn2;
        private string lastValueVIn3;
        private string lastValueVOut1;
        private string lastValueVOut2;
        private string lastValueVOut3;
        private string lastValuePOut1;
        private string lastValuePOut2;
        private string lastValuePOut3;
        private string lastValueTOut1;
        private string lastValueTOut2;
        private string lastValueTOut3;
        /// <summary>
        /// Bounds for Iout and PoutP thresholds. The DynamicBoost and StaticBoost setters recompute
        /// them, and the value setters turn them into the minimum and maximum strings passed to
        /// ValidateIntValue.
        /// </summary>
        private int poutMin;
        private int poutMax;
        private bool out1IsCurrentPout;
        private bool out2IsCurrentPout;
        private bool out3IsCurrentPout;
        /// <summary>
        /// OutSelectionListFirst and OutSelectionListSecond are the active lists the code indexes
        /// by enum value for all three outputs; Out2SelectionListFirst and Out2SelectionListSecond
        /// are only assigned and exposed. Each active field refers to one of the prepared 1AC,
        /// 1AC_V2 or 3AC lists declared after it.
        /// </summary>
        private List<OutSelection> outSelectionListFirst;
        private List<OutSelection> outSelectionListSecond;
        private List<OutSelection> outSelectionListFirst1AC;
        private List<OutSelection> outSelectionListFirst1AC_V2;
        private List<OutSelection> outSelectionListSecond1AC;
        private List<OutSelection> outSelectionListSecond1AC_V2;
        private List<OutSelection> outSelectionListFirst3AC;
        private List<OutSelection> outSelectionListSecond3AC;
        private List<OutSelection> out2SelectionListFirst;
        private List<OutSelection> out2SelectionListSecond;
        private List<OutSelection> out2SelectionListFirst1AC;
        private List<OutSelection> out2SelectionListFirst1AC_V2;
        private List<OutSelection> out2SelectionListSecond1AC;
        private List<OutSelection> out2SelectionListSecond1AC_V2;
        private List<OutSelection> out2SelectionListFirst3AC;
        private List<OutSelection> out2SelectionListSecond3AC;
        /// <summary>
        /// Both lists map HIGH and LOW to display text. outInversionList labels outputs 1 and 2 in
        /// AppSummaryText, while outOpenList labels output 13/14 with the closed and open texts.
        /// </summary>
        private List<OutInversion> outInversionList;
        private List<OutInversion> outOpenList;

        /// <summary>
        /// Choices for linking the second condition: NONE clears and hides it through the
        /// connection setters, AND shows it and joins it to the first.
        /// </summary>
        private List<OutConnection> outConnectionList;

        private bool visible;

        private bool out1InvertEnabled;
        private bool out2InvertEnabled;
        private bool out3InvertEnabled;
        /// <summary>
        /// Texts and visibility flags for the fixed labels shown instead of a value field when a
        /// condition selects UoutOVP or AC3. Every selection setter hides its label first, and only
        /// those two branches fill the text and show it again.
        /// </summary>
        private string out1LabelUinFirstText;
        private string out2LabelUinFirstText;
        private string out3LabelUinFirstText;
        private string out1LabelUinSecondText;
        private string out2LabelUinSecondText;
        private string out3LabelUinSecondText;
        private bool out1UinLabelFirstVisible;
        private bool out1UinLabelSecondVisible;
        private bool out2UinLabelFirstVisible;
        private bool out2UinLabelSecondVisible;
        private bool out3UinLabelFirstVisible;
        private bool out3UinLabelSecondVisible;

        /// <summary>
        /// Per-condition state for output 1: selected quantity, operand sign, unit, numeric and
        /// percent flags, and HIGH/LOW inversion. The SelectedOut1First setter sets these together,
        /// so they are kept consistent by that setter rather than by their own setters.
        /// </summary>
        private OutSelValue selectedOut1First;
        private string selectedOut1OperandFirst;
        private string selectedOut1UnitFirst;
        private bool selectedOut1IsNumericFirst;
        private bool selectedOut1IsNumericFirstPercent;
        private OutInvertValue selectedOut1Invert;

        private OutSelValue selectedOut1Second;
        private string selectedOut1OperandSecond;
        private string selectedOut1UnitSecond;
        private bool selectedOut1IsNumericSecond;
        private bool selectedOut1IsNumericSecondPercent;
        private bool selectedOut1FirstShowPercent;
        private bool selectedOut1SecondShowPercent;
        private bool selectedOut2FirstShowPercent;
        private bool selectedOut2SecondShowPercent;
        private bool selectedOut3FirstShowPercent;
        private bool selectedOut3SecondShowPercent;

        private bool out1SecondEnabled;
        /// <summary>
        /// Threshold text as validated, plus the absolute value derived from it by
        /// mainViewModel.GetAbsolutValue and formatted with "#.0". The Abs text is only refreshed
        /// when the threshold text is non-empty.
        /// </summary>
        private string out1ValueFirst;
        private string out1ValueFirstAbs;
        private bool out1ValueFirstEnabled;
        private bool out1ValueAbsoluteMinutesEnabled;

        private string out1ValueSecond;
        private string out1ValueSecondAbs;
        private bool out1ValueSecondEnabled;

        private OutConnectValue selectedOut1Connection;
        private bool selectedOut1SecondVisible;

        private bool out1ConnectionEnabled;

        /// <summary>
        /// Output 2 mode flags. Out2OutputTypeSelected sets them as a pair for its two known texts,
        /// and the constructors set them directly; the summaries branch on Out2Analog, the type
        /// selector's getter on Out2Digital.
        /// </summary>
        private bool out2Digital;
        /// <summary>
        /// Cache behind Out2AnalogMode, overwritten on each read from the analog flags and left as
        /// it was when none of them is set.
        /// </summary>
        private int out2AnalogMode;
        private bool out2Analog;

        private OutSelValue selectedOut2First;
        private string selectedOut2OperandFirst;
        private string selectedOut2UnitFirst;
        private bool selectedOut2IsNumericFirst;
        private bool selectedOut2IsNumericFirstPercent;
        private OutInvertValue selectedOut2Invert;

        private OutSelValue selectedOut2Second;
        private string selectedOut2OperandSecond;
        private string selectedOut2UnitSecond;
        private bool selectedOut2IsNumericSecond;
        private bool selectedOut2IsNumericSecondPercent;

        private bool selectedOut3IsNumericSecond;
        private bool selectedOut3IsNumericSecondPercent;
        private OutOperandValue selectedOut2OperFirst;

        private bool out2SecondEnabled;
        private string out2ValueFirst;
        private string out2ValueFirstAbs;
        private bool out2ValueFirstEnabled;

        private string out2ValueSecond;
        private string out2ValueSecondAbs;
        private bool out2ValueSecondEnabled;

        private OutConnectValue selectedOut2Connection;
        private bool selectedOut2SecondVisible;

        private bool out2ConnectionEnabled;

        /// <summary>
        /// Unit written next to the analog start and end values: "W", "A" or "V", depending on
        /// which analog quantity was last enabled.
        /// </summary>
        private string out2AnalogUnit;
        private bool out2AnalogPoutEnabled;
        private bool out2AnalogIoutEnabled;
        private bool out2AnalogUoutEnabled;

        /// <summary>
        /// Allowed range for Out2AnalogStart and Out2AnalogEnd, loaded from mainViewModel when an
        /// analog quantity is enabled and passed to ValidateDoubleValue as minimum and maximum.
        /// </summary>
        private string out2AnalogMin;
        private string out2AnalogMax;
        /// <summary>
        /// Argument handed to mainViewModel.ValidateStartEndvalue together with start, end and
        /// unit: 20 after enabling Pout, 1 after enabling Iout or Uout, and 0 while the defaults
        /// are written.
        /// </summary>
        private double diffValue;
        private string out2AnalogStart;
        private string out2AnalogEnd;

        private OutSelValue selectedOut3First;
        private string selectedOut3OperandFirst;
        private string selectedOut3UnitFirst;
        private bool selectedOut3IsNumericFirst;
        private bool selectedOut3IsNumericFirstPercent;
        private OutInvertValue selectedOut3Invert;
        private string out3ValueWidthFirst;

        private OutSelValue selectedOut3Second;
        private string selectedOut3OperandSecond;
        private string selectedOut3UnitSecond;

        private OutOperandValue selectedOut3OperFirst;
        private OutOperandValue selectedOut3OperSecond;

        private string out3ValueFirst;
        private string out3ValueFirstAbs;
        private bool out3ValueFirstEnabled;

        private string out3ValueSecond;
        private string out3ValueSecondAbs;
        private bool out3ValueSecondEnabled;

        private OutConnectValue selectedOut3Connection;
        private bool selectedOut3SecondVisible;

        private bool out3ConnectionEnabled;

        /// <summary>
        /// Text of the last validation failure. Setters assign it right before throwing
        /// ArgumentException with the same text and set it back to empty after a passing check.
        /// </summary>
        private string errorMessage;
        private bool errorExist;

        public bool InputVoltageOKfixed { get; set; }

        /// <summary>
        /// Turns the start-to-end pair check in Out2AnalogStart and Out2AnalogEnd on or off. The
        /// analog enable setters clear it while writing the default start and end one after the
        /// other, since the first write would otherwise be checked against the old value of the
        /// other field, then set it again.
        /// </summary>
        private bool isDiffCheckingNeeded = true;

        #region Konstruktoren
        /// <summary>
        /// Leaves mainViewModel null, so AlternativeVinSignalisation falls back to its own field,
        /// false here, and InitControls picks the plain 1AC lists. Members that read mainViewModel,
        /// such as VoltageNFC, VInMin, LockedVinSignalisation or the selection and value setters,
        /// need the other constructor.
        /// </summary>
        public SignalisationViewModel()
        {
            // Leave runs whenever the command executes and does nothing while mainViewModel
            // reports an error.
            LeaveCommand = new RelayCommand(() =>
            {
                Leave();
            });

            // InitControls has to come first: the setters below call DataChanged, and a view that
            // reads Summary or AppSummaryText at that point indexes OutSelectionListFirst and
            // searches outInversionList, both null until InitControls assigns them.
            InitControls();

            // Defaults describe a numeric percentage threshold for every condition, the same flags
            // the selection setters configure for Uout.
            SelectedOut1IsNumericFirst = true;
            SelectedOut1IsNumericFirstPercent = true;
            SelectedOut1FirstShowPercent = true;

            SelectedOut1IsNumericSecond = true;
            SelectedOut1IsNumericSecondPercent = true;
            SelectedOut1SecondShowPercent = true;

            SelectedOut2IsNumericFirst = true;
            SelectedOut2IsNumericFirstPercent = true;
            SelectedOut2FirstShowPercent = true;

            SelectedOut2IsNumericSecond = true;
            SelectedOut2IsNumericSecondPercent = true;
            SelectedOut2SecondShowPercent = true;

            SelectedOut3IsNumericFirst = true;
            SelectedOut3IsNumericFirstPercent = true;
            SelectedOut3FirstShowPercent = true;

            SelectedOut3IsNumericSecond = true;
            SelectedOut3IsNumericSecondPercent = true;
            SelectedOut3SecondShowPercent = true;

            Out1ConnectionEnabled = true;
            Out2ConnectionEnabled = true;
            Out3ConnectionEnabled = true;

            // Same width the selection setters reset to on each change; only Time selections widen
            // a field to "100".
            InputFieldWidthOut1First = "50";
            InputFieldWidthOut2First = "50";
            InputFieldWidthOut3First = "50";

            InputFieldWidthOut1Second = "50";
            InputFieldWidthOut2Second = "50";
            InputFieldWidthOut3Second = "50";

            // Keeping Out2Analog false skips the analog default loading in Out2AnalogPoutEnabled,
            // which calls into mainViewModel, still null in this constructor.
            Out2Analog = false;
            Out2Digital = true;

            TabModeStandard = true;

            // Percent labels start as "%". The selection setters later switch them to "" for Time
            // and fixed-state quantities, to "V" for an alternate Uin threshold, or back to "%".
            Out1FirstPercentValue = "%";
            Out2FirstPercentValue = "%";
            Out3FirstPercentValue = "%";

            Out1SecondPercentValue = "%";
            Out2SecondPercentValue = "%";
            Out3SecondPercentValue = "%";

            InputVoltageOKfixed = false;
        }

        /// <summary>
        /// Stores mainViewModel before InitControls so AlternativeVinSignalisation reads
        /// DeviceData.SupportsAlternateVinSignalisation when the initial lists are chosen; the
        /// remaining defaults match the parameterless constructor.
        /// </summary>
        public SignalisationViewModel(MainViewModelBase mainViewModel)
        {
            this.mainViewModel = mainViewModel;

            LeaveCommand = new RelayCommand(() =>
            {
                Leave();
            });

            InitControls();

            SelectedOut1IsNumericFirst = true;
            SelectedOut1IsNumericFirstPercent = true;
            SelectedOut1FirstShowPercent = true;

            SelectedOut1IsNumericSecond = true;
            SelectedOut1IsNumericSecondPercent = true;
            SelectedOut1SecondShowPercent = true;

            SelectedOut2IsNumericFirst = true;
            SelectedOut2IsNumericFirstPercent = true;
            SelectedOut2FirstShowPercent = true;

            SelectedOut2IsNumericSecond = true;
            SelectedOut2IsNumericSecondPercent = true;
            SelectedOut2SecondShowPercent = true;

            SelectedOut3IsNumericFirst = true;
            SelectedOut3IsNumericFirstPercent = true;
            SelectedOut3FirstShowPercent = true;

            SelectedOut3IsNumericSecond = true;
            SelectedOut3IsNumericSecondPercent = true;
            SelectedOut3SecondShowPercent = true;

            Out1ConnectionEnabled = true;
            Out2ConnectionEnabled = true;
            Out3ConnectionEnabled = true;

            InputFieldWidthOut1First = "50";
            InputFieldWidthOut2First = "50";
            InputFieldWidthOut3First = "50";

            InputFieldWidthOut1Second = "50";
            InputFieldWidthOut2Second = "50";
            InputFieldWidthOut3Second = "50";

            // mainViewModel is present here, but Out2Analog stays false, so no analog limits or
            // defaults are requested from it at construction.
            Out2Digital = true;
            Out2Analog = false;

            TabModeStandard = true;

            InputVoltageOKfixed = false;

            Out1FirstPercentValue = "%";
            Out2FirstPercentValue = "%";
            Out3FirstPercentValue = "%";

            Out1SecondPercentValue = "%";
            Out2SecondPercentValue = "%";
            Out3SecondPercentValue = "%";
        }
        #endregion

        /// <summary>
        /// Builds every choice list and points the active selection lists at the 1AC set matching
        /// AlternativeVinSignalisation. First lists start at Uout while Second lists start with a
        /// None entry at index 0; the selection setters and Summary rely on this by indexing First
        /// lists with the enum value minus one and Second lists with the enum value itself.
        /// </summary>
        private void InitControls()
        {
            OutSelectionListFirst = null;
            OutSelectionListSecond = null;

            Out2SelectionListFirst = null;
            Out2SelectionListSecond = null;

            // Order must follow OutSelValue: index 0 is Uout, enum 1, so
            // OutSelectionListFirst[(int)value - 1] finds the entry. For example Time, enum 4,
            // lands on index 3, and UoutOVP, enum 7, on index 6.
            OutSelectionListFirst1AC = new List<OutSelection>
            {
                new OutSelection{OutSelect = OutSelValue.Uout, OutText = PCLRes.TXS_UOut, OutUnit = "V"},
                new OutSelection{OutSelect = OutSelValue.Iout, OutText = PCLRes.TXS_IOut, OutUnit = "A"},
                new OutSelection{OutSelect = OutSelValue.PoutP, OutText = PCLRes.TXS_POutP, OutUnit = "W"},
                new OutSelection{OutSelect = OutSelValue.Time, OutText = PCLRes.TXS_Time, OutUnit = PCLRes.TXT_HourAbbreviation},
                new OutSelection{OutSelect = OutSelValue.Temp, OutText = PCLRes.TXS_Temp, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.Uin, OutText = PCLRes.TXS_UInOK, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.UoutOVP, OutText = PCLRes.TXS_UOutOVP, OutUnit = ""}
            };

            // Same entries as OutSelectionListFirst1AC except that Uin uses the TXS_UIn text
            // instead of TXS_UInOK; this list is active when alternate Uin signalling is
            // supported, where Uin carries a voltage threshold.
            OutSelectionListFirst1AC_V2 = new List<OutSelection>
            {
                new OutSelection{OutSelect = OutSelValue.Uout, OutText = PCLRes.TXS_UOut, OutUnit = "V"},
                new OutSelection{OutSelect = OutSelValue.Iout, OutText = PCLRes.TXS_IOut, OutUnit = "A"},
                new OutSelection{OutSelect = OutSelValue.PoutP, OutText = PCLRes.TXS_POutP, OutUnit = "W"},
                new OutSelection{OutSelect = OutSelValue.Time, OutText = PCLRes.TXS_Time, OutUnit = PCLRes.TXT_HourAbbreviation},
                new OutSelection{OutSelect = OutSelValue.Temp, OutText = PCLRes.TXS_Temp, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.Uin, OutText = PCLRes.TXS_UIn, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.UoutOVP, OutText = PCLRes.TXS_UOutOVP, OutUnit = ""}
            };

            // The leading None entry shifts every item by one, so
            // OutSelectionListSecond[(int)value] matches the enum directly: Iout, enum 2, is index
            // 2. None carries the unit "--".
            OutSelectionListSecond1AC = new List<OutSelection>
            {
                new OutSelection{OutSelect = OutSelValue.None, OutText = "---", OutUnit = "--"},
                new OutSelection{OutSelect = OutSelValue.Uout, OutText = PCLRes.TXS_UOut, OutUnit = "V"},
                new OutSelection{OutSelect = OutSelValue.Iout, OutText = PCLRes.TXS_IOut, OutUnit = "A"},
                new OutSelection{OutSelect = OutSelValue.PoutP, OutText = PCLRes.TXS_POutP, OutUnit = "W"},
                new OutSelection{OutSelect = OutSelValue.Time, OutText = PCLRes.TXS_Time, OutUnit = PCLRes.TXT_HourAbbreviation},
                new OutSelection{OutSelect = OutSelValue.Temp, OutText = PCLRes.TXS_Temp, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.Uin, OutText = PCLRes.TXS_UInOK, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.UoutOVP, OutText = PCLRes.TXS_UOutOVP, OutUnit = ""}
            };

            OutSelectionListSecond1AC_V2 = new List<OutSelection>
            {
                new OutSelection{OutSelect = OutSelValue.None, OutText = "---", OutUnit = "--"},
                new OutSelection{OutSelect = OutSelValue.Uout, OutText = PCLRes.TXS_UOut, OutUnit = "V"},
                new OutSelection{OutSelect = OutSelValue.Iout, OutText = PCLRes.TXS_IOut, OutUnit = "A"},
                new OutSelection{OutSelect = OutSelValue.PoutP, OutText = PCLRes.TXS_POutP, OutUnit = "W"},
                new OutSelection{OutSelect = OutSelValue.Time, OutText = PCLRes.TXS_Time, OutUnit = PCLRes.TXT_HourAbbreviation},
                new OutSelection{OutSelect = OutSelValue.Temp, OutText = PCLRes.TXS_Temp, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.Uin, OutText = PCLRes.TXS_UIn, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.UoutOVP, OutText = PCLRes.TXS_UOutOVP, OutUnit = ""}
            };

            // The 3AC variant adds AC3 at index 7, enum 8. The 1AC lists end at index 6, so AC3
            // resolves by index only while a 3AC list is active.
            OutSelectionListFirst3AC = new List<OutSelection>
            {
                new OutSelection{OutSelect = OutSelValue.Uout, OutText = PCLRes.TXS_UOut, OutUnit = "V"},
                new OutSelection{OutSelect = OutSelValue.Iout, OutText = PCLRes.TXS_IOut, OutUnit = "A"},
                new OutSelection{OutSelect = OutSelValue.PoutP, OutText = PCLRes.TXS_POutP, OutUnit = "W"},
                new OutSelection{OutSelect = OutSelValue.Time, OutText = PCLRes.TXS_Time, OutUnit = PCLRes.TXT_HourAbbreviation},
                new OutSelection{OutSelect = OutSelValue.Temp, OutText = PCLRes.TXS_Temp, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.Uin, OutText = PCLRes.TXS_UInOK, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.UoutOVP, OutText = PCLRes.TXS_UOutOVP, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.AC3, OutText = PCLRes.TXS_AC3, OutUnit = ""}
            };

            // Second 3AC list runs from None at index 0 to AC3 at index 8, matching the enum one
            // to one.
            OutSelectionListSecond3AC = new List<OutSelection>
            {
                new OutSelection{OutSelect = OutSelValue.None, OutText = "---", OutUnit = "--"},
                new OutSelection{OutSelect = OutSelValue.Uout, OutText = PCLRes.TXS_UOut, OutUnit = "V"},
                new OutSelection{OutSelect = OutSelValue.Iout, OutText = PCLRes.TXS_IOut, OutUnit = "A"},
                new OutSelection{OutSelect = OutSelValue.PoutP, OutText = PCLRes.TXS_POutP, OutUnit = "W"},
                new OutSelection{OutSelect = OutSelValue.Time, OutText = PCLRes.TXS_Time, OutUnit = PCLRes.TXT_HourAbbreviation},
                new OutSelection{OutSelect = OutSelValue.Temp, OutText = PCLRes.TXS_Temp, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.Uin, OutText = PCLRes.TXS_UInOK, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.UoutOVP, OutText = PCLRes.TXS_UOutOVP, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.AC3, OutText = PCLRes.TXS_AC3, OutUnit = ""}
            };

            // Output 2 lists: the plain 1AC and the 3AC variants have no Uin entry, and the V2
            // variant puts Uin after UoutOVP. Their order does not follow the enum, and the code
            // here never indexes them by enum value; units for output 2 come from
            // OutSelectionListFirst and OutSelectionListSecond instead.
            Out2SelectionListFirst1AC = new List<OutSelection>
            {
                new OutSelection{OutSelect = OutSelValue.Uout, OutText = PCLRes.TXS_UOut, OutUnit = "V"},
                new OutSelection{OutSelect = OutSelValue.Iout, OutText = PCLRes.TXS_IOut, OutUnit = "A"},
                new OutSelection{OutSelect = OutSelValue.PoutP, OutText = PCLRes.TXS_POutP, OutUnit = "W"},
                new OutSelection{OutSelect = OutSelValue.Time, OutText = PCLRes.TXS_Time, OutUnit = PCLRes.TXT_HourAbbreviation},
                new OutSelection{OutSelect = OutSelValue.Temp, OutText = PCLRes.TXS_Temp, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.UoutOVP, OutText = PCLRes.TXS_UOutOVP, OutUnit = ""}
            };

            Out2SelectionListFirst1AC_V2 = new List<OutSelection>
            {
                new OutSelection{OutSelect = OutSelValue.Uout, OutText = PCLRes.TXS_UOut, OutUnit = "V"},
                new OutSelection{OutSelect = OutSelValue.Iout, OutText = PCLRes.TXS_IOut, OutUnit = "A"},
                new OutSelection{OutSelect = OutSelValue.PoutP, OutText = PCLRes.TXS_POutP, OutUnit = "W"},
                new OutSelection{OutSelect = OutSelValue.Time, OutText = PCLRes.TXS_Time, OutUnit = PCLRes.TXT_HourAbbreviation},
                new OutSelection{OutSelect = OutSelValue.Temp, OutText = PCLRes.TXS_Temp, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.UoutOVP, OutText = PCLRes.TXS_UOutOVP, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.Uin, OutText = PCLRes.TXS_UIn, OutUnit = ""}
            };

            Out2SelectionListSecond1AC = new List<OutSelection>
            {
                new OutSelection{OutSelect = OutSelValue.None, OutText = "---", OutUnit = "--"},
                new OutSelection{OutSelect = OutSelValue.Uout, OutText = PCLRes.TXS_UOut, OutUnit = "V"},
                new OutSelection{OutSelect = OutSelValue.Iout, OutText = PCLRes.TXS_IOut, OutUnit = "A"},
                new OutSelection{OutSelect = OutSelValue.PoutP, OutText = PCLRes.TXS_POutP, OutUnit = "W"},
                new OutSelection{OutSelect = OutSelValue.Time, OutText = PCLRes.TXS_Time, OutUnit = PCLRes.TXT_HourAbbreviation},
                new OutSelection{OutSelect = OutSelValue.Temp, OutText = PCLRes.TXS_Temp, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.UoutOVP, OutText = PCLRes.TXS_UOutOVP, OutUnit = ""}
            };

            Out2SelectionListSecond1AC_V2 = new List<OutSelection>
            {
                new OutSelection{OutSelect = OutSelValue.None, OutText = "---", OutUnit = "--"},
                new OutSelection{OutSelect = OutSelValue.Uout, OutText = PCLRes.TXS_UOut, OutUnit = "V"},
                new OutSelection{OutSelect = OutSelValue.Iout, OutText = PCLRes.TXS_IOut, OutUnit = "A"},
                new OutSelection{OutSelect = OutSelValue.PoutP, OutText = PCLRes.TXS_POutP, OutUnit = "W"},
                new OutSelection{OutSelect = OutSelValue.Time, OutText = PCLRes.TXS_Time, OutUnit = PCLRes.TXT_HourAbbreviation},
                new OutSelection{OutSelect = OutSelValue.Temp, OutText = PCLRes.TXS_Temp, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.UoutOVP, OutText = PCLRes.TXS_UOutOVP, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.Uin, OutText = PCLRes.TXS_UIn, OutUnit = ""}
            };

            Out2SelectionListFirst3AC = new List<OutSelection>
            {
                new OutSelection{OutSelect = OutSelValue.Uout, OutText = PCLRes.TXS_UOut, OutUnit = "V"},
                new OutSelection{OutSelect = OutSelValue.Iout, OutText = PCLRes.TXS_IOut, OutUnit = "A"},
                new OutSelection{OutSelect = OutSelValue.PoutP, OutText = PCLRes.TXS_POutP, OutUnit = "W"},
                new OutSelection{OutSelect = OutSelValue.Time, OutText = PCLRes.TXS_Time, OutUnit = PCLRes.TXT_HourAbbreviation},
                new OutSelection{OutSelect = OutSelValue.Temp, OutText = PCLRes.TXS_Temp, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.UoutOVP, OutText = PCLRes.TXS_UOutOVP, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.AC3, OutText = PCLRes.TXS_AC3, OutUnit = ""}
            };

            Out2SelectionListSecond3AC = new List<OutSelection>
            {
                new OutSelection{OutSelect = OutSelValue.None, OutText = "---", OutUnit = "--"},
                new OutSelection{OutSelect = OutSelValue.Uout, OutText = PCLRes.TXS_UOut, OutUnit = "V"},
                new OutSelection{OutSelect = OutSelValue.Iout, OutText = PCLRes.TXS_IOut, OutUnit = "A"},
                new OutSelection{OutSelect = OutSelValue.PoutP, OutText = PCLRes.TXS_POutP, OutUnit = "W"},
                new OutSelection{OutSelect = OutSelValue.Time, OutText = PCLRes.TXS_Time, OutUnit = PCLRes.TXT_HourAbbreviation},
                new OutSelection{OutSelect = OutSelValue.Temp, OutText = PCLRes.TXS_Temp, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.UoutOVP, OutText = PCLRes.TXS_UOutOVP, OutUnit = ""},
                new OutSelection{OutSelect = OutSelValue.AC3, OutText = PCLRes.TXS_AC3, OutUnit = ""}
            };

            // Picks the initial 1AC lists. Is3AC_OK_Possible repeats the same choice when switched
            // off and replaces it with the 3AC lists when switched on.
            if (AlternativeVinSignalisation)
            {
                OutSelectionListFirst = OutSelectionListFirst1AC_V2;
                OutSelectionListSecond = OutSelectionListSecond1AC_V2;

                Out2SelectionListFirst = Out2SelectionListFirst1AC_V2;
                Out2SelectionListSecond = Out2SelectionListSecond1AC_V2;
            }
            else
            {
                OutSelectionListFirst = OutSelectionListFirst1AC;
                OutSelectionListSecond = OutSelectionListSecond1AC;

                Out2SelectionListFirst = Out2SelectionListFirst1AC;
                Out2SelectionListSecond = Out2SelectionListSecond1AC;
            }

            // Announced by name so a view bound before InitControls ran is told to reread the
            // active lists.
            RaisePropertyChanged("OutSelectionListFirst");
            RaisePropertyChanged("OutSelectionListSecond");

            RaisePropertyChanged("Out2SelectionListFirst");
            RaisePropertyChanged("Out2SelectionListSecond");

            // HIGH comes first in both lists, matching OutInvertValue; the text builders look
            // entries up by value with First, so either order would still resolve.
            OutInversionList = new List<OutInversion>
            {
                new OutInversion{OutInvert = OutInvertValue.HIGH, OutText=PCLRes.TXS_High},
                new OutInversion{OutInvert = OutInvertValue.LOW, OutText=PCLRes.TXS_Low}
            };

            OutOpenList = new List<OutInversion>
            {
                new OutInversion{OutInvert = OutInvertValue.HIGH, OutText=PCLRes.TXS_CLOSED},
                new OutInversion{OutInvert = OutInvertValue.LOW, OutText=PCLRes.TXS_OPEN}
            };

            // NONE first, so the default OutConnectValue, which is 0, maps to the "---" entry.
            OutConnectionList = new List<OutConnection>
            {
                new OutConnection{ OutConnect = OutConnectValue.NONE, OutText="---"},
                new OutConnection{ OutConnect = OutConnectValue.AND, OutText=PCLRes.TXS_AND}
            };
        }

        #region Properties zum Binding in XAML

        #region generelle Properties zur Steuerung in der View
        public bool TabModeExtended
        {
            get { return tabModeExtended; }
            set { SetProperty(ref tabModeExtended, value); }
        }

        public bool TabModeStandard
        {
            get { return tabModeStandard; }
            set { SetProperty(ref tabModeStandard, value); }
        }

        /// <summary>
        /// Read from mainViewModel.OutputVoltage.OutputVoltageNFC on every get rather than from the
        /// field; the value setters pass it to GetAbsolutValue as the reference for the absolute
        /// threshold.
        /// </summary>
        public double VoltageNFC
        {
            get
            {
                return Convert.ToDouble(mainViewModel.OutputVoltage.OutputVoltageNFC);
            }
            set
            {
                SetProperty(ref voltageNFC, value);
            }
        }

        /// <summary>
        /// Current and Voltage are device figures written from outside. The boost setters round
        /// Current with Convert.ToInt32, which rounds to the nearest integer with halves going to
        /// the even one, so 4.5 becomes 4, and compare Voltage as an exact double.
        /// </summary>
        public double Current
        {
            get
            {
                return current;
            }
            set
            {
                SetProperty(ref current, value);
            }
        }

        public double Voltage
        {
            get
            {
                return voltage;
            }
            set
            {
                SetProperty(ref voltage, value);
            }
        }

        /// <summary>
        /// Swaps the active lists before the flag itself is stored. True selects the 3AC lists,
        /// which add AC3; false falls back to the same 1AC or V2 choice as InitControls and raises
        /// the four list names.
        /// </summary>
        public bool Is3AC_OK_Possible
        {
            get { return is3AC_OK_Possible; }
            set
            {
                // Selecting the 3AC lists does not touch the current selections; their enum values
                // keep indexing the same positions because the 3AC lists only append AC3.
                if (value)
                {
                    OutSelectionListFirst = OutSelectionListFirst3AC;
                    OutSelectionListSecond = OutSelectionListSecond3AC;

                    Out2SelectionListFirst = Out2SelectionListFirst3AC;
                    Out2SelectionListSecond = Out2SelectionListSecond3AC;
                }
                else
                {
                    // Reads AlternativeVinSignalisation at this moment, so the device flag in
                    // mainViewModel decides between the TXS_UInOK and TXS_UIn wording.
                    if (AlternativeVinSignalisation)
                    {
                        OutSelectionListFirst = OutSelectionListFirst1AC_V2;
                        OutSelectionListSecond = OutSelectionListSecond1AC_V2;

                        Out2SelectionListFirst = Out2SelectionListFirst1AC_V2;
                        Out2SelectionListSecond = Out2SelectionListSecond1AC_V2;
                    }
                    else
                    {
                        OutSelectionListFirst = OutSelectionListFirst1AC;
                        OutSelectionListSecond = OutSelectionListSecond1AC;

                        Out2SelectionListFirst = Out2SelectionListFirst1AC;
                        Out2SelectionListSecond = Out2SelectionListSecond1AC;
                    }

                    RaisePropertyChanged("OutSelectionListFirst");
                    RaisePropertyChanged("OutSelectionListSecond");

                    RaisePropertyChanged("Out2SelectionListFirst");
                    RaisePropertyChanged("Out2SelectionListSecond");
                }

                SetProperty(ref is3AC_OK_Possible, value);
            }
        }

        public int Out1ValueLeft
        {
            get { return out1ValueLeft; }
            set
            {
                SetProperty(ref out1ValueLeft, value);
                DataChanged();
            }
        }

        // enthält das Prozent-Zeichen
        public string Out1FirstPercentValue
        {
            get { return out1FirstPercentValue; }
            // Besides "%", the selection setters write "V" for an alternate Uin threshold and ""
            // for Time and the fixed-state quantities; the same applies to the other five percent
            // properties.
            set
            {
                SetProperty(ref out1FirstPercentValue, value);
                DataChanged();
            }
        }

        // enthält das Prozent-Zeichen
        public string Out1SecondPercentValue
        {
            get { return out1SecondPercentValue; }
            set
            {
                SetProperty(ref out1SecondPercentValue, value);
                DataChanged();
            }
        }

        // enthält das Prozent-Zeichen
        public string Out2FirstPercentValue
        {
            get { return out2FirstPercentValue; }
            set
            {
                SetProperty(ref out2FirstPercentValue, value);
                DataChanged();
            }
        }

       // enthält das Prozent-Zeichen
        public string Out2SecondPercentValue
        {
            get { return out2SecondPercentValue; }
            set
            {
                SetProperty(ref out2SecondPercentValue, value);
                DataChanged();
            }
        }

       // enthält das Prozent-Zeichen
        public string Out3FirstPercentValue
        {
            get { return out3FirstPercentValue; }
            set
            {
                SetProperty(ref out3FirstPercentValue, value);
                DataChanged();
            }
        }

       // enthält das Prozent-Zeichen
        public string Out3SecondPercentValue
        {
            get { return out3SecondPercentValue; }
            set
            {
                SetProperty(ref out3SecondPercentValue, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Recomputes PoutMin and PoutMax from the rounded Current before storing the new flag,
        /// reading StaticBoost as it stands. Both boosts on uses the larger table, both off gives 5
        /// to 100, static alone uses the smaller table, and dynamic alone leaves the limits
        /// unchanged. Example: Current 8.0 with StaticBoost true gives 5 to 200 when value is true
        /// and 5 to 125 when value is false.
        /// </summary>
        public bool DynamicBoost
        {
            get { return dynamicBoost; }
            set
            {
                // A rounded Current that matches no case leaves both limits as they were, in every
                // branch below.
                int current = Convert.ToInt32(Current);
                int voltage = Convert.ToInt32(Voltage);

                if (value && StaticBoost)
                {
                    switch (current)
                    {
                        case 4:
                            PoutMin = 5;
                            PoutMax = 150;
                            break;
                        case 5:
                        case 8:
                            PoutMin = 5;
                            PoutMax = 200;
                            break;
                        // For Current 10, PoutMax becomes 200 only when Voltage is exactly 2 or 4;
                        // any other Voltage keeps the previous PoutMax while PoutMin is set to 5.
                        case 10:
                            PoutMin = 5;
                            if (Voltage == 2)
                            {
                                PoutMin = 5;
                                PoutMax = 200;
                            }

                            if (Voltage == 4)
                            {
                                PoutMin = 5;
                                PoutMax = 200;
                            }
                            break;
                        // For Current 15, PoutMax becomes 130 only when Voltage is exactly 1;
                        // otherwise it keeps its previous value.
                        case 15:
                            PoutMin = 5;
                            if (Voltage == 1)
                            {
                                PoutMax = 130;
                            }

                            break;
                        case 20:
                        case 40:
                            PoutMin = 5;
                            PoutMax = 150;
                            break;
                    }
                }

                // This chain runs after the block above; the two conditions exclude it, so at most
                // one of the blocks changes the limits in a single call.
                if (!value && !StaticBoost)
                {
                    PoutMin = 5;
                    PoutMax = 100;
                }
                else if (!value && StaticBoost)
                {
                    // Static boost alone: 125 for Current 4, 5, 8, 10 and 20, 112 for Current 40,
                    // and 115 for Current 15 only at Voltage 1. Example: Current 40 gives 5 to
                    // 112.
                    switch (current)
                    {
                        case 4:
                        case 5:
                            PoutMin = 5;
                            PoutMax = 125;
                            break;
                        case 8:
                            PoutMin = 5;
                            PoutMax = 125;
                            break;
                        case 10:
                            PoutMin = 5;
                            PoutMax = 125;
                            break;
                        case 15:
                            PoutMin = 5;
                            if (Voltage == 1)
                            {
                                PoutMax = 115;
                            }

                            break;
                        case 20:
                            PoutMin = 5;
                            PoutMax = 125;
                            break;
                        case 40:
                            PoutMin = 5;
                            PoutMax = 112;
                            break;
                    }
                }

                // The flag is stored last; the tables above read StaticBoost and the incoming
                // value, never this field, so moving this line would not change which table is
                // applied.
                SetProperty(ref dynamicBoost, value);
            }
        }

        /// <summary>
        /// Mirror of DynamicBoost with the roles swapped: it reads DynamicBoost as it stands and
        /// applies the same three tables, so both setters produce the same limits for the same
        /// final pair of flags. Turning static off while dynamic stays on leaves the limits
        /// unchanged.
        /// </summary>
        public bool StaticBoost
        {
            get { return staticBoost; }
            set
            {
                int current = Convert.ToInt32(Current);

                // Both boosts on after this call: same larger table as in DynamicBoost. Example:
                // Current 20 gives 5 to 150.
                if (value && DynamicBoost)
                {
                    switch (current)
                    {
                        case 4:
                            PoutMin = 5;
                            PoutMax = 150;
                            break;
                        case 5:
                        case 8:
                            PoutMin = 5;
                            PoutMax = 200;
                            break;
                        case 10:
                            PoutMin = 5;
                            if (Voltage == 2)
                            {
                                PoutMin = 5;
                                PoutMax = 200;
                            }

                            if (Voltage == 4)
                            {
                                PoutMin = 5;
                                PoutMax = 200;
                            }
                            break;
                        case 15:
                            PoutMin = 5;
                            if (Voltage == 1)
                            {
                                PoutMax = 130;
                            }

                            break;
                        case 20:
                        case 40:
                            PoutMin = 5;
                            PoutMax = 150;
                            break;
                    }
                }

                // Both off resets to 5 to 100; static on with dynamic off uses the smaller table,
                // keyed on the same rounded Current.
                if (!value && !DynamicBoost)
                {
                    PoutMin = 5;
                    PoutMax = 100;
                }
                else if (value && !DynamicBoost)
                {
                    switch (current)
                    {
                        case 4:
                        case 5:
                            PoutMin = 5;
                            PoutMax = 125;
                            break;
                        case 8:
                            PoutMin = 5;
                            PoutMax = 125;
                            break;
                        case 10:
                            PoutMin = 5;
                            PoutMax = 125;
                            break;
                        case 15:
                            PoutMin = 5;
                            if (Voltage == 1)
                            {
                                PoutMax = 115;
                            }

                            break;
                        case 20:
                            PoutMin = 5;
                            PoutMax = 125;
                            break;
                        case 40:
                            PoutMin = 5;
                            PoutMax = 112;
                            break;
                    }
                }

                SetProperty(ref staticBoost, value);
            }
        }

        /// <summary>
        /// The getter reads DeviceData.SupportsAlternateVinSignalisation whenever mainViewModel is
        /// present; the stored field is returned only when mainViewModel is null, and the setter
        /// writes just that field.
        /// </summary>
        public bool AlternativeVinSignalisation
        {
            get { return mainViewModel != null ? mainViewModel.DeviceData.SupportsAlternateVinSignalisation : alternativeVinSignalisation; }
            set { SetProperty(ref alternativeVinSignalisation, value); }
        }

        /// <summary>
        /// The getter reads DeviceData.LockedAlternateVinSignalisation, so it needs mainViewModel.
        /// When it is true, the alternate Uin branches of the selection setters disable the value
        /// field for the voltage threshold.
        /// </summary>
        public bool LockedVinSignalisation
        {
            get { return mainViewModel.DeviceData.LockedAlternateVinSignalisation; }
            set { SetProperty(ref lockedVinSignalisation, value); }
        }

        public string InputFieldWidthOut1First
        {
            get { return inputFieldWidthOut1First; }
            set { SetProperty(ref inputFieldWidthOut1First, value); }
        }

        public string InputFieldWidthOut1Second
        {
            get { return inputFieldWidthOut1Second; }
            set { SetProperty(ref inputFieldWidthOut1Second, value); }
        }

        public string InputFieldWidthOut2First
        {
            get { return inputFieldWidthOut2First; }
            set { SetProperty(ref inputFieldWidthOut2First, value); }
        }

        public string InputFieldWidthOut2Second
        {
            get { return inputFieldWidthOut2Second; }
            set { SetProperty(ref inputFieldWidthOut2Second, value); }
        }

        public string InputFieldWidthOut3First
        {
            get { return inputFieldWidthOut3First; }
            set { SetProperty(ref inputFieldWidthOut3First, value); }
        }

        public string InputFieldWidthOut3Second
        {
            get { return inputFieldWidthOut3Second; }
            set { SetProperty(ref inputFieldWidthOut3Second, value); }
        }

        /// <summary>
        /// The cached last values are read only through GetOut1LastValue, GetOut2LastValue and
        /// GetOut3LastValue, which the selection setters call right after storing a new quantity.
        /// </summary>
        public string LastValueVIn1
        {
            get
            {
                return lastValueVIn1;
            }
            set
            {
                SetProperty(ref lastValueVIn1, value);
            }
        }

        public string LastValueVIn2
        {
            get
            {
                return lastValueVIn2;
            }
            set
            {
                SetProperty(ref lastValueVIn2, value);
            }
        }

        public string LastValueVIn3
        {
            get
            {
                return lastValueVIn3;
            }
            set
            {
                SetProperty(ref lastValueVIn3, value);
            }
        }

        public string LastValueVOut1
        {
            get
            {
                return lastValueVOut1;
            }
            set
            {
                SetProperty(ref lastValueVOut1, value);
            }
        }

        public string LastValueVOut2
        {
            get
            {
                return lastValueVOut2;
            }
            set
            {
                SetProperty(ref lastValueVOut2, value);
            }
        }

        public string LastValueVOut3
        {
            get
            {
                return lastValueVOut3;
            }
            set
            {
                SetProperty(ref lastValueVOut3, value);
            }
        }

        public string LastValuePOut1
        {
            get
            {
                return lastValuePOut1;
            }
            set
            {
                SetProperty(ref lastValuePOut1, value);
            }
        }

        public string LastValuePOut2
        {
            get
            {
                return lastValuePOut2;
            }
            set
            {
                SetProperty(ref lastValuePOut2, value);
            }
        }

        public string LastValuePOut3
        {
            get
            {
                return lastValuePOut3;
            }
            set
            {
                SetProperty(ref lastValuePOut3, value);
            }
        }

        public string LastValueTOut1
        {
            get
            {
                return lastValueTOut1;
            }
            set
            {
                SetProperty(ref lastValueTOut1, value);
            }
        }

        public string LastValueTOut2
        {
            get
            {
                return lastValueTOut2;
            }
            set
            {
                SetProperty(ref lastValueTOut2, value);
            }
        }

        public string LastValueTOut3
        {
            get
            {
                return lastValueTOut3;
            }
            set
            {
                SetProperty(ref lastValueTOut3, value);
            }
        }

        /// <summary>
        /// The value setters read PoutMin and PoutMax only when a threshold is written, so changing
        /// a boost flag does not revalidate thresholds that are already stored.
        /// </summary>
        public int PoutMin
        {
            get { return poutMin; }
            set
            {
                SetProperty(ref poutMin, value);
            }
        }

        public int PoutMax
        {
            get { return poutMax; }
            set
            {
                SetProperty(ref poutMax, value);
            }
        }

        /// <summary>
        /// VInMin, VInMax and VInDef bound an alternate Uin threshold by DeviceData.inputVoltage.
        /// Codes 2, 3 and 5 have their own figures and any other code gets the same ones as 3; for
        /// code 2 all three are 9.6.
        /// </summary>
        public double VInMin
        {
            get
            {
                switch (mainViewModel.DeviceData.inputVoltage)
                {
                    case 2: return 9.6;
                    case 3: return 13.8;
                    case 5: return 28.5;
                    default: return 13.8;
                }
            }
        }

        public double VInMax
        {
            get
            {
                switch (mainViewModel.DeviceData.inputVoltage)
                {
                    case 2: return 9.6;
                    case 3: return 33.0;
                    case 5: return 60.5;
                    default: return 33.0;
                }
            }
        }

        /// <summary>
        /// Substituted by the Uin value setters when the entered text converts to 0; for
        /// inputVoltage 3 the default is 19.2.
        /// </summary>
        public double VInDef
        {
            get
            {
                switch (mainViewModel.DeviceData.inputVoltage)
                {
                    case 2: return 9.6;
                    case 3: return 19.2;
                    case 5: return 38.4;
                    default: return 19.2;
                }
            }
        }

        /// <summary>
        /// Set true when Iout and false when PoutP is chosen in either condition of output 1; other
        /// selections leave it as it was. The output 2 and 3 flags follow the same rule.
        /// </summary>
        public bool Out1IsCurrentPout
        {
            get
            {
                return out1IsCurrentPout;
            }
            set
            {
                SetProperty(ref out1IsCurrentPout, value);
                DataChanged();
            }
        }

        public bool Out2IsCurrentPout
        {
            get
            {
                return out2IsCurrentPout;
            }
            set
            {
                SetProperty(ref out2IsCurrentPout, value);
                DataChanged();
            }
        }

        public bool Out3IsCurrentPout
        {
            get
            {
                return out3IsCurrentPout;
            }
            set
            {
                SetProperty(ref out3IsCurrentPout, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Bound by the view and indexed by the selection setters and Summary; assigning a list
        /// with a different order would shift every enum lookup.
        /// </summary>
        public List<OutSelection> OutSelectionListFirst
        {
            get
            {
                return outSelectionListFirst;
            }
            set
            {
                SetProperty(ref outSelectionListFirst, value);
            }
        }

        public List<OutSelection> OutSelectionListSecond
        {
            get
            {
                return outSelectionListSecond;
            }
            set
            {
                SetProperty(ref outSelectionListSecond, value);
            }
        }

        public List<OutSelection> OutSelectionListFirst1AC
        {
            get
            {
                return outSelectionListFirst1AC;
            }
            set
            {
                SetProperty(ref outSelectionListFirst1AC, value);
            }
        }

        public List<OutSelection> OutSelectionListFirst1AC_V2
        {
            get
            {
                return outSelectionListFirst1AC_V2;
            }
            set
            {
                SetProperty(ref outSelectionListFirst1AC_V2, value);
            }
        }

        public List<OutSelection> OutSelectionListSecond1AC
        {
            get
            {
                return outSelectionListSecond1AC;
            }
            set
            {
                SetProperty(ref outSelectionListSecond1AC, value);
            }
        }

        public List<OutSelection> OutSelectionListSecond1AC_V2
        {
            get
            {
                return outSelectionListSecond1AC_V2;
            }
            set
            {
                SetProperty(ref outSelectionListSecond1AC_V2, value);
            }
        }

        public List<OutSelection> OutSelectionListFirst3AC
        {
            get
            {
                return outSelectionListFirst3AC;
            }
            set
            {
                SetProperty(ref outSelectionListFirst3AC, value);
            }
        }

        public List<OutSelection> OutSelectionListSecond3AC
        {
            get
            {
                return outSelectionListSecond3AC;
            }
            set
            {
                SetProperty(ref outSelectionListSecond3AC, value);
            }
        }

        public List<OutSelection> Out2SelectionListFirst
        {
            get
            {
                return out2SelectionListFirst;
            }
            set
            {
                SetProperty(ref out2SelectionListFirst, value);
            }
        }

        public List<OutSelection> Out2SelectionListSecond
        {
            get
            {
                return out2SelectionListSecond;
            }
            set
            {
                SetProperty(ref out2SelectionListSecond, value);
            }
        }

        public List<OutSelection> Out2SelectionListFirst1AC
        {
            get
            {
                return out2SelectionListFirst1AC;
            }
            set
            {
                SetProperty(ref out2SelectionListFirst1AC, value);
            }
        }

        public List<OutSelection> Out2SelectionListFirst1AC_V2
        {
            get
            {
                return out2SelectionListFirst1AC_V2;
            }
            set
            {
                SetProperty(ref out2SelectionListFirst1AC_V2, value);
            }
        }

        public List<OutSelection> Out2SelectionListSecond1AC
        {
            get
            {
                return out2SelectionListSecond1AC;
            }
            set
            {
                SetProperty(ref out2SelectionListSecond1AC, value);
            }
        }
        
        public List<OutSelection> Out2SelectionListSecond1AC_V2
        {
            get
            {
                return out2SelectionListSecond1AC_V2;
            }
            set
            {
                SetProperty(ref out2SelectionListSecond1AC_V2, value);
            }
        }

        public List<OutSelection> Out2SelectionListFirst3AC
        {
            get
            {
                return out2SelectionListFirst3AC;
            }
            set
            {
                SetProperty(ref out2SelectionListFirst3AC, value);
            }
        }

        public List<OutSelection> Out2SelectionListSecond3AC
        {
            get
            {
                return out2SelectionListSecond3AC;
            }
            set
            {
                SetProperty(ref out2SelectionListSecond3AC, value);
            }
        }

        public List<OutInversion> OutInversionList
        {
            get
            {
                return outInversionList;
            }
            set
            {
                SetProperty(ref outInversionList, value);
            }
        }

        public List<OutInversion> OutOpenList
        {
            get
            {
                return outOpenList;
            }
            set
            {
                SetProperty(ref outOpenList, value);
            }
        }

        public List<OutConnection> OutConnectionList
        {
            get
            {
                return outConnectionList;
            }
            set
            {
                SetProperty(ref outConnectionList, value);
            }
        }
  
        /// <summary>
        /// SummaryLine and SummaryText join the same Summary list with Environment.NewLine; Summary
        /// is rebuilt on each read, so both show the state at that moment.
        /// </summary>
        public string SummaryLine
        {
            get
            {
                return String.Join(Environment.NewLine, Summary);
            }
        }

        public string SummaryText
        {
            get
            {
                return String.Join(Environment.NewLine, Summary);
            }
        }

        public ICommand LeaveCommand { get; private set; }

        public bool Visible
        {
            get { return visible; }
            set { SetProperty(ref visible, value); }
        }


        /// <summary>
        /// One line per output in the order Out 1, Out 2, Out 13/14, joined with
        /// Environment.NewLine. Unlike Summary it reads the connection fields directly and formats
        /// conditions through CreateOutDigitalComplexCondition.
        /// </summary>
        public string AppSummaryText
        {
            get
            {
                List<string> stringBuilder = new List<string>();

                stringBuilder.Add(CreateLineOut1());
                stringBuilder.Add(CreateLineOut2());
                stringBuilder.Add(CreateLineOut1314());

                return String.Join(Environment.NewLine, stringBuilder);
            }
        }

        /// <summary>
        /// The line is "Out 1:" followed by the inversion precondition and the condition text,
        /// joined with single spaces. The inversion text is looked up by value in outInversionList;
        /// both enum values are present, so First finds a match once InitControls has run.
        /// </summary>
        private string CreateLineOut1()
        {
            List<string> stringBuilder = new List<string>();
            stringBuilder.Add(LabelOut1 + ":");

            string invertOut = outInversionList.First(e => e.OutInvert.Equals(SelectedOut1Invert)).OutText;
            stringBuilder.Add(string.Format(PCLRes.TXS_SummaryOutDigitalPrecondition, invertOut));
            stringBuilder.Add(CreateOutDigitalComplexCondition(SelectedOut1First, Out1ValueFirst, SelectedOut1Second, Out1ValueSecond, selectedOut1Connection));

            return string.Join(" ", stringBuilder);
        }

        /// <summary>
        /// Analog mode replaces the digital precondition with a range header and the analog text
        /// from CreateOut2AnalogSummary, whose first letter goes through StringUtils.ToUpperFirst;
        /// digital mode uses the same layout as output 1.
        /// </summary>
        private string CreateLineOut2()
        {
            List<string> stringBuilder = new List<string>();

            if (Out2Analog)
            {
                // The unit follows each number directly: {0}{2} and {1}{2} give "4mA" and "20mA",
                // so the header reads "Out 2 (4mA - 20mA):".
                stringBuilder.Add(string.Format("Out 2 ({0}{2} - {1}{2}):", 4, 20, "mA"));
                stringBuilder.Add(StringUtils.ToUpperFirst(CreateOut2AnalogSummary()));
            }
            else
            {
                stringBuilder.Add(LabelOut2 + ":");

                string invertOut = outInversionList.First(e => e.OutInvert.Equals(SelectedOut2Invert)).OutText;
                stringBuilder.Add(string.Format(PCLRes.TXS_SummaryOutDigitalPrecondition, invertOut));
                stringBuilder.Add(CreateOutDigitalComplexCondition(SelectedOut2First, Out2ValueFirst, SelectedOut2Second, Out2ValueSecond,selectedOut2Connection));
            }

            return string.Join(" ", stringBuilder);
        }

        /// <summary>
        /// Same layout as output 1, but the precondition text comes from outOpenList, so HIGH and
        /// LOW read as the closed and open texts.
        /// </summary>
        private string CreateLineOut1314()
        {
            List<string> stringBuilder = new List<string>();
            stringBuilder.Add(LabelOut1314 + ":");

            string invertOut = outOpenList.First(e => e.OutInvert.Equals(SelectedOut3Invert)).OutText;
            stringBuilder.Add(string.Format(PCLRes.TXS_SummaryOutDigitalPrecondition, invertOut));
            stringBuilder.Add(CreateOutDigitalComplexCondition(SelectedOut3First, Out3ValueFirst, SelectedOut3Second, Out3ValueSecond, selectedOut3Connection));

            return string.Join(" ", stringBuilder);
        }

        /// <summary>
        /// Picks one analog quantity in the order Uout, Pout, Iout; with no flag set the list stays
        /// empty and the join returns an empty string.
        /// </summary>
        private string CreateOut2AnalogSummary()
        {
            List<string> stringBuilder = new List<string>();

            // The enable setters clear the other two flags, so in practice one branch applies; the
            // order only matters if several flags were set.
            if (Out2AnalogUoutEnabled)
            {
                stringBuilder.Add(CreateParameterAnalogCondition(OutSelValue.Uout));
            }
            else if (Out2AnalogPoutEnabled)
            {
                stringBuilder.Add(CreateParameterAnalogCondition(OutSelValue.PoutP));
            }
            else if (Out2AnalogIoutEnabled)
            {
                stringBuilder.Add(CreateParameterAnalogCondition(OutSelValue.Iout));
            }

            return string.Join(Environment.NewLine, stringBuilder);
        }

        /// <summary>
        /// Example: Pout with start "10", end "200" and unit "W" gives "Pout  (10 W - 200 W)", with
        /// two spaces because the join adds one and the bracket piece begins with one.
        /// </summary>
        private string CreateParameterAnalogCondition(OutSelValue parameter)
        {
            List<string> stringBuilder = new List<string>();
            stringBuilder.Add(ShortMode(parameter));
            stringBuilder.Add(" (" + Out2AnalogStart + " " + Out2AnalogUnit + " - " + Out2AnalogEnd + " " + Out2AnalogUnit + ")");
        

            return String.Join(" ", stringBuilder);
        }

        /// <summary>
        /// Renders the first condition, then the second one when a second quantity is selected. The
        /// AND word is inserted only for an AND link, so a second condition under NONE would still
        /// be rendered, without a joining word. Example: Uout "90" and Iout "80" linked by AND give
        /// "Uout &gt; 90%", the TXS_AND text and "Iout &lt; 80%", separated by spaces.
        /// </summary>
        private string CreateOutDigitalComplexCondition(OutSelValue firstSelection, string valueFirstSelection, OutSelValue secondSelection, 
            string valueSecondSelection, OutConnectValue secondCondition)
        {
            List<string> stringBuilder = new List<string>();

            stringBuilder.Add(CreateOutDigitalSimpleCondition(valueFirstSelection, firstSelection, GetOutputUnit(firstSelection)));
            // None in the second slot ends the text after the first condition.
            if (secondSelection != OutSelValue.None)
            {
                if (secondCondition == OutConnectValue.AND)
                {
                    stringBuilder.Add(PCLRes.TXS_AND);
                }

                string secondCondtionText = CreateOutDigitalSimpleCondition(valueSecondSelection, secondSelection, GetOutputUnit(secondSelection));
                stringBuilder.Add(secondCondtionText);
            }

            return String.Join(" ", stringBuilder);
        }

        /// <summary>
        /// Temp, UoutOVP and AC3 print just their short name. Uout uses GreaterThan and every other
        /// numeric quantity LessThan, each followed by value and unit without a space. Example:
        /// PoutP "80" with "%" gives "Pout &lt; 80%".
        /// </summary>
        private string CreateOutDigitalSimpleCondition(string outputValue, OutSelValue outputType, string outputUnit)
        {
            string text = string.Empty;
            switch (outputType)
            {
                case OutSelValue.Temp:
                case OutSelValue.UoutOVP:
                case OutSelValue.AC3:
                    text = ShortMode(outputType);
                    break;
                case OutSelValue.Uin:
                    // Alternate Uin writes its own "V" and ignores the unit argument: "20.5" gives
                    // "Uin > 20.5V". Without alternate signalling Uin has no threshold and prints
                    // just "Uin".
                    text = AlternativeVinSignalisation ? string.Format(ShortMode(outputType) + " {0} {1}V", GreaterThan, outputValue) : ShortMode(outputType);
                    break;
                case OutSelValue.Uout:
                    text = string.Format(ShortMode(outputType) + " {0} {1}{2}", GreaterThan, outputValue, outputUnit);
                    break;
                default:
                    text = string.Format(ShortMode(outputType) + " {0} {1}{2}", LessThan, outputValue, outputUnit);
                    break;
            }

            return text;
        }

        /// <summary>
        /// Only Time gets something other than "%": a space plus the hour abbreviation, so "5"
        /// renders as "Time &lt; 5" followed by that abbreviation. Quantities that ignore the unit,
        /// such as Temp, still receive "%".
        /// </summary>
        private static string GetOutputUnit(OutSelValue outputType)
        {
            return outputType == OutSelValue.Time ? " " + PCLRes.TXT_HourAbbreviation : "%";
        }

        /// <summary>
        /// Builds the long summary as list items, one per text line, for output 1, output 2 and
        /// output 3 in that order. Each output contributes a headline, then its first condition;
        /// with an AND link the first condition gets the AND word appended and the second condition
        /// follows as its own item. Lookups index OutSelectionListFirst with value minus one and
        /// OutSelectionListSecond with value, so both must be the active lists.
        /// </summary>
        public List<string> Summary
        {
            get
            {
                List<string> sl = new List<string>();

                string s = string.Empty;
                // Reassigned before each condition: " % " with spaces, or the full hour word from
                // TXT_Hour when the quantity is Time, where AppSummaryText uses
                // TXT_HourAbbreviation.
                string unitSuffix = string.Empty;

                // Bedingung 1 für Ausgang 1
                OutSelection ose1 = OutSelectionListFirst[0];
                // With no first selection, ose1 stays at the index 0 entry, Uout, so the headline
                // is followed by a Uout condition.
                if (SelectedOut1First != OutSelValue.None)
                {
                    // Example: SelectedOut1First Iout, enum 2, reads index 1, the Iout entry of
                    // either 1AC list or of the 3AC list.
                    ose1 = OutSelectionListFirst[(int)SelectedOut1First - 1];
                }

                if (ose1.OutSelect == OutSelValue.Time)
                {
                    unitSuffix = " " + PCLRes.TXT_Hour + " ";
                }
                else
                {
                    unitSuffix = " % ";
                }

                string so11v = Out1ValueFirst;

                // HIGH picks the TXS_OUT_HIGH_IF template and LOW the TXS_OUT_LOW_IF one, each
                // formatted with the output name; the headline is added as its own item before any
                // condition.
                if (SelectedOut1Invert == OutInvertValue.HIGH)
                {
                    s = string.Format(PCLRes.TXS_OUT_HIGH_IF, PCLRes.TXS_Out1);
                }
                else
                {
                    s = string.Format(PCLRes.TXS_OUT_LOW_IF, PCLRes.TXS_Out1);
                }

                sl.Add(s);

                // Same rules as CreateOutDigitalSimpleCondition, but with spaced signs and
                // unitSuffix, so PoutP "80" gives "Pout < 80 % " with a trailing space.
                if (ose1.OutSelect == OutSelValue.Temp || ose1.OutSelect == OutSelValue.UoutOVP || ose1.OutSelect == OutSelValue.AC3)
                {
                    s = ShortMode(ose1.OutSelect);
                }
                else if (ose1.OutSelect == OutSelValue.Uin)
                {
                    // Alternate Uin writes the voltage followed by " V " instead of unitSuffix.
                    s = AlternativeVinSignalisation ? ShortMode(ose1.OutSelect) + " > " + so11v + " V " : ShortMode(ose1.OutSelect);
                }
                else if (ose1.OutSelect == OutSelValue.Uout)
                {
                    s = ShortMode(ose1.OutSelect) + " > " + so11v + unitSuffix;
                }
                else
                {
                    s = ShortMode(ose1.OutSelect) + " < " + so11v + unitSuffix;
                }

                // The second list starts with None, so SelectedOut1Second indexes it directly;
                // None leaves the first condition as the last line for output 1.
                OutSelection ose2 = OutSelectionListSecond[(int)SelectedOut1Second];
                if (ose2.OutSelect == OutSelValue.Time)
                {
                    unitSuffix = " " + PCLRes.TXT_Hour + " ";
                }
                else
                {
                    unitSuffix = " % ";
                }

                // Only an AND link renders the second condition; a second quantity under any other
                // link is left out and just the first line is added.
                if (ose2.OutSelect != OutSelValue.None)
                {
                    if (selectedOut1Connection == OutConnectValue.AND)
                    {
                        s = s + " " + PCLRes.TXS_AND;
                        sl.Add(s);

                        string so12v = Out1ValueSecond;
                        if (ose2.OutSelect == OutSelValue.Temp || ose2.OutSelect == OutSelValue.UoutOVP || ose2.OutSelect == OutSelValue.AC3)
                        {
                            s = ShortMode(ose2.OutSelect);
                        }
                        else if (ose2.OutSelect == OutSelValue.Uin)
                        {
                            s = AlternativeVinSignalisation ? ShortMode(ose2.OutSelect) + " > " + so12v + " V " : ShortMode(ose2.OutSelect);
                        }
                        else if (ose2.OutSelect == OutSelValue.Uout)
                        {
                            s = ShortMode(ose2.OutSelect) + " > " + so12v + unitSuffix;
                        }
                        else
                        {
                            s = ShortMode(ose2.OutSelect) + " < " + so12v + unitSuffix;
                        }

                        sl.Add(s);
                    }
                    else
                    {
                        sl.Add(s);
                    }
                }
                else
                {
                    sl.Add(s);
                }

                // Bedingung 1 für Ausgang 2
                if (Out2Analog)
                {
                    // Each enabled quantity adds the TXS_OUT2_ANALOG_IF headline and prepares the
                    // mapping line, which is added once after the three checks. Example: Uout with
                    // start "24" and end "28" gives "4 mA -> 24 V / 20 mA -> 28 V".
                    if (Out2AnalogUoutEnabled)
                    {
                        s = PCLRes.TXS_OUT2_ANALOG_IF;
                        sl.Add(s);


                        // The unit is written into the text by branch, V, W or A, rather than
                        // taken from Out2AnalogUnit.
                        s = "4 mA -> " + Out2AnalogStart + " V / 20 mA -> " + Out2AnalogEnd + " V";
                    }

                    if (Out2AnalogPoutEnabled)
                    {
                        s = PCLRes.TXS_OUT2_ANALOG_IF;
                        sl.Add(s);

                        s = "4 mA -> " + Out2AnalogStart + " W / 20 mA -> " + Out2AnalogEnd + " W";
                    }

                    if (Out2AnalogIoutEnabled)
                    {
                        s = PCLRes.TXS_OUT2_ANALOG_IF;
                        sl.Add(s);

                        s = "4 mA -> " + Out2AnalogStart + " A / 20 mA -> " + Out2AnalogEnd + " A";
                    }

                    sl.Add(s);
                }
                else
                {
                    // Digital output 2 resolves its first condition against OutSelectionListFirst,
                    // the same list as output 1, with the index 0 entry used for None.
                    OutSelection ose3 = OutSelectionListFirst[0];
                    if (SelectedOut2First != OutSelValue.None)
                    {
                        ose3 = OutSelectionListFirst[(int)SelectedOut2First - 1];
                    }

                    if (ose3.OutSelect == OutSelValue.Time)
                    {
                        unitSuffix = " " + PCLRes.TXT_Hour + " ";
                    }
                    else
                    {
                        unitSuffix = " % ";
                    }

                    string so21v = Out2ValueFirst;

                    if (SelectedOut2Invert == OutInvertValue.HIGH)
                    {
                        s = string.Format(PCLRes.TXS_OUT_HIGH_IF, PCLRes.TXS_Out2);
                    }
                    else
                    {
                        s = string.Format(PCLRes.TXS_OUT_LOW_IF, PCLRes.TXS_Out2);
                    }

                    sl.Add(s);

                    if (ose3.OutSelect == OutSelValue.Temp || ose3.OutSelect == OutSelValue.UoutOVP || ose3.OutSelect == OutSelValue.AC3)
                    {
                        s = ShortMode(ose3.OutSelect);
                    }
                    else if (ose3.OutSelect == OutSelValue.Uin)
                    {
                        s = AlternativeVinSignalisation ? ShortMode(ose3.OutSelect) + " > " + so21v + " V " : ShortMode(ose3.OutSelect);
                    }
                    else if (ose3.OutSelect == OutSelValue.Uout)
                    {
                        s = ShortMode(ose3.OutSelect) + " > " + so21v + unitSuffix;
                    }
                    else
                    {
                        s = ShortMode(ose3.OutSelect) + " < " + so21v + unitSuffix;
                    }

                    // The first condition is added here only when no AND pair follows; otherwise
                    // the block below appends the AND word and adds both lines.
                    if (selectedOut2Connection != OutConnectValue.AND || SelectedOut2Second == OutSelValue.None)
                    {
                        sl.Add(s);
                    }
                }

                // Bedingung 2 für Ausgang 2
                OutSelection ose4 = OutSelectionListSecond[(int)SelectedOut2Second];
                if (ose4.OutSelect == OutSelValue.Time)
                {
                    unitSuffix = " " + PCLRes.TXT_Hour + " ";
                }
                else
                {
                    unitSuffix = " % ";
                }

                // Adds lines only for an AND pair with a second quantity; the other digital cases
                // were completed above.
                if (ose4.OutSelect != OutSelValue.None)
                {
                    if (selectedOut2Connection == OutConnectValue.AND)
                    {
                        // s still holds output 2's first condition, so the AND word is appended to
                        // that line before it is added.
                        s = s + " " + PCLRes.TXS_AND;
                        sl.Add(s);

                        string so22v = Out2ValueSecond;
                        if (ose4.OutSelect == OutSelValue.Temp || ose4.OutSelect == OutSelValue.UoutOVP || ose4.OutSelect == OutSelValue.AC3)
                        {
                            s = ShortMode(ose4.OutSelect);
                        }
                        else if (ose4.OutSelect == OutSelValue.Uin)
                        {
                            s = AlternativeVinSignalisation ? ShortMode(ose4.OutSelect) + " > " + so22v + " V " : ShortMode(ose4.OutSelect);
                        }
                        else if (ose4.OutSelect == OutSelValue.Uout)
                        {
                            s = ShortMode(ose4.OutSelect) + " > " + so22v + unitSuffix;
                        }
                        else
                        {
                            s = ShortMode(ose4.OutSelect) + " < " + so22v + unitSuffix;
                        }

                        sl.Add(s);
                    }
                }

                // Bedingung 1 für Ausgang 3
                OutSelection ose5 = OutSelectionListFirst[0];
                // Output 3 follows the output 1 pattern, but its first condition is held in s
                // until the second-condition block decides how to add it.
                if (SelectedOut3First != OutSelValue.None)
                {
                    ose5 = OutSelectionListFirst[(int)SelectedOut3First - 1];
                }

                if (ose5.OutSelect == OutSelValue.Time)
                {
                    unitSuffix = " " + PCLRes.TXT_Hour + " ";
                }
                else
                {
                    unitSuffix = " % ";
                }

                string so31v = out3ValueFirst;

                if (SelectedOut3Invert == OutInvertValue.HIGH)
                {
                    // Output 3 uses the closed and open headline templates, formatted with
                    // TXS_Out3.
                    s = string.Format(PCLRes.TXS_OUT_CLOSED_IF, PCLRes.TXS_Out3);
                }
                else
                {
                    s = string.Format(PCLRes.TXS_OUT_OPEN_IF, PCLRes.TXS_Out3);
                }

                sl.Add(s);

                // Same rendering rules as output 1; the result is not added yet.
                if (ose5.OutSelect == OutSelValue.Temp || ose5.OutSelect == OutSelValue.UoutOVP || ose5.OutSelect == OutSelValue.AC3)
                {
                    s = ShortMode(ose5.OutSelect);
                }
                else if (ose5.OutSelect == OutSelValue.Uin)
                {
                    s = AlternativeVinSignalisation ? ShortMode(ose5.OutSelect) + " > " + so31v + " V " : ShortMode(ose5.OutSelect);
                }
                else if (ose5.OutSelect == OutSelValue.Uout)
                {
                    s = ShortMode(ose5.OutSelect) + " > " + so31v + unitSuffix;
                }
                else
                {
                    s = ShortMode(ose5.OutSelect) + " < " + so31v + unitSuffix;
                }


                // Bedingung 2 für Ausgang 3
                OutSelection ose6 = OutSelectionListSecond[(int)SelectedOut3Second];
                if (ose6.OutSelect == OutSelValue.Time)
                {
                    unitSuffix = " " + PCLRes.TXT_Hour + " ";
                }
                else
                {
                    unitSuffix = " % ";
                }

                // Each branch below adds the pending first condition, so output 3 ends with its
                // headline and at least one condition line.
                if (ose6.OutSelect != OutSelValue.None)
                {
                    if (SelectedOut3Connection == OutConnectValue.AND)
                    {
                        s = s + " " + PCLRes.TXS_AND;
                        sl.Add(s);

                        string so32v = Out3ValueSecond;
                        if (ose6.OutSelect == OutSelValue.Temp || ose6.OutSelect == OutSelValue.UoutOVP || ose6.OutSelect == OutSelValue.AC3)
                        {
                            s = ShortMode(ose6.OutSelect);
                        }
                        else if (ose6.OutSelect == OutSelValue.Uin)
                        {
                            s = AlternativeVinSignalisation ? ShortMode(ose6.OutSelect) + " > " + so32v + " V " : ShortMode(ose6.OutSelect);
                        }
                        else if (ose6.OutSelect == OutSelValue.Uout)
                        {
                            s = ShortMode(ose6.OutSelect) + " > " + so32v + unitSuffix;
                        }
                        else
                        {
                            s = ShortMode(ose6.OutSelect) + " < " + so32v + unitSuffix;
                        }

                        sl.Add(s);
                    }
                    else
                    {
                        sl.Add(s);
                    }
                }
                else
                {
                    sl.Add(s);
                }

                return sl;
            }
        }

        /// <summary>
        /// Maps a quantity to the fixed short names used in both summaries, independent of the
        /// localized list texts. Make_an_entry and Tooltip have no case and return an empty string.
        /// </summary>
        private string ShortMode(OutSelValue val)
        {
            string s = string.Empty;

            switch (val)
            {
                case OutSelValue.None:
                    s = "---";
                    break;
                case OutSelValue.Uout:
                    s = "Uout";
                    break;
                case OutSelValue.Iout:
                    s = "Iout";
                    break;
                case OutSelValue.PoutP:
                    s = "Pout";
                    break;
                case OutSelValue.Time:
                    s = "Time";
                    break;
                case OutSelValue.Temp:
                    s = "Temp";
                    break;
                case OutSelValue.Uin:
                    s = "Uin";
                    break;
                case OutSelValue.UoutOVP:
                    s = "UoutOVP";
                    break;
                case OutSelValue.AC3:
                    s = "3AC OK";
                    break; 
            }

            return s;
        }
        #endregion

        #region Properties für Ausgang 1
        /// <summary>
        /// The four summary properties hold no state; raising them tells the view to rebuild the
        /// text after an input change. Most setters call this after storing.
        /// </summary>
        private void DataChanged()
        {
            RaisePropertyChanged("Summary");
            RaisePropertyChanged("SummaryLine");
            RaisePropertyChanged("SummaryText");
            RaisePropertyChanged("AppSummaryText");
        }

        /// <summary>
        /// Turned off by the selection setters when either condition of the output selects Uin,
        /// after the inversion is forced to HIGH; every selection change first turns it back on.
        /// </summary>
        public bool Out1InvertEnabled
        {
            get { return out1InvertEnabled; }
            set
            {
                SetProperty(ref out1InvertEnabled, value);
                DataChanged();
            }
        }

        public bool Out2InvertEnabled
        {
            get { return out2InvertEnabled; }
            set
            {
                SetProperty(ref out2InvertEnabled, value);
                DataChanged();
            }
        }

        public bool Out3InvertEnabled
        {
            get { return out3InvertEnabled; }
            set
            {
                SetProperty(ref out3InvertEnabled, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Holds the fixed label text: GetUOutOVPText for UoutOVP or TXS_3ACText for AC3, filled by
        /// the selection setters of the matching condition.
        /// </summary>
        public string Out1LabelUinFirstText
        {
            get { return out1LabelUinFirstText; }
            set
            {
                SetProperty(ref out1LabelUinFirstText, value);
                DataChanged();
            }
        }

        public string Out2LabelUinFirstText
        {
            get { return out2LabelUinFirstText; }
            set
            {
                SetProperty(ref out2LabelUinFirstText, value);
                DataChanged();
            }
        }

        public string Out3LabelUinFirstText
        {
            get { return out3LabelUinFirstText; }
            set
            {
                SetProperty(ref out3LabelUinFirstText, value);
                DataChanged();
            }
        }

        public string Out1LabelUinSecondText
        {
            get { return out1LabelUinSecondText; }
            set
            {
                SetProperty(ref out1LabelUinSecondText, value);
                DataChanged();
            }
        }

        public string Out2LabelUinSecondText
        {
            get { return out2LabelUinSecondText; }
            set
            {
                SetProperty(ref out2LabelUinSecondText, value);
                DataChanged();
            }
        }

        public string Out3LabelUinSecondText
        {
            get { return out3LabelUinSecondText; }
            set
            {
                SetProperty(ref out3LabelUinSecondText, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Shown by the UoutOVP and AC3 branches, hidden at the start of every selection change.
        /// </summary>
        public bool Out1UinLabelFirstVisible
        {
            get { return out1UinLabelFirstVisible; }
            set
            {
                SetProperty(ref out1UinLabelFirstVisible, value);
                DataChanged();
            }
        }

        public bool Out1UinLabelSecondVisible
        {
            get { return out1UinLabelSecondVisible; }
            set
            {
                SetProperty(ref out1UinLabelSecondVisible, value);
                DataChanged();
            }
        }

        public bool Out2UinLabelFirstVisible
        {
            get { return out2UinLabelFirstVisible; }
            set
            {
                SetProperty(ref out2UinLabelFirstVisible, value);
                DataChanged();
            }
        }

        public bool Out2UinLabelSecondVisible
        {
            get { return out2UinLabelSecondVisible; }
            set
            {
                SetProperty(ref out2UinLabelSecondVisible, value);
                DataChanged();
            }
        }

        public bool Out3UinLabelFirstVisible
        {
            get { return out3UinLabelFirstVisible; }
            set
            {
                SetProperty(ref out3UinLabelFirstVisible, value);
                DataChanged();
            }
        }

        public bool Out3UinLabelSecondVisible
        {
            get { return out3UinLabelSecondVisible; }
            set
            {
                SetProperty(ref out3UinLabelSecondVisible, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Picks the cached value for a quantity: VOut for Uout, POut for both PoutP and Iout, TOut
        /// for Time and VIn for Uin only with alternate signalling. Anything else, including Temp,
        /// UoutOVP and AC3, returns an empty string, which the value setters store without a
        /// validator call because those quantities have no validation branch.
        /// </summary>
        private string GetOut1LastValue(OutSelValue Selected)
        {
            string value = string.Empty;

            if (Selected == OutSelValue.Uout)
            {
                value = LastValueVOut1;
            }

            if (Selected == OutSelValue.PoutP || Selected == OutSelValue.Iout)
            {
                value = LastValuePOut1;
            }

            if (Selected == OutSelValue.Time)
            {
                value = LastValueTOut1;
            }

            if (AlternativeVinSignalisation && (Selected == OutSelValue.Uin))
            {
                value = LastValueVIn1;
            }

            return value;
        }

        /// <summary>
        /// Same mapping over output 2's cached values.
        /// </summary>
        private string GetOut2LastValue(OutSelValue Selected)
        {
            string value = string.Empty;

            if (Selected == OutSelValue.Uout)
            {
                value = LastValueVOut2;
            }

            if (Selected == OutSelValue.PoutP || Selected == OutSelValue.Iout)
            {
                value = LastValuePOut2;
            }

            if (Selected == OutSelValue.Time)
            {
                value = LastValueTOut2;
            }

            if (AlternativeVinSignalisation && (Selected == OutSelValue.Uin))
            {
                value = LastValueVIn2;
            }

            return value;
        }

        /// <summary>
        /// Same mapping over output 3's cached values.
        /// </summary>
        private string GetOut3LastValue(OutSelValue Selected)
        {
            string value = string.Empty;

            if (Selected == OutSelValue.Uout)
            {
                value = LastValueVOut3;
            }

            if (Selected == OutSelValue.PoutP || Selected == OutSelValue.Iout)
            {
                value = LastValuePOut3;
            }


            if (Selected == OutSelValue.Time)
            {
                value = LastValueTOut3;
            }

            if (AlternativeVinSignalisation && (Selected == OutSelValue.Uin))
            {
                value = LastValueVIn3;
            }

            return value;
        }

        /// <summary>
        /// Order matters. The UI fields for the new quantity are set first, then the Iout/PoutP
        /// clash check throws before the selection is stored. After storing, the cached value is
        /// loaded through Out1ValueFirst, which validates it against the new quantity, and a
        /// duplicate of the second selection throws even though the selection is already stored.
        /// Each throw is ArgumentException, preceded by ErrorMessage and mainViewModel.ErrorExist.
        /// </summary>
        public OutSelValue SelectedOut1First
        {
            get
            {
                return selectedOut1First;
            }
            set
            {
                // Reset before the branches, so a quantity that neither locks inversion nor shows
                // a fixed label leaves inversion enabled and the label hidden.
                Out1InvertEnabled = true;
                Out1UinLabelFirstVisible = false;
                // Every quantity starts at width "50"; only the Time branch widens it to "100".
                InputFieldWidthOut1First = "50";
                if (value == OutSelValue.Uout)
                {
                    Out1FirstPercentValue = "%";
                    SelectedOut1OperandFirst = GreaterThan;
                    SelectedOut1IsNumericFirst = true;
                    SelectedOut1IsNumericFirstPercent = true;
                    SelectedOut1FirstShowPercent = true;
                    Out1ValueFirstEnabled = true;
                }
                else if (value == OutSelValue.Iout)
                {
                    Out1FirstPercentValue = "%";
                    SelectedOut1OperandFirst = LessThan;
                    SelectedOut1IsNumericFirst = true;
                    SelectedOut1IsNumericFirstPercent = true;
                    SelectedOut1FirstShowPercent = true;
                    Out1ValueFirstEnabled = true;

                    Out1IsCurrentPout = true;
                }
                else if (value == OutSelValue.PoutP)
                {
                    Out1FirstPercentValue = "%";
                    SelectedOut1OperandFirst = LessThan;
                    SelectedOut1IsNumericFirst = true;
                    SelectedOut1IsNumericFirstPercent = true;
                    SelectedOut1FirstShowPercent = true;
                    Out1ValueFirstEnabled = true;
                    Out1IsCurrentPout = false;
                }
                else if (value == OutSelValue.Time)
                {
                    Out1FirstPercentValue = "";
                    SelectedOut1OperandFirst = LessThan;
                    SelectedOut1IsNumericFirst = true;
                    SelectedOut1IsNumericFirstPercent = false;
                    SelectedOut1FirstShowPercent = false;
                    Out1ValueFirstEnabled = true;
                    InputFieldWidthOut1First = "100";
                }
                else if (value == OutSelValue.Uin)
                {
                    // With alternate signalling Uin takes a voltage threshold with GreaterThan and
                    // a "V" suffix, editable unless LockedVinSignalisation is true; without it Uin
                    // is a fixed state shown with "=". Both variants force inversion to HIGH and
                    // disable the inversion choice.
                    if (AlternativeVinSignalisation)
                    {
                        Out1FirstPercentValue = "V";
                        SelectedOut1Invert = OutInvertValue.HIGH;
                        Out1InvertEnabled = false;
                        SelectedOut1OperandFirst = GreaterThan;
                        SelectedOut1IsNumericFirst = true;
                        SelectedOut1IsNumericFirstPercent = false;
                        SelectedOut1FirstShowPercent = true;
                        Out1ValueFirstEnabled = !LockedVinSignalisation;
                    }
                    else
                    {
                        SelectedOut1Invert = OutInvertValue.HIGH;
                        Out1InvertEnabled = false;
                        SelectedOut1OperandFirst = "=";
                        SelectedOut1IsNumericFirst = false;
                        SelectedOut1IsNumericFirstPercent = false;
                        SelectedOut1FirstShowPercent = false;
                        Out1ValueFirstEnabled = false;
                    }
                }
                else if (value == OutSelValue.UoutOVP)
                {
                    // UoutOVP shows a fixed label instead of a value field; GetUOutOVPText picks
                    // its number from the device.
                    Out1FirstPercentValue = "";
                    Out1LabelUinFirstText = GetUOutOVPText();
                    Out1UinLabelFirstVisible = true;
                    SelectedOut1OperandFirst = "=";
                    SelectedOut1IsNumericFirst = false;
                    SelectedOut1IsNumericFirstPercent = false;
                    SelectedOut1FirstShowPercent = false;
                    Out1ValueFirstEnabled = false;
                }
                else if (value == OutSelValue.AC3)
                {
                    // AC3 shows TXS_3ACText in the label; it is only in the lists while the 3AC
                    // lists are active.
                    Out1FirstPercentValue = "";
                    Out1LabelUinFirstText = PCLRes.TXS_3ACText;
                    Out1UinLabelFirstVisible = true;
                    SelectedOut1OperandFirst = "=";
                    SelectedOut1IsNumericFirst = false;
                    SelectedOut1IsNumericFirstPercent = false;
                    SelectedOut1FirstShowPercent = false;
                    Out1ValueFirstEnabled = false;
                }
                else
                {
                    Out1FirstPercentValue = "";
                    SelectedOut1OperandFirst = "=";
                    SelectedOut1IsNumericFirst = false;
                    SelectedOut1IsNumericFirstPercent = false;
                    SelectedOut1FirstShowPercent = false;
                    Out1ValueFirstEnabled = false;
                }

                if (value == OutSelValue.Iout)
                {
                    Out1IsCurrentPout = true;
                }

                if (value == OutSelValue.PoutP)
                {
                    Out1IsCurrentPout = false;
                }

                // Iout and PoutP can't be combined in one output: the pairing is checked against
                // the other condition of the same output and rejected before the store.
                if ((value == OutSelValue.Iout && SelectedOut1Second == OutSelValue.PoutP) ||
                    (value == OutSelValue.PoutP && SelectedOut1Second == OutSelValue.Iout))
                {
                    ErrorMessage = PCLRes.TXT_IOutPoutCannotConnect;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }

                // Cleared here so an earlier clash error disappears once the pair is accepted; the
                // duplicate check below can set it again.
                ErrorMessage = string.Empty;
                mainViewModel.ErrorExist = false;

                if (value != OutSelValue.None)
                {
                    // Unit from the active first list at index value minus one; None is skipped
                    // because it has no entry there.
                    SelectedOut1UnitFirst = OutSelectionListFirst[(int)value - 1].OutUnit;
                }

                RaisePropertyChanged("SelectedOut1IsNumericFirst");
                RaisePropertyChanged("SelectedOut1IsNumericFirstPercent");
                RaisePropertyChanged("SelectedOut1UnitFirst");
                RaisePropertyChanged("Out1ValueFirstEnabled");
                RaisePropertyChanged("SelectedOut1OperFirst");
                RaisePropertyChanged("Out1SelectionListSecond");
                RaisePropertyChanged("ErrorMessage");


                SetProperty(ref selectedOut1First, value);
                // Refills the threshold through the Out1ValueFirst setter, so a cached value that
                // fails the new quantity's validation throws here.
                Out1ValueFirst = GetOut1LastValue(value);

                // Two equal selections other than None are rejected after the store, so the pair
                // stays in place with the error flag set until one side changes.
                if (value == SelectedOut1Second)
                {
                    if (value != OutSelValue.None)
                    {
                        ErrorMessage = PCLRes.TXT_SameValueConnected;
                        mainViewModel.ErrorExist = true;
                        throw new ArgumentException(ErrorMessage);
                    }
                }

                RaisePropertyChanged("SelectedOut1Second");
                ErrorMessage = string.Empty;
                mainViewModel.ErrorExist = false;


                // A Uin second condition also keeps inversion at HIGH, since the branches above
                // only looked at the first condition's quantity.
                if (SelectedOut1Second == OutSelValue.Uin)
                {
                    SelectedOut1Invert = OutInvertValue.HIGH;
                    Out1InvertEnabled = false;
                }

                DataChanged();
            }
        }

        /// <summary>
        /// Fills the TXS_UoutOVPText template with a number chosen by DeviceData.outputVoltage:
        /// codes 1, 2, 4 and 7 give 18, 32, 60 and 150. Other codes return an empty string.
        /// </summary>
        private string GetUOutOVPText()
        {
            string s = PCLRes.TXS_UoutOVPText;
            string text = string.Empty;

            switch (mainViewModel.DeviceData.outputVoltage)
            {
                case 1:
                    text = string.Format(s, 18);
                    break;
                case 2:
                    text = string.Format(s, 32);
                    break;
                case 4:
                    text = string.Format(s, 60);
                    break;
                case 7:
                    text = string.Format(s, 150);
                    break;
            }

            // When mainViewModel.IsPlusPSUDetected returns true, 30 is used whatever the
            // outputVoltage code.
            if (mainViewModel.IsPlusPSUDetected())
            {
                text = string.Format(s, 30);
            }

            return text;
        }

        public string SelectedOut1OperandFirst
        {
            get
            {
                return selectedOut1OperandFirst;
            }
            set
            {
                SetProperty(ref selectedOut1OperandFirst, value);
                DataChanged();
            }
        }

        public string SelectedOut1UnitFirst
        {
            get
            {
                return selectedOut1UnitFirst;
            }
            set
            {
                SetProperty(ref selectedOut1UnitFirst, value);
                DataChanged();
            }
        }

        public bool SelectedOut1IsNumericFirst
        {
            get { return selectedOut1IsNumericFirst; }
            set
            {
                SetProperty(ref selectedOut1IsNumericFirst, value);
                DataChanged();
            }
        }

        public bool SelectedOut1IsNumericFirstPercent
        {
            get { return selectedOut1IsNumericFirstPercent; }
            set
            {
                SetProperty(ref selectedOut1IsNumericFirstPercent, value);
                DataChanged();
            }
        }

        public OutInvertValue SelectedOut1Invert
        {
            get { return selectedOut1Invert; }
            set
            {
                SetProperty(ref selectedOut1Invert, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Mirror of SelectedOut1First for the second condition: units come from
        /// OutSelectionListSecond indexed by the enum value itself, the checks compare with
        /// SelectedOut1First, and a Uin first condition keeps inversion at HIGH. Only the Uin
        /// branches set SelectedOut1SecondShowPercent.
        /// </summary>
        public OutSelValue SelectedOut1Second
        {
            get
            {
                return selectedOut1Second;
            }
            set
            {
                // Re-enabling inversion here also undoes a lock set by a Uin first condition; the
                // check near the end restores it.
                Out1InvertEnabled = true;
                Out1UinLabelSecondVisible = false;
                InputFieldWidthOut1Second = "50";
                if (value == OutSelValue.Uout)
                {
                    Out1SecondPercentValue = "%";
                    SelectedOut1OperandSecond = GreaterThan;
                    SelectedOut1IsNumericSecond = true;
                    SelectedOut1IsNumericSecondPercent = true;
                    Out1ValueSecondEnabled = true;
                }
                else if (value == OutSelValue.Iout)
                {
                    Out1SecondPercentValue = "%";
                    SelectedOut1OperandSecond = LessThan;
                    SelectedOut1IsNumericSecond = true;
                    SelectedOut1IsNumericSecondPercent = true;
                    Out1ValueSecondEnabled = true;
                    Out1IsCurrentPout = true;
                }
                else if (value == OutSelValue.PoutP)
                {
                    Out1SecondPercentValue = "%";
                    SelectedOut1OperandSecond = LessThan;
                    SelectedOut1IsNumericSecond = true;
                    SelectedOut1IsNumericSecondPercent = true;
                    Out1ValueSecondEnabled = true;
                    Out1IsCurrentPout = false;
                }
                else if (value == OutSelValue.Time)
                {
                    Out1SecondPercentValue = "";
                    SelectedOut1OperandSecond = LessThan;
                    SelectedOut1IsNumericSecond = true;
                    SelectedOut1IsNumericSecondPercent = false;
                    Out1ValueSecondEnabled = true;
                    InputFieldWidthOut1Second = "100";
                }
                else if (value == OutSelValue.Uin)
                {
                    if (AlternativeVinSignalisation)
                    {
                        Out1SecondPercentValue = "V";
                        SelectedOut1Invert = OutInvertValue.HIGH;
                        Out1InvertEnabled = false;
                        SelectedOut1OperandSecond = GreaterThan;
                        SelectedOut1IsNumericSecond = true;
                        SelectedOut1IsNumericSecondPercent = false;
                        SelectedOut1SecondShowPercent = true;
                        Out1ValueSecondEnabled = !LockedVinSignalisation;
                    }
                    else
                    {
                        SelectedOut1Invert = OutInvertValue.HIGH;
                        Out1InvertEnabled = false;
                        SelectedOut1OperandSecond = "=";
                        SelectedOut1IsNumericSecond = false;
                        SelectedOut1IsNumericSecondPercent = false;
                        SelectedOut1SecondShowPercent = false;
                        Out1ValueSecondEnabled = false;
                    }
                }
                else if (value == OutSelValue.UoutOVP)
                {
                    Out1SecondPercentValue = "";
                    Out1LabelUinSecondText = GetUOutOVPText();
                    Out1UinLabelSecondVisible = true;
                    SelectedOut1OperandSecond = "=";
                    SelectedOut1IsNumericSecond = false;
                    SelectedOut1IsNumericSecondPercent = false;
                    Out1ValueSecondEnabled = false;
                }
                else if (value == OutSelValue.AC3)
                {
                    Out1SecondPercentValue = "";
                    Out1LabelUinSecondText = PCLRes.TXS_3ACText;
                    Out1UinLabelSecondVisible = true;
                    SelectedOut1OperandSecond = "=";
                    SelectedOut1IsNumericSecond = false;
                    SelectedOut1IsNumericSecondPercent = false;
                    Out1ValueSecondEnabled = false;
                }
                else
                {
                    Out1SecondPercentValue = "";
                    SelectedOut1OperandSecond = "=";
                    SelectedOut1IsNumericSecond = false;
                    SelectedOut1IsNumericSecondPercent = false;
                    Out1ValueSecondEnabled = false;
                }

                // Checked before the store, so on this exception the stored second selection stays
                // the previous one.
                if ((value == OutSelValue.Iout && SelectedOut1First == OutSelValue.PoutP) ||
                    (value == OutSelValue.PoutP && SelectedOut1First == OutSelValue.Iout))
                {
                    ErrorMessage = PCLRes.TXT_IOutPoutCannotConnect;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }

                ErrorMessage = string.Empty;
                mainViewModel.ErrorExist = false;

                if (value != OutSelValue.None)
                {
                    // Second lists start with None, so the enum value is the index itself: Time,
                    // enum 4, reads index 4.
                    SelectedOut1UnitSecond = OutSelectionListSecond[(int)value].OutUnit;
                }

                RaisePropertyChanged("SelectedOut1IsNumericSecond");
                RaisePropertyChanged("SelectedOut1IsNumericSecondPercent");
                RaisePropertyChanged("SelectedOut1UnitSecond");
                RaisePropertyChanged("Out1ValueSecondEnabled");
                RaisePropertyChanged("SelectedOut1OperSecond");
                RaisePropertyChanged("ErrorMessage");

                SetProperty(ref selectedOut1Second, value);

                // Refills output 1's second threshold through the Out1ValueSecond setter and its
                // validation.
                Out1ValueSecond = GetOut1LastValue(value);

                // Same duplicate rule as the first condition: equal quantities other than None
                // throw after the store.
                if (value == SelectedOut1First)
                {
                    if (value != OutSelValue.None)
                    {
                        ErrorMessage = PCLRes.TXT_SameValueConnected;
                        mainViewModel.ErrorExist = true;
                        throw new ArgumentException(ErrorMessage);
                    }
                }

                RaisePropertyChanged("SelectedOut1First");
                ErrorMessage = string.Empty;
                mainViewModel.ErrorExist = false;


                // A Uin first condition forces HIGH again after the reset at the start of this
                // setter.
                if (SelectedOut1First == OutSelValue.Uin)
                {
                    SelectedOut1Invert = OutInvertValue.HIGH;
                    Out1InvertEnabled = false;
                }

                DataChanged();
            }
        }

        public string SelectedOut1OperandSecond
        {
            get
            {
                return selectedOut1OperandSecond;
            }
            set
            {
                SetProperty(ref selectedOut1OperandSecond, value);
                DataChanged();
            }
        }

        public string SelectedOut1UnitSecond
        {
            get
            {
                return selectedOut1UnitSecond;
            }
            set
            {
                SetProperty(ref selectedOut1UnitSecond, value);
                DataChanged();
            }
        }

        public bool SelectedOut1IsNumericSecond
        {
            get { return selectedOut1IsNumericSecond; }
            set
            {
                SetProperty(ref selectedOut1IsNumericSecond, value);
                DataChanged();
            }
        }

        public bool SelectedOut1IsNumericSecondPercent
        {
            get { return selectedOut1IsNumericSecondPercent; }
            set
            {
                SetProperty(ref selectedOut1IsNumericSecondPercent, value);
                DataChanged();
            }
        }

        public bool SelectedOut1FirstShowPercent
        {
            get { return selectedOut1FirstShowPercent; }
            set
            {
                SetProperty(ref selectedOut1FirstShowPercent, value);
                DataChanged();
            }
        }

        public bool SelectedOut1SecondShowPercent
        {
            get { return selectedOut1SecondShowPercent; }
            set
            {
                SetProperty(ref selectedOut1SecondShowPercent, value);
                DataChanged();
            }
        }

        public bool SelectedOut2FirstShowPercent
        {
            get { return selectedOut2FirstShowPercent; }
            set
            {
                SetProperty(ref selectedOut2FirstShowPercent, value);
                DataChanged();
            }
        }

        public bool SelectedOut2SecondShowPercent
        {
            get { return selectedOut2SecondShowPercent; }
            set
            {
                SetProperty(ref selectedOut2SecondShowPercent, value);
                DataChanged();
            }
        }

        public bool SelectedOut3FirstShowPercent
        {
            get { return selectedOut3FirstShowPercent; }
            set
            {
                SetProperty(ref selectedOut3FirstShowPercent, value);
                DataChanged();
            }
        }

        public bool SelectedOut3SecondShowPercent
        {
            get { return selectedOut3SecondShowPercent; }
            set
            {
                SetProperty(ref selectedOut3SecondShowPercent, value);
                DataChanged();
            }
        }

        public bool Out1SecondEnabled
        {
            get { return out1SecondEnabled; }
            set
            {
                SetProperty(ref out1SecondEnabled, value);
            }
        }

        /// <summary>
        /// Validates the text against limits chosen by SelectedOut1First, so the quantity has to be
        /// selected before the value is written. On failure ErrorMessage and
        /// mainViewModel.ErrorExist are set and ArgumentException is thrown before anything is
        /// stored.
        /// </summary>
        public string Out1ValueFirst
        {
            get { return out1ValueFirst; }
            set
            {
                string info = "";
                string minimum = string.Empty;
                string maximum = string.Empty;
                string vInDef = string.Empty;
                // Uout passes "25" and "135", Iout and PoutP the current PoutMin and PoutMax, Time
                // "0" and "1600000", and alternate Uin the VInMin and VInMax figures; other
                // quantities leave the limits empty and skip validation.
                if (SelectedOut1First == OutSelValue.Uout)
                {
                    minimum = "25";
                    maximum = "135";
                }
                else if (SelectedOut1First == OutSelValue.PoutP)
                {
                    minimum = PoutMin.ToString();
                    maximum = PoutMax.ToString();
                }
                else if (SelectedOut1First == OutSelValue.Iout)
                {
                    // Strom
                    minimum = PoutMin.ToString();
                    maximum = PoutMax.ToString();
                }
                else if (SelectedOut1First == OutSelValue.Time)
                {
                    minimum = "0";
                    maximum = "1600000";
                }
                else if (SelectedOut1First == OutSelValue.Uin && AlternativeVinSignalisation)
                {
                    minimum = VInMin.ToString();
                    maximum = VInMax.ToString();
                    vInDef = VInDef.ToString();
                }

                bool result = true;
                if (SelectedOut1First == OutSelValue.Uout
                    || SelectedOut1First == OutSelValue.PoutP
                    || SelectedOut1First == OutSelValue.Iout)
                {
                    // Uout, PoutP and Iout go through ValidateIntValue, which does not hand back a
                    // rewritten value, so the text is stored as typed.
                    result = mainViewModel.ValidateIntValue(out info, value, minimum, maximum);
                }
                else if (SelectedOut1First == OutSelValue.Uin && AlternativeVinSignalisation)
                {
                    if (Convert.ToDouble(value) == 0)
                    {
                        // Vin-Default-Wert
                        value = vInDef;
                    }

                    // ValidateDoubleValue hands back the text to store through its out parameter,
                    // which overwrites value.
                    result = mainViewModel.ValidateDoubleValue(out info, value, out value, minimum, maximum);
                }
                else if (SelectedOut1First == OutSelValue.Time)
                {
                    // Time text passes through CutDigits with 1, then ValidateRuntime, which also
                    // returns the text to store through its out parameter.
                    value = mainViewModel.CutDigits(value, 1);
                    result = mainViewModel.ValidateRuntime(out info, value, out value, minimum, maximum);
                }

                // result stays true for quantities without a validation branch, so they pass
                // straight through.
                if (!result)
                {
                    ErrorMessage = info;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }

                // Derived only for non-empty text: GetAbsolutValue receives the quantity, the
                // parsed threshold and VoltageNFC, and "#.0" keeps one decimal and drops a leading
                // zero, so 12.34 shows as "12.3" and 0.5 as ".5".
                if (!string.IsNullOrEmpty(value))
                {
                    Out1ValueFirstAbs = mainViewModel.GetAbsolutValue(SelectedOut1First, Convert.ToDouble(value), VoltageNFC).ToString("#.0");
                }

                mainViewModel.ErrorExist = false;
                ErrorMessage = string.Empty;
                DataChanged();

                // Stored only after validation and the absolute value have succeeded.
                SetProperty(ref out1ValueFirst, value);
                DataChanged();
            }
        }

        public string Out1ValueFirstAbs
        {
            get { return out1ValueFirstAbs; }
            set
            {
                SetProperty(ref out1ValueFirstAbs, value);
                DataChanged();
            }
        }

        public bool Out1ValueFirstEnabled
        {
            get { return out1ValueFirstEnabled; }
            set
            {
                SetProperty(ref out1ValueFirstEnabled, value);
                DataChanged();
            }
        }

        public bool Out1ValueAbsoluteMinutesEnabled
        {
            get { return out1ValueAbsoluteMinutesEnabled; }
            set
            {
                SetProperty(ref out1ValueAbsoluteMinutesEnabled, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Same validation as Out1ValueFirst, keyed on SelectedOut1Second; results go to
        /// out1ValueSecond and Out1ValueSecondAbs.
        /// </summary>
        public string Out1ValueSecond
        {
            get { return out1ValueSecond; }
            set
            {
                string info = "";

                string minimum = string.Empty;
                string maximum = string.Empty;
                string vInDef = string.Empty;
                if (SelectedOut1Second == OutSelValue.Uout)
                {
                    minimum = "25";
                    maximum = "135";
                }
                else if (SelectedOut1Second == OutSelValue.Iout)
                {
                    minimum = PoutMin.ToString();
                    maximum = PoutMax.ToString();
                }
                else if (SelectedOut1Second == OutSelValue.PoutP)
                {
                    minimum = PoutMin.ToString();
                    maximum = PoutMax.ToString();
                }
                else if (SelectedOut1Second == OutSelValue.Time)
                {
                    minimum = "0";
                    maximum = "1600000";
                }
                else if (SelectedOut1Second == OutSelValue.Uin && AlternativeVinSignalisation)
                {
                    minimum = VInMin.ToString();
                    maximum = VInMax.ToString();
                    vInDef = VInDef.ToString();
                }

                bool result = true;

                if (SelectedOut1Second == OutSelValue.Uout
                    || SelectedOut1Second == OutSelValue.PoutP
                    || SelectedOut1Second == OutSelValue.Iout)
                {
                    result = mainViewModel.ValidateIntValue(out info, value, minimum, maximum);
                }
                else if (SelectedOut1Second == OutSelValue.Uin && AlternativeVinSignalisation)
                {
                    // Same default rule as the first condition: text converting to 0 becomes
                    // VInDef before ValidateDoubleValue.
                    if (Convert.ToDouble(value) == 0)
                    {
                        // Vin-Default-Wert
                        value = vInDef;
                    }

                    result = mainViewModel.ValidateDoubleValue(out info, value, out value, minimum, maximum);
                }
                else if (SelectedOut1Second == OutSelValue.Iout)
                {
                    // Strom
                    minimum = PoutMin.ToString();
                    maximum = PoutMax.ToString();
                }
                else if (SelectedOut1Second == OutSelValue.Time)
                {
                    // Time text is cut with CutDigits and validated with ValidateRuntime, which
                    // returns the text to store.
                    value = mainViewModel.CutDigits(value, 1);
                    result = mainViewModel.ValidateRuntime(out info, value, out value, minimum, maximum);
                }

                if (!result)
                {
                    ErrorMessage = info;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }

                if (!string.IsNullOrEmpty(value))
                {
                    // Absolute value for the second threshold, formatted with "#.0" as for the
                    // first.
                    Out1ValueSecondAbs = mainViewModel.GetAbsolutValue(SelectedOut1Second, Convert.ToDouble(value), VoltageNFC).ToString("#.0");
                }

                mainViewModel.ErrorExist = false;
                ErrorMessage = string.Empty;
                DataChanged();

                SetProperty(ref out1ValueSecond, value);
                DataChanged();
            }
        }

        public string Out1ValueSecondAbs
        {
            get { return out1ValueSecondAbs; }
            set
            {
                SetProperty(ref out1ValueSecondAbs, value);
                DataChanged();
            }
        }

        public bool Out1ValueSecondEnabled
        {
            get { return out1ValueSecondEnabled; }
            set
            {
                SetProperty(ref out1ValueSecondEnabled, value);
                DataChanged();
            }
        }

        /// <summary>
        /// NONE clears the second condition through the SelectedOut1Second setter, which runs its
        /// whole reconfiguration with None, and hides the second row; AND only shows the row and
        /// keeps the second selection.
        /// </summary>
        public OutConnectValue SelectedOut1Connection
        {
            get { return selectedOut1Connection; }
            set
            {
                // Clearing the second selection first means its duplicate and clash checks run
                // with None, which passes them.
                if (value == OutConnectValue.NONE)
                {
                    SelectedOut1Second = OutSelValue.None;
                    SelectedOut1SecondVisible = false;
                }
                else
                {
                    SelectedOut1SecondVisible = true;
                }

                SetProperty(ref selectedOut1Connection, value);
                DataChanged();
            }
        }

        public bool SelectedOut1SecondVisible
        {
            get
            {
                return selectedOut1SecondVisible;
            }
            set
            {
                SetProperty(ref selectedOut1SecondVisible, value);
            }
        }

        public bool Out1ConnectionEnabled
        {
            get { return out1ConnectionEnabled; }
            set
            {
                SetProperty(ref out1ConnectionEnabled, value);
            }
        }
        #endregion

        #region Properties für Ausgang 2
        /// <summary>
        /// Changed together with Out2Analog through Out2OutputTypeSelected; the summaries branch on
        /// Out2Analog, not on this flag.
        /// </summary>
        public bool Out2Digital
        {
            get { return out2Digital; }
            set
            {
                SetProperty(ref out2Digital, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Derives a mode number from the analog flags, checked in the order Uout 0, Iout 1, Pout
        /// 2, so a later set flag overrides an earlier one. The numbers match the indexes the
        /// enable setters pass to mainViewModel. With no flag set it returns the value cached by
        /// the previous read, 0 at first.
        /// </summary>
        private int Out2AnalogMode
        {
            get
            {
                if (Out2AnalogUoutEnabled)
                {
                    out2AnalogMode = 0;
                }

                if (Out2AnalogIoutEnabled)
                {
                    out2AnalogMode = 1;
                }

                if (Out2AnalogPoutEnabled)
                {
                    out2AnalogMode = 2;
                }

                return out2AnalogMode;
            }
        }

        /// <summary>
        /// Switching to analog starts with Pout: enabling Out2AnalogPoutEnabled loads the W limits
        /// and defaults from mainViewModel, and the other two flags are cleared. Switching off
        /// leaves the analog flags and values as they were.
        /// </summary>
        public bool Out2Analog
        {
            get { return out2Analog; }
            set
            {
                if (value)
                {
                    Out2AnalogPoutEnabled = true;
                    Out2AnalogUoutEnabled = false;
                    Out2AnalogIoutEnabled = false;
                    RaisePropertyChanged("Out2AnalogPoutEnabled");
                }
                SetProperty(ref out2Analog, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Same flow as SelectedOut1First for output 2. Its unit also comes from
        /// OutSelectionListFirst rather than Out2SelectionListFirst, and only the Uout and Uin
        /// branches set SelectedOut2FirstShowPercent.
        /// </summary>
        public OutSelValue SelectedOut2First
        {
            get
            {
                return selectedOut2First;
            }
            set
            {
                Out2InvertEnabled = true;
                Out2UinLabelFirstVisible = false;
                InputFieldWidthOut2First = "50";
                if (value == OutSelValue.Uout)
                {
                    Out2FirstPercentValue = "%";
                    SelectedOut2OperandFirst = GreaterThan;
                    SelectedOut2IsNumericFirst = true;
                    SelectedOut2IsNumericFirstPercent = true;
                    SelectedOut2FirstShowPercent = true;
                    Out2ValueFirstEnabled = true;
                }
                else if (value == OutSelValue.Iout)
                {
                    Out2FirstPercentValue = "%";
                    SelectedOut2OperandFirst = LessThan;
                    SelectedOut2IsNumericFirst = true;
                    SelectedOut2IsNumericFirstPercent = true;
                    Out2ValueFirstEnabled = true;
                    Out2IsCurrentPout = true;
                }
                else if (value == OutSelValue.PoutP)
                {
                    Out2FirstPercentValue = "%";
                    SelectedOut2OperandFirst = LessThan;
                    SelectedOut2IsNumericFirst = true;
                    SelectedOut2IsNumericFirstPercent = true;
                    Out2ValueFirstEnabled = true;
                    Out2IsCurrentPout = false;
                }
                else if (value == OutSelValue.Time)
                {
                    Out2FirstPercentValue = "";
                    SelectedOut2OperandFirst = LessThan;
                    SelectedOut2IsNumericFirst = true;
                    SelectedOut2IsNumericFirstPercent = false;
                    Out2ValueFirstEnabled = true;
                    InputFieldWidthOut2First = "100";
                }
                else if (value == OutSelValue.Uin)
                {
                    // Alternate Uin takes a voltage threshold with "V", editable unless the device
                    // locks it; either variant forces output 2's inversion to HIGH and disables
                    // the choice.
                    if (AlternativeVinSignalisation)
                    {
                        Out2FirstPercentValue = "V";
                        SelectedOut2Invert = OutInvertValue.HIGH;
                        Out2InvertEnabled = false;
                        SelectedOut2OperandFirst = GreaterThan;
                        SelectedOut2IsNumericFirst = true;
                        SelectedOut2IsNumericFirstPercent = false;
                        SelectedOut2FirstShowPercent = true;
                        Out2ValueFirstEnabled = !LockedVinSignalisation;
                    }
                    else
                    {
                        SelectedOut2Invert = OutInvertValue.HIGH;
                        Out2InvertEnabled = false;
                        SelectedOut2OperandFirst = "=";
                        SelectedOut2IsNumericFirst = false;
                        SelectedOut2IsNumericFirstPercent = false;
                        SelectedOut2FirstShowPercent = false;
                        Out2ValueFirstEnabled = false;
                    }
                }
                else if (value == OutSelValue.UoutOVP)
                {
                    Out2FirstPercentValue = "";
                    Out2LabelUinFirstText = GetUOutOVPText();
                    Out2UinLabelFirstVisible = true;
                    SelectedOut2OperandFirst = "=";
                    SelectedOut2IsNumericFirst = false;
                    SelectedOut2IsNumericFirstPercent = false;
                    Out2ValueFirstEnabled = false;
                }
                else if (value == OutSelValue.AC3)
                {
                    Out2FirstPercentValue = "";
                    Out2LabelUinFirstText = PCLRes.TXS_3ACText;
                    Out2UinLabelFirstVisible = true;
                    SelectedOut2OperandFirst = "=";
                    SelectedOut2IsNumericFirst = false;
                    SelectedOut2IsNumericFirstPercent = false;
                    Out2ValueFirstEnabled = false;
                }
                else
                {
                    Out2FirstPercentValue = "";
                    SelectedOut2OperandFirst = "=";
                    SelectedOut2IsNumericFirst = false;
                    SelectedOut2IsNumericFirstPercent = false;
                    Out2ValueFirstEnabled = false;
                }

                if (value == OutSelValue.Iout)
                {
                    Out2IsCurrentPout = true;
                }

                if (value == OutSelValue.PoutP)
                {
                    Out2IsCurrentPout = false;
                }

                // Same Iout/PoutP rule as output 1, checked against SelectedOut2Second before the
                // store.
                if ((value == OutSelValue.Iout && SelectedOut2Second == OutSelValue.PoutP) ||
                    (value == OutSelValue.PoutP && SelectedOut2Second == OutSelValue.Iout))
                {
                    ErrorMessage = PCLRes.TXT_IOutPoutCannotConnect;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }

                ErrorMessage = string.Empty;
                mainViewModel.ErrorExist = false;

                // Example: SelectedOut2First PoutP, enum 3, reads index 2 of OutSelectionListFirst
                // and gets "W".
                if (value != OutSelValue.None)
                {
                    SelectedOut2UnitFirst = OutSelectionListFirst[(int)value - 1].OutUnit;
                }

                RaisePropertyChanged("SelectedOut2IsNumericFirst");
                RaisePropertyChanged("SelectedOut2UnitFirst");
                RaisePropertyChanged("Out2ValueFirstEnabled");
                RaisePropertyChanged("SelectedOut2OperFirst");

                SetProperty(ref selectedOut2First, value);

                // Refills output 2's first threshold through the Out2ValueFirst setter, so its
                // validation runs for the new quantity.
                Out2ValueFirst = GetOut2LastValue(value);

                // Equal non-None selections for output 2 throw after the store, as for output 1.
                if (value == SelectedOut2Second)
                {
                    if (value != OutSelValue.None)
                    {
                        ErrorMessage = PCLRes.TXT_SameValueConnected;
                        mainViewModel.ErrorExist = true;
                        throw new ArgumentException(ErrorMessage);
                    }
                }

                RaisePropertyChanged("SelectedOut2Second");
                ErrorMessage = string.Empty;
                mainViewModel.ErrorExist = false;


                // A Uin second condition keeps output 2's inversion at HIGH after the reset at the
                // start.
                if (SelectedOut2Second == OutSelValue.Uin)
                {
                    SelectedOut2Invert = OutInvertValue.HIGH;
                    Out2InvertEnabled = false;
                }

                DataChanged();
            }
        }

        public string SelectedOut2OperandFirst
        {
            get
            {
                return selectedOut2OperandFirst;
            }
            set
            {
                SetProperty(ref selectedOut2OperandFirst, value);
                DataChanged();
            }
        }

        public string SelectedOut2UnitFirst
        {
            get
            {
                return selectedOut2UnitFirst;
            }
            set
            {
                SetProperty(ref selectedOut2UnitFirst, value);
                DataChanged();
            }
        }

        public bool SelectedOut2IsNumericFirst
        {
            get { return selectedOut2IsNumericFirst; }
            set
            {
                SetProperty(ref selectedOut2IsNumericFirst, value);
                DataChanged();
            }
        }

        public bool SelectedOut2IsNumericFirstPercent
        {
            get { return selectedOut2IsNumericFirstPercent; }
            set
            {
                SetProperty(ref selectedOut2IsNumericFirstPercent, value);
                DataChanged();
            }
        }

        public OutInvertValue SelectedOut2Invert
        {
            get { return selectedOut2Invert; }
            set
            {
                SetProperty(ref selectedOut2Invert, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Mirror of SelectedOut2First for the second condition: OutSelectionListSecond is indexed
        /// with the enum value, and duplicates and the Iout/PoutP pair are checked against
        /// SelectedOut2First.
        /// </summary>
        public OutSelValue SelectedOut2Second
        {
            get
            {
                return selectedOut2Second;
            }
            set
            {
                Out2InvertEnabled = true;
                Out2UinLabelSecondVisible = false;
                InputFieldWidthOut2Second = "50";
                if (value == OutSelValue.Uout)
                {
                    Out2SecondPercentValue = "%";
                    SelectedOut2OperandSecond = GreaterThan;
                    SelectedOut2IsNumericSecond = true;
                    SelectedOut2IsNumericSecondPercent = true;
                    Out2ValueSecondEnabled = true;
                }
                else if (value == OutSelValue.Iout)
                {
                    Out2SecondPercentValue = "%";
                    SelectedOut2OperandSecond = LessThan;
                    SelectedOut2IsNumericSecond = true;
                    SelectedOut2IsNumericSecondPercent = true;
                    Out2ValueSecondEnabled = true;
                    Out2IsCurrentPout = true;
                }
                else if (value == OutSelValue.PoutP)
                {
                    Out2SecondPercentValue = "%";
                    SelectedOut2OperandSecond = LessThan;
                    SelectedOut2IsNumericSecond = true;
                    SelectedOut2IsNumericSecondPercent = true;
                    Out2ValueSecondEnabled = true;
                    Out2IsCurrentPout = false;
                }
                else if (value == OutSelValue.Time)
                {
                    Out2SecondPercentValue = "";
                    SelectedOut2OperandSecond = LessThan;
                    SelectedOut2IsNumericSecond = true;
                    SelectedOut2IsNumericSecondPercent = false;
                    Out2ValueSecondEnabled = true;
                    InputFieldWidthOut2Second = "100";
                }
                else if (value == OutSelValue.Uin)
                {
                    // Same alternate Uin handling as the first condition, applied to the second
                    // field and label.
                    if (AlternativeVinSignalisation)
                    {
                        Out2SecondPercentValue = "V";
                        SelectedOut2Invert = OutInvertValue.HIGH;
                        Out2InvertEnabled = false;
                        SelectedOut2OperandSecond = GreaterThan;
                        SelectedOut2IsNumericSecond = true;
                        SelectedOut2IsNumericSecondPercent = false;
                        SelectedOut2SecondShowPercent = true;
                        Out2ValueSecondEnabled = !LockedVinSignalisation;
                    }
                    else
                    {
                        SelectedOut2Invert = OutInvertValue.HIGH;
                        Out2InvertEnabled = false;
                        SelectedOut2OperandSecond = "=";
                        SelectedOut2IsNumericSecond = false;
                        SelectedOut2IsNumericSecondPercent = false;
                        SelectedOut2SecondShowPercent = false;
                        Out2ValueSecondEnabled = false;
                    }
                }
                else if (value == OutSelValue.UoutOVP)
                {
                    Out2SecondPercentValue = "";
                    Out2LabelUinSecondText = GetUOutOVPText();
                    Out2UinLabelSecondVisible = true;
                    SelectedOut2OperandSecond = "=";
                    SelectedOut2IsNumericSecond = false;
                    SelectedOut2IsNumericSecondPercent = false;
                    Out2ValueSecondEnabled = false;
                }
                else if (value == OutSelValue.AC3)
                {
                    Out2SecondPercentValue = "";
                    Out2LabelUinSecondText = PCLRes.TXS_3ACText;
                    Out2UinLabelSecondVisible = true;
                    SelectedOut2OperandSecond = "=";
                    SelectedOut2IsNumericSecond = false;
                    SelectedOut2IsNumericSecondPercent = false;
                    Out2ValueSecondEnabled = false;
                }
                else
                {
                    Out2SecondPercentValue = "";
                    SelectedOut2OperandSecond = "=";
                    SelectedOut2IsNumericSecond = false;
                    SelectedOut2IsNumericSecondPercent = false;
                    Out2ValueSecondEnabled = false;
                }

                // Checked before the store, leaving the previous second selection in place when it
                // throws.
                if ((value == OutSelValue.Iout && SelectedOut2First == OutSelValue.PoutP) ||
                    (value == OutSelValue.PoutP && SelectedOut2First == OutSelValue.Iout))
                {
                    ErrorMessage = PCLRes.TXT_IOutPoutCannotConnect;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }

                ErrorMessage = string.Empty;
                mainViewModel.ErrorExist = false;

                if (value != OutSelValue.None)
                {
                    // Example: Uin, enum 6, reads index 6 of OutSelectionListSecond, whose unit is
                    // empty.
                    SelectedOut2UnitSecond = OutSelectionListSecond[(int)value].OutUnit;
                }

                RaisePropertyChanged("SelectedOut2IsNumericSecond");
                RaisePropertyChanged("SelectedOut2UnitSecond");
                RaisePropertyChanged("Out2ValueSecondEnabled");
                RaisePropertyChanged("SelectedOut2OperSecond");


                SetProperty(ref selectedOut2Second, value);

                // Refills output 2's second threshold through the Out2ValueSecond setter.
                Out2ValueSecond = GetOut2LastValue(value);

                if (value == SelectedOut2First)
                {
                    if (value != OutSelValue.None)
                    {
                        ErrorMessage = PCLRes.TXT_SameValueConnected;
                        mainViewModel.ErrorExist = true;
                        throw new ArgumentException(ErrorMessage);
                    }
                }

                RaisePropertyChanged("SelectedOut2First");
                ErrorMessage = string.Empty;
                mainViewModel.ErrorExist = false;


                // A Uin first condition restores HIGH and the inversion lock after the reset at
                // the start.
                if (SelectedOut2First == OutSelValue.Uin)
                {
                    SelectedOut2Invert = OutInvertValue.HIGH;
                    Out2InvertEnabled = false;
                }

                DataChanged();
            }
        }

        public string SelectedOut2OperandSecond
        {
            get
            {
                return selectedOut2OperandSecond;
            }
            set
            {
                SetProperty(ref selectedOut2OperandSecond, value);
                DataChanged();
            }
        }

        public string SelectedOut2UnitSecond
        {
            get
            {
                return selectedOut2UnitSecond;
            }
            set
            {
                SetProperty(ref selectedOut2UnitSecond, value);
                DataChanged();
            }
        }

        public bool SelectedOut2IsNumericSecond
        {
            get { return selectedOut2IsNumericSecond; }
            set
            {
                SetProperty(ref selectedOut2IsNumericSecond, value);
                DataChanged();
            }
        }

        public bool SelectedOut2IsNumericSecondPercent
        {
            get { return selectedOut2IsNumericSecondPercent; }
            set
            {
                SetProperty(ref selectedOut2IsNumericSecondPercent, value);
                DataChanged();
            }
        }

        public bool SelectedOut3IsNumericSecond
        {
            get { return selectedOut3IsNumericSecond; }
            set
            {
                SetProperty(ref selectedOut3IsNumericSecond, value);
                DataChanged();
            }
        }

        public bool SelectedOut3IsNumericSecondPercent
        {
            get { return selectedOut3IsNumericSecondPercent; }
            set
            {
                SetProperty(ref selectedOut3IsNumericSecondPercent, value);
                DataChanged();
            }
        }

        public OutOperandValue SelectedOut2OperFirst
        {
            get { return selectedOut2OperFirst; }
            set
            {
                SetProperty(ref selectedOut2OperFirst, value);
                DataChanged();
            }
        }

        public bool Out2SecondEnabled
        {
            get { return out2SecondEnabled; }
            set
            {
                SetProperty(ref out2SecondEnabled, value);
            }
        }

        /// <summary>
        /// Same validation rules as Out1ValueFirst, keyed on SelectedOut2First; Uout passes "25"
        /// and "135", Iout and PoutP the current PoutMin and PoutMax.
        /// </summary>
        public string Out2ValueFirst
        {
            get { return out2ValueFirst; }
            set
            {
                string info = "";

                string minimum = string.Empty;
                string maximum = string.Empty;
                string vInDef = string.Empty;
                if (SelectedOut2First == OutSelValue.Uout)
                {
                    minimum = "25";
                    maximum = "135";
                }
                else if (SelectedOut2First == OutSelValue.Iout)
                {
                    minimum = PoutMin.ToString();
                    maximum = PoutMax.ToString();
                }
                else if (SelectedOut2First == OutSelValue.PoutP)
                {
                    minimum = PoutMin.ToString();
                    maximum = PoutMax.ToString();
                }
                else if (SelectedOut2First == OutSelValue.Time)
                {
                    minimum = "0";
                    maximum = "1600000";
                }
                else if (SelectedOut2First == OutSelValue.Uin && AlternativeVinSignalisation)
                {
                    minimum = VInMin.ToString();
                    maximum = VInMax.ToString();
                    vInDef = VInDef.ToString();
                }

                bool result = true;

                // Uout, PoutP and Iout use ValidateIntValue and keep the text as typed.
                if (SelectedOut2First == OutSelValue.Uout
                    || SelectedOut2First == OutSelValue.PoutP
                    || SelectedOut2First == OutSelValue.Iout)
                {
                    result = mainViewModel.ValidateIntValue(out info, value, minimum, maximum);
                }
                else if (SelectedOut2First == OutSelValue.Uin && AlternativeVinSignalisation)
                {
                    if (Convert.ToDouble(value) == 0)
                    {
                        // Vin-Default-Wert
                        value = vInDef;
                    }

                    result = mainViewModel.ValidateDoubleValue(out info, value, out value, minimum, maximum);
                }
                else if (SelectedOut2First == OutSelValue.Time)
                {
                    // Time text is cut with CutDigits using 1 and validated with ValidateRuntime,
                    // which returns the text to store.
                    value = mainViewModel.CutDigits(value, 1);
                    result = mainViewModel.ValidateRuntime(out info, value, out value, minimum, maximum);
                }

                if (!result)
                {
                    ErrorMessage = info;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }

                // The absolute value is computed only for non-empty text, against VoltageNFC.
                if (!string.IsNullOrEmpty(value))
                {
                    Out2ValueFirstAbs = mainViewModel.GetAbsolutValue(SelectedOut2First, Convert.ToDouble(value), VoltageNFC).ToString("#.0");
                }

                mainViewModel.ErrorExist = false;
                ErrorMessage = string.Empty;
                DataChanged();

                SetProperty(ref out2ValueFirst, value);
                DataChanged();
            }
        }

        public string Out2ValueFirstAbs
        {
            get { return out2ValueFirstAbs; }
            set
            {
                SetProperty(ref out2ValueFirstAbs, value);
                DataChanged();
            }
        }

        public bool Out2ValueFirstEnabled
        {
            get { return out2ValueFirstEnabled; }
            set
            {
                SetProperty(ref out2ValueFirstEnabled, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Same validation keyed on SelectedOut2Second, storing into out2ValueSecond and
        /// Out2ValueSecondAbs.
        /// </summary>
        public string Out2ValueSecond
        {
            get { return out2ValueSecond; }
            set
            {
                string info = "";


                string minimum = string.Empty;
                string maximum = string.Empty;
                string vInDef = string.Empty;
                if (SelectedOut2Second == OutSelValue.Uout)
                {
                    minimum = "25";
                    maximum = "135";
                }
                else if (SelectedOut2Second == OutSelValue.Iout)
                {
                    minimum = PoutMin.ToString();
                    maximum = PoutMax.ToString();
                }
                else if (SelectedOut2Second == OutSelValue.PoutP)
                {
                    minimum = PoutMin.ToString();
                    maximum = PoutMax.ToString();
                }
                else if (SelectedOut2Second == OutSelValue.Time)
                {
                    minimum = "0";
                    maximum = "1600000";
                }
                else if (SelectedOut2Second == OutSelValue.Uin && AlternativeVinSignalisation)
                {
                    minimum = VInMin.ToString();
                    maximum = VInMax.ToString();
                    vInDef = VInDef.ToString();
                }

                bool result = true;

                if (SelectedOut2Second == OutSelValue.Uout
                    || SelectedOut2Second == OutSelValue.PoutP
                    || SelectedOut2Second == OutSelValue.Iout)
                {
                    result = mainViewModel.ValidateIntValue(out info, value, minimum, maximum);
                }
                else if (SelectedOut2Second == OutSelValue.Uin && AlternativeVinSignalisation)
                {
                    // Default substitution for alternate Uin, as in the other value setters.
                    if (Convert.ToDouble(value) == 0)
                    {
                        // Vin-Default-Wert
                        value = vInDef;
                    }

                    result = mainViewModel.ValidateDoubleValue(out info, value, out value, minimum, maximum);
                }
                else if (SelectedOut2Second == OutSelValue.Time)
                {
                    // Time is cut and validated the same way as the first condition.
                    value = mainViewModel.CutDigits(value, 1);
                    result = mainViewModel.ValidateRuntime(out info, value, out value, minimum, maximum);
                }

                if (!result)
                {
                    ErrorMessage = info;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }

                // Absolute value for output 2's second threshold, formatted with "#.0".
                if (!string.IsNullOrEmpty(value))
                {
                    Out2ValueSecondAbs = mainViewModel.GetAbsolutValue(SelectedOut2Second, Convert.ToDouble(value), VoltageNFC).ToString("#.0");
                }

                mainViewModel.ErrorExist = false;
                ErrorMessage = string.Empty;
                DataChanged();

                SetProperty(ref out2ValueSecond, value);
                DataChanged();
            }
        }

        public string Out2ValueSecondAbs
        {
            get { return out2ValueSecondAbs; }
            set
            {
                SetProperty(ref out2ValueSecondAbs, value);
                DataChanged();
            }
        }

        public bool Out2ValueSecondEnabled
        {
            get { return out2ValueSecondEnabled; }
            set
            {
                SetProperty(ref out2ValueSecondEnabled, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Same as output 1: NONE resets SelectedOut2Second to None and hides the row, AND only
        /// shows it.
        /// </summary>
        public OutConnectValue SelectedOut2Connection
        {
            get { return selectedOut2Connection; }
            set
            {
                if (value == OutConnectValue.NONE)
                {
                    SelectedOut2Second = OutSelValue.None;
                    SelectedOut2SecondVisible = false;
                }
                else
                {
                    SelectedOut2SecondVisible = true;
                }

                SetProperty(ref selectedOut2Connection, value);
                DataChanged();
            }
        }

        public bool SelectedOut2SecondVisible
        {
            get
            {
                return selectedOut2SecondVisible;
            }
            set
            {
                SetProperty(ref selectedOut2SecondVisible, value);
            }
        }

        public bool Out2ConnectionEnabled
        {
            get { return out2ConnectionEnabled; }
            set
            {
                SetProperty(ref out2ConnectionEnabled, value);
            }
        }

        /// <summary>
        /// Each enable setter sets it first, so summaries refreshed by DataChanged during the load
        /// already show the new unit.
        /// </summary>
        public string Out2AnalogUnit
        {
            get
            {
                return out2AnalogUnit;
            }
            set
            {
                SetProperty(ref out2AnalogUnit, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Enabling loads the W setup in a fixed order: unit, then Out2AnalogMin and Out2AnalogMax,
        /// because the start and end setters validate against them; then the pair check is turned
        /// off while the default start and end are written, and turned back on with DiffValue 20.
        /// Finally the other two flags are cleared, which runs their setters with false and only
        /// stores and announces them. Disabling just stores false.
        /// </summary>
        public bool Out2AnalogPoutEnabled
        {
            get { return out2AnalogPoutEnabled; }
            set
            {
                if (value)
                {
                    // Anfangswert
                    Out2AnalogUnit = "W";
                    // Index 2 selects the Pout figures in the mainViewModel range and default
                    // calls, matching the Pout number in Out2AnalogMode.
                    Out2AnalogMin = mainViewModel.GetMinAnalogStartValue(2).ToString();
                    Out2AnalogMax = mainViewModel.GetMaxAnalogEndValue(2).ToString();
                    // Off while both defaults are written, because the start would otherwise be
                    // checked against the previous quantity's end.
                    isDiffCheckingNeeded = false;
                    DiffValue = 0;
                    Out2AnalogStart = mainViewModel.GetDefaultAnalogStartValue(2).ToString();
                    Out2AnalogEnd = mainViewModel.GetDefaultAnalogEndValue(2).ToString();
                    isDiffCheckingNeeded = true;
                    // Set after the defaults, so later edits of start or end are checked with 20.
                    DiffValue = 20;
                    // Clears the other quantities; their setters skip the loading block when given
                    // false.
                    Out2AnalogIoutEnabled = false;
                    Out2AnalogUoutEnabled = false;
                }

                SetProperty(ref out2AnalogPoutEnabled, value);

                RaisePropertyChanged("Out2AnalogStart");
                RaisePropertyChanged("Out2AnalogEnd");

                DataChanged();
            }
        }

        /// <summary>
        /// Same sequence as Out2AnalogPoutEnabled with unit "A", index 1 for the mainViewModel
        /// calls and DiffValue 1.
        /// </summary>
        public bool Out2AnalogIoutEnabled
        {
            get { return out2AnalogIoutEnabled; }
            set
            {
                if (value)
                {
                    // Anfangswert
                    Out2AnalogUnit = "A";
                    Out2AnalogMin = mainViewModel.GetMinAnalogStartValue(1).ToString();
                    Out2AnalogMax = mainViewModel.GetMaxAnalogEndValue(1).ToString();
                    isDiffCheckingNeeded = false; 
                    DiffValue = 0;
                    Out2AnalogStart = mainViewModel.GetDefaultAnalogStartValue(1).ToString();
                    Out2AnalogEnd = mainViewModel.GetDefaultAnalogEndValue(1).ToString();
                    isDiffCheckingNeeded = true;
                    // Later Iout edits are checked against the pair rule with 1.
                    DiffValue = 1;
                    Out2AnalogPoutEnabled = false;
                    Out2AnalogUoutEnabled = false;
                }

                SetProperty(ref out2AnalogIoutEnabled, value);

                RaisePropertyChanged("Out2AnalogStart");
                RaisePropertyChanged("Out2AnalogEnd");

                DataChanged();
            }
        }

        /// <summary>
        /// Same sequence with unit "V", index 0 for the mainViewModel calls and DiffValue 1.
        /// </summary>
        public bool Out2AnalogUoutEnabled
        {
            get { return out2AnalogUoutEnabled; }
            set
            {
                if (value)
                {
                    // Anfangswert
                    Out2AnalogUnit = "V";
                    Out2AnalogMin = mainViewModel.GetMinAnalogStartValue(0).ToString();
                    Out2AnalogMax = mainViewModel.GetMaxAnalogEndValue(0).ToString();
                    isDiffCheckingNeeded = false;
                    DiffValue = 0;
                    Out2AnalogStart = mainViewModel.GetDefaultAnalogStartValue(0).ToString();
                    Out2AnalogEnd = mainViewModel.GetDefaultAnalogEndValue(0).ToString();
                    isDiffCheckingNeeded = true;
                    DiffValue = 1;
                    Out2AnalogPoutEnabled = false;
                    Out2AnalogIoutEnabled = false;
                }

                SetProperty(ref out2AnalogUoutEnabled, value);

                RaisePropertyChanged("Out2AnalogStart");
                RaisePropertyChanged("Out2AnalogEnd");

                DataChanged();
            }
        }

        /// <summary>
        /// Written only by the enable setters, from mainViewModel.GetMinAnalogStartValue and
        /// GetMaxAnalogEndValue, and read as the range for start and end.
        /// </summary>
        private string Out2AnalogMin
        {
            get { return out2AnalogMin; }
            set
            {
                SetProperty(ref out2AnalogMin, value);
                DataChanged();
            }
        }

        private string Out2AnalogMax
        {
            get { return out2AnalogMax; }
            set
            {
                SetProperty(ref out2AnalogMax, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Written by the enable setters; the start and end setters read the field diffValue for
        /// the pair check.
        /// </summary>
        public double DiffValue
        {
            get { return diffValue; }
            set
            {
                SetProperty(ref diffValue, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Passes 0 to CutDigits for Pout and 1 for Uout or Iout, checks the result against
        /// Out2AnalogMin and Out2AnalogMax and, unless the pair check is off, checks it with the
        /// current Out2AnalogEnd. Either failure sets the error state and throws ArgumentException,
        /// leaving the old start in place.
        /// </summary>
        public string Out2AnalogStart
        {
            get { return out2AnalogStart; }
            set
            {
                string info = "";

                // The branch follows Out2AnalogPoutEnabled as stored at the time of the call.
                if (Out2AnalogPoutEnabled)
                {
                    // Pout
                    value = mainViewModel.CutDigits(value, 0);
                }
                else
                {
                    // Uout oder Iout
                    value = mainViewModel.CutDigits(value, 1);
                }

                // ValidateDoubleValue hands back the text to store through its out parameter.
                if (!mainViewModel.ValidateDoubleValue(out info, value, out value, Out2AnalogMin, Out2AnalogMax))
                {
                    ErrorMessage = info;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }


                // The pair check receives the new start, the stored end, the unit and diffValue.
                if (isDiffCheckingNeeded)
                {
                    if (!mainViewModel.ValidateStartEndvalue(out info, value, Out2AnalogEnd, Out2AnalogUnit, diffValue))
                    {
                        ErrorMessage = info;
                        mainViewModel.ErrorExist = true;
                        throw new ArgumentException(ErrorMessage);
                    }

                    // A passing pair check clears the error state; when the check is off, an error
                    // left by an earlier attempt stays set.
                    mainViewModel.ErrorExist = false;
                    ErrorMessage = string.Empty;
                }

                SetProperty(ref out2AnalogStart, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Mirror of Out2AnalogStart; the pair check receives the stored Out2AnalogStart and the
        /// new end.
        /// </summary>
        public string Out2AnalogEnd
        {
            get { return out2AnalogEnd; }
            set
            {
                string info = "";

                if (Out2AnalogPoutEnabled)
                {
                    // Pout
                    value = mainViewModel.CutDigits(value, 0);
                }
                else
                {
                    // Uout oder Iout
                    value = mainViewModel.CutDigits(value, 1);
                }

                if (!mainViewModel.ValidateDoubleValue(out info, value, out value, Out2AnalogMin, Out2AnalogMax))
                {
                    ErrorMessage = info;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }

                if (isDiffCheckingNeeded)
                {
                    // Start first, end second, the same argument order as in Out2AnalogStart.
                    if (!mainViewModel.ValidateStartEndvalue(out info, Out2AnalogStart, value, Out2AnalogUnit, diffValue))
                    {
                        ErrorMessage = info;
                        mainViewModel.ErrorExist = true;
                        throw new ArgumentException(ErrorMessage);
                    }

                    mainViewModel.ErrorExist = false;
                    ErrorMessage = string.Empty;
                }

                SetProperty(ref out2AnalogEnd, value);
                DataChanged();
            }
        }
        #endregion

        #region Properties für Ausgang 3
        /// <summary>
        /// Output 3 uses the same flow as SelectedOut1First; its unit is read from
        /// OutSelectionListFirst, and only its Uin branches set SelectedOut3FirstShowPercent.
        /// </summary>
        public OutSelValue SelectedOut3First
        {
            get
            {
                return selectedOut3First;
            }
            set
            {
                Out3InvertEnabled = true;
                Out3UinLabelFirstVisible = false;
                InputFieldWidthOut3First = "50";

                if (value == OutSelValue.Uout)
                {
                    Out3FirstPercentValue = "%";
                    SelectedOut3OperandFirst = GreaterThan;
                    SelectedOut3IsNumericFirst = true;
                    SelectedOut3IsNumericFirstPercent = true;
                    Out3ValueFirstEnabled = true;
                }
                else if (value == OutSelValue.Iout)
                {
                    Out3FirstPercentValue = "%";
                    SelectedOut3OperandFirst = LessThan;
                    SelectedOut3IsNumericFirst = true;
                    SelectedOut3IsNumericFirstPercent = true;
                    Out3ValueFirstEnabled = true;
                    Out3IsCurrentPout = true;
                }
                else if (value == OutSelValue.PoutP)
                {
                    Out3FirstPercentValue = "%";
                    SelectedOut3OperandFirst = LessThan;
                    SelectedOut3IsNumericFirst = true;
                    SelectedOut3IsNumericFirstPercent = true;
                    Out3ValueFirstEnabled = true;
                    Out3IsCurrentPout = false;
                }
                else if (value == OutSelValue.Time)
                {
                    Out3FirstPercentValue = "";
                    SelectedOut3OperandFirst = LessThan;
                    SelectedOut3IsNumericFirst = true;
                    SelectedOut3IsNumericFirstPercent = false;
                    Out3ValueFirstEnabled = true;
                    InputFieldWidthOut3First = "100";
                }
                else if (value == OutSelValue.Uin)
                {
                    // Alternate Uin takes a voltage threshold, editable unless the device locks
                    // it; both variants force inversion to HIGH and disable the choice.
                    if (AlternativeVinSignalisation)
                    {
                        Out3FirstPercentValue = "V";
                        SelectedOut3Invert = OutInvertValue.HIGH;
                        Out3InvertEnabled = false;
                        SelectedOut3OperandFirst = GreaterThan;
                        SelectedOut3IsNumericFirst = true;
                        SelectedOut3IsNumericFirstPercent = false;
                        SelectedOut3FirstShowPercent = true;
                        Out3ValueFirstEnabled = !LockedVinSignalisation;
                    }
                    else
                    {
                        SelectedOut3Invert = OutInvertValue.HIGH;
                        Out3InvertEnabled = false;
                        SelectedOut3OperandFirst = "=";
                        SelectedOut3IsNumericFirst = false;
                        SelectedOut3IsNumericFirstPercent = false;
                        SelectedOut3FirstShowPercent = false;
                        Out3ValueFirstEnabled = false;
                    }
                }
                else if (value == OutSelValue.UoutOVP)
                {
                    Out3FirstPercentValue = "";
                    Out3LabelUinFirstText = GetUOutOVPText();
                    Out3UinLabelFirstVisible = true;
                    SelectedOut3OperandFirst = "=";
                    SelectedOut3IsNumericFirst = false;
                    SelectedOut3IsNumericFirstPercent = false;
                    Out3ValueFirstEnabled = false;
                }
                else if (value == OutSelValue.AC3)
                {
                    Out3FirstPercentValue = "";
                    Out3LabelUinFirstText = PCLRes.TXS_3ACText;
                    Out3UinLabelFirstVisible = true;
                    SelectedOut3OperandFirst = "=";
                    SelectedOut3IsNumericFirst = false;
                    SelectedOut3IsNumericFirstPercent = false;
                    Out3ValueFirstEnabled = false;
                }
                else
                {
                    Out3FirstPercentValue = "";
                    SelectedOut3OperandFirst = "=";
                    SelectedOut3IsNumericFirst = false;
                    SelectedOut3IsNumericFirstPercent = false;
                    Out3ValueFirstEnabled = false;
                }

                if (value == OutSelValue.Iout)
                {
                    Out3IsCurrentPout = true;
                }

                if (value == OutSelValue.PoutP)
                {
                    Out3IsCurrentPout = false;
                }

                // Iout and PoutP can't be paired in output 3 either; the check runs before the
                // store.
                if ((value == OutSelValue.Iout && SelectedOut3Second == OutSelValue.PoutP) ||
                    (value == OutSelValue.PoutP && SelectedOut3Second == OutSelValue.Iout))
                {
                    ErrorMessage = PCLRes.TXT_IOutPoutCannotConnect;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }

                ErrorMessage = string.Empty;
                mainViewModel.ErrorExist = false;

                // Value minus one indexes the active first list, so AC3 resolves only while the
                // 3AC lists are active.
                if (value != OutSelValue.None)
                {
                    SelectedOut3UnitFirst = OutSelectionListFirst[(int)value - 1].OutUnit;
                }

                RaisePropertyChanged("SelectedOut3IsNumericFirst");
                RaisePropertyChanged("SelectedOut3IsNumericFirstPercent");
                RaisePropertyChanged("SelectedOut3UnitFirst");
                RaisePropertyChanged("Out3ValueFirstEnabled");
                RaisePropertyChanged("SelectedOut3OperFirst");
                RaisePropertyChanged("Out3SelectionListSecond");
                RaisePropertyChanged("ErrorMessage");


                SetProperty(ref selectedOut3First, value);

                // Refills output 3's first threshold through the Out3ValueFirst setter and its
                // validation.
                Out3ValueFirst = GetOut3LastValue(value);

                // Equal non-None selections throw after the store.
                if (value == SelectedOut3Second)
                {
                    if (value != OutSelValue.None)
                    {
                        ErrorMessage = PCLRes.TXT_SameValueConnected;
                        mainViewModel.ErrorExist = true;
                        throw new ArgumentException(ErrorMessage);
                    }
                }

                RaisePropertyChanged("SelectedOut3Second");
                ErrorMessage = string.Empty;
                mainViewModel.ErrorExist = false;


                // A Uin second condition keeps output 3's inversion at HIGH after the reset at the
                // start.
                if (SelectedOut3Second == OutSelValue.Uin)
                {
                    SelectedOut3Invert = OutInvertValue.HIGH;
                    Out3InvertEnabled = false;
                }

                DataChanged();
            }
        }

        public string SelectedOut3OperandFirst
        {
            get
            {
                return selectedOut3OperandFirst;
            }
            set
            {
                SetProperty(ref selectedOut3OperandFirst, value);
                DataChanged();
            }
        }

        public string SelectedOut3UnitFirst
        {
            get
            {
                return selectedOut3UnitFirst;
            }
            set
            {
                SetProperty(ref selectedOut3UnitFirst, value);
                DataChanged();
            }
        }

        public bool SelectedOut3IsNumericFirst
        {
            get { return selectedOut3IsNumericFirst; }
            set
            {
                SetProperty(ref selectedOut3IsNumericFirst, value);
                DataChanged();
            }
        }

        public bool SelectedOut3IsNumericFirstPercent
        {
            get { return selectedOut3IsNumericFirstPercent; }
            set
            {
                SetProperty(ref selectedOut3IsNumericFirstPercent, value);
                DataChanged();
            }
        }

        public OutInvertValue SelectedOut3Invert
        {
            get { return selectedOut3Invert; }
            set
            {
                SetProperty(ref selectedOut3Invert, value);
                DataChanged();
            }
        }

        public string Out3ValueWidthFirst
        {
            get { return out3ValueWidthFirst; }
            set
            {
                SetProperty(ref out3ValueWidthFirst, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Mirror of SelectedOut3First for the second condition, indexing OutSelectionListSecond
        /// with the enum value and checking against SelectedOut3First.
        /// </summary>
        public OutSelValue SelectedOut3Second
        {
            get
            {
                return selectedOut3Second;
            }
            set
            {
                Out3InvertEnabled = true;
                Out3UinLabelSecondVisible = false;
                InputFieldWidthOut3Second = "50";
                if (value == OutSelValue.Uout)
                {
                    Out3SecondPercentValue = "%";
                    SelectedOut3OperandSecond = GreaterThan;
                    SelectedOut3IsNumericSecond = true;
                    SelectedOut3IsNumericSecondPercent = true;
                    Out3ValueSecondEnabled = true;
                }
                else if (value == OutSelValue.Iout)
                {
                    Out3SecondPercentValue = "%";
                    SelectedOut3OperandSecond = LessThan;
                    SelectedOut3IsNumericSecond = true;
                    SelectedOut3IsNumericSecondPercent = true;
                    Out3ValueSecondEnabled = true;
                    Out3IsCurrentPout = true;
                }
                else if (value == OutSelValue.PoutP)
                {
                    Out3SecondPercentValue = "%";
                    SelectedOut3OperandSecond = LessThan;
                    SelectedOut3IsNumericSecond = true;
                    SelectedOut3IsNumericSecondPercent = true;
                    Out3ValueSecondEnabled = true;
                    Out3IsCurrentPout = false;
                }
                else if (value == OutSelValue.Time)
                {
                    Out3SecondPercentValue = "";
                    SelectedOut3OperandSecond = LessThan;
                    SelectedOut3IsNumericSecond = true;
                    SelectedOut3IsNumericSecondPercent = false;
                    Out3ValueSecondEnabled = true;
                    InputFieldWidthOut3Second = "100";
                }
                else if (value == OutSelValue.Uin)
                {
                    // In this branch inversion is disabled before it is forced to HIGH; the end
                    // state matches the other alternate Uin branches.
                    if (AlternativeVinSignalisation)
                    {
                        Out3SecondPercentValue = "V";
                        Out3InvertEnabled = false;
                        SelectedOut3OperandSecond = GreaterThan;
                        SelectedOut3Invert = OutInvertValue.HIGH;
                        SelectedOut3IsNumericSecond = true;
                        SelectedOut3IsNumericSecondPercent = false;
                        SelectedOut3SecondShowPercent = true;
                        Out3ValueSecondEnabled = !LockedVinSignalisation;
                    }
                    else
                    {
                        SelectedOut3Invert = OutInvertValue.HIGH;
                        Out3InvertEnabled = false;
                        SelectedOut3OperandSecond = "=";
                        SelectedOut3IsNumericSecond = false;
                        SelectedOut3IsNumericSecondPercent = false;
                        SelectedOut3SecondShowPercent = false;
                        Out3ValueSecondEnabled = false;
                    }
                }
                else if (value == OutSelValue.UoutOVP)
                {
                    Out3SecondPercentValue = "";
                    Out3LabelUinSecondText = GetUOutOVPText();
                    Out3UinLabelSecondVisible = true;
                    SelectedOut3OperandSecond = "=";
                    SelectedOut3IsNumericSecond = false;
                    SelectedOut3IsNumericSecondPercent = false;
                    Out3ValueSecondEnabled = false;
                }
                else if (value == OutSelValue.AC3)
                {
                    Out3SecondPercentValue = "";
                    Out3LabelUinSecondText = PCLRes.TXS_3ACText;
                    Out3UinLabelSecondVisible = true;
                    SelectedOut3OperandSecond = "=";
                    SelectedOut3IsNumericSecond = false;
                    SelectedOut3IsNumericSecondPercent = false;
                    Out3ValueSecondEnabled = false;
                }
                else
                {
                    Out3SecondPercentValue = "";
                    SelectedOut3OperandSecond = "=";
                    SelectedOut3IsNumericSecond = false;
                    SelectedOut3IsNumericSecondPercent = false;
                    Out3ValueSecondEnabled = false;
                }

                // Checked before the store, so the previous second selection stays on this
                // exception.
                if ((value == OutSelValue.Iout && SelectedOut3First == OutSelValue.PoutP) ||
                    (value == OutSelValue.PoutP && SelectedOut3First == OutSelValue.Iout))
                {
                    ErrorMessage = PCLRes.TXT_IOutPoutCannotConnect;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }

                ErrorMessage = string.Empty;
                mainViewModel.ErrorExist = false;


                // Second list index equals the enum value, None being at index 0.
                if (value != OutSelValue.None)
                {
                    SelectedOut3UnitSecond = OutSelectionListSecond[(int)value].OutUnit;
                }

                RaisePropertyChanged("SelectedOut3IsNumericSecond");
                RaisePropertyChanged("SelectedOut3UnitSecond");
                RaisePropertyChanged("Out3ValueSecondEnabled");
                RaisePropertyChanged("SelectedOut3OperSecond");

                SetProperty(ref selectedOut3Second, value);

                // Refills output 3's second threshold through the Out3ValueSecond setter.
                Out3ValueSecond = GetOut3LastValue(value);

                if (value == SelectedOut3First)
                {
                    if (value != OutSelValue.None)
                    {
                        ErrorMessage = PCLRes.TXT_SameValueConnected;
                        mainViewModel.ErrorExist = true;
                        throw new ArgumentException(ErrorMessage);
                    }
                }

                RaisePropertyChanged("SelectedOut3First");
                ErrorMessage = string.Empty;
                mainViewModel.ErrorExist = false;


                // A Uin first condition restores HIGH and the lock after the reset at the start.
                if (SelectedOut3First == OutSelValue.Uin)
                {
                    SelectedOut3Invert = OutInvertValue.HIGH;
                    Out3InvertEnabled = false;
                }

                DataChanged();
            }
        }

        public string SelectedOut3OperandSecond
        {
            get
            {
                return selectedOut3OperandSecond;
            }
            set
            {
                SetProperty(ref selectedOut3OperandSecond, value);
                DataChanged();
            }
        }

        public string SelectedOut3UnitSecond
        {
            get
            {
                return selectedOut3UnitSecond;
            }
            set
            {
                SetProperty(ref selectedOut3UnitSecond, value);
                DataChanged();
            }
        }


        public OutOperandValue SelectedOut3OperFirst
        {
            get { return selectedOut3OperFirst; }
            set
            {
                SetProperty(ref selectedOut3OperFirst, value);
                DataChanged();
            }
        }

        public OutOperandValue SelectedOut3OperSecond
        {
            get { return selectedOut3OperSecond; }
            set
            {
                SetProperty(ref selectedOut3OperSecond, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Same validation rules as Out1ValueFirst, keyed on SelectedOut3First, storing into
        /// out3ValueFirst and Out3ValueFirstAbs.
        /// </summary>
        public string Out3ValueFirst
        {
            get { return out3ValueFirst; }
            set
            {
                string info = "";

                string minimum = string.Empty;
                string maximum = string.Empty;
                string vInDef = string.Empty;
                if (SelectedOut3First == OutSelValue.Uout)
                {
                    minimum = "25";
                    maximum = "135";
                }
                else if (SelectedOut3First == OutSelValue.Iout)
                {
                    minimum = PoutMin.ToString();
                    maximum = PoutMax.ToString();
                }
                else if (SelectedOut3First == OutSelValue.PoutP)
                {
                    minimum = PoutMin.ToString();
                    maximum = PoutMax.ToString();
                }
                else if (SelectedOut3First == OutSelValue.Time)
                {
                    minimum = "0";
                    maximum = "1600000";
                }
                else if (SelectedOut3First == OutSelValue.Uin && AlternativeVinSignalisation)
                {
                    minimum = VInMin.ToString();
                    maximum = VInMax.ToString();
                    vInDef = VInDef.ToString();
                }

                bool result = true;

                if (SelectedOut3First == OutSelValue.Uout
                    || SelectedOut3First == OutSelValue.PoutP
                    || SelectedOut3First == OutSelValue.Iout)
                {
                    result = mainViewModel.ValidateIntValue(out info, value, minimum, maximum);
                }
                else if (SelectedOut3First == OutSelValue.Uin && AlternativeVinSignalisation)
                {
                    // Text converting to 0 becomes VInDef before ValidateDoubleValue; non-numeric
                    // text throws FormatException here.
                    if (Convert.ToDouble(value) == 0)
                    {
                        // Vin-Default-Wert
                        value = vInDef;
                    }

                    result = mainViewModel.ValidateDoubleValue(out info, value, out value, minimum, maximum);
                }
                else if (SelectedOut3First == OutSelValue.Time)
                {
                    // Time text goes through CutDigits with 1 and ValidateRuntime, which returns
                    // the text to store.
                    value = mainViewModel.CutDigits(value, 1);
                    result = mainViewModel.ValidateRuntime(out info, value, out value, minimum, maximum);
                }

                if (!result)
                {
                    ErrorMessage = info;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }

                // The absolute value is derived only for non-empty text, with "#.0" formatting.
                if (!string.IsNullOrEmpty(value))
                {
                    Out3ValueFirstAbs = mainViewModel.GetAbsolutValue(SelectedOut3First, Convert.ToDouble(value), VoltageNFC).ToString("#.0");
                }

                mainViewModel.ErrorExist = false;
                ErrorMessage = string.Empty;
                DataChanged();

                SetProperty(ref out3ValueFirst, value);
                DataChanged();
            }
        }

        public string Out3ValueFirstAbs
        {
            get { return out3ValueFirstAbs; }
            set
            {
                SetProperty(ref out3ValueFirstAbs, value);
                DataChanged();
            }
        }

        public bool Out3ValueFirstEnabled
        {
            get { return out3ValueFirstEnabled; }
            set
            {
                SetProperty(ref out3ValueFirstEnabled, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Same validation keyed on SelectedOut3Second, storing into out3ValueSecond and
        /// Out3ValueSecondAbs.
        /// </summary>
        public string Out3ValueSecond
        {
            get { return out3ValueSecond; }
            set
            {
                string info = "";

                string minimum = string.Empty;
                string maximum = string.Empty;

                string vInDef = string.Empty;
                if (SelectedOut3Second == OutSelValue.Uout)
                {
                    minimum = "25";
                    maximum = "135";
                }
                else if (SelectedOut3Second == OutSelValue.Iout)
                {
                    minimum = PoutMin.ToString();
                    maximum = PoutMax.ToString();
                }
                else if (SelectedOut3Second == OutSelValue.PoutP)
                {
                    minimum = PoutMin.ToString();
                    maximum = PoutMax.ToString();
                }
                else if (SelectedOut3Second == OutSelValue.Time)
                {
                    minimum = "0";
                    maximum = "1600000";
                }
                else if (SelectedOut3Second == OutSelValue.Uin && AlternativeVinSignalisation)
                {
                    minimum = VInMin.ToString();
                    maximum = VInMax.ToString();
                    vInDef = VInDef.ToString();
                }

                bool result = true;

                if (SelectedOut3Second == OutSelValue.Uout
                    || SelectedOut3Second == OutSelValue.PoutP
                    || SelectedOut3Second == OutSelValue.Iout)
                {
                    result = mainViewModel.ValidateIntValue(out info, value, minimum, maximum);
                }
                else if (SelectedOut3Second == OutSelValue.Uin && AlternativeVinSignalisation)
                {
                    // Default substitution for alternate Uin, as in the first condition.
                    if (Convert.ToDouble(value) == 0)
                    {
                        // Vin-Default-Wert
                        value = vInDef;
                    }

                    result = mainViewModel.ValidateDoubleValue(out info, value, out value, minimum, maximum);
                }
                else if (SelectedOut3Second == OutSelValue.Time)
                {
                    // Time is cut and validated as in the other value setters.
                    value = mainViewModel.CutDigits(value, 1);
                    result = mainViewModel.ValidateRuntime(out info, value, out value, minimum, maximum);
                }

                if (!result)
                {
                    ErrorMessage = info;
                    mainViewModel.ErrorExist = true;
                    throw new ArgumentException(ErrorMessage);
                }

                if (!string.IsNullOrEmpty(value))
                {
                    // Absolute value for output 3's second threshold against VoltageNFC.
                    Out3ValueSecondAbs = mainViewModel.GetAbsolutValue(SelectedOut3Second, Convert.ToDouble(value), VoltageNFC).ToString("#.0");
                }

                mainViewModel.ErrorExist = false;
                ErrorMessage = string.Empty;
                DataChanged();

                SetProperty(ref out3ValueSecond, value);
                DataChanged();
            }
        }

        public string Out3ValueSecondAbs
        {
            get { return out3ValueSecondAbs; }
            set
            {
                SetProperty(ref out3ValueSecondAbs, value);
                DataChanged();
            }
        }

        public bool Out3ValueSecondEnabled
        {
            get { return out3ValueSecondEnabled; }
            set
            {
                SetProperty(ref out3ValueSecondEnabled, value);
                DataChanged();
            }
        }

        /// <summary>
        /// NONE resets SelectedOut3Second to None through its setter and hides the row; AND only
        /// shows it.
        /// </summary>
        public OutConnectValue SelectedOut3Connection
        {
            get { return selectedOut3Connection; }
            set
            {
                if (value == OutConnectValue.NONE)
                {
                    SelectedOut3Second = OutSelValue.None;
                    SelectedOut3SecondVisible = false;
                }
                else
                {
                    SelectedOut3SecondVisible = true;
                }

                SetProperty(ref selectedOut3Connection, value);
                DataChanged();
            }
        }

        public bool SelectedOut3SecondVisible
        {
            get
            {
                return selectedOut3SecondVisible;
            }
            set
            {
                SetProperty(ref selectedOut3SecondVisible, value);
            }
        }

        public bool Out3ConnectionEnabled
        {
            get { return out3ConnectionEnabled; }
            set
            {
                SetProperty(ref out3ConnectionEnabled, value);
            }
        }
        #endregion

        /// <summary>
        /// Set just before each ArgumentException and cleared after passing checks; like the input
        /// properties, its setter calls DataChanged.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
            set
            {
                SetProperty(ref errorMessage, value);
                DataChanged();
            }
        }

        /// <summary>
        /// Local flag; the setters in this class report errors through mainViewModel.ErrorExist,
        /// and Leave checks the parent's flag as well.
        /// </summary>
        public bool ErrorExist
        {
            get
            {
                return errorExist;
            }
            set
            {
                SetProperty(ref errorExist, value);
                DataChanged();
            }
        }
        #endregion

        #region Hauptfolgen und Operationen
        /// <summary>
        /// Closes the editor only when the parent reports no error, so a failed validation keeps it
        /// open. On success it hides this view, calls EvalSignalisationView and resets the parent's
        /// Greyed and IsProjectLoaded flags.
        /// </summary>
        void Leave()
        {
            if (mainViewModel.ErrorExist == false)
            {
                Visible = false;
     
                // die Buttons "Signalisierung bearbeiten" wieder sichtbar und aktiv
                mainViewModel.EvalSignalisationView();
                mainViewModel.Greyed = false;
                mainViewModel.IsProjectLoaded = true;
            }
        }
        #endregion

        #region Ausgangsart für Ausgang 2
        /// <summary>
        /// Builds a new two-item list on each read, Digital before Analog, with the localized texts
        /// that Out2OutputTypeSelected compares against.
        /// </summary>
        public IList<string> Out2OutputTypeList
        {
            get
            {
                List<string> list = new List<string>();
                list.Add(PCLRes.TXS_Digital);
                list.Add(PCLRes.TXS_Analog);
                return list;
            }
        }

        /// <summary>
        /// Maps the localized choice text to the mode flags, while the getter only looks at
        /// Out2Digital. Text matching neither entry changes nothing but still raises the
        /// notification.
        /// </summary>
        public string Out2OutputTypeSelected
        {
            get
            {
                if (!Out2Digital)
                {
                    return PCLRes.TXS_Analog;
                }
                else
                {
                    return PCLRes.TXS_Digital;
                }
            }
            set
            {
                // Digital is set before Analog is cleared; in the other branch Analog true
                // triggers the Pout defaults from mainViewModel.
                if (value == PCLRes.TXS_Digital)
                {
                    Out2Digital = true;
                    Out2Analog = false;
                }
                else if (value == PCLRes.TXS_Analog)
                {
                    Out2Digital = false;
                    Out2Analog = true;
                }

                RaisePropertyChanged("Out2OutputTypeSelected");
            }
        }

        /// <summary>
        /// Rebuilt on each read in the order Uout, Iout, Pout, the texts Out2AnalogOutTypeSelected
        /// compares against.
        /// </summary>
        public IList<string> Out2AnalogOutTypeList
        {
            get
            {
                List<string> list = new List<string>();
                list.Add(PCLRes.TXS_UOut);
                list.Add(PCLRes.TXS_IOut);
                list.Add(PCLRes.TXS_POutP);
                return list;
            }
        }

        /// <summary>
        /// The getter returns the first set flag in the order Uout, Iout, Pout, or null when none
        /// is set. The setter turns the chosen flag on first, which loads its defaults and clears
        /// the others, then sets the remaining two to false again.
        /// </summary>
        public string Out2AnalogOutTypeSelected
        {
            get
            {
                string value = null;
                if (Out2AnalogUoutEnabled)
                {
                    value = PCLRes.TXS_UOut;
                }
                else if (Out2AnalogIoutEnabled)
                {
                    value = PCLRes.TXS_IOut;
                }
                else if (Out2AnalogPoutEnabled)
                {
                    value = PCLRes.TXS_POutP;
                }

                return value;
            }
            set
            {
                // Unknown text changes no flag but still raises the notification.
                if (value == PCLRes.TXS_UOut)
                {
                    Out2AnalogUoutEnabled = true;
                    Out2AnalogIoutEnabled = false;
                    Out2AnalogPoutEnabled = false;
                }
                else if (value == PCLRes.TXS_IOut)
                {
                    Out2AnalogUoutEnabled = false;
                    Out2AnalogIoutEnabled = true;
                    Out2AnalogPoutEnabled = false;
                }
                else if (value == PCLRes.TXS_POutP)
                {
                    Out2AnalogUoutEnabled = false;
                    Out2AnalogIoutEnabled = false;
                    Out2AnalogPoutEnabled = true;
                }

                RaisePropertyChanged("Out2AnalogOutTypeSelected");
            }
        }
        #endregion

        #region Hilfsklassen
        /// <summary>
        /// Entry of the quantity lists; OutUnit is the unit copied into the SelectedOut*Unit
        /// properties.
        /// </summary>
        public class OutSelection
        {
            public OutSelValue OutSelect { get; set; }

            public string OutText { get; set; }

            public string OutUnit { get; set; }

            /// <summary>
            /// Returns the localized name, so a control showing the object directly shows OutText.
            /// </summary>
            public override string ToString()
            {
                return OutText;
            }
        }

        /// <summary>
        /// Connection choice; unlike OutSelection and OutInversion it doesn't override ToString.
        /// </summary>
        public class OutConnection
        {
            public OutConnectValue OutConnect { get; set; }

            public string OutText { get; set; }
        }

        /// <summary>
        /// Shared by outInversionList and outOpenList; only OutText differs between the two lists.
        /// </summary>
        public class OutInversion
        {
            // high entspricht normal geschlossen,
            // low entspricht normal geöffnet
            public OutInvertValue OutInvert { get; set; }

            public string OutText { get; set; }

            public override string ToString()
            {
                return OutText;
            }
        }

        public class OutOperand
        {
            public OutOperandValue OutOper { get; set; }

            public string OutOpText { get; set; }
        }
        #endregion

        #region Out-Enumerationen
        /// <summary>
        /// HIGH is 0, so fields of this type start as HIGH until set.
        /// </summary>
        public enum OutInvertValue
        {
            HIGH,
            LOW
        }

        public enum OutOperandValue
        {
            GT,
            LT
        }

        /// <summary>
        /// The numeric values are list positions: First lists hold Uout to AC3 at value minus one
        /// and Second lists hold None to AC3 at the value itself, so inserting or reordering
        /// members before AC3 would break those lookups. None is 0 and is the starting value of
        /// every field of this type.
        /// </summary>
        public enum OutSelValue
        {
            None,
            Uout,
            Iout,
            PoutP,
            Time,
            Temp,
            Uin,
            UoutOVP,
            AC3,
            // The app's signalling page shows its info button for these; no selection list above holds them.
            Make_an_entry,
            Tooltip
        }

        /// <summary>
        /// NONE is 0, so connections start unlinked and Summary shows no second condition until AND
        /// is chosen.
        /// </summary>
        public enum OutConnectValue
        {
            NONE,
            AND
        }
        #endregion
    }
}
