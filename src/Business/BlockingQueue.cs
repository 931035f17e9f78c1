/*
 * Implements a thread-safe FIFO queue in which Dequeue blocks until an item arrives or Stop is
 * called. All state is guarded by locking on the inner queue. Stop is one-way: after it, Enqueue
 * returns false and Dequeue returns default(T). OnItemChanged fires for each item added or
 * removed, while the lock is held.
 */
using System;
using System.Collections.Generic;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class BlockingQueue<T> : IBlockingQueue<T>
	{
		#region Variables

		private readonly Queue<T> queue = new Queue<T>();

		private Boolean stopped;

		public event EventHandler<EventArgsGeneric<T>> OnItemChanged;

		#endregion

		#region Properties

		public Boolean HasItems
		{
			get
			{
				lock (queue)
					return queue.Count > 0;
			}
		}

		/// <summary>
		/// The first check skips the lock once stopped is known to be true. The second check reads
		/// the flag again under the lock.
		/// </summary>
		public Boolean IsStopped
		{
			get
			{
				if (stopped)
					return true;

				lock (queue)
					return stopped;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Waits in a loop because Monitor.Wait can return while the queue is still empty, for
		/// example when Stop wakes every waiter. Each wake-up checks stopped first, so a stopped
		/// queue returns default(T) even if items remain.
		/// </summary>
		public T Dequeue()
		{
			if (stopped)
			{
				return default(T);
			}

			lock (queue)
			{
				if (stopped)
				{
					return default(T);
				}

				while (queue.Count == 0)
				{
					System.Threading.Monitor.Wait(queue);

					if (stopped)
					{
						return default(T);
					}
				}

				T item = queue.Dequeue();

				// The handler runs after removal and still inside the lock, so it must not wait on
				// another thread that needs this queue.
				DoItemChanged(item);

				return item;
			}
		}

		public Boolean Enqueue(T item)
		{
			if (stopped)
			{
				return false;
			}

			lock (queue)
			{
				if (stopped)
				{
					return false;
				}

				// The event fires before the item is queued, and Pulse wakes only one blocked
				// Dequeue for each item.
				DoItemChanged(item);

				queue.Enqueue(item);
				System.Threading.Monitor.Pulse(queue);
			}

			return true;
		}

		/// <summary>
		/// PulseAll is needed so that every thread blocked in Dequeue wakes, sees stopped and
		/// returns. Calling Stop again does nothing.
		/// </summary>
		public void Stop()
		{
			if (stopped)
			{
				return;
			}

			lock (queue)
			{
				if (stopped)
				{
					return;
				}

				stopped = true;

				System.Threading.Monitor.PulseAll(queue);
			}
		}

		private void DoItemChanged(T item)
		{
			if (OnItemChanged == null)
				return;

			EventArgsGeneric<T> e = new EventArgsGeneric<T>(item);
			OnItemChanged(this, e);
		}

		#endregion
	}
}
