// Replacement of MvvmCross written for this project: the hook through which a platform shows and closes the views of view models.
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters
{
    public interface IMvxViewPresenter
    {
        // Shows the view of the request's view model; false if it could not be shown.
        bool Show(MvxViewModelRequest request);

        bool Close(IMvxViewModel viewModel);
    }
}
