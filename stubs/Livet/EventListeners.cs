// Stands in for Livet's PropertyChangedEventListener and CollectionChangedEventListener.
using System;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Livet.EventListeners
{
    public class PropertyChangedEventListener : IDisposable
    {
        readonly INotifyPropertyChanged source;
        readonly PropertyChangedEventHandler handler;

        public PropertyChangedEventListener(INotifyPropertyChanged source, PropertyChangedEventHandler handler)
        {
            this.source = source;
            this.handler = handler;
            source.PropertyChanged += handler;
        }

        public void Dispose()
        {
            source.PropertyChanged -= handler;
        }
    }

    public class CollectionChangedEventListener : IDisposable
    {
        readonly INotifyCollectionChanged source;
        readonly NotifyCollectionChangedEventHandler handler;

        public CollectionChangedEventListener(INotifyCollectionChanged source, NotifyCollectionChangedEventHandler handler)
        {
            this.source = source;
            this.handler = handler;
            source.CollectionChanged += handler;
        }

        public void Dispose()
        {
            source.CollectionChanged -= handler;
        }
    }
}
