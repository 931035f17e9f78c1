using System;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// Event data that carries one item.
    /// </summary>
    public class EventArgsGeneric<T> : EventArgs
    {
        public EventArgsGeneric(T item)
        {
            this.Item = item;
        }

        public T Item { get; private set; }
    }
}
