// Replacement of MvvmCross written for this project: the view-model base, raising property changes on the UI thread.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MvvmCross.Base;

namespace MvvmCross.ViewModels
{
    public abstract class MvxViewModel : IMvxViewModel, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected MvxViewModel()
        {
        }

        public Task RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            return RaisePropertyChanged(((MemberExpression)property.Body).Member.Name);
        }

        public Task RaisePropertyChanged(string whichProperty)
        {
            return MvxMainThread.Run(() =>
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(whichProperty));
                return true;
            });
        }

        // An empty property name tells that all properties changed.
        public Task RaiseAllPropertiesChanged()
        {
            return RaisePropertyChanged(string.Empty);
        }

        public virtual void ViewDestroy(bool viewFinishing = true)
        {
        }
    }
}
