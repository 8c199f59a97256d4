/*
 * Backs a message window that works through a shared main view model, which only the second
 * constructor sets and which both Visible and Leave read. Setting Visible to true greys the main
 * window, and setting it to false clears that. Leaving is refused while the main view model
 * reports an error. Otherwise Leave checks each of the six signalisation outputs, three in a first
 * set and three in a second, and resets out-of-range Iout or PoutP values to "100" before hiding
 * the window and ungreying the main one.
 */
namespace Quint4ConfiguratorPcl.ViewModel
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// This class contains properties that a View can data bind to.
    /// <para>
    /// You can also use Blend to data bind with the tool's support.
    /// </para>
    /// <para>
    /// See http://www.galasoft.ch/mvvm
    /// </para>
    /// </summary>
    public class MessageViewModel : ViewModelBase
    {
        /// <summary>
        /// The mainViewModelBasePCL.
        /// </summary>
        private MainViewModelBase mainViewModel;

        /// <summary>
        /// The message text.
        /// </summary>
        private string message;

        /// <summary>
        /// The visible.
        /// </summary>
        private bool visible;

        /// <summary>
        /// Initializes a new instance of the MessageViewModel class.
        /// </summary>
        public MessageViewModel()
        {
            // The leave command is wired here, but the main view model stays unset, so Leave and
            // the Visible setter only work on instances built with the other constructor.
            this.LeaveCommand = new RelayCommand(() => this.Leave());
        }

        /// <summary>
        /// Initializes a new instance of the MessageViewModel class.
        /// </summary>
        /// <param name="mainViewModel">
        /// The vm.
        /// </param>
        public MessageViewModel(MainViewModelBase mainViewModel)
        {
            // The main view model is stored first because Leave reads its error flag and
            // signalisation settings, and the Visible setter writes its Greyed flag.
            this.mainViewModel = mainViewModel;
            this.LeaveCommand = new RelayCommand(() => this.Leave());
        }

        /// <summary>
        /// Gets the leave command.
        /// </summary>
        public ICommand LeaveCommand { get; private set; }

        /// <summary>
        /// Gets or sets Message.
        /// </summary>
        public string Message
        {
            get
            {
                return this.message;
            }

            set
            {
                this.SetProperty(ref this.message, value, "Message");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Visible.
        /// </summary>
        public bool Visible
        {
            get
            {
                return this.visible;
            }

            set
            {
                // Greyscal main window
                if (value == true)
                {
                    // The main window's Greyed flag is written before the visible field changes,
                    // so it follows the window state on every set, even when the value is
                    // unchanged.
                    this.mainViewModel.Greyed = true;
                }
                else
                {
                    this.mainViewModel.Greyed = false;
                }

                this.SetProperty(ref this.visible, value, "Visible");
            }
        }

        /// <summary>
        /// Leave the message window.
        /// </summary>
        private void Leave()
        {
            // While an error exists the method does nothing: the window stays visible and no
            // output value is corrected.
            if (this.mainViewModel.ErrorExist == false)
            {
                int innerValue = 0;
                // One range, from the signalisation's PoutMin and PoutMax, is read once and
                // applied to all six outputs, whichever of Iout or PoutP each one selects.
                int minValue = this.mainViewModel.Signalisation.PoutMin;
                int maxValue = this.mainViewModel.Signalisation.PoutMax;

                // Only outputs set to Iout or PoutP are range-checked; other selections keep their
                // value as it is. For example, with a minimum of 0 and a maximum of 150, "200"
                // becomes "100", while "150" stays because both bounds are inclusive.
                if ((this.mainViewModel.Signalisation.SelectedOut1First == SignalisationViewModel.OutSelValue.Iout) || 
                    (this.mainViewModel.Signalisation.SelectedOut1First == SignalisationViewModel.OutSelValue.PoutP))
                {
                    // Convert.ToInt32 throws FormatException on text that is not a whole number,
                    // and it returns 0 for null, which is then compared against the range.
                    innerValue = Convert.ToInt32(this.mainViewModel.Signalisation.Out1ValueFirst);
                    if ((innerValue < minValue) || (innerValue > maxValue))
                    {
                        this.mainViewModel.Signalisation.Out1ValueFirst = "100";
                    }
                }

                // Same check for the second output of the first set.
                if ((this.mainViewModel.Signalisation.SelectedOut2First == SignalisationViewModel.OutSelValue.Iout) || 
                    (this.mainViewModel.Signalisation.SelectedOut2First == SignalisationViewModel.OutSelValue.PoutP))
                {
                    innerValue = Convert.ToInt32(this.mainViewModel.Signalisation.Out2ValueFirst);
                    if ((innerValue < minValue) || (innerValue > maxValue))
                    {
                        this.mainViewModel.Signalisation.Out2ValueFirst = "100";
                    }
                }

                // Same check for the third output of the first set.
                if ((this.mainViewModel.Signalisation.SelectedOut3First == SignalisationViewModel.OutSelValue.Iout) || 
                    (this.mainViewModel.Signalisation.SelectedOut3First == SignalisationViewModel.OutSelValue.PoutP))
                {
                    innerValue = Convert.ToInt32(this.mainViewModel.Signalisation.Out3ValueFirst);
                    if ((innerValue < minValue) || (innerValue > maxValue))
                    {
                        this.mainViewModel.Signalisation.Out3ValueFirst = "100";
                    }
                }

                // The second set of outputs is checked in the same way against the same range.
                if ((this.mainViewModel.Signalisation.SelectedOut1Second == SignalisationViewModel.OutSelValue.Iout) || 
                    (this.mainViewModel.Signalisation.SelectedOut1Second == SignalisationViewModel.OutSelValue.PoutP))
                {
                    innerValue = Convert.ToInt32(this.mainViewModel.Signalisation.Out1ValueSecond);
                    if ((innerValue < minValue) || (innerValue > maxValue))
                    {
                        this.mainViewModel.Signalisation.Out1ValueSecond = "100";
                    }
                }

                if ((this.mainViewModel.Signalisation.SelectedOut2Second == SignalisationViewModel.OutSelValue.Iout) ||
                    (this.mainViewModel.Signalisation.SelectedOut2Second == SignalisationViewModel.OutSelValue.PoutP))
                {
                    innerValue = Convert.ToInt32(this.mainViewModel.Signalisation.Out2ValueSecond);
                    if ((innerValue < minValue) || (innerValue > maxValue))
                    {
                        this.mainViewModel.Signalisation.Out2ValueSecond = "100";
                    }
                }

                if ((this.mainViewModel.Signalisation.SelectedOut3Second == SignalisationViewModel.OutSelValue.Iout) ||
                    (this.mainViewModel.Signalisation.SelectedOut3Second == SignalisationViewModel.OutSelValue.PoutP))
                {
                    innerValue = Convert.ToInt32(this.mainViewModel.Signalisation.Out3ValueSecond);
                    if ((innerValue < minValue) || (innerValue > maxValue))
                    {
                        this.mainViewModel.Signalisation.Out3ValueSecond = "100";
                    }
                }

                // Hiding through the Visible property runs its setter, which also clears the main
                // window's greying.
                this.Visible = false;
                this.mainViewModel.Greyed = false;
            }
        }
    }
}
