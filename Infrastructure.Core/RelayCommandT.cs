/*
 * Adapts an Action<T> to WPF's ICommand. CanExecute is always true. Execute passes the parameter
 * through when it is a T and default(T) otherwise, so null or a string sent to a RelayCommand<int>
 * runs the action with 0.
 */
using System;
using System.Windows.Input;

namespace Infrastructure.Core
{
    /// <summary>
    /// 带参数的命令; a parameter that is not a T arrives as default(T).
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public RelayCommand(Action<T> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter is T value ? value : default(T));
        }
    }
}
