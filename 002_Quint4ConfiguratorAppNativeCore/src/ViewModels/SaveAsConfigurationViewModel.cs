/*
 * Backs a save-as dialog that opens with a suggested file name and closes with a SaveDialogResult.
 * Prepare cleans the incoming name, and every FileName assignment validates it again, raising
 * FileNameChanged and refreshing AcceptEnabled. Both commands close through the navigation service
 * carrying the current name, while Cancel() closes without one. Destroying a finishing view before
 * a result arrives cancels the pending close task.
 */
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Quint4ConfiguratorAppNativeCore.Models;
using Quint4ConfiguratorAppNativeCore.Utils;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class SaveAsConfigurationViewModel : BaseViewModel, IMvxViewModel<string, SaveDialogResult>, IMvxViewModelResult<SaveDialogResult>
    {
        private IMvxNavigationService navigationService;
        private string fileName;

        public string FileName
        {
            get => fileName;
            set
            {
                fileName = value;
                // Validation runs on every assignment so the view can flag an invalid name
                // straight away. AcceptEnabled repeats the same check whenever it is read.
                OnFileNameChanged(StringsHelper.IsValidFileName(fileName));
                RaisePropertyChanged(() => AcceptEnabled);
                RaisePropertyChanged(() => FileName);
            }
        }

        public bool AcceptEnabled
        {
            get
            {
                return StringsHelper.IsValidFileName(FileName);
            }
        }

        public event EventHandler<FileNameChangedEventArgs> FileNameChanged;
        protected void OnFileNameChanged(bool isValidFileName)
        {
            FileNameChanged?.Invoke(this, new FileNameChangedEventArgs(isValidFileName));
        }

        public ICommand AcceptCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        public TaskCompletionSource<object> CloseCompletionSource { get; set; }


        public SaveAsConfigurationViewModel(IMvxNavigationService navigationService)
        {
            this.navigationService = navigationService;
            AcceptCommand = new MvxCommand(async () =>
            {
                await CloseAsync(DialogResult.ActionType.Ok);
            });

            // The cancel command still sends the current FileName; only the Cancel method below
            // sends no name.
            CancelCommand = new MvxCommand(async () =>
            {
                await CloseAsync(DialogResult.ActionType.Cancel);
            });
        }

        public void Prepare(string parameter)
        {
            FileName = EnforceValidFileName(parameter);
        }

        public async Task CloseAsync(DialogResult.ActionType action)
        {
            await navigationService.Close(this, new SaveDialogResult(action, true, FileName, string.Empty));
        }

        public async Task Cancel()
        {
            await navigationService.Close(this, new SaveDialogResult(DialogResult.ActionType.Cancel, true, string.Empty, string.Empty));
        }

        private static string EnforceValidFileName(string fileName)
        {
            string validFileName = fileName;
            // A name that already passes the check is returned as given; any other name has its
            // invalid characters replaced.
            if (!StringsHelper.IsValidFileName(fileName))
            {
                validFileName = StringsHelper.ReplaceInvalidCharacters(fileName);
            }
            return validFileName;
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // The awaiting caller is cancelled only when the view is finishing and the task is
            // still pending. TrySetCanceled has no effect if the task was completed first.
            if (viewFinishing && CloseCompletionSource != null && !CloseCompletionSource.Task.IsCompleted
                && !CloseCompletionSource.Task.IsFaulted)
            {
                CloseCompletionSource?.TrySetCanceled();
            }
            base.ViewDestroy(viewFinishing);
        }
    }


    /// <summary>
    /// Carries whether the file name was valid at the moment FileName was set.
    /// </summary>
    public class FileNameChangedEventArgs : EventArgs
    {
        public bool IsValidFileName { get; private set; }
        public FileNameChangedEventArgs(bool isValidFileName)
        {
            IsValidFileName = isValidFileName;
        }
    }
}
