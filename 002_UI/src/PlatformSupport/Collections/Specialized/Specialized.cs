/*
 * Defines a collection-change notification contract: the event, the kinds of change and the
 * handler delegate.
 */
using System.Collections.Specialized;

namespace PlatformSupport.Collections.Specialized
{
    public interface INotifyCollectionChanged
    {
        event NotifyCollectionChangedEventHandler CollectionChanged;

    }

    public enum NotifyCollectionChangedAction
    {
        Add,
        Remove,
        Replace,
        Move,
        Reset
    }

    /// <summary>
    /// The event-args parameter type comes from System.Collections.Specialized, not from this
    /// namespace.
    /// </summary>
    public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);

}
