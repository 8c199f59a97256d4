using MvvmCross.Navigation;
using Quint4ConfiguratorAppNativeCore.Utils;
using System.Linq.Expressions;
using MvvmCross.Navigation;
namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class SaveOverwriteAlertDialogViewModel : AlertDialogViewModelBase
    {
        public SaveOverwriteAlertDialogViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }
    }
}
