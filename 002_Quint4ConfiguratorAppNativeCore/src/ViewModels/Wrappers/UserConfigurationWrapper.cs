/*
 * Wraps one UserConfiguration for a list row. It passes name and selection edits straight to the
 * wrapped item and routes row commands back to the owning ManageConfigurationsViewModel.
 */
using Quint4ConfiguratorAppNativeCore.Models;
using MvvmCross.Commands;

namespace Quint4ConfiguratorAppNativeCore.ViewModels.Wrappers
{   
    public class UserConfigurationWrapper
    {
        private UserConfiguration userConfiguration;
        private ManageConfigurationsViewModel parent;

        public UserConfigurationWrapper(UserConfiguration userConfigurationItem, ManageConfigurationsViewModel parent)
        {
            userConfiguration = userConfigurationItem;
            this.parent = parent;
        }

        /// <summary>
        /// Each read builds a fresh MvxCommand, so a binding gets a new instance every time. The
        /// command captures this row's item and hands it to parent.EditItem.
        /// </summary>
        public IMvxCommand EditClick
        {
            get
            {
                return new MvxCommand(() =>
                {
                    parent.EditItem(userConfiguration);
                });
            }
        }

        /// <summary>
        /// Calls parent.CheckItem with no argument, so the row that was clicked is not sent with
        /// the call.
        /// </summary>
        public IMvxCommand CheckboxClick
        {
            get
            {
                return new MvxCommand(() =>
                {
                    parent.CheckItem();
                });
            }
        }

        public UserConfiguration Item
        {
            get
            {
                return userConfiguration;
            }
        }

        public string Name
        {
            get
            {
                return userConfiguration.Name;
            }
            set
            {
                userConfiguration.Name = value;
            }
        }

        public bool IsSelected
        {
            get
            {
                return userConfiguration.IsSelected;
            }
            set
            {
                userConfiguration.IsSelected = value;
            }
        }

    }
}
