/*
 * Serializable settings base that notifies listeners of property changes through an overridable
 * hook that subclasses call with the sender and event arguments.
 */
using System;
using System.ComponentModel;

namespace SyvaRex.Server.Data.Core.Settings
{
    [Serializable]
    public class BaseApplicationSettings : IBaseApplicationSettings, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // Copying the event to a local keeps an unsubscribe between the null check and the
            // call from leaving a null delegate.
            var handler = PropertyChanged;
            if (handler != null)
                handler(sender, e);
        }

        public void Save() { }
        public void Reload() { }
    }
}
