/*
 * Backs the screen for listing, selecting, deleting, restoring and renaming saved configurations.
 * Names come from the configuration manager and are wrapped in UserConfigurationWrapper objects
 * that hold selection state. Every change made through the manager is followed by ReloadList,
 * which rebuilds the whole list and raises change notifications. Check and edit actions reach the
 * view through the ConfigurationCheckedChanged and EditButtonPressed events. Renaming starts with
 * EditItem, which records the old and edited names that FileNameExists, RenameFile and
 * ShowEditDialog then use.
 */
using MvvmCross.Base;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Quint4Configurator.Services;
using Quint4ConfiguratorAppNativeCore.Models;
using Quint4ConfiguratorAppNativeCore.ViewModels.Wrappers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class ManageConfigurationsViewModel : BaseViewModel
    {
        private IList<UserConfigurationWrapper> userConfigurations;
        /// <summary>
        /// The setter also notifies HasConfigurations, because the getter of that property is
        /// computed from this list.
        /// </summary>
        public IList<UserConfigurationWrapper> UserConfigurations
        {
            get
            {
                return userConfigurations;
            }
            set
            {
                userConfigurations = value;
                RaisePropertyChanged(() => UserConfigurations);
                RaisePropertyChanged(() => HasConfigurations);
            }
        }

        private bool hasConfigurations;
        public bool HasConfigurations
        {
            get { return UserConfigurations.Count() > 0 ? true : false; }
            set
            {
                hasConfigurations = value;
                RaisePropertyChanged(() => HasConfigurations);
            }
        }

        /// <summary>
        /// Computed on each read from the wrappers' IsSelected flags, and no change notification is
        /// raised for it here.
        /// </summary>
        public bool HasSelectedConfigurations {
            get { return UserConfigurations.Where(e => e.IsSelected == true).Count() > 0 ? true : false; }
        }

        public string EditedFileName { get; set; }
        /// <summary>
        /// Keeps the name the file had when editing began, so RenameFile still knows the source
        /// name after EditedFileName has been changed.
        /// </summary>
        public string OldFileName { get; set; }

        private IConfigurationManager configurationManager;

        public ManageConfigurationsViewModel(IConfigurationManager configurationManager, IMvxNavigationService navigationService) 
            : base(navigationService)
        {
            this.configurationManager = configurationManager;

            // The list is loaded here, so UserConfigurations is non-null before anything reads
            // HasConfigurations or HasSelectedConfigurations.
            ReloadList();
        }

        public void ReloadList()
        {
            UserConfigurations = RetrieveExistingConfigurations();
        }

        public void DeleteSelectedConfigurations()
        {
            // With nothing selected this throws InvalidOperationException and never calls the
            // manager. Otherwise the names of all selected wrappers are deleted in one call and
            // the list is rebuilt, which replaces the wrappers that held the selection.
            if (UserConfigurations.Where(e => e.IsSelected == true).Count() > 0)
            {
                configurationManager.DeleteConfigurations(UserConfigurations.Where(e => e.IsSelected == true).Select(e => e.Name).ToList());
                ReloadList();
            }
            else
                throw new InvalidOperationException("No configurations have been selected to be removed");
        }

        public bool UndoDelete()
        {
            // The list is reloaded whether or not the undo succeeded, and the manager's result is
            // passed back to the caller.
            bool undoResult = configurationManager.UndoDeleteConfigurations();
            ReloadList();
            return undoResult;
        }

        private IList<UserConfigurationWrapper> RetrieveExistingConfigurations()
        {
            IList<UserConfigurationWrapper> existingConfigList = new List<UserConfigurationWrapper>();
            IList<string> configurationNames = configurationManager.GetAllConfigurations();

            if (configurationNames.Count() > 0)
            {
                foreach (string name in configurationNames)
                {
                    // Each wrapper is given this view model as its second argument.
                    existingConfigList.Add(new UserConfigurationWrapper(new UserConfiguration(name), this));
                }
            }
            return existingConfigList;
        }

        // Used for enabling or disabling buttons in VM - Binding of parent to checkbox doesn't work on Android...
        public event EventHandler ConfigurationCheckedChanged;
        void OnConfigurationCheckedChanged(EventArgs args)
        {
            // The args parameter is ignored, and listeners always receive EventArgs.Empty.
            ConfigurationCheckedChanged?.Invoke(this, EventArgs.Empty);
        }
        public void CheckItem()
        {
            OnConfigurationCheckedChanged(EventArgs.Empty);
        }

        public event EventHandler EditButtonPressed;
        public void EditItem(UserConfiguration item)
        {
            EditedFileName = item.Name;
            OldFileName = item.Name;
            EditButtonPressed?.Invoke(this, EventArgs.Empty);
        }

        // Dialog Windows
        public bool FileNameExists()
        {
            return configurationManager.ExistsConfiguration(EditedFileName);
        }

        public void RenameFile()
        {
            configurationManager.RenameConfiguration(OldFileName, EditedFileName);
            ReloadList();
        }

        public async Task ShowEditDialog()
        {
            // The dialog receives the current edited name and returns a bool. The list is reloaded
            // only when that result is true.
            var result = await NavigationService.Navigate<EditConfigurationNameViewModel, string, bool>(EditedFileName);
            if (result)
                ReloadList();
        }
    }
}
