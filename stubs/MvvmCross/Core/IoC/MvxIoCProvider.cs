// Replacement of MvvmCross written for this project: singletons by type (a later registration replaces an earlier one) and construction by constructor injection.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvvmCross.IoC
{
    public class MvxIoCProvider : IMvxIoCProvider
    {
        private readonly Dictionary<Type, Lazy<object>> singletons = new Dictionary<Type, Lazy<object>>();

        public static IMvxIoCProvider Initialize()
        {
            // Every call installs a new, empty container and drops all earlier registrations;
            // MvvmCross's Initialize hands back the existing instance when one is already there.
            return Mvx.IoCProvider = new MvxIoCProvider();
        }

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
        {
            Register(typeof(TInterface), new Lazy<object>(() => theObject));
        }

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
        {
            Register(typeof(TInterface), new Lazy<object>(theConstructor));
        }

        public T IoCConstruct<T>() where T : class
        {
            return (T)IoCConstruct(typeof(T));
        }

        // The public constructor with the fewest parameters, each parameter resolved from the container.
        public object IoCConstruct(Type type)
        {
            // MvvmCross picks the public constructor with the most parameters, so a view model
            // with several constructors can get a different one here.
            var constructor = type.GetConstructors().OrderBy(c => c.GetParameters().Length).FirstOrDefault()
                ?? throw new InvalidOperationException(type + " has no public constructor");
            var arguments = constructor.GetParameters()
                .Select(p => TryResolve(p.ParameterType, out var argument) ? argument
                    : throw new InvalidOperationException("Cannot construct " + type + ": " + p.ParameterType + " is not registered"))
                .ToArray();
            return constructor.Invoke(arguments);
        }

        public T Resolve<T>() where T : class
        {
            if (TryResolve(out T resolved))
            {
                return resolved;
            }
            throw new InvalidOperationException(typeof(T) + " is not registered");
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            var found = TryResolve(typeof(T), out var singleton);
            resolved = (T)singleton;
            return found;
        }

        private void Register(Type type, Lazy<object> singleton)
        {
            lock (singletons)
            {
                singletons[type] = singleton;
            }
        }

        private bool TryResolve(Type type, out object resolved)
        {
            Lazy<object> singleton;
            lock (singletons)
            {
                if (!singletons.TryGetValue(type, out singleton))
                {
                    resolved = null;
                    return false;
                }
            }
            resolved = singleton.Value;
            return true;
        }
    }
}
