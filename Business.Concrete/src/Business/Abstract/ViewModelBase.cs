/*
 * Lets view models raise PropertyChanged by property name so bound screens refresh; nothing is
 * raised when no handler is attached.
 */
using System.ComponentModel;

namespace Business.Abstract
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        public void OnPropertyChange(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
