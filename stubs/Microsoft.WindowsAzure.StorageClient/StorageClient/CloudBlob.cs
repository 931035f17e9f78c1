// Stand-in for the older Azure storage SDK: a blob, handed on to WindowsAzure.Storage. Uploads
// write a block blob, as the older SDK did.
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace Microsoft.WindowsAzure.StorageClient
{
    public class CloudBlob : IListBlobItem
    {
        internal CloudBlob(Storage.Blob.CloudBlob inner)
        {
            this.Inner = inner;
        }

        public BlobProperties Properties
        {
            get { return new BlobProperties(this.Inner.Properties); }
        }

        public Uri Uri
        {
            get { return this.Inner.Uri; }
        }

        internal Storage.Blob.CloudBlob Inner { get; private set; }

        private Storage.Blob.CloudBlockBlob BlockBlob
        {
            get { return this.Inner as Storage.Blob.CloudBlockBlob ?? new Storage.Blob.CloudBlockBlob(this.Inner.Uri, this.Inner.ServiceClient.Credentials); }
        }

        public void CopyFromBlob(CloudBlob source)
        {
            StorageClientException.Run(() =>
            {
                // The older SDK's copy call returns once the blob is copied; here the copy is only
                // started on the service, and the attributes are fetched again every 200 ms while
                // its copy state is Pending.
                this.Inner.StartCopy(source.Uri);
                this.Inner.FetchAttributes();
                while (this.Inner.CopyState != null && this.Inner.CopyState.Status == Storage.Blob.CopyStatus.Pending)
                {
                    Thread.Sleep(200);
                    this.Inner.FetchAttributes();
                }
            });
        }

        public bool DeleteIfExists()
        {
            return StorageClientException.Run(() => this.Inner.DeleteIfExists());
        }

        public string DownloadText()
        {
            using (var stream = new MemoryStream())
            {
                this.DownloadToStream(stream);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public void DownloadToFile(string fileName)
        {
            StorageClientException.Run(() => this.Inner.DownloadToFile(fileName, FileMode.Create));
        }

        public void DownloadToStream(Stream target)
        {
            StorageClientException.Run(() => this.Inner.DownloadToStream(target));
        }

        public void FetchAttributes()
        {
            StorageClientException.Run(() => this.Inner.FetchAttributes());
        }

        public void SetProperties()
        {
            StorageClientException.Run(() => this.Inner.SetProperties());
        }

        public void UploadByteArray(byte[] content)
        {
            StorageClientException.Run(() => this.BlockBlob.UploadFromByteArray(content, 0, content.Length));
        }

        public void UploadFile(string fileName)
        {
            StorageClientException.Run(() => this.BlockBlob.UploadFromFile(fileName));
        }

        public void UploadFromStream(Stream source)
        {
            StorageClientException.Run(() => this.BlockBlob.UploadFromStream(source));
        }

        public void UploadText(string content)
        {
            StorageClientException.Run(() => this.BlockBlob.UploadText(content, Encoding.UTF8));
        }
    }
}
