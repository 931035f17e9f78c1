using System;
using System.Threading;

namespace Daldevel.AzureManagement
{
    /// <summary>
    /// An object that asynchronous operations act on. AddOperation follows an operation until it
    /// ends: OperationProgress at each check while it runs, then OperationComplete. The events
    /// are raised on the thread that called AddOperation when it has a synchronization context
    /// (the UI thread).
    /// </summary>
    public abstract class AzureObjectBase
    {
        #region Constants

        private static readonly TimeSpan PollInterval = TimeSpan.FromSeconds(2);

        #endregion

        #region Delegates

        public delegate void OperationCompleteEventHandler(Operation operation);

        public delegate void OperationProgressEventHandler(Operation operation);

        #endregion

        #region Events

        public event OperationCompleteEventHandler OperationComplete;

        public event OperationProgressEventHandler OperationProgress;

        #endregion

        #region Methods

        public void AddOperation(IServiceManagement serviceManagement, string subscriptionId, Operation operation)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(state =>
            {
                while (true)
                {
                    Operation status = serviceManagement.GetOperationStatus(subscriptionId, operation.OperationTrackingId);
                    operation.Status = status == null ? "Failed" : status.Status;
                    operation.Error = status == null ? null : status.Error;

                    if (operation.Status != "InProgress")
                    {
                        Raise(context, () => this.OperationComplete?.Invoke(operation));
                        return;
                    }

                    Raise(context, () => this.OperationProgress?.Invoke(operation));
                    Thread.Sleep(PollInterval);
                }
            });
        }

        private static void Raise(SynchronizationContext context, Action action)
        {
            if (context != null)
            {
                context.Post(state => action(), null);
            }
            else
            {
                action();
            }
        }

        #endregion
    }
}
