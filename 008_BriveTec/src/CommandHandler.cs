/*
 * Wraps an Action as an ICommand whose CanExecute is fixed at construction; CanExecuteChanged is
 * never raised and the parameter is ignored, so bound controls keep their initial enabled state.
 */
using System;
using System.Windows.Input;

namespace BriveTec
{
    public class CommandHandler : ICommand
    {
        private Action _action;
        private bool _canExecute;
        public CommandHandler(Action action, bool canExecute)
        {
            _action = action;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            _action();
        }
    }
}
