/*
 * Tracks a batch of sync tasks against a fixed task count and collects each completed task's
 * action. The count and list change only under one lock, so calls from several threads stay
 * consistent. The data source ID is captured when the result is created.
 */
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class SyncConnectionResult
    {
        private int completedTaskCount;
        private readonly object locker = new object();
        private readonly List<SyncConnectionAction> actions = new List<SyncConnectionAction>();

        public SyncConnectionResult(int taskCount)
        {
            DataSourceId = DataSourceManager.DataSourceId;
            TaskCount = taskCount;
        }


        public int CompletedTaskCount
        {
            get
            {
                lock (locker)
                {
                    return completedTaskCount;
                }
            }
        }

        public string DataSourceId { get; private set; }

        public SyncConnectionAction[] Actions
        {
            get
            {
                lock (locker)
                {
                    // Returns a copy made under the lock, so callers can iterate while tasks still
                    // complete.
                    return actions.ToArray();
                }
            }
        }

        public int TaskCount { get; private set; }

        public void CompleteTask(SyncConnectionAction syncActions)
        {
            lock (locker)
            {
                completedTaskCount++;

                // A null action still counts as completed but adds nothing to Actions.
                if (syncActions != null)
                    actions.Add(syncActions);
            }
        }
    }
}
