// Replacement of MvvmCross written for this project: the IoC container's interface.
using System;

namespace MvvmCross.IoC
{
    public interface IMvxIoCProvider
    {
        void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;

        void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class;

        T IoCConstruct<T>() where T : class;

        object IoCConstruct(Type type);

        T Resolve<T>() where T : class;

        bool TryResolve<T>(out T resolved) where T : class;
    }
}
