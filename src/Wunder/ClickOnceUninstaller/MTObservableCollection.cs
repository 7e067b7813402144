using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Threading;

namespace Wunder.ClickOnceUninstaller
{
    /// <summary>
    /// An ObservableCollection that may be filled from a worker thread while it is bound on the UI
    /// thread: a handler that belongs to a DispatcherObject of another thread is called through
    /// that object's Dispatcher.
    /// </summary>
    public class MTObservableCollection<T> : ObservableCollection<T>
    {
        public override event NotifyCollectionChangedEventHandler CollectionChanged;

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedEventHandler collectionChanged = CollectionChanged;
            if (collectionChanged == null)
                return;
            using (BlockReentrancy())
            {
                foreach (NotifyCollectionChangedEventHandler handler in collectionChanged.GetInvocationList())
                {
                    DispatcherObject dispatcherObject = handler.Target as DispatcherObject;
                    if (dispatcherObject != null && !dispatcherObject.CheckAccess())
                        dispatcherObject.Dispatcher.Invoke(DispatcherPriority.DataBind, handler, this, e);
                    else
                        handler(this, e);
                }
            }
        }
    }
}
