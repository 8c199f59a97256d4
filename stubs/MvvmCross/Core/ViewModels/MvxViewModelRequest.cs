// Replacement of MvvmCross written for this project: what the navigation service hands to the presenter.
using System;

namespace MvvmCross.ViewModels
{
    public class MvxViewModelRequest
    {
        public MvxViewModelRequest(Type viewModelType, IMvxViewModel viewModelInstance, object parameter)
        {
            ViewModelType = viewModelType;
            ViewModelInstance = viewModelInstance;
            Parameter = parameter;
        }

        public Type ViewModelType { get; }

        public IMvxViewModel ViewModelInstance { get; }

        public object Parameter { get; }
    }
}
