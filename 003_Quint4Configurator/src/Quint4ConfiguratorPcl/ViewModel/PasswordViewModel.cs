/*
 * Holds the password prompt that decides whether the main view model allows writing. The view
 * binds Password and triggers WriteCommand or LeaveCommand. Write compares the entry with
 * mainViewModel.DevicePassword and sets WritingAllowed accordingly, while Leave cancels and forces
 * WritingAllowed to false. Both commands end by hiding the prompt and clearing Greyed on the main
 * view model. Showing the prompt always starts with an empty Password.
 */
using System.Windows.Input;

namespace Quint4ConfiguratorPcl.ViewModel
{
    public class PasswordViewModel : ViewModelBase
    {
        #region EnumDeclaration
        /// <summary>
        /// Nested enum, separate from SettingsViewModel.LangSelValue; values of the two types do
        /// not convert to each other without a cast.
        /// </summary>
        public enum LangSelValue
        {
            GERMAN,
            ENGLISH
        }
        #endregion EnumDeclaration

        #region Variable
        private MainViewModelBase mainViewModel;
        private string errorMessage;
        private string displayMessage;
        private string password;
        private bool visible;
        #endregion Variable

        #region ConstructorAndDestructor
        /// <summary>
        /// Initializes a new PasswordViewModel instance.
        /// </summary>
        public PasswordViewModel()
        {
            LeaveCommand = new RelayCommand(() => this.Leave());
            WriteCommand = new RelayCommand(() => this.Write());
        }

        public PasswordViewModel(MainViewModelBase mainViewModel)
        {
            this.mainViewModel = mainViewModel;
            LeaveCommand = new RelayCommand(() => this.Leave());
            WriteCommand = new RelayCommand(() => this.Write());
        }

        #endregion ConstructorAndDestructor

        #region ViewModelCommands
        public ICommand LeaveCommand
        {
            get;
            private set;
        }

        public ICommand WriteCommand
        {
            get;
            private set;
        }

        public string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }

            set
            {
                SetProperty(
                    ref this.errorMessage,
                    value,
                    "ErrorMessage");
            }
        }

        public string DisplayMessage
        {
            get
            {
                return this.displayMessage;
            }

            set
            {
                SetProperty(
                    ref this.displayMessage,
                    value,
                    "DisplayMessage");
            }
        }

        public string Password
        {
            get
            {
                return this.password;
            }

            set
            {
                SetProperty(
                    ref this.password,
                    value,
                    "Password");
            }
        }

        public bool Visible
        {
            get
            {
                return this.visible;
            }

            set
            {
                // Clears any earlier entry before the prompt appears, so a previous password is
                // not shown again.
                if (value == true)
                {
                    this.Password = "";
                }

                SetProperty(
                    ref this.visible,
                    value,
                    "Visible");
            }
        }
        #endregion ViewModelCommands

        #region Commands
        private void Leave()
        {
            // Cancelling always revokes write permission, even if an earlier Write granted it.
            this.Visible = false;
            this.mainViewModel.WritingAllowed = false;
            this.mainViewModel.Greyed = false;
        }

        private void Write()
        {
            // The == operator on strings compares ordinally and case-sensitively. A mismatch
            // explicitly resets WritingAllowed rather than leaving an earlier true in place.
            if (this.Password == this.mainViewModel.DevicePassword)
            {
                this.mainViewModel.WritingAllowed = true;
            }
            else
            {
                this.mainViewModel.WritingAllowed = false;
            }

            // Cleared here as well as on showing, so the entered text does not stay in the
            // property after the prompt closes.
            this.Password = "";
            this.Visible = false;
            this.mainViewModel.Greyed = false;
        }

        /// <summary>
        /// Raises change notifications for Summary and SummaryLine so bound views re-read them.
        /// </summary>
        private void DataChanged()
        {
            this.RaisePropertyChanged("Summary");
            this.RaisePropertyChanged("SummaryLine");
        }
        #endregion Commands

    }//End of class PasswordViewModel

}
