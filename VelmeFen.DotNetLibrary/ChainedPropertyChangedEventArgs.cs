using System;
using System.ComponentModel;

namespace VelmeFen.DotNetLibrary
{
    /// <summary>
    /// A change inside a chained value: Sender is the value, PropertyName the property that holds
    /// it, and Args the value's own change.
    /// </summary>
    public class ChainedPropertyChangedEventArgs : EventArgs
    {
        public ChainedPropertyChangedEventArgs(object sender, string propertyName, PropertyChangedEventArgs args)
        {
            Sender = sender;
            PropertyName = propertyName;
            Args = args;
        }

        public object Sender { get; private set; }

        public string PropertyName { get; private set; }

        public PropertyChangedEventArgs Args { get; private set; }
    }
}
