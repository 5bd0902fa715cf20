/*
 * Subscribes to a notifying value and forwards each of its changes to a handler, tagged with the
 * holding property's name. BindableBaseWithModified makes one per chained property and calls
 * Detach when that property's value is replaced.
 */
using System;
using System.ComponentModel;

namespace VelmeFen.DotNetLibrary
{
    /// <summary>
    /// A property value that notifies changes, listened to for as long as the property holds it.
    /// </summary>
    public class ChainedProperty
    {
        private readonly EventHandler<ChainedPropertyChangedEventArgs> _handler;

        public ChainedProperty(string propertyName, INotifyPropertyChanged propertyValue, EventHandler<ChainedPropertyChangedEventArgs> handler)
        {
            PropertyName = propertyName;
            PropertyValue = propertyValue;
            _handler = handler;
            // The value now holds a reference to this object until Detach removes the handler.
            propertyValue.PropertyChanged += _OnPropertyChanged;
        }

        public string PropertyName { get; private set; }

        public object PropertyValue { get; private set; }

        public void Detach()
        {
            ((INotifyPropertyChanged)PropertyValue).PropertyChanged -= _OnPropertyChanged;
        }

        private void _OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This object is the event sender; the changed value goes in the args' Sender.
            _handler(this, new ChainedPropertyChangedEventArgs(sender, PropertyName, e));
        }
    }
}
