using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Foundation.Core
{
    /// <summary>
    /// Base of the observable settings: raises <see cref="PropertyChanged"/> for a changed property.
    /// </summary>
    public class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
