/*
 * Shows the saved configurations as a list of UserConfiguration items and opens the one the user
 * picks. ReloadList, called from the constructor, asks the configuration manager for names,
 * rebuilds ExistingConfigurations and then sets HasConfigurations from the count. Choosing an
 * entry navigates to the configuration page with a USER_CONFIGURATION input that names it.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Quint4Configurator.Services;
using Quint4ConfiguratorAppNativeCore.Models;
using System.Collections.Generic;
using System.Windows.Input;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class OpenConfigurationViewModel : BaseViewModel
    {
        IConfigurationManager configurationManager;
        List<UserConfiguration> _existingConfigurations;
        /// <summary>
        /// Backing field for HasConfigurations; writing it directly raises no change notification,
        /// unlike the property setter.
        /// </summary>
        public bool _hasConfigurations;

        public OpenConfigurationViewModel(IConfigurationManager configurationManager, IMvxNavigationService navigationService) : base(navigationService)
        {
            this.configurationManager = configurationManager;
            ReloadList();
        }

        public List<UserConfiguration> ExistingConfigurations
        {
            get => _existingConfigurations;
            set
            {
                _existingConfigurations = value;
                RaisePropertyChanged(() => ExistingConfigurations);
            }
        }

        public virtual ICommand ExistingConfigurationSelected
        {
            get
            {
                // A new command is created on each read, and the navigation it starts is not
                // awaited.
                return new MvxCommand<UserConfiguration>(existingConfiguration => NavigationService.Navigate<ConfigurationViewModel, ConfigurationInput>(
                    new ConfigurationInput(ConfigurationType.USER_CONFIGURATION, existingConfiguration.Name)));
            }
        }

        public bool HasConfigurations
        {
            get { return _hasConfigurations; }
            set
            {
                _hasConfigurations = value;
                RaisePropertyChanged(() => HasConfigurations);
            }
        }

        public void ReloadList()
        {
            IList<string> configurationNames = configurationManager.GetAllConfigurations();
            ExistingConfigurations = new List<UserConfiguration>();
            foreach(string configurationName in configurationNames)
            {
                UserConfiguration existingConfiguration = new UserConfiguration(configurationName);
                ExistingConfigurations.Add(existingConfiguration);
            }
            // Set after the loop, so it reflects the final count; an empty name list leaves
            // ExistingConfigurations empty and this value false.
            HasConfigurations = ExistingConfigurations.Count > 0;
        }
    }
}
