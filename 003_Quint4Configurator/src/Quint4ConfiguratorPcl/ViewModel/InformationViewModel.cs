using System;
using System.Windows.Input;

namespace Quint4ConfiguratorPcl.ViewModel {
    /// <summary>
    /// Dialog-Box Information.
    /// </summary>
    public class InformationViewModel : ViewModelBase {
        /// <summary>
        /// The main view model
        /// </summary>
        private MainViewModelBase mainViewModel;

        /// <summary>
        /// Holds the product name.
        /// </summary>
        private string productName;

        /// <summary>
        /// Holds the product copyright.
        /// </summary>
        private string productCopyright;

        /// <summary>
        /// Holds the product build.
        /// </summary>
        private string productBuild;

        /// <summary>
        /// Defines if this view is visible.
        /// </summary>
        private bool visible;

        /// <summary>
        /// Initializes a new instance of the <see cref="InformationViewModel"/> class.
        /// </summary>
        public InformationViewModel() {
            // Commands.
            LeaveCommand = new RelayCommand(() => this.Leave());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InformationViewModel"/> class.
        /// </summary>
        /// <param name="mainViewModel">The main view model.</param>
        public InformationViewModel(MainViewModelBase mainViewModel) {
            this.mainViewModel = mainViewModel;

            // Commands.
            LeaveCommand = new RelayCommand(() => this.Leave());
        }

        /// <summary>
        /// Gets the leave command.
        /// </summary>
        /// <value>
        /// The leave command.
        /// </value>
        public ICommand LeaveCommand { get; private set; }

        /// <summary>
        /// Gets the version summary.
        /// </summary>
        /// <value>
        /// The product, copyright and version lines.
        /// </value>
        public string Summary_Version {
            get {
                return "QUINT POWER Software" + Environment.NewLine + this.ProductCopyright + Environment.NewLine + "QUINT POWER Software Version: " + this.ProductBuild + Environment.NewLine;
            }
        }

        public string Summary_Information
        {
            get
            {
                return "Example Devices GmbH" + Environment.NewLine + "D-00000 Exampletown" + Environment.NewLine + "Phone: +00(0)0000 0-00" + Environment.NewLine + "Fax:   +00(0)0000 0-00000" + Environment.NewLine;
            }
        }

        public string Hyperlink
        {
            get
            {
                return ("www.vendor.example");
            }
        }

        /// <summary>
        /// Gets or sets the product name.
        /// </summary>
        /// <value>
        /// Holds the product name.
        /// </value>
        /// <returns>
        /// Der produktname (Quint Power)
        /// </returns>
        public string ProductName {
            get {
                return productName;
            }
            set {
                this.SetProperty(ref this.productName, value, "ProductName");
            }
        }

        /// <summary>
        /// Gets or sets the product copyright.
        /// </summary>
        /// <value>
        /// Holds the product copyright.
        /// </value>
        /// <returns>
        /// Copyright-Info
        /// </returns>
        public string ProductCopyright {
            get {
                return productCopyright;
            }
            set {
                this.SetProperty(ref this.productCopyright, value, "ProductCopyright");
            }
        }

        /// <summary>
        /// Gets or sets the product build.
        /// </summary>
        /// <value>
        /// Holds the product build.
        /// </value>
        /// <returns>
        /// the Version.
        /// </returns>
        public string ProductBuild {
            get {
                return productBuild;
            }
            set {
                this.SetProperty(ref this.productBuild, value, "ProductBuild");
            }
        }

        /// <summary>
        /// Gets or sets the information.
        /// </summary>
        /// <value>
        /// The information.
        /// </value>
        public string Information {
            get {
                return productBuild;
            }
            set {
                this.SetProperty(ref this.productBuild, value, "Information");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this view is visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if visible; otherwise, <c>false</c>.
        /// </value>
        public bool Visible {
            get {
                return this.visible;
            }
            set {
                if (value == true) {
                    this.mainViewModel.Greyed = true;
                }
                else {
                    this.mainViewModel.Greyed = false;
                }
                this.SetProperty(ref this.visible, value, "Visible");
            }
        }

        /// <summary>
        /// Leaves this instance.
        /// </summary>
        private void Leave() {
            this.Visible = false;
            if (!this.mainViewModel.StartPage.Visible) {
                this.mainViewModel.Greyed = false;
            }
            else {
                this.mainViewModel.Greyed = true;
                this.mainViewModel.Enabled = true;
            }
        }
    }
}
