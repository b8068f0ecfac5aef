/*
 * Runs a command with a null parameter, for commands that take no argument.
 */
using System.Windows.Input;

namespace SplitTheBill.ViewModels.PCL.Extensions
{
    public static class CommandExtenstions
    {
        public static void Execute(this ICommand command)
        {
            command.Execute(null);
        }
    }
}
