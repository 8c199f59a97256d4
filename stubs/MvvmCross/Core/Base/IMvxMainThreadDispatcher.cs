// Replacement of MvvmCross written for this project: the UI thread hook; a platform registers one in the IoC container.
using System;

namespace MvvmCross.Base
{
    public interface IMvxMainThreadDispatcher
    {
        // Runs the action at once when called on the UI thread, else queues it there.
        void ExecuteOnMainThread(Action action);
    }
}
