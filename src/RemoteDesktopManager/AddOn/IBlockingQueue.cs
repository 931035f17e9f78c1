using System;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// A queue shared between threads: Dequeue waits for an item until the queue is stopped.
    /// </summary>
    public interface IBlockingQueue<T>
    {
        event EventHandler<EventArgsGeneric<T>> OnItemChanged;

        bool HasItems { get; }

        bool IsStopped { get; }

        T Dequeue();

        bool Enqueue(T item);

        void Stop();
    }
}
