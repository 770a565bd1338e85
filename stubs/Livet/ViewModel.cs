// Stands in for Livet's ViewModel, LivetCompositeDisposable and DispatcherHelper.
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using Livet.Messaging;

namespace Livet
{
    public class ViewModel : NotificationObject, IDisposable
    {
        public ViewModel()
        {
            Messenger = new InteractionMessenger(this);
        }

        public InteractionMessenger Messenger { get; private set; }

        public LivetCompositeDisposable CompositeDisposable { get; } = new LivetCompositeDisposable();

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                CompositeDisposable.Dispose();
        }
    }

    /// <summary>
    /// Disposes what it holds, once, in the order it was added.
    /// </summary>
    public class LivetCompositeDisposable : IDisposable
    {
        readonly List<IDisposable> items = new List<IDisposable>();

        public void Add(IDisposable item)
        {
            items.Add(item);
        }

        public void Dispose()
        {
            foreach (var item in items)
                item.Dispose();
            items.Clear();
        }
    }

    public static class DispatcherHelper
    {
        public static Dispatcher UIDispatcher { get; set; }
    }
}
