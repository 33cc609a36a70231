// Stand-in for the maker's view model base (SVCC.Utilities.Observable).
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SVCC.Utilities
{
    public class Observable : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
