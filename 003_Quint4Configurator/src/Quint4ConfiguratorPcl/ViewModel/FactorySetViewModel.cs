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
    public class FactorySetViewModel : ViewModelBase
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
        /// Namur KMAT OrderNo.
        /// </summary>
        public string kmat_OrderNo;

        /// <summary>
        /// Namur KMAT Data.
        /// </summary>
        public string kmat_Data;

        /// <summary>
        /// The visible.
        /// </summary>
        private bool visible;

        /// <summary>
        /// Initializes a new instance of the FactorySetViewModel class.
        /// </summary>
        public FactorySetViewModel()
        {
            this.CancelCommand = new RelayCommand(() => this.Cancel());

            this.LeaveCommand = new RelayCommand(() => this.Leave());
        }

        /// <summary>
        /// Initializes a new instance of the FactorySetViewModel class.
        /// </summary>
        /// <param name="mainViewModel">
        /// The vm.
        /// </param>
        public FactorySetViewModel(MainViewModelBase mainViewModel)
        {
            this.mainViewModel = mainViewModel;
            this.CancelCommand = new RelayCommand(() => this.Cancel());

            this.LeaveCommand = new RelayCommand(() => this.Leave());
        }

        /// <summary>
        /// Gets the leave command.
        /// </summary>
        /// <value>
        /// The leave command.
        /// </value>
        public ICommand LeaveCommand { get; private set; }

        /// <summary>
        /// The cansel comman.
        /// </summary>
        public ICommand CancelCommand { get; private set; }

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

        public string KMAT_Data
        {
            get
            {
                return this.kmat_Data;
            }

            set
            {
                string kmat_Parameter = string.Empty;
                int i = 0;
                string[] stringValue = value.Split('/');
                for (i = 1; i < stringValue.Length; i++)
                {
                    kmat_Parameter = kmat_Parameter + '/' + stringValue[i];
                }

                this.mainViewModel.KMAT_OrderNo = stringValue[0];
                this.mainViewModel.KMAT_Parameter = kmat_Parameter;

                this.SetProperty(ref this.kmat_Data, value, "KMAT_Data");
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
        /// Cancel the entering.
        /// </summary>
        private void Cancel()
        {
            this.Leave();
        }

        /// <summary>
        /// Leave Namur window.
        /// </summary>
        private void Leave()
        {
            if (this.mainViewModel.ErrorExist == false)  // No error may exist to leave the window
            {
                this.Visible = false;
                if (this.mainViewModel.StartPage.Visible == false)
                {
                    this.mainViewModel.Greyed = false;
                }
                else
                {
                    this.mainViewModel.Greyed = true;
                    this.mainViewModel.Enabled = true;
                }
            }
        }
    }
}
