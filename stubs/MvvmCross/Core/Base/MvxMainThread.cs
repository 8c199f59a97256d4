// Replacement of MvvmCross written for this project: runs work through the registered dispatcher, or at once when none is registered.
using System;
using System.Threading.Tasks;

namespace MvvmCross.Base
{
    public static class MvxMainThread
    {
        public static Task<T> Run<T>(Func<T> work)
        {
            if (!Mvx.IoCProvider.TryResolve(out IMvxMainThreadDispatcher dispatcher))
            {
                return Task.FromResult(work());
            }
            var completion = new TaskCompletionSource<T>();
            dispatcher.ExecuteOnMainThread(() => completion.SetResult(work()));
            return completion.Task;
        }
    }
}
