// Replacement of MvvmCross written for this project: named by the app's linker hints only.
namespace MvvmCross.IoC
{
    public class MvxPropertyInjector
    {
    }
}
