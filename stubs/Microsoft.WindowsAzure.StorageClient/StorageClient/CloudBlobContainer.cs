// Stand-in for the older Azure storage SDK: a blob container, handed on to WindowsAzure.Storage's
// CloudBlobContainer. Blob and directory addresses may be names in the container or absolute URIs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.WindowsAzure.StorageClient
{
    public class CloudBlobContainer
    {
        private readonly Storage.Blob.CloudBlobContainer inner;

        internal CloudBlobContainer(Storage.Blob.CloudBlobContainer inner)
        {
            this.inner = inner;
        }

        public BlobContainerAttributes Attributes
        {
            get { return new BlobContainerAttributes(this.inner.Properties); }
        }

        public string Name
        {
            get { return this.inner.Name; }
        }

        public Uri Uri
        {
            get { return this.inner.Uri; }
        }

        public bool CreateIfNotExist()
        {
            return StorageClientException.Run(() => this.inner.CreateIfNotExists());
        }

        public void Delete()
        {
            StorageClientException.Run(() => this.inner.Delete());
        }

        public void FetchAttributes()
        {
            StorageClientException.Run(() => this.inner.FetchAttributes());
        }

        public CloudBlob GetBlobReference(string blobAddress)
        {
            return new CloudBlob(this.inner.GetBlockBlobReference(this.RelativeName(blobAddress)));
        }

        public CloudBlobDirectory GetDirectoryReference(string relativeAddress)
        {
            return new CloudBlobDirectory(this.inner.GetDirectoryReference(this.RelativeName(relativeAddress)));
        }

        public BlobContainerPermissions GetPermissions()
        {
            Storage.Blob.BlobContainerPermissions permissions = StorageClientException.Run(() => this.inner.GetPermissions());
            return new BlobContainerPermissions { PublicAccess = (BlobContainerPublicAccessType)Enum.Parse(typeof(BlobContainerPublicAccessType), permissions.PublicAccess.ToString()) };
        }

        public IEnumerable<IListBlobItem> ListBlobs()
        {
            // The whole listing is read into a list inside Run, so a missing container throws
            // StorageClientException at this call rather than while the result is enumerated.
            return StorageClientException.Run(() => CloudBlobDirectory.Wrap(this.inner.ListBlobs()));
        }

        public void SetPermissions(BlobContainerPermissions permissions)
        {
            // Only the public access level is sent. Unlike the older SDK's permissions, these
            // carry no stored access policies, so setting them clears any policies the container
            // had.
            var value = new Storage.Blob.BlobContainerPermissions
            {
                PublicAccess = (Storage.Blob.BlobContainerPublicAccessType)Enum.Parse(typeof(Storage.Blob.BlobContainerPublicAccessType), permissions.PublicAccess.ToString())
            };
            StorageClientException.Run(() => this.inner.SetPermissions(value));
        }

        private string RelativeName(string address)
        {
            Uri uri;
            string prefix = this.inner.Uri.AbsoluteUri.TrimEnd('/') + "/";
            if (Uri.TryCreate(address, UriKind.Absolute, out uri) && uri.AbsoluteUri.StartsWith(prefix, StringComparison.Ordinal))
                return Uri.UnescapeDataString(uri.AbsoluteUri.Substring(prefix.Length));

            return address;
        }
    }
}
