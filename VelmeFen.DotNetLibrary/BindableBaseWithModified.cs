using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace VelmeFen.DotNetLibrary
{
    /// <summary>
    /// Raises PropertyChanged when a property set through SetProperty changes. A value that
    /// itself notifies changes is kept in ChainedProperties, and its changes reach
    /// OnChainedPropertyChanged under the property name it is held by.
    /// </summary>
    public class BindableBaseWithModified : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected Dictionary<string, ChainedProperty> ChainedProperties { get; private set; }

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;

            storage = value;
            _ChainProperty(propertyName, value as INotifyPropertyChanged);
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// A change inside a chained value is a change of the property that holds it.
        /// </summary>
        protected virtual void OnChainedPropertyChanged(object sender, ChainedPropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        private void _ChainProperty(string propertyName, INotifyPropertyChanged value)
        {
            ChainedProperty old;
            if (ChainedProperties != null && ChainedProperties.TryGetValue(propertyName, out old))
            {
                old.Detach();
                ChainedProperties.Remove(propertyName);
            }
            if (value == null)
                return;

            if (ChainedProperties == null)
                ChainedProperties = new Dictionary<string, ChainedProperty>();
            ChainedProperties[propertyName] = new ChainedProperty(propertyName, value, OnChainedPropertyChanged);
        }
    }
}
