// Stand-in for the view-model base class of the outside WPF helper library Welvidor.WPFAPI, which
// no registry serves: it raises PropertyChanged for the property named.
using System.ComponentModel;

namespace Welvidor.WPFAPI.ViewModels
{
    public class VMBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
