// Stand-in for the older Azure storage SDK: a storage call that failed because the resource is
// missing. Other failures come through as WindowsAzure.Storage's StorageException.
using System;

namespace Microsoft.WindowsAzure.StorageClient
{
    [Serializable]
    public class StorageClientException : Exception
    {
        public StorageClientException(StorageErrorCode errorCode, string message, Exception innerException)
            : base(message, innerException)
        {
            this.ErrorCode = errorCode;
        }

        public StorageErrorCode ErrorCode { get; private set; }

        internal static void Run(Action action)
        {
            Run<object>(() =>
            {
                action();
                return null;
            });
        }

        internal static T Run<T>(Func<T> func)
        {
            try
            {
                return func();
            }
            catch (Storage.StorageException ex) when (ex.RequestInformation != null && ex.RequestInformation.HttpStatusCode == 404)
            {
                throw new StorageClientException(StorageErrorCode.ResourceNotFound, ex.Message, ex);
            }
        }
    }
}
