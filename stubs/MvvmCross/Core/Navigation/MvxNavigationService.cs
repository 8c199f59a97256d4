// Replacement of MvvmCross written for this project: creates the view model, runs Init() and Prepare, and hands it to the presenter on the UI thread.
using System;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation
{
    public class MvxNavigationService : IMvxNavigationService
    {
        private readonly IMvxViewPresenter presenter;

        public MvxNavigationService(IMvxViewPresenter presenter)
        {
            this.presenter = presenter;
        }

        public Task<bool> Navigate(Type viewModelType)
        {
            return MvxMainThread.Run(() => Show(viewModelType, null, viewModel => { }));
        }

        public Task<bool> Navigate<TViewModel>() where TViewModel : IMvxViewModel
        {
            return Navigate(typeof(TViewModel));
        }

        public Task<bool> Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter>
        {
            return MvxMainThread.Run(() => Show(typeof(TViewModel), param, viewModel => ((TViewModel)viewModel).Prepare(param)));
        }

        public Task<TResult> Navigate<TViewModel, TResult>() where TViewModel : IMvxViewModelResult<TResult>
        {
            return NavigateForResult<TResult>(typeof(TViewModel), null, viewModel => { });
        }

        public Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param) where TViewModel : IMvxViewModel<TParameter, TResult>
        {
            return NavigateForResult<TResult>(typeof(TViewModel), param, viewModel => ((TViewModel)viewModel).Prepare(param));
        }

        // The completion source is taken away first, so that the view going away does not cancel the result.
        public async Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result)
        {
            var closeCompletionSource = viewModel.CloseCompletionSource;
            viewModel.CloseCompletionSource = null;
            var closed = await MvxMainThread.Run(() => presenter.Close(viewModel));
            closeCompletionSource?.TrySetResult(result);
            return closed;
        }

        // The result is the default when the view goes away without Close (the view model cancels its completion source).
        private async Task<TResult> NavigateForResult<TResult>(Type viewModelType, object parameter, Action<IMvxViewModel> prepare)
        {
            var closeCompletionSource = new TaskCompletionSource<object>();
            var shown = await MvxMainThread.Run(() => Show(viewModelType, parameter, viewModel =>
            {
                prepare(viewModel);
                ((IMvxViewModelResult<TResult>)viewModel).CloseCompletionSource = closeCompletionSource;
            }));
            if (!shown)
            {
                closeCompletionSource.TrySetCanceled();
            }
            try
            {
                return (TResult)await closeCompletionSource.Task;
            }
            catch (OperationCanceledException)
            {
                return default(TResult);
            }
        }

        private bool Show(Type viewModelType, object parameter, Action<IMvxViewModel> prepare)
        {
            var viewModel = (IMvxViewModel)Mvx.IoCProvider.IoCConstruct(viewModelType);
            // Only a public parameterless Init is called, and nothing runs after Prepare;
            // MvvmCross's loader also calls the view model's Initialize after Prepare, which this
            // stub never does.
            viewModelType.GetMethod("Init", BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null)?.Invoke(viewModel, null);
            prepare(viewModel);
            return presenter.Show(new MvxViewModelRequest(viewModelType, viewModel, parameter));
        }
    }
}
