// Replacement of MvvmCross written for this project: the entry point to the IoC container.
using MvvmCross.IoC;

namespace MvvmCross
{
    public static class Mvx
    {
        public static IMvxIoCProvider IoCProvider { get; internal set; } = new MvxIoCProvider();
    }
}
