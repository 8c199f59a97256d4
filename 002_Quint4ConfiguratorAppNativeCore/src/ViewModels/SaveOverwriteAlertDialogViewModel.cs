/*
 * Overwrite-confirmation dialog that takes all its behaviour from AlertDialogViewModelBase and
 * only passes the navigation service through.
 */
using MvvmCross.Navigation;
using Quint4ConfiguratorAppNativeCore.Utils;
using System.Linq.Expressions;
namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class SaveOverwriteAlertDialogViewModel : AlertDialogViewModelBase
    {
        public SaveOverwriteAlertDialogViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }
    }
}
