// Stand-in for the maker's change notification base (Siemens.VirtualCommisioning.Utilities).
using System.ComponentModel;

namespace Siemens.VirtualCommisioning.Utilities
{
    public class VCPropertyChangedSource : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void ChangedProperty(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
