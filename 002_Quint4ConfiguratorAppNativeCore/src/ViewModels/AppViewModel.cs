/*
 * Tracks unsaved edits by comparing a hash of the configuration model with the hash taken at the
 * last save.
 */
using Quint4Configurator.Model;
using Quint4ConfiguratorPcl.ViewModel;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class AppViewModel : MainViewModelBase
    {
        public AppViewModel(IPowerSupplyConfigurator powerSupplyConfigurator) : base(powerSupplyConfigurator)
        {

        }
        public string LastSavedDataModelHash;

        /// <summary>
        /// Recomputed from the model on every read.
        /// </summary>
        public string CurrentDataModelHash => Configurator.CalculateDataHash();

        /// <summary>
        /// Both methods copy view-model values into the model first, so the hash reflects current
        /// edits.
        /// </summary>
        public bool AreThereUnsavedChanges()
        {
            CopyFromViewModelToModel();
            return LastSavedDataModelHash != CurrentDataModelHash;
        }

        public void UpdateCurrentDataHash()
        {
            CopyFromViewModelToModel();
            LastSavedDataModelHash = CurrentDataModelHash;
        }
    }
}
