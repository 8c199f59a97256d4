/*
 * Base for dialog view models that return a DialogResult. CancelAsync and ConfirmAsync close the
 * dialog with Cancel or Ok, and ViewDestroy settles the pending result when the view goes away
 * without one.
 */
using System.Threading.Tasks;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Quint4ConfiguratorAppNativeCore.Models;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public abstract class AlertDialogViewModelBase : BaseViewModel, IMvxViewModelResult<DialogResult>
    {
        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        protected AlertDialogViewModelBase(IMvxNavigationService navigationService) : base(navigationService)
        {
        }

        public async Task CancelAsync()
        {
            await NavigationService.Close(this,
                new DialogResult(DialogResult.ActionType.Cancel));
        }

        public async Task ConfirmAsync()
        {
            await NavigationService.Close(this,
                new DialogResult(DialogResult.ActionType.Ok));
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // When the view finishes while the result task is still pending, the task is canceled,
            // so a caller awaiting the dialog does not wait forever.
            if (viewFinishing && CloseCompletionSource != null 
                        && !CloseCompletionSource.Task.IsCompleted 
                        && !CloseCompletionSource.Task.IsFaulted)
            {
                CloseCompletionSource?.TrySetCanceled();
            }

            base.ViewDestroy(viewFinishing);
        }
    }
}
