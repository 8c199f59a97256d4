/*
 * Dialog for renaming a saved configuration. Prepare seeds both the old and the edited name with
 * the current one. The view edits EditedFileName and can check it with FileNameExists. RenameFile
 * renames through the configuration manager and closes the dialog with the result true.
 */
using System.Threading.Tasks;
using Quint4Configurator.Services;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class EditConfigurationNameViewModel : BaseViewModel, IMvxViewModel<string, bool>, IMvxViewModelResult<bool>
    {
        #region Fields

        private readonly IConfigurationManager configurationManager;

        #endregion

        #region Properties

        public string EditedFileName { get; set; }
        public string OldFileName { get; set; }

        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        #endregion

        #region Constructors
        public EditConfigurationNameViewModel(IConfigurationManager configurationManager, IMvxNavigationService navigationService) : base(navigationService)
        {
            this.configurationManager = configurationManager;
        }
        #endregion

        #region Public Methods
        public void Prepare(string oldFilename)
        {
            // Both names start out equal, so renaming without an edit passes the same name twice.
            EditedFileName = OldFileName = oldFilename;
        }

        public bool FileNameExists()
        {
            return configurationManager.ExistsConfiguration(EditedFileName);
        }

        /// <summary>
        /// The rename runs before the dialog closes. If it throws, the dialog stays open and no
        /// result is returned.
        /// </summary>
        public async Task RenameFile()
        {
            configurationManager.RenameConfiguration(OldFileName, EditedFileName);
            await NavigationService.Close(this, true);
        }
        #endregion

    }
}
