// Replacement of MvvmCross written for this project: the command interface of view models.
using System.Windows.Input;

namespace MvvmCross.Commands
{
    public interface IMvxCommand : ICommand
    {
    }
}
